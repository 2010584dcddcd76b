/*
 * Keeps the game's configuration tables in memory: each table is a public list of row objects, and
 * most also have a private dictionary keyed by int, all allocated empty by the constructor. A few
 * lookup methods group rows into caches the first time they are called: HeroXiSui rows by
 * attribute type, GestPhase and GestPhaseLev rows by gest type, and DropItem rows by class. Those
 * caches are never rebuilt, so the lists they read must be complete before the first call.
 * GetBattleRewards picks a reward by battle type. It hands resource point bosses to
 * GetResourceBossReward and tower climbs to GetTowerReward, and falls back to new empty
 * RewardDefine objects. The cached lookups return null, or a default the caller supplies, when a
 * key is missing; GlobalData instead needs at least one Global row.
 */
using Language.Lang;
using System;
using System.Collections.Generic;
using tabtoy;

namespace cfg
{
    /// <summary>
    /// 数据配置
    /// </summary>
    public partial class DataConfig
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so the logger exists before any
        /// table is allocated. It is a public field, so callers can also replace it.
        /// </summary>
        public Logger TableLogger = new Logger();

        /// <summary>
        /// Allocates every table list and its int-keyed dictionary empty, so none of them is null
        /// after construction, though they hold no rows. Global gets only a list and no ID
        /// dictionary. GestLayerCost and GestUpLev each get a second dictionary besides the by-ID
        /// one. The lazily built caches declared further down are not created here and start null.
        /// </summary>
        public DataConfig()
        {
		    Actors = new List<ActorsDefine>();
		    _ActorsByID = new Dictionary<int, ActorsDefine>();
		    Buffs = new List<BuffsDefine>();
		    _BuffsByID = new Dictionary<int, BuffsDefine>();
		    Maps = new List<MapsDefine>();
		    _MapsByID = new Dictionary<int, MapsDefine>();
		    Nodes = new List<NodesDefine>();
		    _NodesByID = new Dictionary<int, NodesDefine>();
		    Global = new List<GlobalDefine>();
		    RandomName = new List<RandomNameDefine>();
		    _RandomNameByID = new Dictionary<int, RandomNameDefine>();
		    Equip = new List<EquipDefine>();
		    _EquipByID = new Dictionary<int, EquipDefine>();
		    EquipDecom = new List<EquipDecomDefine>();
		    _EquipDecomByID = new Dictionary<int, EquipDecomDefine>();
		    EquipLevRate = new List<EquipLevRateDefine>();
		    _EquipLevRateByID = new Dictionary<int, EquipLevRateDefine>();
		    EquipRandomAttr = new List<EquipRandomAttrDefine>();
		    _EquipRandomAttrByID = new Dictionary<int, EquipRandomAttrDefine>();
		    EquipExtAttr = new List<EquipExtAttrDefine>();
		    _EquipExtAttrByID = new Dictionary<int, EquipExtAttrDefine>();
		    Item = new List<ItemDefine>();
		    _ItemByID = new Dictionary<int, ItemDefine>();
		    EquipRandomAttrCost = new List<EquipRandomAttrCostDefine>();
		    _EquipRandomAttrCostByID = new Dictionary<int, EquipRandomAttrCostDefine>();
		    EquipStageCost = new List<EquipStageCostDefine>();
		    _EquipStageCostByID = new Dictionary<int, EquipStageCostDefine>();
		    Hero = new List<HeroDefine>();
		    _HeroByID = new Dictionary<int, HeroDefine>();
		    Gest = new List<GestDefine>();
		    _GestByID = new Dictionary<int, GestDefine>();
		    HeroLev = new List<HeroLevDefine>();
		    _HeroLevByID = new Dictionary<int, HeroLevDefine>();
		    HeroXiSui = new List<HeroXiSuiDefine>();
		    _HeroXiSuiByID = new Dictionary<int, HeroXiSuiDefine>();
		    GestPhase = new List<GestPhaseDefine>();
		    _GestPhaseByID = new Dictionary<int, GestPhaseDefine>();
		    GestPhaseLev = new List<GestPhaseLevDefine>();
		    _GestPhaseLevByID = new Dictionary<int, GestPhaseLevDefine>();
		    Abilitys = new List<AbilitysDefine>();
		    _AbilitysByID = new Dictionary<int, AbilitysDefine>();
		    PassiveTemplates = new List<PassiveTemplatesDefine>();
		    _PassiveTemplatesByID = new Dictionary<int, PassiveTemplatesDefine>();
		    SkillTemplates = new List<SkillTemplatesDefine>();
		    _SkillTemplatesByID = new Dictionary<int, SkillTemplatesDefine>();
		    GestLayerCost = new List<GestLayerCostDefine>();
		    _GestLayerCostByID = new Dictionary<int, GestLayerCostDefine>();
		    _GestLayerCostByLayer = new Dictionary<int, GestLayerCostDefine>();
		    Exercise = new List<ExerciseDefine>();
		    _ExerciseByID = new Dictionary<int, ExerciseDefine>();
		    GestUpLev = new List<GestUpLevDefine>();
		    _GestUpLevByID = new Dictionary<int, GestUpLevDefine>();
		    _GestUpLevByLev = new Dictionary<int, GestUpLevDefine>();
		    ExerciseLayerCost = new List<ExerciseLayerCostDefine>();
		    _ExerciseLayerCostByID = new Dictionary<int, ExerciseLayerCostDefine>();
		    ExerciseLevCost = new List<ExerciseLevCostDefine>();
		    _ExerciseLevCostByID = new Dictionary<int, ExerciseLevCostDefine>();
		    ZonesScene = new List<ZonesSceneDefine>();
		    _ZonesSceneByID = new Dictionary<int, ZonesSceneDefine>();
		    ZonesPlace = new List<ZonesPlaceDefine>();
		    _ZonesPlaceByID = new Dictionary<int, ZonesPlaceDefine>();
		    ZonesNpc = new List<ZonesNpcDefine>();
		    _ZonesNpcByID = new Dictionary<int, ZonesNpcDefine>();
		    ZonesMap = new List<ZonesMapDefine>();
		    _ZonesMapByID = new Dictionary<int, ZonesMapDefine>();
		    ZonesItem = new List<ZonesItemDefine>();
		    _ZonesItemByID = new Dictionary<int, ZonesItemDefine>();
		    Reward = new List<RewardDefine>();
		    _RewardByID = new Dictionary<int, RewardDefine>();
		    DialogGroup = new List<DialogGroupDefine>();
		    _DialogGroupByID = new Dictionary<int, DialogGroupDefine>();
		    Condition = new List<ConditionDefine>();
		    _ConditionByID = new Dictionary<int, ConditionDefine>();
		    BattleEffects = new List<BattleEffectsDefine>();
		    _BattleEffectsByID = new Dictionary<int, BattleEffectsDefine>();
		    InstanceZones = new List<InstanceZonesDefine>();
		    _InstanceZonesByID = new Dictionary<int, InstanceZonesDefine>();
		    ZoneStage = new List<ZoneStageDefine>();
		    _ZoneStageByID = new Dictionary<int, ZoneStageDefine>();
		    ResourcePoint = new List<ResourcePointDefine>();
		    _ResourcePointByID = new Dictionary<int, ResourcePointDefine>();
		    ResourcePointProduce = new List<ResourcePointProduceDefine>();
		    _ResourcePointProduceByID = new Dictionary<int, ResourcePointProduceDefine>();
		    Quest = new List<QuestDefine>();
		    _QuestByID = new Dictionary<int, QuestDefine>();
		    Story = new List<StoryDefine>();
		    _StoryByID = new Dictionary<int, StoryDefine>();
		    Friend = new List<FriendDefine>();
		    _FriendByID = new Dictionary<int, FriendDefine>();
		    FriendLv = new List<FriendLvDefine>();
		    _FriendLvByID = new Dictionary<int, FriendLvDefine>();
		    NpcShop = new List<NpcShopDefine>();
		    _NpcShopByID = new Dictionary<int, NpcShopDefine>();
		    ArenaReward = new List<ArenaRewardDefine>();
		    _ArenaRewardByID = new Dictionary<int, ArenaRewardDefine>();
		    ArenaRobot = new List<ArenaRobotDefine>();
		    _ArenaRobotByID = new Dictionary<int, ArenaRobotDefine>();
		    ZonesExplore = new List<ZonesExploreDefine>();
		    _ZonesExploreByID = new Dictionary<int, ZonesExploreDefine>();
		    ZonesExploreRewards = new List<ZonesExploreRewardsDefine>();
		    _ZonesExploreRewardsByID = new Dictionary<int, ZonesExploreRewardsDefine>();
		    Talent = new List<TalentDefine>();
		    _TalentByID = new Dictionary<int, TalentDefine>();
		    TalentPoint = new List<TalentPointDefine>();
		    _TalentPointByID = new Dictionary<int, TalentPointDefine>();
		    EquipIdentify = new List<EquipIdentifyDefine>();
		    _EquipIdentifyByID = new Dictionary<int, EquipIdentifyDefine>();
		    Tower = new List<TowerDefine>();
		    _TowerByID = new Dictionary<int, TowerDefine>();
		    TowerBreakReward = new List<TowerBreakRewardDefine>();
		    _TowerBreakRewardByID = new Dictionary<int, TowerBreakRewardDefine>();
		    ZonesMovePoint = new List<ZonesMovePointDefine>();
		    _ZonesMovePointByID = new Dictionary<int, ZonesMovePointDefine>();
		    Guide = new List<GuideDefine>();
		    _GuideByID = new Dictionary<int, GuideDefine>();
		    Compose = new List<ComposeDefine>();
		    _ComposeByID = new Dictionary<int, ComposeDefine>();
		    Furniture = new List<FurnitureDefine>();
		    _FurnitureByID = new Dictionary<int, FurnitureDefine>();
		    HerbalGarden = new List<HerbalGardenDefine>();
		    _HerbalGardenByID = new Dictionary<int, HerbalGardenDefine>();
		    Homeland = new List<HomelandDefine>();
		    _HomelandByID = new Dictionary<int, HomelandDefine>();
		    HomelandLev = new List<HomelandLevDefine>();
		    _HomelandLevByID = new Dictionary<int, HomelandLevDefine>();
		    Smelter = new List<SmelterDefine>();
		    _SmelterByID = new Dictionary<int, SmelterDefine>();
		    TrainingRoom = new List<TrainingRoomDefine>();
		    _TrainingRoomByID = new Dictionary<int, TrainingRoomDefine>();
		    FishPond = new List<FishPondDefine>();
		    _FishPondByID = new Dictionary<int, FishPondDefine>();
		    Wanted = new List<WantedDefine>();
		    _WantedByID = new Dictionary<int, WantedDefine>();
		    Contest = new List<ContestDefine>();
		    _ContestByID = new Dictionary<int, ContestDefine>();
		    ExploreZone = new List<ExploreZoneDefine>();
		    _ExploreZoneByID = new Dictionary<int, ExploreZoneDefine>();
		    ExploreZoneLev = new List<ExploreZoneLevDefine>();
		    _ExploreZoneLevByID = new Dictionary<int, ExploreZoneLevDefine>();
		    ExploreZoneEvent = new List<ExploreZoneEventDefine>();
		    _ExploreZoneEventByID = new Dictionary<int, ExploreZoneEventDefine>();
		    PublicPit = new List<PublicPitDefine>();
		    _PublicPitByID = new Dictionary<int, PublicPitDefine>();
		    InspectConfig = new List<InspectConfigDefine>();
		    _InspectConfigByID = new Dictionary<int, InspectConfigDefine>();
		    Lottery = new List<LotteryDefine>();
		    _LotteryByID = new Dictionary<int, LotteryDefine>();
		    LoadingTips = new List<LoadingTipsDefine>();
		    _LoadingTipsByID = new Dictionary<int, LoadingTipsDefine>();
		    CreateRole = new List<CreateRoleDefine>();
		    _CreateRoleByID = new Dictionary<int, CreateRoleDefine>();
		    DropItem = new List<DropItemDefine>();
		    _DropItemByID = new Dictionary<int, DropItemDefine>();
		    DropItemCompensate = new List<DropItemCompensateDefine>();
		    _DropItemCompensateByID = new Dictionary<int, DropItemCompensateDefine>();
		    ZonesStageStarRewards = new List<ZonesStageStarRewardsDefine>();
		    _ZonesStageStarRewardsByID = new Dictionary<int, ZonesStageStarRewardsDefine>();
		    NewGuide = new List<NewGuideDefine>();
		    _NewGuideByID = new Dictionary<int, NewGuideDefine>();
		    Introduction = new List<IntroductionDefine>();
		    _IntroductionByID = new Dictionary<int, IntroductionDefine>();
        }

        /// <summary>
        /// Row lists are public fields, so both their contents and the list reference itself can be
        /// changed from outside; the lazy lookup methods read their list only on the first call.
        /// </summary>
        public List<ActorsDefine> Actors;
        public List<BuffsDefine> Buffs;
        public List<MapsDefine> Maps;
        public List<NodesDefine> Nodes;
        public List<GlobalDefine> Global;
        /// <summary>
        /// Treats the Global table as a single row and returns its first entry, ignoring any
        /// others. It needs at least one row, since indexing an empty List&lt;T&gt; throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public GlobalDefine GlobalData
        {
        	get { return Global[0];}
        }
        public List<RandomNameDefine> RandomName;
        public List<EquipDefine> Equip;
        public List<EquipDecomDefine> EquipDecom;
        public List<EquipLevRateDefine> EquipLevRate;
        public List<EquipRandomAttrDefine> EquipRandomAttr;
        public List<EquipExtAttrDefine> EquipExtAttr;
        public List<ItemDefine> Item;
        public List<EquipRandomAttrCostDefine> EquipRandomAttrCost;
        public List<EquipStageCostDefine> EquipStageCost;
        public List<HeroDefine> Hero;
        public List<GestDefine> Gest;
        public List<HeroLevDefine> HeroLev;
        public List<HeroXiSuiDefine> HeroXiSui;
        /// <summary>
        /// Int-keyed index of HeroXiSui rows, created empty in the constructor; GetHeroXiSuiByType
        /// below does not use it and groups rows by attribute type instead.
        /// </summary>
        private Dictionary<int, HeroXiSuiDefine> _HeroXiSuiByID;
        
        /// <summary>
        /// Returns the row at position xisuiCount among the HeroXiSui rows whose AttrType equals
        /// the given PropTag, in list order. It returns null when that type has no rows or
        /// xisuiCount is at or past the group's size. Example: with rows A, B, C of AttrType 5 in
        /// that order, type 5 with count 1 gives B, and count 3 gives null.
        /// </summary>
        public HeroXiSuiDefine GetHeroXiSuiByType(PropTag xisuiType, int xisuiCount)
        {
        	// The grouping is built once, on the first call, and rows added to HeroXiSui
        	// afterwards are never seen, so the table must be filled before this first runs.
        	if (xisuiTypeDic == null)
        	{
        		xisuiTypeDic = new Dictionary<int, List<HeroXiSuiDefine>>();
        		for (int i = 0; i < HeroXiSui.Count; i++)
        		{
        			var define = HeroXiSui[i];
        			// Groups keep the list order of HeroXiSui, which is what lets xisuiCount act
        			// as a position within a group.
        			if (!xisuiTypeDic.ContainsKey(define.AttrType))
        			{
        				xisuiTypeDic.Add(define.AttrType, new List<HeroXiSuiDefine>());
        			}
        			xisuiTypeDic[define.AttrType].Add(define);
        		}
        	}
        	// The enum is cast to int to match the AttrType keys. ContainsKey is checked first, so
        	// a missing type falls through to null instead of the indexer throwing
        	// KeyNotFoundException.
        	if (xisuiTypeDic.ContainsKey((int)xisuiType) && xisuiCount < xisuiTypeDic[(int)xisuiType].Count)
        	{
        		return xisuiTypeDic[(int)xisuiType][xisuiCount];
        	}
        	return null;
        }
        /// <summary>
        /// Lazy cache for GetHeroXiSuiByType, mapping attribute type to its rows in table order;
        /// null until the first call.
        /// </summary>
        private Dictionary<int, List<HeroXiSuiDefine>> xisuiTypeDic;
        public List<GestPhaseDefine> GestPhase;
        /// <summary>
        /// Finds the GestPhase row for a gest type and break count through a two-level cache, with
        /// the type first and the break count second. Returns null when either key is missing.
        /// </summary>
        public GestPhaseDefine GetGestPhaseByType(ZhaoShiTag gestType, int breakCount)
        {
        	if (gestPhaseDic == null)
        	{
        		// Built once, on the first call, from whatever GestPhase holds at that moment; the
        		// GestType column is cast to ZhaoShiTag to form the outer key.
        		gestPhaseDic = new Dictionary<ZhaoShiTag, Dictionary<int, GestPhaseDefine>>();
        		foreach (var item in GestPhase)
        		{
        			var type = (ZhaoShiTag)item.GestType;
        			if (!gestPhaseDic.ContainsKey(type))
        			{
        				gestPhaseDic.Add(type, new Dictionary<int, GestPhaseDefine>());
        			}
        			// Dictionary.Add throws ArgumentException on a repeated key, so each GestType
        			// and BreakCount pair must appear only once in the table.
        			gestPhaseDic[type].Add(item.BreakCount, item);
        		}
        	}
            // TryGetValue leaves dic null when the type is absent, and the null check below turns
            // that into a null result.
            Dictionary<int, GestPhaseDefine> dic;
            gestPhaseDic.TryGetValue(gestType, out dic);
            if (dic != null)
            {
                GestPhaseDefine define;
                // When the break count is absent, TryGetValue sets define to null, so that null is
                // returned as is.
                dic.TryGetValue(breakCount, out define);
                return define;
            }
        	return null;
        }
        /// <summary>
        /// Lazy cache for GetGestPhaseByType, keyed by ZhaoShiTag and then BreakCount; null until
        /// the first call.
        /// </summary>
        private Dictionary<ZhaoShiTag, Dictionary<int, GestPhaseDefine>> gestPhaseDic;
        public List<GestPhaseLevDefine> GestPhaseLev;
        /// <summary>
        /// Same two-level lazy lookup as GetGestPhaseByType, over GestPhaseLev keyed by gest type
        /// and then Lev. Returns null when the type or the level is absent.
        /// </summary>
        public GestPhaseLevDefine GetGestPhaseLevByType(ZhaoShiTag gestType, int level)
        {
        	if (gestPhaseLevDic == null)
        	{
        		gestPhaseLevDic = new Dictionary<ZhaoShiTag, Dictionary<int, GestPhaseLevDefine>>();
        		foreach (var item in GestPhaseLev)
        		{
        			var type = (ZhaoShiTag)item.GestType;
        			if (!gestPhaseLevDic.ContainsKey(type))
        			{
        				gestPhaseLevDic.Add(type, new Dictionary<int, GestPhaseLevDefine>());
        			}
        			// Add throws on a repeated key, so each GestType and Lev pair must be unique
        			// in GestPhaseLev. The cache is built once, on the first call, and later rows
        			// are not picked up.
        			gestPhaseLevDic[type].Add(item.Lev, item);
        		}
        	}
            Dictionary<int, GestPhaseLevDefine> dic;
            gestPhaseLevDic.TryGetValue(gestType, out dic);
            if (dic != null)
            {
                GestPhaseLevDefine define;
                dic.TryGetValue(level, out define);
                return define;
            }
        	return null;
        }
        /// <summary>
        /// Lazy cache for GetGestPhaseLevByType, keyed by ZhaoShiTag and then Lev; null until the
        /// first call.
        /// </summary>
        private Dictionary<ZhaoShiTag, Dictionary<int, GestPhaseLevDefine>> gestPhaseLevDic;
        public List<AbilitysDefine> Abilitys;
        public List<PassiveTemplatesDefine> PassiveTemplates;
        public List<SkillTemplatesDefine> SkillTemplates;
        /// <summary>
        /// Second index of GestLayerCost rows, apart from _GestLayerCostByID; created empty in the
        /// constructor.
        /// </summary>
        private Dictionary<int, GestLayerCostDefine> _GestLayerCostByLayer;
        /// <summary>
        /// Maps a lock count to an EquipRandomAttrCost row ID by adding one, so zero locks reads
        /// row ID 1 and two locks read row ID 3. The table's IDs must follow that offset for the
        /// lookup to match.
        /// </summary>
        public EquipRandomAttrCostDefine GetEquipRandomAttrCostByLockCount(int lockCount)
        {
            return GetEquipRandomAttrCostByID(lockCount + 1);
        }
        public List<GestLayerCostDefine> GestLayerCost;
        public List<ExerciseDefine> Exercise;
        public List<GestUpLevDefine> GestUpLev;
        public List<ExerciseLayerCostDefine> ExerciseLayerCost;
        public List<ExerciseLevCostDefine> ExerciseLevCost;
        /// <summary>
        /// Second index of GestUpLev rows, apart from _GestUpLevByID; created empty in the
        /// constructor.
        /// </summary>
        private Dictionary<int, GestUpLevDefine> _GestUpLevByLev;
        public List<ZonesSceneDefine> ZonesScene;
        public List<ZonesPlaceDefine> ZonesPlace;
        public List<ZonesNpcDefine> ZonesNpc;
        public List<ZonesMapDefine> ZonesMap;
        public List<ZonesItemDefine> ZonesItem;
        public List<RewardDefine> Reward;
        public List<DialogGroupDefine> DialogGroup;
        public List<ConditionDefine> Condition;
        public List<BattleEffectsDefine> BattleEffects;
        public List<InstanceZonesDefine> InstanceZones;
        public List<ZoneStageDefine> ZoneStage;
        /// <summary>
        /// Chooses a reward by the battle's type. A win count of zero or less, an InstanceZones
        /// battle and any type not listed each yield a new, empty RewardDefine, so those results
        /// are separate objects that a caller can change without touching shared data. Resource
        /// point boss battles go to GetResourceBossReward, and tower climbs go to GetTowerReward
        /// with the floor and win count.
        /// </summary>
        public RewardDefine GetBattleRewards(BattleBaseData data, int winNum = 1)
        {
            // Checked before the battle type, so a non-positive count gives an empty reward
            // whatever the type is.
            if (winNum <= 0)
            {
                return new RewardDefine();
            }
            if (data.BattleType == BattleType.InstanceZones)
            {
                return new RewardDefine();
            }
            else if (data.BattleType == BattleType.ResourcePointBoss)
            {
                return GetResourceBossReward(data.ResourcePointID);
            }
            else if (data.BattleType == BattleType.ClimbTowner)
            {
                // Only this branch passes winNum on; the resource point boss branch ignores it.
                return GetTowerReward(data.Floor, winNum);
            }
            return new RewardDefine();
        }
        public List<ResourcePointDefine> ResourcePoint;
        public List<ResourcePointProduceDefine> ResourcePointProduce;
        public List<QuestDefine> Quest;
        public List<StoryDefine> Story;
        public List<FriendDefine> Friend;
        public List<FriendLvDefine> FriendLv;
        public List<NpcShopDefine> NpcShop;
        public List<ArenaRewardDefine> ArenaReward;
        public List<ArenaRobotDefine> ArenaRobot;
        public List<ZonesExploreDefine> ZonesExplore;
        public List<ZonesExploreRewardsDefine> ZonesExploreRewards;
        public List<TalentDefine> Talent;
        public List<TalentPointDefine> TalentPoint;
        public List<EquipIdentifyDefine> EquipIdentify;
        public List<TowerDefine> Tower;
        public List<TowerBreakRewardDefine> TowerBreakReward;
        public List<ZonesMovePointDefine> ZonesMovePoint;
        public List<GuideDefine> Guide;
        public List<ComposeDefine> Compose;
        public List<FurnitureDefine> Furniture;
        public List<HerbalGardenDefine> HerbalGarden;
        public List<HomelandDefine> Homeland;
        public List<HomelandLevDefine> HomelandLev;
        public List<SmelterDefine> Smelter;
        public List<TrainingRoomDefine> TrainingRoom;
        public List<FishPondDefine> FishPond;
        public List<WantedDefine> Wanted;
        public List<ContestDefine> Contest;
        public List<ExploreZoneDefine> ExploreZone;
        public List<ExploreZoneLevDefine> ExploreZoneLev;
        public List<ExploreZoneEventDefine> ExploreZoneEvent;
        public List<PublicPitDefine> PublicPit;
        public List<InspectConfigDefine> InspectConfig;
        public List<LotteryDefine> Lottery;
        public List<LoadingTipsDefine> LoadingTips;
        public List<CreateRoleDefine> CreateRole;
        public List<DropItemDefine> DropItem;
        /// <summary>
        /// Lazy cache for GetDropItemByClassID, mapping ClassID to the item cells built from its
        /// DropItem rows; null until the first call.
        /// </summary>
        private Dictionary<int, List<IItemCellData>> dropItemsDic;
        /// <summary>
        /// Returns the item cells for every DropItem row with the given ClassID, or def (null by
        /// default) when the class has no rows. The list returned is the cached one, so a caller
        /// that adds to or removes from it changes what later calls return for that ClassID.
        /// </summary>
        public List<IItemCellData> GetDropItemByClassID(int id, List<IItemCellData> def = null)
        {
            // Built once, on the first call: each row becomes one cell, in table order, and later
            // changes to DropItem are not reflected.
            if (dropItemsDic == null)
            {
                dropItemsDic = new Dictionary<int, List<IItemCellData>>();
                foreach (var item in DropItem)
                {
                    if (!dropItemsDic.ContainsKey(item.ClassID))
                    {
                        dropItemsDic.Add(item.ClassID, new List<IItemCellData>());
                    }
                    IItemCellData data;
                    // Both sides are cast to int, so the row's category is compared by number with
                    // ItemCategoryTag.
                    if ((int)item.ItemCategroy == (int)ItemCategoryTag.Props)
                    {
                        data = new Game.Data.PropsData(item.ItemTypeID, item.DropCount);
                    }
                    else if ((int)item.ItemCategroy == (int)ItemCategoryTag.Equipment)
                    {
                        // Equipment cells take only the item type ID, and the row's DropCount is
                        // not passed. So one equipment row yields one cell whatever its count
                        // says.
                        data = new Game.Data.EquipData(item.ItemTypeID);
                    }
                    else
                    {
                        // Any category other than Props or Equipment is also built as a props cell
                        // with the row's count.
                        data = new Game.Data.PropsData(item.ItemTypeID, item.DropCount);
                    }
                    dropItemsDic[item.ClassID].Add(data);
                }
            } 
            List<IItemCellData> result;
            if (dropItemsDic.TryGetValue(id, out result))
            {
                return result;
            }
            // def is returned as passed, so a caller that passes an empty list gets that list back
            // and needs no null check.
            return def;
        }
        public List<DropItemCompensateDefine> DropItemCompensate;
        public List<ZonesStageStarRewardsDefine> ZonesStageStarRewards;
        /// <summary>
        /// Looks up the resource point by ID and returns its boss reward. A null boss reward is
        /// replaced with a new empty RewardDefine, so GetBattleRewards gets an object rather than
        /// null from this branch.
        /// </summary>
        public RewardDefine GetResourceBossReward(int resourcePointID)
        {
        	var res = GetResourcePointByID(resourcePointID);
        	var reward = res.GetBossReward();
        	if (reward == null)
        	{
        		reward = new RewardDefine();
        	}
        	return reward;
        }
        /// <summary>
        /// These caches, down to gestContestDic, are not created by the constructor and so start
        /// null. homelandLevDefineList is keyed by string and exploreZonesLevList by
        /// AdventureLvUpType and then int, unlike the int keys used elsewhere.
        /// </summary>
        private Dictionary<int, List<ZonesSceneDefine>> zonesScenesDic;
        private Dictionary<int, List<ZonesNpcDefine>> zonesNpcDic;
        private Dictionary<int, List<ZonesPlaceDefine>> zonesPlaceDic;
        private Dictionary<int, List<ZonesItemDefine>> zonesItemDic;
        public List<NewGuideDefine> NewGuide;
        private Dictionary<int, Dictionary<int, TalentPointDefine>> talentPoints;
        public List<IntroductionDefine> Introduction;
        private Dictionary<int, List<TalentPointDefine>> TalentPointList;
        private Dictionary<string, HomelandLevDefine> homelandLevDefineList;
        private Dictionary<AdventureLvUpType, Dictionary<int, ExploreZoneLevDefine>> exploreZonesLevList;
        private Dictionary<int, List<IntroductionDefine>> introduction;
        private List<ContestDefine> petContestList;
        private Dictionary<ZhaoShiTag, List<ContestDefine>> gestContestDic;
        /// <summary>
        /// Int-keyed dictionaries for the tables, each created empty in the constructor beside its
        /// list. They are separate objects from the lists, so filling one does not fill the other.
        /// </summary>
        private Dictionary<int, ActorsDefine> _ActorsByID;
        private Dictionary<int, BuffsDefine> _BuffsByID;
        private Dictionary<int, MapsDefine> _MapsByID;
        private Dictionary<int, NodesDefine> _NodesByID;
        private Dictionary<int, RandomNameDefine> _RandomNameByID;
        private Dictionary<int, EquipDefine> _EquipByID;
        private Dictionary<int, EquipDecomDefine> _EquipDecomByID;
        private Dictionary<int, EquipLevRateDefine> _EquipLevRateByID;
        private Dictionary<int, EquipRandomAttrDefine> _EquipRandomAttrByID;
        private Dictionary<int, EquipExtAttrDefine> _EquipExtAttrByID;
        private Dictionary<int, ItemDefine> _ItemByID;
        private Dictionary<int, EquipRandomAttrCostDefine> _EquipRandomAttrCostByID;
        private Dictionary<int, EquipStageCostDefine> _EquipStageCostByID;
        private Dictionary<int, HeroDefine> _HeroByID;
        private Dictionary<int, GestDefine> _GestByID;
        private Dictionary<int, HeroLevDefine> _HeroLevByID;
        private Dictionary<int, GestPhaseDefine> _GestPhaseByID;
        private Dictionary<int, GestPhaseLevDefine> _GestPhaseLevByID;
        private Dictionary<int, AbilitysDefine> _AbilitysByID;
        private Dictionary<int, PassiveTemplatesDefine> _PassiveTemplatesByID;
        private Dictionary<int, SkillTemplatesDefine> _SkillTemplatesByID;
        private Dictionary<int, GestLayerCostDefine> _GestLayerCostByID;
        private Dictionary<int, ExerciseDefine> _ExerciseByID;
        private Dictionary<int, GestUpLevDefine> _GestUpLevByID;
        private Dictionary<int, ExerciseLayerCostDefine> _ExerciseLayerCostByID;
        private Dictionary<int, ExerciseLevCostDefine> _ExerciseLevCostByID;
        private Dictionary<int, ZonesSceneDefine> _ZonesSceneByID;
        private Dictionary<int, ZonesPlaceDefine> _ZonesPlaceByID;
        private Dictionary<int, ZonesNpcDefine> _ZonesNpcByID;
        private Dictionary<int, ZonesMapDefine> _ZonesMapByID;
        private Dictionary<int, ZonesItemDefine> _ZonesItemByID;
        private Dictionary<int, RewardDefine> _RewardByID;
        private Dictionary<int, DialogGroupDefine> _DialogGroupByID;
        private Dictionary<int, ConditionDefine> _ConditionByID;
        private Dictionary<int, BattleEffectsDefine> _BattleEffectsByID;
        private Dictionary<int, InstanceZonesDefine> _InstanceZonesByID;
        private Dictionary<int, ZoneStageDefine> _ZoneStageByID;
        private Dictionary<int, ResourcePointDefine> _ResourcePointByID;
        private Dictionary<int, ResourcePointProduceDefine> _ResourcePointProduceByID;
        private Dictionary<int, QuestDefine> _QuestByID;
        private Dictionary<int, StoryDefine> _StoryByID;
        private Dictionary<int, FriendDefine> _FriendByID;
        private Dictionary<int, FriendLvDefine> _FriendLvByID;
        private Dictionary<int, NpcShopDefine> _NpcShopByID;
        private Dictionary<int, ArenaRewardDefine> _ArenaRewardByID;
        private Dictionary<int, ArenaRobotDefine> _ArenaRobotByID;
        private Dictionary<int, ZonesExploreDefine> _ZonesExploreByID;
        private Dictionary<int, ZonesExploreRewardsDefine> _ZonesExploreRewardsByID;
        private Dictionary<int, TalentDefine> _TalentByID;
        private Dictionary<int, TalentPointDefine> _TalentPointByID;
        private Dictionary<int, EquipIdentifyDefine> _EquipIdentifyByID;
        private Dictionary<int, TowerDefine> _TowerByID;
        private Dictionary<int, TowerBreakRewardDefine> _TowerBreakRewardByID;
        private Dictionary<int, ZonesMovePointDefine> _ZonesMovePointByID;
        private Dictionary<int, GuideDefine> _GuideByID;
        private Dictionary<int, ComposeDefine> _ComposeByID;
        private Dictionary<int, FurnitureDefine> _FurnitureByID;
        private Dictionary<int, HerbalGardenDefine> _HerbalGardenByID;
        private Dictionary<int, HomelandDefine> _HomelandByID;
        private Dictionary<int, HomelandLevDefine> _HomelandLevByID;
        private Dictionary<int, SmelterDefine> _SmelterByID;
        private Dictionary<int, TrainingRoomDefine> _TrainingRoomByID;
        private Dictionary<int, FishPondDefine> _FishPondByID;
        private Dictionary<int, WantedDefine> _WantedByID;
        private Dictionary<int, ContestDefine> _ContestByID;
        private Dictionary<int, ExploreZoneDefine> _ExploreZoneByID;
        private Dictionary<int, ExploreZoneLevDefine> _ExploreZoneLevByID;
        private Dictionary<int, ExploreZoneEventDefine> _ExploreZoneEventByID;
        private Dictionary<int, PublicPitDefine> _PublicPitByID;
        private Dictionary<int, InspectConfigDefine> _InspectConfigByID;
        private Dictionary<int, LotteryDefine> _LotteryByID;
        private Dictionary<int, LoadingTipsDefine> _LoadingTipsByID;
        private Dictionary<int, CreateRoleDefine> _CreateRoleByID;
        private Dictionary<int, DropItemDefine> _DropItemByID;
        private Dictionary<int, DropItemCompensateDefine> _DropItemCompensateByID;
        private Dictionary<int, ZonesStageStarRewardsDefine> _ZonesStageStarRewardsByID;
        private Dictionary<int, NewGuideDefine> _NewGuideByID;
        private Dictionary<int, IntroductionDefine> _IntroductionByID;
    }
}
