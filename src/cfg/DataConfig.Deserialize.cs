/*
 * Fills a DataConfig instance from a tabtoy.DataReader in two passes. The first pass reads tagged
 * records until ReadTag returns -1. Each tag from 655360 through 655439 selects one list, and
 * ReadStruct builds the record with that list's handler before it is appended. The second pass
 * runs only after the stream ends and copies every list except Global into lookup tables keyed by
 * ID; GestLayerCost is also keyed by Layer, and GestUpLev by Lev. The lists and tables must
 * already exist on the instance, and because the tables are filled with Add, the method expects to
 * run once on a fresh instance.
 */
namespace cfg {
public partial class DataConfig
{
    /// <summary>
    /// Reads from the reader's current position to the end of its tags and returns nothing; every
    /// result lands in fields of ins. If a handler or an Add throws partway through, the exception
    /// leaves the method, and ins keeps whatever rows and keys were stored before that point, so a
    /// caller can see half-filled lists or tables.
    /// </summary>
    public static void Deserialize (DataConfig ins, tabtoy.DataReader reader) {
        // Declared outside the loop so the while condition can both assign and test the tag, and
        // the switch can then reuse the same value without a second read.
        int reader_tag;
        // A return value of -1 is the only way out of this loop. Each other pass consumes one tag,
        // and the matching case reads one record. Example: tags 655361, 655360, 655361 and then -1
        // give Buffs two rows and Actors one, each list in arrival order.
        while ((reader_tag = reader.ReadTag ()) != -1) {
            // The cases cover the consecutive values 655360 to 655439, one per list, and there is
            // no default branch. A tag outside that range matches no case here, so nothing is
            // added and the loop moves on to ask for the next tag.
            switch (reader_tag) {
            // Tags may arrive in any order and may repeat. Each occurrence appends exactly one
            // row, so the rows of one table do not have to sit together in the stream; they are
            // only gathered by list.
            case 655360:
                // ReadStruct receives the record type and the handler that fills it. The returned
                // record goes to the end of the list, so within one table the list index equals
                // the order in which its rows were read.
                ins.Actors.Add (reader.ReadStruct<ActorsDefine> (ActorsDefineDeserializeHandler));
                break;
            case 655361:
                ins.Buffs.Add (reader.ReadStruct<BuffsDefine> (BuffsDefineDeserializeHandler));
                break;
            case 655362:
                ins.Maps.Add (reader.ReadStruct<MapsDefine> (MapsDefineDeserializeHandler));
                break;
            case 655363:
                ins.Nodes.Add (reader.ReadStruct<NodesDefine> (NodesDefineDeserializeHandler));
                break;
            case 655364:
                // Global is read exactly like its neighbours, but it is the one list the second
                // pass leaves without a lookup table. Code that needs a Global row has to search
                // or index the list itself.
                ins.Global.Add (reader.ReadStruct<GlobalDefine> (GlobalDefineDeserializeHandler));
                break;
            case 655365:
                ins.RandomName.Add (reader.ReadStruct<RandomNameDefine> (RandomNameDefineDeserializeHandler));
                break;
            case 655366:
                ins.Equip.Add (reader.ReadStruct<EquipDefine> (EquipDefineDeserializeHandler));
                break;
            case 655367:
                ins.EquipDecom.Add (reader.ReadStruct<EquipDecomDefine> (EquipDecomDefineDeserializeHandler));
                break;
            case 655368:
                ins.EquipLevRate.Add (reader.ReadStruct<EquipLevRateDefine> (EquipLevRateDefineDeserializeHandler));
                break;
            case 655369:
                ins.EquipRandomAttr.Add (reader.ReadStruct<EquipRandomAttrDefine> (EquipRandomAttrDefineDeserializeHandler));
                break;
            case 655370:
                ins.EquipExtAttr.Add (reader.ReadStruct<EquipExtAttrDefine> (EquipExtAttrDefineDeserializeHandler));
                break;
            case 655371:
                ins.Item.Add (reader.ReadStruct<ItemDefine> (ItemDefineDeserializeHandler));
                break;
            case 655372:
                ins.EquipRandomAttrCost.Add (reader.ReadStruct<EquipRandomAttrCostDefine> (EquipRandomAttrCostDefineDeserializeHandler));
                break;
            case 655373:
                ins.EquipStageCost.Add (reader.ReadStruct<EquipStageCostDefine> (EquipStageCostDefineDeserializeHandler));
                break;
            case 655374:
                // Hero rows, like every row read in this loop, sit only in their list until the
                // matching loop below has added them to _HeroByID. Lookups by ID made before this
                // method returns would therefore miss them.
                ins.Hero.Add (reader.ReadStruct<HeroDefine> (HeroDefineDeserializeHandler));
                break;
            case 655375:
                ins.Gest.Add (reader.ReadStruct<GestDefine> (GestDefineDeserializeHandler));
                break;
            case 655376:
                ins.HeroLev.Add (reader.ReadStruct<HeroLevDefine> (HeroLevDefineDeserializeHandler));
                break;
            case 655377:
                ins.HeroXiSui.Add (reader.ReadStruct<HeroXiSuiDefine> (HeroXiSuiDefineDeserializeHandler));
                break;
            case 655378:
                ins.GestPhase.Add (reader.ReadStruct<GestPhaseDefine> (GestPhaseDefineDeserializeHandler));
                break;
            case 655379:
                ins.GestPhaseLev.Add (reader.ReadStruct<GestPhaseLevDefine> (GestPhaseLevDefineDeserializeHandler));
                break;
            case 655380:
                ins.Abilitys.Add (reader.ReadStruct<AbilitysDefine> (AbilitysDefineDeserializeHandler));
                break;
            case 655381:
                ins.PassiveTemplates.Add (reader.ReadStruct<PassiveTemplatesDefine> (PassiveTemplatesDefineDeserializeHandler));
                break;
            case 655382:
                ins.SkillTemplates.Add (reader.ReadStruct<SkillTemplatesDefine> (SkillTemplatesDefineDeserializeHandler));
                break;
            case 655383:
                // GestLayerCost rows are later stored under two keys, ID and Layer. Each row must
                // be unique in both columns, not only in ID, for its indexing loop to finish.
                ins.GestLayerCost.Add (reader.ReadStruct<GestLayerCostDefine> (GestLayerCostDefineDeserializeHandler));
                break;
            case 655384:
                ins.Exercise.Add (reader.ReadStruct<ExerciseDefine> (ExerciseDefineDeserializeHandler));
                break;
            case 655385:
                // GestUpLev rows are likewise keyed twice, by ID and by Lev, so two rows sharing a
                // Lev value would collide in the second table even when their IDs differ.
                ins.GestUpLev.Add (reader.ReadStruct<GestUpLevDefine> (GestUpLevDefineDeserializeHandler));
                break;
            case 655386:
                ins.ExerciseLayerCost.Add (reader.ReadStruct<ExerciseLayerCostDefine> (ExerciseLayerCostDefineDeserializeHandler));
                break;
            case 655387:
                ins.ExerciseLevCost.Add (reader.ReadStruct<ExerciseLevCostDefine> (ExerciseLevCostDefineDeserializeHandler));
                break;
            case 655388:
                ins.ZonesScene.Add (reader.ReadStruct<ZonesSceneDefine> (ZonesSceneDefineDeserializeHandler));
                break;
            case 655389:
                ins.ZonesPlace.Add (reader.ReadStruct<ZonesPlaceDefine> (ZonesPlaceDefineDeserializeHandler));
                break;
            case 655390:
                ins.ZonesNpc.Add (reader.ReadStruct<ZonesNpcDefine> (ZonesNpcDefineDeserializeHandler));
                break;
            case 655391:
                ins.ZonesMap.Add (reader.ReadStruct<ZonesMapDefine> (ZonesMapDefineDeserializeHandler));
                break;
            case 655392:
                ins.ZonesItem.Add (reader.ReadStruct<ZonesItemDefine> (ZonesItemDefineDeserializeHandler));
                break;
            case 655393:
                ins.Reward.Add (reader.ReadStruct<RewardDefine> (RewardDefineDeserializeHandler));
                break;
            case 655394:
                ins.DialogGroup.Add (reader.ReadStruct<DialogGroupDefine> (DialogGroupDefineDeserializeHandler));
                break;
            case 655395:
                ins.Condition.Add (reader.ReadStruct<ConditionDefine> (ConditionDefineDeserializeHandler));
                break;
            case 655396:
                ins.BattleEffects.Add (reader.ReadStruct<BattleEffectsDefine> (BattleEffectsDefineDeserializeHandler));
                break;
            case 655397:
                ins.InstanceZones.Add (reader.ReadStruct<InstanceZonesDefine> (InstanceZonesDefineDeserializeHandler));
                break;
            case 655398:
                ins.ZoneStage.Add (reader.ReadStruct<ZoneStageDefine> (ZoneStageDefineDeserializeHandler));
                break;
            case 655399:
                ins.ResourcePoint.Add (reader.ReadStruct<ResourcePointDefine> (ResourcePointDefineDeserializeHandler));
                break;
            case 655400:
                // Every case has the same shape: the tag picks the list, and the handler argument
                // must match the list's element type. A case that pairs a tag with the wrong
                // handler would read bytes meant for another table.
                ins.ResourcePointProduce.Add (reader.ReadStruct<ResourcePointProduceDefine> (ResourcePointProduceDefineDeserializeHandler));
                break;
            case 655401:
                ins.Quest.Add (reader.ReadStruct<QuestDefine> (QuestDefineDeserializeHandler));
                break;
            case 655402:
                ins.Story.Add (reader.ReadStruct<StoryDefine> (StoryDefineDeserializeHandler));
                break;
            case 655403:
                ins.Friend.Add (reader.ReadStruct<FriendDefine> (FriendDefineDeserializeHandler));
                break;
            case 655404:
                ins.FriendLv.Add (reader.ReadStruct<FriendLvDefine> (FriendLvDefineDeserializeHandler));
                break;
            case 655405:
                ins.NpcShop.Add (reader.ReadStruct<NpcShopDefine> (NpcShopDefineDeserializeHandler));
                break;
            case 655406:
                ins.ArenaReward.Add (reader.ReadStruct<ArenaRewardDefine> (ArenaRewardDefineDeserializeHandler));
                break;
            case 655407:
                ins.ArenaRobot.Add (reader.ReadStruct<ArenaRobotDefine> (ArenaRobotDefineDeserializeHandler));
                break;
            case 655408:
                ins.ZonesExplore.Add (reader.ReadStruct<ZonesExploreDefine> (ZonesExploreDefineDeserializeHandler));
                break;
            case 655409:
                ins.ZonesExploreRewards.Add (reader.ReadStruct<ZonesExploreRewardsDefine> (ZonesExploreRewardsDefineDeserializeHandler));
                break;
            case 655410:
                ins.Talent.Add (reader.ReadStruct<TalentDefine> (TalentDefineDeserializeHandler));
                break;
            case 655411:
                ins.TalentPoint.Add (reader.ReadStruct<TalentPointDefine> (TalentPointDefineDeserializeHandler));
                break;
            case 655412:
                ins.EquipIdentify.Add (reader.ReadStruct<EquipIdentifyDefine> (EquipIdentifyDefineDeserializeHandler));
                break;
            case 655413:
                ins.Tower.Add (reader.ReadStruct<TowerDefine> (TowerDefineDeserializeHandler));
                break;
            case 655414:
                ins.TowerBreakReward.Add (reader.ReadStruct<TowerBreakRewardDefine> (TowerBreakRewardDefineDeserializeHandler));
                break;
            case 655415:
                ins.ZonesMovePoint.Add (reader.ReadStruct<ZonesMovePointDefine> (ZonesMovePointDefineDeserializeHandler));
                break;
            case 655416:
                ins.Guide.Add (reader.ReadStruct<GuideDefine> (GuideDefineDeserializeHandler));
                break;
            case 655417:
                ins.Compose.Add (reader.ReadStruct<ComposeDefine> (ComposeDefineDeserializeHandler));
                break;
            case 655418:
                ins.Furniture.Add (reader.ReadStruct<FurnitureDefine> (FurnitureDefineDeserializeHandler));
                break;
            case 655419:
                ins.HerbalGarden.Add (reader.ReadStruct<HerbalGardenDefine> (HerbalGardenDefineDeserializeHandler));
                break;
            case 655420:
                ins.Homeland.Add (reader.ReadStruct<HomelandDefine> (HomelandDefineDeserializeHandler));
                break;
            case 655421:
                ins.HomelandLev.Add (reader.ReadStruct<HomelandLevDefine> (HomelandLevDefineDeserializeHandler));
                break;
            case 655422:
                ins.Smelter.Add (reader.ReadStruct<SmelterDefine> (SmelterDefineDeserializeHandler));
                break;
            case 655423:
                ins.TrainingRoom.Add (reader.ReadStruct<TrainingRoomDefine> (TrainingRoomDefineDeserializeHandler));
                break;
            case 655424:
                ins.FishPond.Add (reader.ReadStruct<FishPondDefine> (FishPondDefineDeserializeHandler));
                break;
            case 655425:
                ins.Wanted.Add (reader.ReadStruct<WantedDefine> (WantedDefineDeserializeHandler));
                break;
            case 655426:
                ins.Contest.Add (reader.ReadStruct<ContestDefine> (ContestDefineDeserializeHandler));
                break;
            case 655427:
                ins.ExploreZone.Add (reader.ReadStruct<ExploreZoneDefine> (ExploreZoneDefineDeserializeHandler));
                break;
            case 655428:
                ins.ExploreZoneLev.Add (reader.ReadStruct<ExploreZoneLevDefine> (ExploreZoneLevDefineDeserializeHandler));
                break;
            case 655429:
                ins.ExploreZoneEvent.Add (reader.ReadStruct<ExploreZoneEventDefine> (ExploreZoneEventDefineDeserializeHandler));
                break;
            case 655430:
                ins.PublicPit.Add (reader.ReadStruct<PublicPitDefine> (PublicPitDefineDeserializeHandler));
                break;
            case 655431:
                ins.InspectConfig.Add (reader.ReadStruct<InspectConfigDefine> (InspectConfigDefineDeserializeHandler));
                break;
            case 655432:
                ins.Lottery.Add (reader.ReadStruct<LotteryDefine> (LotteryDefineDeserializeHandler));
                break;
            case 655433:
                ins.LoadingTips.Add (reader.ReadStruct<LoadingTipsDefine> (LoadingTipsDefineDeserializeHandler));
                break;
            case 655434:
                ins.CreateRole.Add (reader.ReadStruct<CreateRoleDefine> (CreateRoleDefineDeserializeHandler));
                break;
            case 655435:
                ins.DropItem.Add (reader.ReadStruct<DropItemDefine> (DropItemDefineDeserializeHandler));
                break;
            case 655436:
                ins.DropItemCompensate.Add (reader.ReadStruct<DropItemCompensateDefine> (DropItemCompensateDefineDeserializeHandler));
                break;
            case 655437:
                ins.ZonesStageStarRewards.Add (reader.ReadStruct<ZonesStageStarRewardsDefine> (ZonesStageStarRewardsDefineDeserializeHandler));
                break;
            case 655438:
                ins.NewGuide.Add (reader.ReadStruct<NewGuideDefine> (NewGuideDefineDeserializeHandler));
                break;
            // Highest tag in the switch. Adding a table means adding a case with its own tag here
            // and, if it needs lookups, a matching loop after the tag loop.
            case 655439:
                ins.Introduction.Add (reader.ReadStruct<IntroductionDefine> (IntroductionDefineDeserializeHandler));
                break;
            }
        }
        // Indexing starts only after the tag loop has ended, so every row of a table is present no
        // matter where in the stream its tags fell. Count is re-read on each pass, and no loop
        // changes the list it walks.
        for(int i = 0;i < ins.Actors.Count; i++)
        {
            ActorsDefine elem = ins.Actors[i];
            // Add on a keyed table does not overwrite an existing key. With a Dictionary, a second
            // row carrying an ID already present throws ArgumentException, which stops this method
            // before the remaining tables are filled.
            ins._ActorsByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.Buffs.Count; i++)
        {
            BuffsDefine elem = ins.Buffs[i];
            ins._BuffsByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.Maps.Count; i++)
        {
            MapsDefine elem = ins.Maps[i];
            // Example of the ID mapping: if Maps holds rows with IDs 3 and 8, _MapsByID ends with
            // exactly those two keys, and key 8 gives the row stored at Maps[1].
            ins._MapsByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.Nodes.Count; i++)
        {
            NodesDefine elem = ins.Nodes[i];
            ins._NodesByID.Add(elem.ID, elem);
        }
        // The loops go straight from Nodes to RandomName; no Global table is filled anywhere in
        // this pass.
        for(int i = 0;i < ins.RandomName.Count; i++)
        {
            RandomNameDefine elem = ins.RandomName[i];
            ins._RandomNameByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.Equip.Count; i++)
        {
            EquipDefine elem = ins.Equip[i];
            ins._EquipByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.EquipDecom.Count; i++)
        {
            EquipDecomDefine elem = ins.EquipDecom[i];
            ins._EquipDecomByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.EquipLevRate.Count; i++)
        {
            EquipLevRateDefine elem = ins.EquipLevRate[i];
            ins._EquipLevRateByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.EquipRandomAttr.Count; i++)
        {
            EquipRandomAttrDefine elem = ins.EquipRandomAttr[i];
            ins._EquipRandomAttrByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.EquipExtAttr.Count; i++)
        {
            EquipExtAttrDefine elem = ins.EquipExtAttr[i];
            ins._EquipExtAttrByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.Item.Count; i++)
        {
            ItemDefine elem = ins.Item[i];
            // Item example: rows read with IDs 7 and then 9 give _ItemByID two keys, and
            // _ItemByID[9] holds the row read second, the one at Item[1]. A third row with ID 7
            // would make this Add fail.
            ins._ItemByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.EquipRandomAttrCost.Count; i++)
        {
            EquipRandomAttrCostDefine elem = ins.EquipRandomAttrCost[i];
            ins._EquipRandomAttrCostByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.EquipStageCost.Count; i++)
        {
            EquipStageCostDefine elem = ins.EquipStageCost[i];
            ins._EquipStageCostByID.Add(elem.ID, elem);
        }
        // A list whose tag never appeared in the stream has Count 0. Its loop body never runs, and
        // its table stays without entries instead of being left unset.
        for(int i = 0;i < ins.Hero.Count; i++)
        {
            HeroDefine elem = ins.Hero[i];
            ins._HeroByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.Gest.Count; i++)
        {
            GestDefine elem = ins.Gest[i];
            ins._GestByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.HeroLev.Count; i++)
        {
            HeroLevDefine elem = ins.HeroLev[i];
            ins._HeroLevByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.HeroXiSui.Count; i++)
        {
            HeroXiSuiDefine elem = ins.HeroXiSui[i];
            ins._HeroXiSuiByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.GestPhase.Count; i++)
        {
            GestPhaseDefine elem = ins.GestPhase[i];
            // The tables are built in the same order as the switch cases. A duplicate key in one
            // table therefore stops every table after it, while the tables before it are already
            // complete.
            ins._GestPhaseByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.GestPhaseLev.Count; i++)
        {
            GestPhaseLevDefine elem = ins.GestPhaseLev[i];
            ins._GestPhaseLevByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.Abilitys.Count; i++)
        {
            AbilitysDefine elem = ins.Abilitys[i];
            ins._AbilitysByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.PassiveTemplates.Count; i++)
        {
            PassiveTemplatesDefine elem = ins.PassiveTemplates[i];
            ins._PassiveTemplatesByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.SkillTemplates.Count; i++)
        {
            SkillTemplatesDefine elem = ins.SkillTemplates[i];
            // Only the ID column is used as a key here. Other columns of SkillTemplates rows may
            // repeat freely without affecting this loop.
            ins._SkillTemplatesByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.GestLayerCost.Count; i++)
        {
            GestLayerCostDefine elem = ins.GestLayerCost[i];
            // The ID key is added before the Layer key. If the Layer Add then fails on a repeated
            // Layer, this row is already in _GestLayerCostByID but missing from
            // _GestLayerCostByLayer.
            ins._GestLayerCostByID.Add(elem.ID, elem);
            // The same element goes into both tables. A Layer lookup and an ID lookup for one row
            // therefore give what was stored from that single list entry.
            ins._GestLayerCostByLayer.Add(elem.Layer, elem);
        }
        for(int i = 0;i < ins.Exercise.Count; i++)
        {
            ExerciseDefine elem = ins.Exercise[i];
            ins._ExerciseByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.GestUpLev.Count; i++)
        {
            GestUpLevDefine elem = ins.GestUpLev[i];
            // Same two-step pattern as GestLayerCost, with the ID key first and the Lev key
            // second.
            ins._GestUpLevByID.Add(elem.ID, elem);
            // For a Lev lookup to work, Lev must be unique across all GestUpLev rows. Example:
            // rows (ID 1, Lev 5) and (ID 2, Lev 5) pass the first Add and then fail on this one.
            ins._GestUpLevByLev.Add(elem.Lev, elem);
        }
        for(int i = 0;i < ins.ExerciseLayerCost.Count; i++)
        {
            ExerciseLayerCostDefine elem = ins.ExerciseLayerCost[i];
            ins._ExerciseLayerCostByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.ExerciseLevCost.Count; i++)
        {
            ExerciseLevCostDefine elem = ins.ExerciseLevCost[i];
            ins._ExerciseLevCostByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.ZonesScene.Count; i++)
        {
            ZonesSceneDefine elem = ins.ZonesScene[i];
            // From here on, each remaining table is keyed by ID alone. The loop shape stays the
            // same: read the element at i, then add it under its ID.
            ins._ZonesSceneByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.ZonesPlace.Count; i++)
        {
            ZonesPlaceDefine elem = ins.ZonesPlace[i];
            ins._ZonesPlaceByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.ZonesNpc.Count; i++)
        {
            ZonesNpcDefine elem = ins.ZonesNpc[i];
            ins._ZonesNpcByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.ZonesMap.Count; i++)
        {
            ZonesMapDefine elem = ins.ZonesMap[i];
            ins._ZonesMapByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.ZonesItem.Count; i++)
        {
            ZonesItemDefine elem = ins.ZonesItem[i];
            ins._ZonesItemByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.Reward.Count; i++)
        {
            RewardDefine elem = ins.Reward[i];
            ins._RewardByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.DialogGroup.Count; i++)
        {
            DialogGroupDefine elem = ins.DialogGroup[i];
            ins._DialogGroupByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.Condition.Count; i++)
        {
            ConditionDefine elem = ins.Condition[i];
            ins._ConditionByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.BattleEffects.Count; i++)
        {
            BattleEffectsDefine elem = ins.BattleEffects[i];
            ins._BattleEffectsByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.InstanceZones.Count; i++)
        {
            InstanceZonesDefine elem = ins.InstanceZones[i];
            // InstanceZones and ZoneStage are indexed separately. Nothing here checks that a row
            // in one table refers to an ID that exists in the other.
            ins._InstanceZonesByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.ZoneStage.Count; i++)
        {
            ZoneStageDefine elem = ins.ZoneStage[i];
            ins._ZoneStageByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.ResourcePoint.Count; i++)
        {
            ResourcePointDefine elem = ins.ResourcePoint[i];
            ins._ResourcePointByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.ResourcePointProduce.Count; i++)
        {
            ResourcePointProduceDefine elem = ins.ResourcePointProduce[i];
            ins._ResourcePointProduceByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.Quest.Count; i++)
        {
            QuestDefine elem = ins.Quest[i];
            // Example of the stop-on-failure order: a repeated ID in Quest throws here, leaving
            // Story and every later table empty, while the tables from Actors through
            // ResourcePointProduce stay filled.
            ins._QuestByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.Story.Count; i++)
        {
            StoryDefine elem = ins.Story[i];
            ins._StoryByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.Friend.Count; i++)
        {
            FriendDefine elem = ins.Friend[i];
            ins._FriendByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.FriendLv.Count; i++)
        {
            FriendLvDefine elem = ins.FriendLv[i];
            ins._FriendLvByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.NpcShop.Count; i++)
        {
            NpcShopDefine elem = ins.NpcShop[i];
            ins._NpcShopByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.ArenaReward.Count; i++)
        {
            ArenaRewardDefine elem = ins.ArenaReward[i];
            ins._ArenaRewardByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.ArenaRobot.Count; i++)
        {
            ArenaRobotDefine elem = ins.ArenaRobot[i];
            ins._ArenaRobotByID.Add(elem.ID, elem);
        }
        // ZonesExplore and ZonesExploreRewards get separate tables even though they are related by
        // name. Each is keyed only by its own ID column.
        for(int i = 0;i < ins.ZonesExplore.Count; i++)
        {
            ZonesExploreDefine elem = ins.ZonesExplore[i];
            ins._ZonesExploreByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.ZonesExploreRewards.Count; i++)
        {
            ZonesExploreRewardsDefine elem = ins.ZonesExploreRewards[i];
            ins._ZonesExploreRewardsByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.Talent.Count; i++)
        {
            TalentDefine elem = ins.Talent[i];
            ins._TalentByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.TalentPoint.Count; i++)
        {
            TalentPointDefine elem = ins.TalentPoint[i];
            ins._TalentPointByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.EquipIdentify.Count; i++)
        {
            EquipIdentifyDefine elem = ins.EquipIdentify[i];
            ins._EquipIdentifyByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.Tower.Count; i++)
        {
            TowerDefine elem = ins.Tower[i];
            // The ID read by each handler becomes the key unchanged. No offset or conversion
            // happens here, so a lookup uses the same number that appears in the row.
            ins._TowerByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.TowerBreakReward.Count; i++)
        {
            TowerBreakRewardDefine elem = ins.TowerBreakReward[i];
            ins._TowerBreakRewardByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.ZonesMovePoint.Count; i++)
        {
            ZonesMovePointDefine elem = ins.ZonesMovePoint[i];
            ins._ZonesMovePointByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.Guide.Count; i++)
        {
            GuideDefine elem = ins.Guide[i];
            ins._GuideByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.Compose.Count; i++)
        {
            ComposeDefine elem = ins.Compose[i];
            ins._ComposeByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.Furniture.Count; i++)
        {
            FurnitureDefine elem = ins.Furniture[i];
            ins._FurnitureByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.HerbalGarden.Count; i++)
        {
            HerbalGardenDefine elem = ins.HerbalGarden[i];
            // Each loop reads from exactly one list and writes to exactly one table, apart from
            // the two double-keyed tables above. Loops do not depend on each other's results, only
            // on their position in the sequence.
            ins._HerbalGardenByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.Homeland.Count; i++)
        {
            HomelandDefine elem = ins.Homeland[i];
            ins._HomelandByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.HomelandLev.Count; i++)
        {
            HomelandLevDefine elem = ins.HomelandLev[i];
            ins._HomelandLevByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.Smelter.Count; i++)
        {
            SmelterDefine elem = ins.Smelter[i];
            ins._SmelterByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.TrainingRoom.Count; i++)
        {
            TrainingRoomDefine elem = ins.TrainingRoom[i];
            ins._TrainingRoomByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.FishPond.Count; i++)
        {
            FishPondDefine elem = ins.FishPond[i];
            // Calling Deserialize a second time on the same instance would append new rows to the
            // lists and then re-add every ID, including IDs added by the first call. That is why
            // the method expects a fresh instance.
            ins._FishPondByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.Wanted.Count; i++)
        {
            WantedDefine elem = ins.Wanted[i];
            ins._WantedByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.Contest.Count; i++)
        {
            ContestDefine elem = ins.Contest[i];
            ins._ContestByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.ExploreZone.Count; i++)
        {
            ExploreZoneDefine elem = ins.ExploreZone[i];
            ins._ExploreZoneByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.ExploreZoneLev.Count; i++)
        {
            ExploreZoneLevDefine elem = ins.ExploreZoneLev[i];
            ins._ExploreZoneLevByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.ExploreZoneEvent.Count; i++)
        {
            ExploreZoneEventDefine elem = ins.ExploreZoneEvent[i];
            ins._ExploreZoneEventByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.PublicPit.Count; i++)
        {
            PublicPitDefine elem = ins.PublicPit[i];
            // Rows stay in list order even after indexing, so code that needs the stream order
            // still uses PublicPit, and code that needs lookup uses _PublicPitByID.
            ins._PublicPitByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.InspectConfig.Count; i++)
        {
            InspectConfigDefine elem = ins.InspectConfig[i];
            ins._InspectConfigByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.Lottery.Count; i++)
        {
            LotteryDefine elem = ins.Lottery[i];
            ins._LotteryByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.LoadingTips.Count; i++)
        {
            LoadingTipsDefine elem = ins.LoadingTips[i];
            ins._LoadingTipsByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.CreateRole.Count; i++)
        {
            CreateRoleDefine elem = ins.CreateRole[i];
            ins._CreateRoleByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.DropItem.Count; i++)
        {
            DropItemDefine elem = ins.DropItem[i];
            // DropItem and DropItemCompensate are indexed independently. The same ID value may
            // appear in both tables without conflict because they are different tables.
            ins._DropItemByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.DropItemCompensate.Count; i++)
        {
            DropItemCompensateDefine elem = ins.DropItemCompensate[i];
            ins._DropItemCompensateByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.ZonesStageStarRewards.Count; i++)
        {
            ZonesStageStarRewardsDefine elem = ins.ZonesStageStarRewards[i];
            ins._ZonesStageStarRewardsByID.Add(elem.ID, elem);
        }
        for(int i = 0;i < ins.NewGuide.Count; i++)
        {
            NewGuideDefine elem = ins.NewGuide[i];
            ins._NewGuideByID.Add(elem.ID, elem);
        }
        // Last table. Once this loop completes, every list holds all rows read from the stream and
        // every table listed above is fully built, so lookups on ins are valid from the moment the
        // method returns.
        for(int i = 0;i < ins.Introduction.Count; i++)
        {
            IntroductionDefine elem = ins.Introduction[i];
            ins._IntroductionByID.Add(elem.ID, elem);
        }
    }
}
}
