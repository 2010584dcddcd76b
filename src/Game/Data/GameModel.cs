/*
 * Client-side model of the player's game state that sits between the UI and the network. The
 * request methods check the player data (user), config tables (dataConfig) and game info (info)
 * and return early with a tip from SendMsg on the first failed check. When every check passes they
 * send one request through NetSendMgr. The On... handlers take the server's replies, write the new
 * values into the same three objects, then call UpdateData and dispatch events so views can
 * refresh. The User, Config and Info setters must all be assigned before any other call, since
 * nearly every method reads those fields directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using pellanix;
using pellanix.events;
using cfg;
using Game.Data;
using Game.Data.path;
using Game.Manage;
using Pb;
using pellanix.data;

namespace Game.Data
{
    /// <summary>
    /// Has no state of its own beyond the three injected references and two dedupe sets for
    /// automatic quest handling. Request and response sides meet only through those shared objects.
    /// A handler's writes, such as XiSui counts, pet levels, equipment positions and resource point
    /// states, are what the next request's checks read.
    /// </summary>
    public class GameModel
    {
        const bool LIMITE_CHECK_UP = true;
        /// <summary>
        /// Cap on a pet's QiHai value; AddPetQiHai refuses any pet whose QiHai has reached it.
        /// </summary>
        private const int MaxPetPos = 3;
        private const int MaxPetQiHai = 1000;
        /// <summary>
        /// Player data that request checks read and handlers overwrite; it is set only through the
        /// write-only User property, so that property must be assigned first.
        /// </summary>
        UserData user;
        /// <summary>
        /// Config tables (levels, costs, conditions, compose recipes). Some methods read config
        /// through the GameMainManager singleton instead of this field.
        /// </summary>
        DataConfig dataConfig;
        /// <summary>
        /// Session-wide game state (quests, dialogs, arena, tower, homeland, public pit, resource
        /// points), filled by the On... handlers.
        /// </summary>
        GameInfo info;

        /// <summary>
        /// Write-only; there is no getter, so other code cannot read the model's references back
        /// through this class.
        /// </summary>
        public UserData User
        {
            set
            {
                this.user = value;
            }
        }

        public DataConfig Config
        {
            set
            {
                this.dataConfig = value;
            }
        }

        public GameInfo Info
        {
            set
            {
                this.info = value;
            }
        }


        /// <summary>
        /// Reads stage data through the GameMainManager singleton rather than the info field. Only
        /// a reward whose State is exactly Receivable passes, so unknown IDs and rewards that are
        /// already taken or not yet earned are all stopped before any network traffic.
        /// </summary>
        public void AcquireStageStarReward(int rewardID)
        {
            StageInfoData stageInfoData = Singleton<GameMainManager>.instance.gameInfo.StageInfo;
            StageInfoData.StageStarReward stageStarReward = stageInfoData.GetStageStarReward(rewardID);
            if (stageStarReward == null)
            {
                SendMsg("参数错误");
                return;
            }

            if (stageStarReward.State != RewardState.Receivable)
            {
                SendMsg("不可领取");
                return;
            }

            NetSendMgr.getInstance().C2GSAcquireStarRewardMsg(rewardID);
        }

        //境界升级
        public void GestPhaseLvUp(ZhaoShiTag type, int count)
        {
            HeroData hero = user.defaultHero;
            GestPhaseData gestPhaseData = hero.GetGestPhase(type);
            //境界等级大于等于10的时候有额外限制，必须突破了才能继续升级
            if (gestPhaseData.Lev / 10 > gestPhaseData.BreakCount)
            {
                SendMsg("请先突破再提升境界等级");
                return;
            }

            // The config row is looked up by the current level; a null result is treated as the
            // level cap, which is why the lookup doubles as the max-level check.
            GestPhaseLevDefine gestPhaseLevDefine = dataConfig.GetGestPhaseLevByType(gestPhaseData.Type, gestPhaseData.Lev);
            if (gestPhaseLevDefine == null)
            {
                SendMsg("境界等级已达最大值");
                return;
            }

            // The cost scales linearly with the batch size. With OnceCostLingWu 50 and count 3 the
            // player needs at least 150 LingWu. The multiplication is plain int arithmetic.
            if (user.LingWu < gestPhaseLevDefine.OnceCostLingWu * count)
            {
                SendMsg("领悟点不足");
                return;
            }

            // Sends the hero instance, the phase type as an int and the batch size; the server
            // performs the actual level change and reports back through OnGestPhaseLvUp.
            NetSendMgr.getInstance().C2GSUpGestPhaseLevMsg(user.defaultHero.InstanceID, (int)type, count);
        }

        //境界突破
        public void GestPhaseBreakUp(ZhaoShiTag type)
        {
            HeroData hero = user.defaultHero;
            GestPhaseData gestPhaseData = hero.GetGestPhase(type);
            //境界等级小于10的时候是不可以突破的；大于等于10之后实际等级等于境界等级-突破数
            if (gestPhaseData.Lev / 10 <= gestPhaseData.BreakCount)
            {
                SendMsg("境界等级未到可突破等级");
                return;
            }

            // The row for the next breakthrough is keyed by BreakCount + 1; a null row means there
            // is no further breakthrough in the config.
            GestPhaseDefine gestPhaseDefine = Singleton<GameMainManager>.instance.config.GetGestPhaseByType(gestPhaseData.Type, gestPhaseData.BreakCount + 1);
            if (gestPhaseDefine == null)
            {
                SendMsg("境界突破已达上限");
                return;
            }

            // A requirement slot with type ID 0 is empty and skipped. The two slots are checked
            // independently and share the same failure message.
            if (gestPhaseDefine.NeedItemTypeID != 0)
            {
                PropsData propsData = user.GetItemByTypeID(gestPhaseDefine.NeedItemTypeID);
                if (propsData == null || propsData.Count < gestPhaseDefine.NeedItemCount)
                {
                    SendMsg("境界突破所需物品不足");
                    return;
                }
            }
            if (gestPhaseDefine.NeedItemTypeID2 != 0)
            {
                PropsData propsData = user.GetItemByTypeID(gestPhaseDefine.NeedItemTypeID2);
                if (propsData == null || propsData.Count < gestPhaseDefine.NeedItemCount2)
                {
                    SendMsg("境界突破所需物品不足");
                    return;
                }
            }

            // The argument order here is type first, then hero instance, unlike the level-up
            // message. The result arrives through OnGestPhaseBreakUp, which sets BreakCount.
            NetSendMgr.getInstance().C2GSUpGestPhaseMsg((int)type, hero.InstanceID);
        }

        /// <summary>
        /// Checks a fixed unlock condition, the allowed attribute, a per-attribute XiSui count cap
        /// tied to hero level, and the item cost, then asks the server to wash one attribute.
        /// </summary>
        public void XiSui(PropTag type)
        {
            HeroData hero = user.defaultHero;
            ConditionDefine conditionDefine = Singleton<GameMainManager>.instance.config.GetConditionByID(100005);
            if (conditionDefine != null)
            {
                // The out reason from the condition is shown to the player as it is, so the tip
                // comes from the condition definition rather than from this class.
                if (!conditionDefine.GetIsPass(Singleton<GameMainManager>.instance.userData, Singleton<GameMainManager>.instance.gameInfo, Singleton<GameMainManager>.instance.config, out string reason))
                {
                    SendMsg(reason);
                    return;
                }
            }

            // Only these four attributes carry a XiSui counter on HeroData; every other tag is
            // refused before the counters are read.
            if (type != PropTag.LiDao && type != PropTag.NeiJin && type != PropTag.GenGu && type != PropTag.ShenFa)
            {
                SendMsg("只能洗髓力道、内劲、根骨、身法");
                return;
            }

            // The cap grows by 10 for each ten hero levels past 20. Lev 20 gives ceil(2.0) = 2 and
            // (2 - 2) * 10 = 0. Lev 21 gives ceil(2.1) = 3, so the cap is 10. Lev 35 gives 4, so
            // the cap is 20. Mathf.Max keeps levels 1 to 10 at 0 instead of a negative value. As a
            // result no washing is possible until level 21.
            int max = Mathf.Max(0, (Mathf.CeilToInt(hero.Lev / 10.0f) - 2) * 10);
            int count = 0;
            // Reads the counter that OnXiSuiRet last stored for this attribute; the four cases
            // match the four tags allowed above, so count is always set from a real counter.
            switch (type)
            {
                case PropTag.LiDao:
                    count = hero.LiDaoXiSuiCount;
                    break;
                case PropTag.NeiJin:
                    count = hero.NeiJingXiSuiCount;
                    break;
                case PropTag.GenGu:
                    count = hero.GenGuXiSuiCount;
                    break;
                case PropTag.ShenFa:
                    count = hero.ShenFaXiSuiCount;
                    break;
            }

            if (count >= max)
            {
                SendMsg("洗髓次数到达当前最大等级");
                return;
            }

            // The cost row is keyed by attribute and the current count, so each further wash can
            // cost more. If no row exists for this count, the item check is skipped and the
            // request is still sent.
            HeroXiSuiDefine heroXiSuiDefine = dataConfig.GetHeroXiSuiByType(type, count);
            if (heroXiSuiDefine != null)
            {
                PropsData propsData = user.GetItemByTypeID(heroXiSuiDefine.NeedItemTypeID);
                if (propsData == null || propsData.Count < heroXiSuiDefine.ItemCount)
                {
                    SendMsg("洗髓消耗物品数量不足");
                    return;
                }
            }

            NetSendMgr.getInstance().C2GSReqPlayerXiSuiMsg((int)type, hero.InstanceID);
        }

        //装备武功
        public void EquipGest(int gestID, int pos)
        {
            HeroData hero = user.defaultHero;
            GestData gestData = hero.GetGestByID(gestID);
            if (gestData == null)
            {
                SendMsg("武功不存在");
                return;
            }
            // Only existence and a position change are checked here. Any other gest already in the
            // target slot is handled by the server, and the caller is expected to pass a valid
            // slot index.
            if (gestData.Pos == pos)
            {
                SendMsg("武功已装备在此位置");
                return;
            }

            NetSendMgr.getInstance().C2GSGestReplaceMsg(hero.InstanceID, gestID, pos);
        }

        //升级武功
        public void GestLvUp(int gestID)
        {
            HeroData hero = user.defaultHero;
            GestData gestData = user.defaultHero.GetGestByID(gestID);
            if (gestData == null)
            {
                SendMsg("无此武功");
                return;
            }
            // Checks run in order: level cap, then silver, then LingWu. The tip shown is for the
            // first unmet requirement, even when several are unmet.
            if (gestData.GestLv >= gestData.MaxLv)
            {
                SendMsg("武功已达上限");
                return;
            }
            if (user.Silver < gestData.LvUpCostCoin)
            {
                SendMsg("银两不足");
                return;
            }
            if (user.LingWu < gestData.LvUpCostGanWu)
            {
                SendMsg("领悟点不足");
                return;
            }

            NetSendMgr.getInstance().C2GSGestLvUpMsg(hero.InstanceID, gestID);
        }

        //升级武功层数
        public void GestLayerUp(int gestID)
        {
            HeroData hero = user.defaultHero;
            GestData gestData = user.defaultHero.GetGestByID(gestID);
            if (gestData == null)
            {
                SendMsg("无此武功");
                return;
            }
            // Layer advancement has its own cap (MaxLayer), separate from the level cap used by
            // GestLvUp.
            if (gestData.GestLayer >= gestData.MaxLayer)
            {
                SendMsg("武功突破已达上限");
                return;
            }

            PropsData props = user.GetItemByTypeID(110701); //感悟丹
            if (props == null || props.Count < gestData.LayerUpCostGanWuDan)
            {
                SendMsg("感悟丹不足");
                return;
            }

            // The secret-book cost uses the same item type that teaches this gest (LearnProps).
            // The lookup is done up front but only matters when the layer cost asks for at least
            // one book.
            PropsData miji = user.GetItemByTypeID(gestData.LearnProps);
            if (gestData.LayerUpCostMiJi > 0)
            {
                if (miji == null || miji.Count < gestData.LayerUpCostMiJi)
                {
                    SendMsg("秘籍不足");
                    return;
                }
            }
            NetSendMgr.getInstance().C2GSGestLayerUpMsg(hero.InstanceID, gestID);
        }

        //装备内功
        public void ReplacePet(int petID, int pos)
        {
            PetData petData = user.defaultHero.GetPetByID(petID);
            if (petData == null)
            {
                SendMsg("无此内功");
                return;
            }
            // Equipping into the slot the pet already holds is refused locally. Displacing another
            // pet is resolved by the server, which reports both moves through OnReplacePetHandle.
            if (petData.Pos == pos)
            {
                SendMsg("已经在装备中");
                return;
            }
            NetSendMgr.getInstance().C2GSExerciseReplaceMsg(user.defaultHero.InstanceID, petID, pos);
        }

        //添加内功气海
        public void AddPetQiHai(int petID)
        {
            PetData petData = user.defaultHero.GetPetByID(petID);
            if (petData == null)
            {
                SendMsg("无此内功");
                return;
            }
            // QiHai is compared against the class constant. Each request consumes one item of the
            // pet's AddQiHaiID type, so at least one such item must exist.
            if (petData.QiHai >= MaxPetQiHai)
            {
                SendMsg("气海已满");
                return;
            }
            PropsData props = user.GetItemByTypeID(petData.AddQiHaiID);
            if (props == null || props.Count < 1)
            {
                SendMsg("道具不足");
                return;
            }

            NetSendMgr.getInstance().C2GSAddQiHaiMsg(user.defaultHero.InstanceID, petID);
        }

        //内功升级
        public void PetLvUp(int petID)
        {
            PetData petData = user.defaultHero.GetPetByID(petID);
            if (petData == null)
            {
                SendMsg("无此内功");
                return;
            }

            // A pet must stay strictly below the hero's level before upgrading, which lets it
            // reach but never exceed that level. A hero at 30 can raise a level 29 pet to 30, but
            // a level 30 pet is refused.
            if (user.defaultHero.Lev <= petData.Lv)
            {
                SendMsg("内功等级不能大于角色等级");
                return;
            }

            if (user.Silver < petData.LvUpCostSilver)
            {
                SendMsg("银两不足");
                return;
            }

            if (user.XiuWei < petData.LvUpCostXiuWei)
            {
                SendMsg("修为不足");
                return;
            }

            NetSendMgr.getInstance().C2GSExerciseUpLevMsg(user.defaultHero.InstanceID, petID);
        }

        //内功升层
        public void PetLayerUp(int petID)
        {
            PetData petData = user.defaultHero.GetPetByID(petID);
            if (petData == null)
            {
                SendMsg("无此内功");
                return;
            }
            // The level gate steps up every five combined layers. Rank 1 layer 4 gives breakLv 4
            // and 4 / 5 * 20 = 0, so there is no level need. Rank 2 layer 3 gives breakLv 8 and
            // needs level 20. Rank 3 layer 0 gives breakLv 10 and needs level 40.
            int breakLv = GetPetBreakLv(petData.Rank, petData.Layer);
            if (petData.Lv < ((breakLv / 5) * 20))
            {
                SendMsg("内功等级太低");
                return;
            }

            // LayerUpCostProps is read without a null check, so every pet's data must define it.
            // The secret-book cost below may be null or zero and is then skipped.
            PropsData props = user.GetItemByTypeID(petData.LayerUpCostProps.TypeID);
            if (props == null || props.Count < petData.LayerUpCostProps.Count)
            {
                SendMsg("物品不足");
                return;
            }

            if (petData.LayerUpCostMiJi != null && petData.LayerUpCostMiJi.Count > 0)
            {
                PropsData miji = user.GetItemByTypeID(petData.LayerUpCostMiJi.TypeID);
                if (miji == null || miji.Count < petData.LayerUpCostMiJi.Count)
                {
                    SendMsg("秘籍不足");
                    return;
                }
            }

            NetSendMgr.getInstance().C2GSExerciseUpLayerMsg(user.defaultHero.InstanceID, petID);
        }

        //参与对话
        public void SetDialogState(int npcID, int DialogGroupID)
        {
            // Builds the bit for the dialog group's position in the NPC's group list, using
            // position i + 1 for index i. Only the first match is used. If the group is not in the
            // list, mask stays 0 and nothing is sent. OnDialogFinishHandle decodes the same
            // positions back into group IDs.
            ZonesNpcDefine zonesNpcDefine = dataConfig.GetZonesNpcByID(npcID);
            long mask = 0;
            for (int i = 0; i < zonesNpcDefine.DialogGropList.Count; i++)
            {
                if (DialogGroupID == zonesNpcDefine.DialogGropList[i])
                {
                    mask = GameUtils.GetBitMask(i + 1);
                    break;
                }
            }

            if (mask != 0)
            {
                NetSendMgr.getInstance().C2GSNpcDialogFinishedMsg(npcID, mask);
            }
        }

        //使用物品
        public void UseZonesItem(int zonesItemID)
        {
            // The zones item ID must resolve to a config row, because the result is used directly.
            // UseCond 0 or below means the item has no use condition.
            ZonesItemDefine zonesItem = dataConfig.GetZonesItemByID(zonesItemID);
            if (zonesItem.UseCond > 0)
            {
                ConditionDefine conditionDefine = dataConfig.GetConditionByID(zonesItem.UseCond);
                if (conditionDefine != null)
                {
                    if (!conditionDefine.GetIsPass(user, info, dataConfig, out string reason))
                    {
                        SendMsg(reason);
                        return;
                    }
                }
            }

            // Each cost entry is a two-element list of type ID then count. The first short entry
            // ends the method, and its name comes from a fresh PropsData built from the type ID,
            // so the tip still works when the player owns none of it.
            foreach (List<int> itemCost in zonesItem.CostItemList)
            {
                int typeID = itemCost[0];
                int count = itemCost[1];

                PropsData props = user.GetItemByTypeID(typeID);

                if (props == null || props.Count < count)
                {
                    SendMsg(string.Format("{0}不足", new PropsData(typeID).Name));
                    return;
                }
            }

            // Silver is checked only after all item costs pass, so a player lacking both sees the
            // item tip first.
            if (user.Silver < zonesItem.CostSilver)
            {
                SendMsg(string.Format("银两不足{0}", zonesItem.CostSilver));
                return;
            }

            NetSendMgr.getInstance().C2GSUseSceneItemMsg(zonesItemID);
        }

        //丢弃物品
        public void ThrowAwayProps(int propsID, int count)
        {
            PropsData propsData = user.GetItemByID(propsID);
            // A stack with Count 0 is treated as missing, so an emptied stack still held in the
            // pack cannot be dropped.
            if (propsData == null || propsData.Count == 0)
            {
                SendMsg("物品不存在");
                return;
            }
            if (propsData.Count < count)
            {
                SendMsg("物品数量不足");
                return;
            }
            // Existence and quantity are checked before the discard flag, so an undroppable item
            // the player does not have enough of shows the quantity tip.
            if (propsData.IsCanDiscard == false)
            {
                SendMsg("物品不可丢弃");
                return;
            }

            NetSendMgr.getInstance().C2GSDropItemMsg(propsID, count);
        }

        //合成物品
        //1.道具符文可以合成另外的道具符文 2.碎片可以合成另外的道具装备， 3.装备可以合成自己的碎片
        public void ComposeProps(int propsID, int count)
        {
            PropsData propsData = user.GetItemByID(propsID);
            if (propsData == null)
            {
                SendMsg("物品不存在");
                return;
            }
            if (propsData.ComposeID == 0)
            {
                SendMsg("此物品不能合成");
                return;
            }

            ComposeDefine composeDefine = dataConfig.GetComposeByID(propsData.ComposeID);

            List<IItemCellData> composeCells = composeDefine.GetComposeCells();

            if (composeCells[0] is PropsData)
            {
                // Rounds the requested amount down to a whole number of recipe batches when the
                // first ingredient is a prop. With a batch size of 10, a request of 25 becomes 20,
                // and a request of 7 becomes 0 and is rejected just below.
                count = (count / (composeCells[0] as PropsData).Count) * (composeCells[0] as PropsData).Count;
            }
            if (count <= 0)
            {
                SendMsg("物品数量错误");
                return;
            }
            // Maps each pack stack's instance ID to the amount taken from it. A null result means
            // all stacks of this type together hold fewer than count.
            Dictionary<int, int> InstanceIDAddCount = SearchInstanceItemByTypeID(propsData.TypeID, count);

            if (InstanceIDAddCount == null)
            {
                SendMsg("碎片数量不足");
                return;
            }
            if (InstanceIDAddCount.Count == 0)
            {
                SendMsg("物品数量错误");
                return;
            }

            // The server receives the recipe ID together with the per-stack amounts, not a single
            // total, so it knows exactly which instances to consume.
            NetSendMgr.getInstance().C2GSCompoundItemMsg(composeDefine.ID, InstanceIDAddCount);
        }

        //使用物品
        public void UseProps(int propsID, int count)
        {
            HeroData hero = user.defaultHero;

            PropsData propsData = user.GetItemByID(propsID);
            if (propsData == null || propsData.Count == 0)
            {
                SendMsg("物品不存在");
                return;
            }
            // Secret books bypass the IsCanUse flag, because using one is how a gest or pet is
            // learned.
            if (propsData.Type != PropsType.MiJi && propsData.IsCanUse == false)
            {
                SendMsg("此物品不能使用");
                return;
            }
            if (hero.Lev < propsData.Lv)
            {
                SendMsg("等级不足");
                return;
            }
            // A Sex of 0 on the item means no sex limit; any other value must equal the hero's.
            if (propsData.Sex != 0 && hero.Sex != propsData.Sex)
            {
                SendMsg("性别不符");
                return;
            }
            // A GestPhase of 0 means the item has no phase requirement; otherwise the hero's phase
            // of that type must be at least GestPhaseLv.
            if (propsData.GestPhase != 0 && hero.GetGestPhase(propsData.GestPhase).Lev < propsData.GestPhaseLv)
            {
                SendMsg("武功境界不足");
                return;
            }
            if (propsData.Count < count)
            {
                SendMsg("物品不足");
                return;
            }

            // When the item's reward would teach a pet or gest the hero already has, the use is
            // refused here, so a secret book is not spent on knowledge already learned.
            RewardDefine rewardDefine = dataConfig.GetRewardByID(propsData.RewardID);
            if(rewardDefine != null && rewardDefine.LearnExercise != 0)
            {
                PetData pet = hero.GetPetByTypeID(rewardDefine.LearnExercise);
                if(pet != null)
                {
                    SendMsg("内功已学");
                    return;
                }
            }

            if(rewardDefine != null && rewardDefine.LearnGest != 0)
            {
                GestData gest = hero.GetGestByTypeID(rewardDefine.LearnGest);
                if(gest != null)
                {
                    SendMsg("武功已学");
                    return;
                }
            }

            NetSendMgr.getInstance().C2GSUseItemMsg(hero.InstanceID, propsID, count);
        }

        //装备物品   
        public void EquipEquipment(int equipID)
        {
            HeroData hero = user.defaultHero;

            EquipData equip = user.GetEquip(equipID);
            if (equip == null)
            {
                SendMsg("装备不存在");
                return;
            }
            if (hero.Lev < equip.NeedLev)
            {
                SendMsg("角色等级不足");
                return;
            }
            if (equip.NeedSex != 0 && hero.Sex != equip.NeedSex)
            {
                SendMsg("角色性别不符要求");
                return;
            }

            // Equipment slots are indexed by the equipment's Type value; OnEquipEquipmentHandle
            // sets EquipPos the same way, so this finds whatever currently fills the target slot.
            EquipData oldEquip = hero.GetEquipByPos((int)equip.Type);

            // Sends the instance to take off (0 when the slot is empty) and the one to put on. The
            // server reply drives OnEquipEquipmentHandle, which swaps them between hero and pack.
            NetSendMgr.getInstance().C2GSEquipEquipMsg(hero.InstanceID, ((oldEquip != null) ? oldEquip.InstanceID : 0), equip.InstanceID);
        }

        //卸下装备
        public void UnEquipEquipment(int equipID)
        {
            HeroData hero = user.defaultHero;

            // Unlike EquipEquipment, this looks in the hero's equipped items, not the pack.
            EquipData equip = hero.GetEquip(equipID);
            if (equip == null)
            {
                SendMsg("装备不存在");
                return;
            }

            // Reuses the equip message with the roles reversed: this equipment is the one removed
            // and 0 means nothing goes on in its place.
            NetSendMgr.getInstance().C2GSEquipEquipMsg(hero.InstanceID, equip.InstanceID, 0);
        }

        //修理装备
        public void RepairEquipment(int equipID)
        {
            EquipData equip = user.GetEquipInAll(equipID);
            if (equip == null)
            {
                SendMsg("装备不存在");
                return;
            }
            // Durability is on a 0 to 1000 scale here, with 1000 treated as fully repaired.
            if (equip.Dura >= 1000)
            {
                SendMsg("耐久度已满");
                return;
            }

            GlobalDefine globalDefine = dataConfig.GlobalData;
            // The cost is per missing durability point, with the rate set by quality. For example,
            // Dura 700 at a rate of 2 costs (1000 - 700) * 2 = 600 silver.
            int cost = (1000 - equip.Dura) * globalDefine.GetRepairCostSilver(equip.Qua);
            if (user.Silver < cost)
            {
                SendMsg("银两不足");
                return;
            }

            NetSendMgr.getInstance().C2GSRepairEquipMsg(equipID);
        }

        //装备强化
        public void EquipmentLevelUp(int pos)
        {
            // Enhancement belongs to the equipment slot, not to a piece of equipment, so it
            // survives when the item in that slot changes.
            EquipPosData equipPosData = user.GetEquipPos(pos);
            if (equipPosData == null)
            {
                SendMsg("强化位置错误");
                return;
            }

            // The highest enhancement level equals the number of rows in the EquipLevRate table,
            // and row IDs are taken to run from 1 upward.
            int maxLv = dataConfig.EquipLevRate.Count;
            if (equipPosData.Lev >= maxLv)
            {
                SendMsg("已强化到最大等级");
                return;
            }

            // The cost of the next step is stored under the target level, so a slot at level 0
            // reads row 1.
            EquipLevRateDefine equipLevRateDefine = dataConfig.GetEquipLevRateByID(equipPosData.Lev + 1);

            if (user.Silver < equipLevRateDefine.Silver)
            {
                SendMsg("银两不足");
                return;
            }

            PropsData propsData = user.GetItemByTypeID(equipLevRateDefine.ItemTypeID);
            if (propsData == null || propsData.Count < equipLevRateDefine.ItemCount)
            {
                SendMsg("消耗道具不足");
                return;
            }

            NetSendMgr.getInstance().C2GSEquipUpLevMsg(pos);
        }

        //装备进阶
        public void EquipmentStageUp(int equipID)
        {
            EquipData equipData = user.GetEquipInAll(equipID);
            if (equipData == null)
            {
                SendMsg("装备不存在");
                return;
            }
            // A MaxStageLev of 0 marks equipment that can never advance, which gives a separate
            // tip from the "already at max" case below.
            if (equipData.MaxStageLev == 0)
            {
                SendMsg("此装备无法进阶");
                return;
            }
            if (equipData.StageLev >= equipData.MaxStageLev)
            {
                SendMsg("已达进阶最大等级");
                return;
            }

            // The stage cost table is keyed only by the target stage, so every advanceable item
            // pays the same for the same step.
            EquipStageCostDefine equipStageCostDefine = dataConfig.GetEquipStageCostByID(equipData.StageLev + 1);
            if (user.Silver < equipStageCostDefine.Silver)
            {
                SendMsg("银两不足");
                return;
            }
            PropsData propsData = user.GetItemByTypeID(equipStageCostDefine.ItemTypeID);
            if (propsData == null || propsData.Count < equipStageCostDefine.ItemCount)
            {
                SendMsg("消耗道具不足");
                return;
            }

            NetSendMgr.getInstance().C2GSEquipUpStageMsg(equipID);
        }

        //鉴定装备
        public void IdentifyEquipment(int equipID)
        {
            EquipData equipData = user.GetEquipInAll(equipID);
            if (equipData == null)
            {
                SendMsg("装备不存在");
                return;
            }
            if (equipData.MaxRandomAttr == 0)
            {
                SendMsg("此装备不可鉴定");
                return;
            }

            // Each identification adds one random attribute until the count reaches MaxRandomAttr.
            if (equipData.RandomAttrValues.Count >= equipData.MaxRandomAttr)
            {
                SendMsg("已达最大鉴定数量");
                return;
            }

            // Only quality Blue and above costs an identification item. The first config row with
            // the equipment's quality sets the cost, and the loop stops there. If no row matches,
            // no item is checked.
            if (equipData.Qua >= QualityType.Blue)
            {
                List<EquipIdentifyDefine> equipIdentifyList = dataConfig.EquipIdentify;
                foreach (EquipIdentifyDefine equipIdentifyDefine in equipIdentifyList)
                {
                    if (equipData.Qua == (QualityType)equipIdentifyDefine.Qua)
                    {
                        PropsData propsData = user.GetItemByTypeID(equipIdentifyDefine.ItemTypeID);
                        if (propsData == null || propsData.Count < equipIdentifyDefine.Count)
                        {
                            SendMsg("鉴定符不足");
                            return;
                        }
                        break;
                    }
                }
            }

            NetSendMgr.getInstance().C2GSIdentifyEquipMsg(equipID);
        }

        //装备洗练
        public void RandomEquipmentAttr(int equipID, List<int> lockPos)
        {
            EquipData equipData = user.GetEquipInAll(equipID);
            if (equipData == null)
            {
                SendMsg("装备不存在");
                return;
            }
            if (equipData.MaxRandomAttr == 0)
            {
                SendMsg("此装备不可洗练");
                return;
            }

            // Rerolling needs at least one identified attribute, because locked positions and
            // rerolled values both refer to existing ones.
            if (equipData.RandomAttrValues.Count == 0)
            {
                SendMsg("属性未鉴定");
                return;
            }

            // Every locked position must name an existing random attribute. One bad index rejects
            // the whole request.
            foreach (int pos in lockPos)
            {
                EquipRandomAttrData equipRandomAttrData = equipData.GetRandomAttr(pos);
                if (equipRandomAttrData == null)
                {
                    SendMsg("锁定位置错误");
                    return;
                }
            }

            // The reroll cost depends only on how many positions are locked; for example, locking
            // two attributes reads the cost row for a lock count of 2.
            EquipRandomAttrCostDefine equipRandomAttrCostDefine = dataConfig.GetEquipRandomAttrCostByLockCount(lockPos.Count);
            if (user.Silver < equipRandomAttrCostDefine.Silver)
            {
                SendMsg("银两不足");
                return;
            }
            PropsData propsData = user.GetItemByTypeID(equipRandomAttrCostDefine.ItemTypeID);
            if (propsData == null || propsData.Count < equipRandomAttrCostDefine.ItemCount)
            {
                SendMsg("消耗道具不足");
                return;
            }

            // The lock list is sent as an array; the rolled results come back separately and are
            // committed through ReplaceRandomAttr and OnReplaceRandomAttrHandle.
            NetSendMgr.getInstance().C2GSRandGetEquipAttrMsg(equipID, lockPos.ToArray());
        }

        //替换洗练属性
        public void ReplaceRandomAttr(int equipID)
        {
            EquipData equipData = user.GetEquipInAll(equipID);
            if (equipData == null)
            {
                SendMsg("装备不存在");
                return;
            }

            NetSendMgr.getInstance().C2GSReplaceRandattrMsg(equipID);
        }

        //分解装备
        public void DecomposeEquipment(int equipID)
        {
            EquipData equipData = user.GetEquipInAll(equipID);
            if (equipData == null)
            {
                SendMsg("装备不存在");
                return;
            }
            // Qualities below Blue are refused locally; the same Blue threshold also gates
            // identification cost.
            if (equipData.Qua < QualityType.Blue)
            {
                SendMsg("装备不能分解");
                return;
            }

            NetSendMgr.getInstance().C2GSDecomEquipMsg(equipID);
        }

        public void StartCollectionResource(int resourcePointID, int produceID)
        {
            ResourcePointDefine resourcePoint = dataConfig.GetResourcePointByID(resourcePointID);
            ConditionDefine conditionDefine = dataConfig.GetConditionByID(resourcePoint.EnterCond);
            if (conditionDefine != null)
            {
                // This overload of GetIsPass gives no reason, so a fixed "not open" tip is shown
                // whatever the condition checks.
                if (!conditionDefine.GetIsPass(user, info, dataConfig))
                {
                    SendMsg("资源点未开放");
                    return;
                }
            }

            ResourcePointProduceDefine resourcePointProduce = dataConfig.GetResourcePointProduceByID(produceID);
            if (user.defaultHero.Lev < resourcePointProduce.LvLimit)
            {
                SendMsg("等级不足");
                return;
            }

            int gathering = 0;
            // Counts the points currently being gathered: those without a boss that have an end
            // timestamp set. OnStartCollectionResource adds these states and
            // OnCollectionResourceComplete removes them.
            foreach (ResourcePointState resourcePointState in info.ResourcePointStateValues)
            {
                if (!resourcePointState.HasBoss)
                {
                    if (resourcePointState.EndTimeStamps > 0)
                    {
                        gathering++;
                    }
                }
            }
            // At most three points may be gathered at once, so a fourth start is refused.
            if (gathering >= 3)
            {
                SendMsg("挂机资源点已达最大数量");
                return;
            }

            NetSendMgr.getInstance().C2GSReqGatherResourceMsg(resourcePointID, produceID);
        }

        public void FinishCollectionResourceAtOnce(int resourcePointID)
        {
            ResourcePointState resourcePointState = info.GetResourcePointState(resourcePointID);
            if (resourcePointState == null)
            {
                SendMsg("此挂机点未在挂机");
                return;
            }
            int seconds = resourcePointState.GetRemainingTime();
            if (seconds <= 0)
            {
                SendMsg("资源采集已经结束");
                return;
            }
            // Each started 30-minute block of remaining time costs 10 gold. 1 second costs 10,
            // 1800 seconds costs 10, and 2000 seconds is 1.11 blocks, rounded up to 2, so it costs
            // 20. OnFinishCollectionResourceAtOnce repeats this formula for analytics, so the two
            // must change together.
            int cost = Mathf.CeilToInt(seconds / 60.0f / 30.0f) * 10;
            if (user.Gold < cost)
            {
                SendMsg("元宝不足");
                return;
            }

            NetSendMgr.getInstance().C2GSQuickFinishGatherResourceMsg(resourcePointID);
        }

        public void AcceptQuest(int questID)
        {
            QuestData questData = info.QuestInfo.GetQuest(questID);
            if (questData == null)
            {
                SendMsg("任务id错误");
                return;
            }
            // A null AcceptCond means the quest has no acceptance condition, so it is sent without
            // any check.
            if (questData.AcceptCond != null)
            {
                if (!questData.AcceptCond.GetIsPass(user, info, dataConfig))
                {
                    SendMsg("任务没有满足接取条件");
                    return;
                }
            }
            NetSendMgr.getInstance().C2GSAcceptQuestMsg(questID);
        }

        //接取分支任务
        public void AcceptBranchQuestByDialogID(int dialogID)
        {
            DialogData dialogData = info.DialogInfo.GetDialog(dialogID);
            if (dialogData.Quest == null)
            {
                SendMsg("分支没有任务");
                return;
            }
            if (dialogData.Quest.IsBranch != true)
            {
                SendMsg("不是分支任务");
                return;
            }
            if (dialogData.Quest.State != QuestState.Acceptable)
            {
                SendMsg("分支任务不可接取");
                return;
            }
            // Branches under the same parent exclude one another; once the parent reports a
            // Selected branch, no sibling can be taken.
            if (dialogData.Parent != null && dialogData.Parent.State == BranchQuestState.Selected)
            {
                SendMsg("同级分支任务已被接取，不能再次接取");
                return;
            }

            // Goes through AcceptQuest, so the quest's own acceptance condition is checked as
            // well.
            AcceptQuest(dialogData.Quest.ID);
        }

        //提交任务
        public void DeliverQuest(int questID)
        {
            QuestData questData = info.QuestInfo.GetQuest(questID);
            // No local checks are made; the server decides whether the quest can be handed in and
            // replies through OnDeliverQuestHandle.
            NetSendMgr.getInstance().C2GSDisposeQuestMsg(questID);
        }

        //完成剧情
        public void FinishDialogQuest(int npcID, int dialogGroupID)
        {
            NetSendMgr.getInstance().C2GSQuestNpcFinishedDialogMsg(npcID, dialogGroupID);
        }

        public void DeliverAllQuest()
        {
            Debug.Log("[任务] 提交所有可提交的任务");
            // The dedupe set is created on first use. Its values are always 0 and only the keys
            // matter.
            if (autoDelivedQuest == null)
            {
                autoDelivedQuest = new Dictionary<int, int>();
            }

            foreach (QuestData questData in info.QuestInfo.QuestValues)
            {
                if (questData.State == QuestState.Deliverable)
                {
                    // The quest ID is recorded before sending, so each quest is delivered
                    // automatically at most once for the life of this model, even if the server
                    // rejects it or it later becomes deliverable again.
                    if (!autoDelivedQuest.ContainsKey(questData.ID))
                    {
                        autoDelivedQuest.Add(questData.ID, 0);
                        DeliverQuest(questData.ID);
                    }
                }
            }
        }

        public void AcceptAllQuest()
        {
            Debug.Log("[任务] 接取所有可接任务");
            if (autoAcceptedQuest == null)
            {
                autoAcceptedQuest = new Dictionary<int, int>();
            }

            foreach (QuestData questData in info.QuestInfo.QuestValues)
            {
                if (questData.State == QuestState.Acceptable)
                {
                    // Branch quests are left out, because picking one rules out its siblings and
                    // goes through AcceptBranchQuestByDialogID instead.
                    if (!questData.IsBranch)
                    {
                        if (!autoAcceptedQuest.ContainsKey(questData.ID))
                        {
                            // The ID is recorded before AcceptQuest runs its checks, so a quest
                            // that fails its condition here is not tried again by later calls.
                            autoAcceptedQuest.Add(questData.ID, 0);
                            AcceptQuest(questData.ID);
                        }
                    }
                }
            }
        }

        //送礼
        public void GaveGift(int favorID, int propsID, int count)
        {
            // Here propsID is an item type ID, not an instance. The stack search runs up front but
            // its null result is checked only after the favor checks.
            Dictionary<int, int> InstanceIDAddCount = SearchInstanceItemByTypeID(propsID, count);

            NpcFavorData npcFavorData = info.GetNpcFavorInfo(favorID);
            if (npcFavorData == null)
            {
                SendMsg("好感度id错误");
                return;
            }

            // The favor level cap equals the number of rows in the FriendLv table.
            int maxLv = dataConfig.FriendLv.Count;
            if (npcFavorData.FavorLv >= maxLv)
            {
                SendMsg("好感度已满");
                return;
            }

            // A pending favor event (a fight) must be cleared through FinishFavorEvent before more
            // gifts are accepted.
            if (npcFavorData.HasUnExecuteEvent())
            {
                SendMsg("请先击败敌人再继续送礼");
                return;
            }

            bool isFind = false;
            // The loop only looks for a type match among the NPC's liked items and keeps scanning
            // after a hit; the result is the same either way.
            foreach (PropsData props in npcFavorData.LikeProps)
            {
                if (propsID == props.TypeID)
                {
                    isFind = true;
                }
            }
            if (isFind == false)
            {
                SendMsg("此物品不是对方喜爱之物");
                return;
            }

            if (InstanceIDAddCount == null)
            {
                SendMsg("物品数量不足");
                return;
            }

            // One gift message goes out per pack stack drawn from. Giving 5 from stacks of 3 and 4
            // sends 3 from the first stack and 2 from the second, in pack order.
            foreach (int instanceID in InstanceIDAddCount.Keys)
            {
                int cnt = InstanceIDAddCount[instanceID];
                NetSendMgr.getInstance().C2GSPresentGiftMsg(favorID, instanceID, cnt);
            }
        }

        //好感度达成处理
        public void GetFavorLvReward(int favorID, int lv)
        {
            NpcFavorData npcFavorData = info.GetNpcFavorInfo(favorID);
            if (npcFavorData == null)
            {
                SendMsg("好感度id错误");
                return;
            }

            NpcFavorData.FavorReward rewardInfo = npcFavorData.GetRewardInfo(lv);
            // A missing row and the Null state both mean this level has no reward. Received and
            // UnReceivable each get their own tip, so only the remaining states reach the server.
            if (rewardInfo == null || rewardInfo.State == RewardState.Null)
            {
                SendMsg("此等级无奖励");
                return;
            }
            if (rewardInfo.State == RewardState.Received)
            {
                SendMsg("奖励已领取");
                return;
            }
            if (rewardInfo.State == RewardState.UnReceivable)
            {
                SendMsg("奖励没有达到领取条件");
                return;
            }

            NetSendMgr.getInstance().C2GSGetFriendGiftMsg(favorID, lv);
        }

        public void FinishFavorEvent(int favorID, int eventID)
        {
            NpcFavorData npcFavorData = info.GetNpcFavorInfo(favorID);
            NpcFavorData.FavorEvent eventInfo = npcFavorData.GetEventInfo(eventID);
            if (eventInfo == null)
            {
                SendMsg("好感事件id错误");
                return;
            }
            // Only events in neither the UnReceivable nor the Received state are forwarded;
            // OnUpdateFavorEventInfo marks them Received afterwards.
            if (eventInfo.state == RewardState.UnReceivable)
            {
                SendMsg("好感事件未达到触发条件");
                return;
            }
            if (eventInfo.state == RewardState.Received)
            {
                SendMsg("好感事件已完成");
                return;
            }
            NetSendMgr.getInstance().C2GSFinishFriendEventMsg(favorID, eventID);
        }

        //购买npc商店物品
        public void BuyNpcShopGoods(int goodsID, int count)
        {
            ShopGoods shopGoods = info.GetShopGoods(goodsID);
            if (shopGoods == null)
            {
                SendMsg("商品id错误");
                return;
            }
            // Only NPC shop goods have a favor gate, and only when the NPC has favor data; an NPC
            // without favor data sells without a gate.
            if (shopGoods.Category == ShopCategory.NpcShop)
            {
                ZonesNpcDefine zonesNpcDefine = dataConfig.GetZonesNpcByID(shopGoods.NpcID);
                if (zonesNpcDefine == null)
                {
                    SendMsg("商品所属npc错误");
                    return;
                }

                NpcFavorData npcFavorData = info.GetNpcFavorInfo(zonesNpcDefine.ID);
                if (npcFavorData != null)
                {
                    if (npcFavorData.FavorLv < shopGoods.FavorLimit)
                    {
                        SendMsg("npc好感度没有达到最低要求");
                        return;
                    }
                }
            }

            // A negative Count means unlimited stock. A zero or positive value caps the amount,
            // and OnUpdateNpcShopGoodsCountHandle keeps it current.
            if (shopGoods.Count >= 0 && count > shopGoods.Count)
            {
                SendMsg("购买数量超出限制");
                return;
            }

            // Currencies other than these three are not checked locally. The total is Price *
            // count in int arithmetic.
            if (shopGoods.Currency == CurrencyType.Gold)
            {
                if (user.Gold < (shopGoods.Price * count))
                {
                    SendMsg("元宝不足");
                    return;
                }
            }
            else if (shopGoods.Currency == CurrencyType.Silver)
            {
                if (user.Silver < (shopGoods.Price * count))
                {
                    SendMsg("银两不足");
                    return;
                }
            }
            else if (shopGoods.Currency == CurrencyType.GongXun)
            {
                if (user.GongXun < (shopGoods.Price * count))
                {
                    SendMsg("功勋不足");
                    return;
                }
            }

            NetSendMgr.getInstance().C2GSBuyNpcShopItemMsg(goodsID, count);
        }

        public void GetArenaRanking(int startRank, int count)
        {
            // The ranking covers positions 1 to 1000, and one request may fetch 1 to 100 entries.
            // OnUpdateArenaRankHandle uses the size of the reply to decide where it is stored.
            if (startRank < 1 || startRank > 1000 || count <= 0)
            {
                SendMsg("擂台排行起始位置参数错误");
                return;
            }
            if (count > 100)
            {
                SendMsg("擂台排行请求数据过多");
                return;
            }
            NetSendMgr.getInstance().C2GSReqArenaRankInfoMsg(startRank, count);
        }

        public void GetArenaInfo()
        {
            NetSendMgr.getInstance().C2GSReqArenaInfoMsg();
        }

        //设置技能
        public void SaveSkills(SkillSettingGroupType type, List<GestData> gestList, List<PetData> petList)
        {
            // A skill group holds at most six gests and three pets; a longer list is refused
            // before sending.
            if (gestList.Count > 6)
            {
                SendMsg("武功数据错误");
                return;
            }
            if (petList.Count > 3)
            {
                SendMsg("内功数据错误");
                return;
            }

            NetSendMgr.getInstance().C2GSSetSkillGroupMsg(type, gestList, petList);
        }

        //挑战擂台
        public void RegArenaBattle(int targetRank)
        {
            HeroData hero = user.defaultHero;
            // A fixed arena unlock condition from config must pass first, and its reason is shown
            // as the tip.
            ConditionDefine conditionDefine = Singleton<GameMainManager>.instance.config.GetConditionByID(100003);
            string reason = string.Empty;
            if (conditionDefine != null)
            {
                if (!conditionDefine.GetIsPass(Singleton<GameMainManager>.instance.userData, Singleton<GameMainManager>.instance.gameInfo, Singleton<GameMainManager>.instance.config, out reason))
                {
                    SendMsg(reason);
                    return;
                }
            }

            ArenaInfoData arenaInfoData = Singleton<GameMainManager>.instance.gameInfo.ArenaInfo;
            // AttackCount is the number of daily challenges left, taken from arena info.
            if(arenaInfoData.AttackCount <= 0)
            {
                SendMsg("今日擂台挑战次数用尽");
                return;
            }

            if (targetRank < 1 || targetRank > 1000)
            {
                SendMsg("请求擂台战斗参数错误");
                return;
            }

            NetSendMgr.getInstance().C2GSReqArenaChallengeMsg(targetRank);
        }

        //领取擂台排名奖励
        public void ReceiveArenaRankReward(int id)
        {
            // TryGetValue leaves the out value null for an unknown ID, which the null check below
            // turns into a parameter error.
            info.ArenaInfo.ArenaRewards.TryGetValue(id, out ArenaInfoData.ArenaRankRewardData arenaRankRewardData);
            if (arenaRankRewardData == null)
            {
                SendMsg("请求擂台排名奖励参数错误");
                return;
            }

            if (arenaRankRewardData.State == RewardState.UnReceivable)
            {
                SendMsg("没有达到领取条件");
                return;
            }

            if(arenaRankRewardData.State == RewardState.Received)
            {
                SendMsg("奖励已经领取过");
                return;
            }

            NetSendMgr.getInstance().C2GSAcquireArenaRankRewardMsg(id);
        }

        //领取擂台每日排名奖励
        public void ReceiveArenaDailyReward()
        {
            System.DateTime lastDate = GameUtils.TimestampToDateTime(info.ArenaInfo.LastDailyRewardTime);
            System.DateTime cur = GameUtils.TimestampToDateTime(info.Timestamp);
            // Compares calendar dates, not a 24-hour span, so claiming late one day and early the
            // next works. Both timestamps go through the same GameUtils conversion.
            if (lastDate.Year == cur.Year && lastDate.Month == cur.Month && lastDate.Day == cur.Day)
            {
                SendMsg("今天已经领取过奖励");
                return;
            }

            int minRank = 0;
            // The lowest qualifying rank is the largest upper bound among daily reward rows
            // (RewardType 2). With ranges 1 to 10 and 11 to 50, minRank is 50 and rank 51 is
            // refused. With no such rows minRank stays 0, so any positive rank is refused.
            foreach (ArenaRewardDefine rewardDefine in dataConfig.ArenaReward)
            {
                if (rewardDefine.RewardType == 2)
                {
                    Vector2Int range = rewardDefine.GetRange();
                    if (range.y > minRank)
                    {
                        minRank = range.y;
                    }
                }
            }
            if (info.ArenaInfo.Rank > minRank)
            {
                SendMsg("没有达到最小排名" + minRank.ToString());
                return;
            }

            NetSendMgr.getInstance().C2GSAcquireArenaDailyRewardMsg();
        }

        //领取区域探索奖励
        public void ReceiveExploreProgressReward(int zonesMappID, int progressRewardID)
        {
            ZonesExploreData zonesExploreData = info.QuestInfo.GetExploreData(zonesMappID);
            if (zonesExploreData == null)
            {
                SendMsg("区域探索数据错误");
                return;
            }

            ZonesExploreData.ExploreRewardData exploreRewardData = null;
            // The loop does not break, so if reward IDs repeat, the last match is the one checked.
            foreach (ZonesExploreData.ExploreRewardData rewardData in zonesExploreData.RewardList)
            {
                if (rewardData.ID == progressRewardID)
                {
                    exploreRewardData = rewardData;
                }
            }
            if (exploreRewardData == null)
            {
                SendMsg("区域探索奖励ID错误");
                return;
            }
            if (exploreRewardData.State == RewardState.UnReceivable)
            {
                SendMsg("没有达到奖励领取条件");
                return;
            }
            if (exploreRewardData.State == RewardState.Received)
            {
                SendMsg("奖励已领取");
                return;
            }

            NetSendMgr.getInstance().C2GSAcquireExploreProgRewardMsg(progressRewardID);
        }

        public void ReceiveExploreReward(int zonesMappID, int exploreID)
        {
            ZonesExploreData zonesExploreData = info.QuestInfo.GetExploreData(zonesMappID);
            if (zonesExploreData == null)
            {
                SendMsg("区域探索数据错误");
                return;
            }

            ZonesExploreData.ExploreItemData exploreRewardData = null;
            foreach (ZonesExploreData.ExploreItemData item in zonesExploreData.ItemList)
            {
                if (item.ID == exploreID)
                {
                    exploreRewardData = item;
                }
            }

            if (exploreRewardData == null)
            {
                SendMsg("区域探索ID错误");
                return;
            }

            // Any ExploreState value below Complate counts as not yet finished; Received has its
            // own check below.
            if (exploreRewardData.State < ExploreState.Complate)
            {
                SendMsg("没有达到奖励领取条件");
                return;
            }
            if (exploreRewardData.State == ExploreState.Received)
            {
                SendMsg("奖励已领取");
                return;
            }

            NetSendMgr.getInstance().C2GSAcquireExploreRewardMsg(exploreID);
        }

        //重置穴位
        public void ResetTalent(int talentID)
        {
            Talent talent = user.defaultHero.GetTalent(talentID);
            if (talent == null)
            {
                SendMsg("经脉ID错误");
                return;
            }

            // A talent with no active points has nothing to refund, so the reset is refused before
            // costs are summed.
            if (talent.ActivedPointCount == 0)
            {
                SendMsg("没有可重置的穴位");
                return;
            }

            Dictionary<int, int> totalPropsDic = new Dictionary<int, int>();
            // Reset costs are summed per item type over every point in the talent, whatever its
            // level. Two points each needing 3 of the same item require 6 in total. A ResetItem of
            // 0 means the point has no reset cost.
            foreach (TalentPoint tp in talent.TalentPointValues)
            {
                if (tp.ResetItem != 0)
                {
                    if (totalPropsDic.ContainsKey(tp.ResetItem))
                    {
                        totalPropsDic[tp.ResetItem] += tp.ResetItemCount;
                    }
                    else
                    {
                        totalPropsDic.Add(tp.ResetItem, tp.ResetItemCount);
                    }
                }
            }
            // Each item type's total must be met by a single stack found by GetItemByTypeID, not
            // by adding stacks together.
            foreach (int itemTypeID in totalPropsDic.Keys)
            {
                int cnt = totalPropsDic[itemTypeID];
                PropsData props = user.GetItemByTypeID(itemTypeID);
                if (props == null || props.Count < cnt)
                {
                    SendMsg("穴位升级所需道具不足");
                    return;
                }
            }

            NetSendMgr.getInstance().C2GSForgetTalentPointMsg(talentID);
        }

        //穴位升级
        public void TalentPointLvUp(int talentID, int talentPointID)
        {
            Talent talent = user.defaultHero.GetTalent(talentID); //获取经脉计划
            if (talent == null)
            {
                SendMsg("经脉ID错误");
                return;
            }

            TalentPoint talentPoint = talent.GetPoint(talentPointID);
            if (talentPoint == null)
            {
                SendMsg("穴位ID错误");
                return;
            }
            if (talent.State == TalentState.UnActive)
            {
                SendMsg("前置经脉激活穴位不足");
                return;
            }
            if (talentPoint.Lv == 0)
            {
                // Activating a point (raising it from level 0) uses one of the talent's limited
                // activation slots; raising an already active point does not.
                if (talent.ActivedPointCount >= talent.ActivablePointCount)
                {
                    SendMsg("可激活穴位已达上限");
                    return;
                }
            }
            if (talentPoint.Lv >= talentPoint.MaxLv)
            {
                SendMsg("穴位已达最大等级");
                return;
            }

            if (user.defaultHero.Lev < talentPoint.HeroLvLimit)
            {
                SendMsg("角色等级未达要求");
                return;
            }

            // A point with a parent can only rise once the parent reaches ParentLvLimit; root
            // points have no parent and skip this.
            if (talentPoint.Parent != null)
            {
                if (talentPoint.Parent.Lv < talentPoint.ParentLvLimit)
                {
                    SendMsg("前置穴位等级未达要求");
                    return;
                }
            }

            if (user.Silver < talentPoint.LvUpSilver)
            {
                SendMsg("银两不足");
                return;
            }

            PropsData props = user.GetItemByTypeID(talentPoint.LvUpItem);
            if (props == null || props.Count < talentPoint.LvUpItemCount)
            {
                SendMsg("穴位升级所需道具不足");
                return;
            }

            Talent tmpTalent = user.defaultHero.GetTalent(talentID);
            TalentPoint tmpTalentPoint = tmpTalent.GetPoint(talentPointID);


            // Looks up the config row for the next level. The row's own ID, not the point ID, is
            // what the server receives, and OnUpdateTalentInfo maps it back.
            TalentPointDefine talentPointDefine = dataConfig.GetTalentPointByPointIdAndLv(tmpTalentPoint.ID, tmpTalentPoint.Lv + 1);
            // Reaching level 1 is an activation and uses its own message; higher levels use the
            // level-up message.
            if (talentPointDefine.Lv == 1)
            {
                NetSendMgr.getInstance().C2GSActiveTalentPointMsg(talentPointDefine.ID);
            }
            else
            {
                NetSendMgr.getInstance().C2GSUplevTalentPointMsg(talentPointDefine.ID);
            }

        }

        //请求打宝塔信息响应
        public void ReqTowerInfo()
        {
            NetSendMgr.getInstance().C2GSReqTowerInfoMsg();
        }

        //领取破层奖励
        public void ReceiveTowerBreakReward(int breakRewardID)
        {
            TowerBreakRewardDefine towerBreakRewardDefine = dataConfig.GetTowerBreakRewardByID(breakRewardID);
            if (towerBreakRewardDefine == null)
            {
                SendMsg("奖励数据错误");
                return;
            }

            if (info.TowerInfo == null)
            {
                SendMsg("爬塔数据为空");
                return;
            }

            // A break reward unlocks once the highest floor cleared reaches the reward's floor.
            if (info.TowerInfo.HighestFloor < towerBreakRewardDefine.Floor)
            {
                SendMsg("没有达到奖励领取条件");
                return;
            }
            NetSendMgr.getInstance().C2GSAcquireTowerBreakRewardMsg(breakRewardID);
        }

        //扫荡关卡，塔的层数，挑战或购买次数
        public void ClearBattle(ClearBattleType type,params int[] pars)
        {
            // Only elite-instance sweeps are checked locally, and for them pars[0] is the stage
            // ID. Every other sweep type goes to the server unchecked.
            if(type == ClearBattleType.EliteInstance)
            {
                int stageID = pars[0];
                StageInfoData stageInfoData = info.StageInfo;
                StageInfoData.StageData stageData = stageInfoData.GetInstanceStageData(stageID);
                
                if(stageData == null)
                {
                    SendMsg("参数错误");
                    return;
                }

                if(stageData.state == StageInfoData.StageData.State.Lock)
                {
                    SendMsg("关卡未解锁");
                    return;
                }
                // The && pairs bind before ||: a stage with StageType 1 needs common attempts and
                // one with StageType 2 needs elite attempts. Other stage types skip this check.
                if (stageData.StageType == 1 && Singleton<GameMainManager>.instance.gameInfo.StageInfo.Common <= 0 ||
                    stageData.StageType == 2 && Singleton<GameMainManager>.instance.gameInfo.StageInfo.Elites <= 0)
                {
                    SendMsg("副本挑战次数不足");
                    return;
                }

                // Only a passed stage with at least three stars can be swept.
                if(stageData.state != StageInfoData.StageData.State.Pass || stageData.StarCount < 3)
                {
                    SendMsg("只有三星通关的关卡可以扫荡");
                    return;
                }
            }
            NetSendMgr.getInstance().C2GSQuickChallengeMsg(type, pars);
        }

        //直接进入最高层
        public void JumpToHighestFloor()
        {
            if (info.TowerInfo == null)
            {
                SendMsg("爬塔数据为空");
                return;
            }

            // Jumping is allowed only while JumpToFloor is at or above the current floor.
            if (info.TowerInfo.JumpToFloor < info.TowerInfo.CurrFloor)
            {
                SendMsg("当前不能跳跃楼层");
                return;
            }

            NetSendMgr.getInstance().C2GSDirectEnterTowerFloorMsg();
        }

        #region 家园
        public void HomeLvUp(HomeBuildingType type)
        {
            int lv = 0;
            // The main home is capped at the hero's level; other buildings are capped only by
            // their config rows and the home level they require.
            if (type == HomeBuildingType.Home)
            {
                lv = info.HomeLandInfo.Lev;
                if (lv >= user.defaultHero.Lev)
                {
                    SendMsg("家园等级不能大于角色等级");
                    return;
                }
            }
            else
            {
                lv = info.HomeLandInfo.GetBuilding(type).Lev;
            }

            int upLv = lv + 1;
            HomelandLevDefine homelandLevDefine = null;
            // Finds the row for this building type at the next level and keeps the last match. No
            // row means the building is at its highest level.
            foreach (HomelandLevDefine lev in dataConfig.HomelandLev)
            {
                if (lev.BuildType == (int)type && lev.Lev == upLv)
                {
                    homelandLevDefine = lev;
                }
            }
            if (homelandLevDefine == null)
            {
                SendMsg("等级已达上限");
                return;
            }

            if (info.HomeLandInfo.Lev < homelandLevDefine.NeedHomelandLev)
            {
                SendMsg(string.Format("家园等级需达到{0}级", homelandLevDefine.NeedHomelandLev));
                return;
            }

            if (user.Silver < homelandLevDefine.NeedSilver)
            {
                SendMsg("银两不足");
                return;
            }

            NetSendMgr.getInstance().C2GSHomeFactoryUpLevMsg(type);
        }

        //种植药草
        public void PlantingHerbs(int composeID, int index)
        {
            ComposeDefine composeDefine = Singleton<GameMainManager>.instance.config.GetComposeByID(composeID);
            if (composeDefine == null)
            {
                SendMsg("种植id错误");
                return;
            }
            // Planting recipes are group 6 and must produce props.
            if (composeDefine.GroupType != 6 || composeDefine.TargetItemType != (int)GoodsType.Props)
            {
                SendMsg("种植类型错误");
                return;
            }

            List<IItemCellData> composeCells = composeDefine.GetComposeCells();
            //对消耗品做资格检查
            Dictionary<int, int> InstanceIDAddCount = SearchInstanceItem(composeCells);
            if (InstanceIDAddCount == null)
            {
                SendMsg("材料不足");
                return;
            }

            List<IItemCellData> costCells = composeDefine.GetComposeCells();
            Dictionary<int, int> costPropsList = SearchInstanceItem(costCells);

            int costID = 0;
            int costCount = 0;

            // The loop keeps only the last entry, so the message carries one instance ID and
            // count. With a single cost stack this is the whole cost.
            foreach (int key in costPropsList.Keys)
            {
                costID = key;
                costCount = costPropsList[key];
            }

            NetSendMgr.getInstance().C2GSFarmingHerbalMsg(composeDefine.ID, index, costID, costCount);
        }

        //解锁草药格子
        public void UnLockHerbsCell()
        {
            HomeLandData.Plantation plantation = info.HomeLandInfo.GetBuilding(HomeBuildingType.DrugGarden) as HomeLandData.Plantation;
            // At most four extra cells can be bought; BoughtPlace comes from OnUpdateHomeInfo and
            // OnUnLockHerbsCellHandle.
            if (plantation.BoughtPlace >= 4)
            {
                SendMsg("购买已达上限");
                return;
            }
            GlobalDefine globalDefine = dataConfig.GlobalData;
            if (user.Gold < globalDefine.OpenGradenGridDiamond)
            {
                SendMsg("元宝不足");
                return;
            }

            // The purchase is recorded in analytics at request time, before the server confirms
            // it.
            Singleton<GameMainManager>.instance.Analytics.OnPurchase("OpenGradenGrid", 1, dataConfig.GlobalData.OpenGradenGridDiamond);
            NetSendMgr.getInstance().C2GSOpenHerbalGardenGridMsg();
        }

        //收获药草
        public void HarvestHerbs(List<int> indexs)
        {
            HomeLandData.Building building = info.HomeLandInfo.GetBuilding(HomeBuildingType.DrugGarden);

            List<int> instanceIDs = new List<int>();
            // Only slots whose countdown reports Complate are harvested. Unknown indexes and
            // unfinished slots are skipped, and the request is sent even if the list ends up
            // empty.
            foreach (int index in indexs)
            {
                CountDownItem countDownItem = building.GetCountDownItem(index);
                if (countDownItem != null)
                {
                    if (countDownItem.ItemState == CountDownItem.State.Complate)
                    {
                        instanceIDs.Add(countDownItem.InstanceID);
                    }
                }
            }

            NetSendMgr.getInstance().C2GSAcquireFarmingRewardMsg(instanceIDs);
        }

        //熔炼材料
        public void RefiningMaterial(int composeID, int index)
        {
            ComposeDefine composeDefine = Singleton<GameMainManager>.instance.config.GetComposeByID(composeID);
            if (composeDefine == null)
            {
                SendMsg("熔炼id错误");
                return;
            }
            // Smelting recipes are group 5 and must produce props.
            if (composeDefine.GroupType != 5 || composeDefine.TargetItemType != (int)GoodsType.Props)
            {
                SendMsg("熔炼类型错误");
                return;
            }

            List<IItemCellData> composeCells = composeDefine.GetComposeCells();
            //对消耗品做资格检查
            Dictionary<int, int> InstanceIDAddCount = SearchInstanceItem(composeCells);
            if (InstanceIDAddCount == null)
            {
                SendMsg("材料不足");
                return;
            }

            List<IItemCellData> costCells = composeDefine.GetComposeCells();
            Dictionary<int, int> costPropsList = SearchInstanceItem(costCells);
            List<UseItemInfoMsg> useItemInfoMsgs = new List<UseItemInfoMsg>();

            // Each drawn stack becomes one UseItemInfoMsg whose ItemID is the stack's instance ID,
            // not its type ID.
            foreach (int key in costPropsList.Keys)
            {
                UseItemInfoMsg tmp = new UseItemInfoMsg()
                {
                    ItemID = key,
                    Count = costPropsList[key],
                };
                useItemInfoMsgs.Add(tmp);
            }

            NetSendMgr.getInstance().C2GSSmeltingMsg(composeDefine.ID, index, useItemInfoMsgs);
        }

        //收获熔炼材料
        public void HarvestMaterial(List<int> indexs)
        {
            HomeLandData.Building building = info.HomeLandInfo.GetBuilding(HomeBuildingType.Refine);

            List<int> instanceIDs = new List<int>();
            foreach (int index in indexs)
            {
                CountDownItem countDownItem = building.GetCountDownItem(index);
                if (countDownItem != null)
                {
                    if (countDownItem.ItemState == CountDownItem.State.Complate)
                    {
                        instanceIDs.Add(countDownItem.InstanceID);
                    }
                }
            }

            NetSendMgr.getInstance().C2GSAcquireSmeltingRewardMsg(instanceIDs);
        }

        public void UnLockRefiningCell()
        {
            // Smelter cells share the buy cap of four and the Plantation data shape used by the
            // herb garden.
            HomeLandData.Plantation plantation = info.HomeLandInfo.GetBuilding(HomeBuildingType.Refine) as HomeLandData.Plantation;
            if (plantation.BoughtPlace >= 4)
            {
                SendMsg("购买已达上限");
                return;
            }
            GlobalDefine globalDefine = dataConfig.GlobalData;
            if (user.Gold < globalDefine.OpenSmelterGridDiamond)
            {
                SendMsg("元宝不足");
                return;
            }

            Singleton<GameMainManager>.instance.Analytics.OnPurchase("OpenSmelterGrid", 1, dataConfig.GlobalData.OpenSmelterGridDiamond);
            NetSendMgr.getInstance().C2GSOpenSmelterGridMsg();
        }

        //制造丹药
        public void MakePharmacy(int composeID)
        {
            ComposeDefine composeDefine = Singleton<GameMainManager>.instance.config.GetComposeByID(composeID);
            if (composeDefine == null)
            {
                SendMsg("炼丹id错误");
                return;
            }
            // Alchemy recipes are group 4 and must produce props; unlike planting and smelting
            // they also cost silver.
            if (composeDefine.GroupType != 4 || composeDefine.TargetItemType != (int)GoodsType.Props)
            {
                SendMsg("炼丹类型错误");
                return;
            }
            List<IItemCellData> composeCells = composeDefine.GetComposeCells();
            //对消耗品做资格检查
            Dictionary<int, int> InstanceIDAddCount = SearchInstanceItem(composeCells);
            if (InstanceIDAddCount == null)
            {
                SendMsg("材料不足");
                return;
            }

            if (user.Silver < composeDefine.Cost)
            {
                SendMsg("银两不足");
                return;
            }

            List<IItemCellData> costCells = composeDefine.GetComposeCells();
            Dictionary<int, int> costPropsList = SearchInstanceItem(costCells);
            List<UseItemInfoMsg> useItemInfoMsgs = new List<UseItemInfoMsg>();

            foreach (int key in costPropsList.Keys)
            {
                UseItemInfoMsg tmp = new UseItemInfoMsg()
                {
                    ItemID = key,
                    Count = costPropsList[key],
                };
                useItemInfoMsgs.Add(tmp);
            }

            NetSendMgr.getInstance().C2GSUseAlchemyMsg(composeID, useItemInfoMsgs);
        }

        //制造道具
        public void MakeEquip(int composeID)
        {
            ComposeDefine composeDefine = Singleton<GameMainManager>.instance.config.GetComposeByID(composeID);
            if (composeDefine == null)
            {
                SendMsg("制造id错误");
                return;
            }

            // Making accepts recipe groups 2 and 3 and does not check the target item type, so
            // equipment and furniture can both be made.
            if (composeDefine.GroupType != 2 && composeDefine.GroupType != 3)
            {
                SendMsg("制造类型错误");
                return;
            }

            List<IItemCellData> composeCells = composeDefine.GetComposeCells();
            //对消耗品做资格检查
            Dictionary<int, int> InstanceIDAddCount = SearchInstanceItem(composeCells);
            if (InstanceIDAddCount == null)
            {
                SendMsg("材料不足");
                return;
            }

            if (user.Silver < composeDefine.Cost)
            {
                SendMsg("银两不足");
                return;
            }

            List<IItemCellData> costCells = composeDefine.GetComposeCells();
            Dictionary<int, int> costPropsList = SearchInstanceItem(costCells);
            List<UseItemInfoMsg> useItemInfoMsgs = new List<UseItemInfoMsg>();
            foreach (int key in costPropsList.Keys)
            {
                UseItemInfoMsg tmp = new UseItemInfoMsg();
                tmp.ItemID = key;
                tmp.Count = costPropsList[key];

                useItemInfoMsgs.Add(tmp);
            }

            NetSendMgr.getInstance().C2GSMakingItemMsg(composeDefine.ID, useItemInfoMsgs);
        }

        //钓鱼
        public void Fishing(int category,int count)
        {
            FishPondDefine fishPond = null;
            List<FishPondDefine> fishPondList = dataConfig.FishPond;
            // The first pond row with the requested category decides the bait item and the bait
            // needed per cast.
            foreach (FishPondDefine tmp in fishPondList)
            {
                if (tmp.Category == category)
                {
                    fishPond = tmp;
                    break;
                }
            }

            PropsData bait = user.GetItemByTypeID(fishPond.UseItemTypeID);
            // The bait needed scales with the number of casts; for example, 2 bait per cast and 5
            // casts needs 7 or more? No: it needs 10 bait in a single stack.
            if (bait == null || bait.Count < fishPond.UseItemCount * count)
            {
                SendMsg("鱼饵不足");
                return;
            }
            NetSendMgr.getInstance().C2GSFishingMsg(category, count);
        }

        //修炼室收获
        public void HarvestPracticeRoomResources()
        {
            NetSendMgr.getInstance().C2GSAcquireTraingRewardMsg();
        }

        //修炼室摆放家具
        public void SetPracticeRoomFurniture(int furnitureID)
        {
            // Furniture placement, removal and moving only check that the ID is in the user's
            // furniture list; layout rules are left to the server.
            FurnitureData furniture = user.GetFurnitureByID(furnitureID);
            if (furniture == null)
            {
                SendMsg("家具id错误");
                return;
            }

            NetSendMgr.getInstance().C2GSPutFurnitureMsg(furnitureID);
        }

        //修炼室删除家具
        public void DeletePracticeRoomFurniture(int furnitureID)
        {
            FurnitureData furniture = user.GetFurnitureByID(furnitureID);
            if (furniture == null)
            {
                SendMsg("家具id错误");
                return;
            }

            NetSendMgr.getInstance().C2GSDelFurnitureMsg(furnitureID);
        }

        //修炼室移动家具
        public void MovePracticeRoomFurniture(int furnitureID)
        {
            FurnitureData furniture = user.GetFurnitureByID(furnitureID);
            if (furniture == null)
            {
                SendMsg("家具id错误");
                return;
            }

            NetSendMgr.getInstance().C2GSMoveFurnitureMsg(furnitureID);
        }

        //开始奇遇
        public void StartAdventure(int exploreID)
        {
            HomeLandData.Adventure adventure = info.HomeLandInfo.GetBuilding(HomeBuildingType.QiYu) as HomeLandData.Adventure;
            // UpdateState refreshes the countdown from time before its state is read, so a journey
            // that ended since the last refresh counts as finished.
            adventure.CountDown.UpdateState();
            if (adventure.CountDown.ItemState != CountDownItem.State.Free)
            {
                SendMsg("奇遇还未结束");
                return;
            }

            NetSendMgr.getInstance().C2GSExploreZoneMsg(exploreID);
        }

        //领取奇遇奖励
        public void ReceiveAdventureRewards()
        {
            HomeLandData.Adventure adventure = info.HomeLandInfo.GetBuilding(HomeBuildingType.QiYu) as HomeLandData.Adventure;
            adventure.CountDown.UpdateState();
            if (adventure.CountDown.ItemState != CountDownItem.State.Complate)
            {
                SendMsg("奇遇还未结束");
                return;
            }

            List<ExploreZoneEventDefine> eventDefines = adventure.GetLogList();

            int dropGold = 0;
            // Gold dropped by the logged events (DropType 1) is summed only for analytics.
            // int.Parse throws FormatException if such a row's DropValue is not an integer.
            foreach (ExploreZoneEventDefine exploreZoneEventDefine in eventDefines)
            {
                if (exploreZoneEventDefine.DropType == 1)
                {
                    dropGold = dropGold + int.Parse(exploreZoneEventDefine.DropValue);
                }
            }
            if (dropGold > 0)
            {
                Singleton<GameMainManager>.instance.Analytics.OnReward(dropGold, "QiYu");
            }
            NetSendMgr.getInstance().C2GSAcquireExploreZoneRewardMsg();
        }

        //奇遇升级
        public void UpLvAdventure(AdventureLvUpType type)
        {
            HomeLandData.Adventure adventure = info.HomeLandInfo.GetBuilding(HomeBuildingType.QiYu) as HomeLandData.Adventure;
            int lv = 0;
            // Each of the three upgrade tracks keeps its own level; the config row for level + 1
            // gives the cost, and a missing row means that track is full.
            if (type == AdventureLvUpType.Time)
            {
                lv = adventure.TimeLv;
            }
            else if (type == AdventureLvUpType.TimeSpan)
            {
                lv = adventure.SpanLv;
            }
            else if (type == AdventureLvUpType.Drop)
            {
                lv = adventure.DropLv;
            }

            ExploreZoneLevDefine define = dataConfig.GetExploreZonesLevByCategory(type, lv + 1);
            if (define == null)
            {
                SendMsg("等级已满");
                return;
            }

            if (user.Gold < define.CostDiamond)
            {
                SendMsg("元宝不足");
                return;
            }

            // Free upgrades are not reported to analytics as purchases.
            if (define.CostDiamond > 0)
            {
                Singleton<GameMainManager>.instance.Analytics.OnPurchase(string.Format("UpgradeQiYu_{0}", type), 1, define.CostDiamond);
            }
            NetSendMgr.getInstance().C2GSExploreZoneUpLevMsg((int)type);
        }

        public void FinishContest(int contestID, bool isWin)
        {
            PropsData contestItem = Singleton<GameMainManager>.instance.userData.GetItemByTypeID(Singleton<GameMainManager>.instance.config.GlobalData.ContestItemID);
            // Finishing a contest needs at least one contest item, whose type ID comes from the
            // global config.
            if (contestItem.Count <= 0)
            {
                SendMsg(string.Format("{0}不足", contestItem.Name));
                return;
            }

            NetSendMgr.getInstance().C2GSFinishContestMsg(contestID, isWin);
        }
        #endregion

        
        //公共矿场开始挖矿
        public void StartMining(int pitID)
        {
            // A PitID above zero means the player is already mining a pit; both starting and
            // attacking are refused until StopMining clears it.
            if(info.PublicPitInfo.PitID > 0)
            {
                SendMsg("挂机尚未结束");
                return;
            }

            PublicPitInfoData.PitData pitData = info.PublicPitInfo.GetPitData(pitID);
            if (pitData == null)
            {
                SendMsg("矿点不存在");
                return;
            }
     
            NetSendMgr.getInstance().StartMining(pitID);
        }

        //公共矿场停止挖矿
        public void StopMining()
        {
            if (info.PublicPitInfo.PitID <= 0)
            {
                SendMsg("没有可停止挖矿的矿点");
                return;
            }
            NetSendMgr.getInstance().C2GSStopMiningMsg();
        }

        //公共矿场更新信息
        public void ReqPitInfo()
        {
            NetSendMgr.getInstance().C2GSReqPitInfoMsg();
        }

        //公共矿场攻击玩家
        public void AttackPitPlayer(int pitID)
        {
            if (info.PublicPitInfo.PitID > 0)
            {
                SendMsg("挂机尚未结束");
                return;
            }

            PublicPitInfoData.PitData pitData = info.PublicPitInfo.GetPitData(pitID);
            if (pitData == null)
            {
                SendMsg("矿点不存在");
                return;
            }

            NetSendMgr.getInstance().C2GSPKPitHeroMsg(pitID);
        }

        //公共矿场日志
        public void GetPublicPitLogs()
        {
            NetSendMgr.getInstance().C2GSReqPitLogMsg();
        }

        //同步客户端本地人物信息
        public void OnUpdateHeroInfo(GS2CUpdateHeroInfoMsg msg)
        {
            HeroData hero = user.GetHero(msg.HeroID);

            // Deltas are taken before the hero is overwritten below; swapping that order would
            // make both deltas zero.
            int addLv = msg.Lev - hero.Lev;
            int addExp = msg.Exp - hero.Exp;

            if (addLv > 0)
            {
                // For each level gained, the Exp value from config for levels msg.Lev down to
                // msg.Lev - addLv + 1 is added. From Lev 5 Exp 80 to Lev 6 Exp 20, with row 6
                // holding 100, addExp = (20 - 80) + 100 = 40.
                for (int i = 0; i < addLv; i++)
                {
                    HeroLevDefine levDefine = dataConfig.GetHeroLevByID(msg.Lev - i);
                    if (levDefine != null)
                    {
                        addExp += levDefine.Exp;
                    }
                }

                Singleton<GameMainManager>.instance.Analytics.SetLevel(msg.Lev);
            }

            List<PropsData> tmpList = new List<PropsData>();
            if (addExp > 0)
            {
                tmpList.Add(new PropsData(100003, 0) { Count = addExp });
            }

            // Level and experience are written after the gain is computed. The four attribute
            // values from the message go into RewardAttribute before UpdateData recalculates the
            // hero.
            hero.Exp = msg.Exp;
            hero.Lev = msg.Lev;
            hero.RewardAttribute.AddAttribute(new AttributeData(PropTag.LiDao, ValueType.Num, msg.LiDao));
            hero.RewardAttribute.AddAttribute(new AttributeData(PropTag.NeiJin, ValueType.Num, msg.NeiJin));
            hero.RewardAttribute.AddAttribute(new AttributeData(PropTag.GenGu, ValueType.Num, msg.GenGu));
            hero.RewardAttribute.AddAttribute(new AttributeData(PropTag.ShenFa, ValueType.Num, msg.ShenFa));

            hero.UpdateData();

            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_LV");
            // UPDATE_EXP carries the computed gain, which can be zero or negative when nothing was
            // gained.
            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_EXP", addExp);
            List<IItemCellData> tmpList1 = new List<IItemCellData>();
            // At most one entry is passed to the item-gain display, and only when the gain is
            // positive; msg.Source is passed along as the reason.
            foreach(PropsData props in tmpList)
            {
                tmpList1.Add(new PropsData(100003, addExp));
            }

            MonoSingleton<GetItemsManager>.instance.AddItems(tmpList1, msg.Source);

        }

        //更新金钱
        public void OnUpdateMoneyInfo(GS2CUpdateMoneyMsg msg, int reason)
        {
            // Each currency's change is computed before the stored values are overwritten; for
            // example, silver going from 500 to 800 gives addSilver 300.
            int addSilver = msg.Silver - user.Silver;
            int addGold = msg.Diamond - user.Gold;
            int addLingWu = msg.LingWu - user.LingWu;
            int addXiuWei = msg.XiuWei - user.XiuWei;
            int addGongXun = msg.Contribution - user.GongXun;

            user.Silver = msg.Silver;
            user.Gold = msg.Diamond;
            user.LingWu = msg.LingWu;
            user.XiuWei = msg.XiuWei;
            user.GongXun = msg.Contribution;

            List<PropsData> tmpList = new List<PropsData>();
            // Only gains are shown as items, each wrapped as a PropsData with a fixed type ID per
            // currency; spending and unchanged values produce no entry.
            if (addSilver > 0)
            {
                tmpList.Add(new PropsData(100002,0) { Count = addSilver });
            }
            if (addGold > 0)
            {
                tmpList.Add(new PropsData(100001,0) { Count = addGold });
            }
            if (addLingWu > 0)
            {
                tmpList.Add(new PropsData(100004,0) { Count = addLingWu });
            }
            if (addXiuWei > 0)
            {
                tmpList.Add(new PropsData(100005,0) { Count = addXiuWei });
            }
            if (addGongXun > 0)
            {
                tmpList.Add(new PropsData(100006,0) { Count = addGongXun });
            }

            // These events fire for every currency on every update, carrying the delta even when
            // it is zero or negative.
            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_SILVER", addSilver);
            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_DIAMOND", addGold);
            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_LINGWU", addLingWu);
            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_XIUWEI", addXiuWei);
            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_GONGXUN", addGongXun);

            List<IItemCellData> tmpList1 = new List<IItemCellData>();
            foreach (PropsData props in tmpList)
            {
                tmpList1.Add(props);
            }

            MonoSingleton<GetItemsManager>.instance.AddItems(tmpList1, reason);
        }

        //同步副本数据
        public void OnUpdateStageInfo(GS2CStageInfoMsg msg)
        {
            StageInfoData stageInfoData = Singleton<GameMainManager>.instance.gameInfo.StageInfo;

            stageInfoData.Common = msg.StageCount;
            stageInfoData.Elites = msg.EliteStageCount;
            stageInfoData.CommonRecoverTime = msg.StageRecoverTime;
            stageInfoData.ElitesRecoverTime = msg.EliteStageRecoverTime;

            // Every stage in the server list is marked Pass with its star count. Stages the local
            // table does not know are logged and skipped rather than added.
            foreach (StageInfoMsg stage in msg.InfoList)
            {
                StageInfoData.StageData stageData = stageInfoData.GetInstanceStageData(stage.StageID);
                if (stageData != null)
                {
                    stageData.state = StageInfoData.StageData.State.Pass;
                    stageData.StarCount = stage.Star;
                }
                else
                {
                    Debug.LogErrorFormat("[副本] 服务器发来的副本数据在副本表中查询不到 id = {0}", stage.StageID);
                }
            }

            // State is recomputed once after all entries are applied, so it sees the full set of
            // passed stages.
            stageInfoData.UpdateState();
        }

        //同步已领取的副本奖励
        public void OnUpdateStageStarReward(IList<int> ids)
        {
            StageInfoData stageInfoData = Singleton<GameMainManager>.instance.gameInfo.StageInfo;
            foreach (int id in ids)
            {
                StageInfoData.StageStarReward stageStarReward = stageInfoData.GetStageStarReward(id);
                if (stageStarReward != null)
                {
                    stageStarReward.State = RewardState.Received;
                }
            }

            // Star reward states are recomputed after the received flags are set, so the remaining
            // rewards can become Receivable.
            stageInfoData.UpdateStarRewardState();
        }

        //领取副本奖励请求返回
        public void OnReqStageStarRewardHandle(int id)
        {
            StageInfoData.StageStarReward stageStarReward = Singleton<GameMainManager>.instance.gameInfo.StageInfo.GetStageStarReward(id);
            stageStarReward.State = RewardState.Received;
        }

        //境界等级提升
        public void OnGestPhaseLvUp(int heroID, ZhaoShiTag type, int lv, int exp)
        {
            HeroData hero = user.GetHero(heroID);
            GestPhaseData phaseData = hero.GetGestPhase(type);
            // The server's level and experience replace the local ones; UpdateData then
            // recalculates hero stats, and UPDATE_GEST_PHASE tells views to refresh.
            phaseData.Lev = lv;
            phaseData.Exp = exp;

            hero.UpdateData();

            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_GEST_PHASE");
        }

        //境界等级突破
        public void OnGestPhaseBreakUp(ZhaoShiTag type, int breakCount)
        {
            HeroData hero = user.defaultHero;
            GestPhaseData phaseData = hero.GetGestPhase(type);
            // This writes the count that the level and breakthrough gates in GestPhaseLvUp and
            // GestPhaseBreakUp compare against.
            phaseData.BreakCount = breakCount;

            hero.UpdateData();
        }

        //洗髓响应
        public void OnXiSuiRet(int heroID, PropTag type, int value, int count)
        {
            HeroData hero = user.GetHero(heroID);
            // The washed amount goes into XiSuiAttribute, and the returned count replaces the
            // counter that XiSui checks against its level cap.
            hero.XiSuiAttribute.AddAttribute(new AttributeData(type, ValueType.Num, value));
            switch (type)
            {
                case PropTag.LiDao:
                    hero.LiDaoXiSuiCount = count;
                    break;
                case PropTag.NeiJin:
                    hero.NeiJingXiSuiCount = count;
                    break;
                case PropTag.GenGu:
                    hero.GenGuXiSuiCount = count;
                    break;
                case PropTag.ShenFa:
                    hero.ShenFaXiSuiCount = count;
                    break;
            }
            hero.UpdateData();
        }

        //内功位置变更
        public void OnReplacePetHandle(int heroID, int petID, int pos, int replacedPetID, int replacePetPos)
        {
            HeroData hero = user.GetHero(heroID);
            PetData pet = hero.GetPetByID(petID);
            pet.Pos = pos;

            // A positive replacedPetID means another pet was displaced and moves to replacePetPos,
            // so both pets' positions stay consistent with the server.
            if (replacedPetID > 0)
            {
                PetData replacedPet = hero.GetPetByID(replacedPetID);
                replacedPet.Pos = replacePetPos;
            }

            hero.UpdateData();
        }

        //添加内功气海
        public void OnAddPetQiHaiHandle(int heroID, int petID, int qiHai)
        {
            HeroData hero = user.GetHero(heroID);
            PetData pet = hero.GetPetByID(petID);
            pet.QiHai = qiHai;

            hero.UpdateData();
        }

        //内功升级
        public void OnPetLvUpHandle(int heroID, int petID, int lv)
        {
            HeroData hero = user.GetHero(heroID);
            PetData pet = hero.GetPetByID(petID);
            pet.Lv = lv;
            // The pet always recalculates, but the hero recalculates only when the pet holds a
            // slot (Pos above zero).
            pet.UpdateData();
            if (pet.Pos > 0) hero.UpdateData();
        }

        //内功升层
        public void OnPetLayerUpHandle(int heroID, int petID, int rank, int layer)
        {
            HeroData hero = user.GetHero(heroID);
            PetData pet = hero.GetPetByID(petID);
            // Rank and layer are set together because GetPetBreakLv combines them into the value
            // that gates the next layer step.
            pet.Rank = rank;
            pet.Layer = layer;
            pet.UpdateData();
            if (pet.Pos > 0) hero.UpdateData();
        }

        //更新对话历史记录
        public void OnUpdateDialogHistoryListHandle(IList<Pb.NpcDialogMsg> dislogList)
        {
            foreach (Pb.NpcDialogMsg npcDialog in dislogList)
            {
                ZonesNpcDefine zonesNpcDefine = dataConfig.GetZonesNpcByID(npcDialog.NpcID);

                // The binary string's length bounds the loop to the number of binary digits in the
                // mask; for example, mask 5 gives "101", so three positions are checked. Each set
                // position i + 1 maps to the group at index i, and positions past the NPC's list
                // are ignored.
                string bits = Convert.ToString(npcDialog.DialogGroupMask, 2);
                for (int i = 0; i < bits.Length; i++)
                {
                    int val = GameUtils.GetValueByBit(npcDialog.DialogGroupMask, i + 1);
                    if (val == 1)
                    {
                        if (i < zonesNpcDefine.DialogGropList.Count)
                        {
                            info.DialogInfo.AddDialogHistory(npcDialog.NpcID, zonesNpcDefine.DialogGropList[i]);
                        }
                    }
                }

            }
        }

        //更新物品使用
        public void OnUpdateZonesItemUseCountHandle(IList<Pb.SceneItemMsg> sceneItemList)
        {
            foreach (Pb.SceneItemMsg msg in sceneItemList)
            {
                // The count from the server is passed straight through for each scene item.
                info.AddZonesItemUseCount(msg.ZoneItemID, msg.Count);
            }
        }

        //对话参与操作
        public void OnDialogFinishHandle(int npcID, long dialogGroupMask)
        {
            ZonesNpcDefine zonesNpcDefine = dataConfig.GetZonesNpcByID(npcID);

            string bits = Convert.ToString(dialogGroupMask, 2);
            // Decodes positions the same way as the history handler, but stops after the first set
            // bit that maps to a group, so one call records at most one group.
            for (int i = 0; i < bits.Length; i++)
            {
                int val = GameUtils.GetValueByBit(dialogGroupMask, i + 1);
                if (val == 1)
                {
                    if (i < zonesNpcDefine.DialogGropList.Count)
                    {
                        info.DialogInfo.AddDialogHistory(npcID, zonesNpcDefine.DialogGropList[i]);
                        break;
                    }
                }
            }
        }

        //使用场景物品
        public void OnUseZonesItemHandle(int zonesItemID)
        {
            int count = info.GetZonesItemUseCount(zonesItemID);
            // Passes the current count plus one, so each confirmed use raises the stored count by
            // one.
            info.AddZonesItemUseCount(zonesItemID, count + 1);
        }

        //更新物品背包
        public void OnUpdateItemPackageHandle(IList<Pb.ItemInfoMsg> list)
        {
            // A full package update: the pack is emptied first, so items absent from the list are
            // gone afterwards.
            user.ClearItemPack();
            foreach (Pb.ItemInfoMsg msg in list)
            {
                user.AddItem(PropsData.Create(msg));
            }
        }

        //添加物品
        public void OnAddPropsListHandle(IList<Pb.ItemInfoMsg> list, int reason)
        {
            List<PropsData> tmpList = new List<PropsData>();
            foreach (Pb.ItemInfoMsg msg in list)
            {
                PropsData props = user.GetItemByID(msg.ID);
                // For a stack already held, only the difference is shown and the stored count is
                // set to the server value. If a stack of 3 becomes 8, the display shows 5. New
                // stacks are added and shown in full.
                if (props != null)
                {
                    tmpList.Add(new PropsData(msg.TypeID, 0) { Count = msg.Count - props.Count });
                    props.Count = msg.Count;
                }
                else
                {
                    props = PropsData.Create(msg);
                    tmpList.Add(props);
                    user.AddItem(props);
                }
            }

            List<IItemCellData> datas = new List<IItemCellData>();
            foreach (PropsData props in tmpList)
            {
                datas.Add(props);
            }

            MonoSingleton<GetItemsManager>.instance.AddItems(datas, reason);

            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_REDDOT");
        }

        //添加装备
        public void OnAddEquipHandle(int heroID, Pb.EquipInfoMsg equipinfo)
        {
            List<EquipData> tmpList = new List<EquipData>();

            EquipData equip = EquipData.Create(equipinfo);
            tmpList.Add(equip);

            // heroID 0 puts the new equipment in the shared pack; any other ID puts it on that
            // hero.
            if (heroID == 0)
            {
                user.AddEquip(equip);
            }
            else
            {
                user.GetHero(heroID).AddEquip(equip);
            }
            Tips.Show(tmpList);
            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_REDDOT");
        }

        //删除物品
        public void OnDeletePropsListHandle(IList<Pb.CompoundInfoMsg> list)
        {
            foreach (Pb.CompoundInfoMsg msg in list)
            {
                // Removes by instance ID and count for each entry.
                user.RemoveItem(msg.ItemID, msg.Count);
            }

            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_REDDOT");
        }

        //删除物品
        public void OnDeletePropsHandle(int propsID, int count)
        {
            user.RemoveItem(propsID, count);

            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_REDDOT");
        }

        //学习秘籍
        public void OnLearnMiJiHandle(int heroID, Pb.GestInfo gest, Pb.ExerciseInfoMsg pet)
        {
            HeroData hero = user.GetHero(heroID);
            // Either part of the message may be null, and only the parts present are added before
            // the hero recalculates.
            if (gest != null)
            {
                hero.AddGest(GestData.Create(gest));
            }
            if (pet != null)
            {
                hero.AddPet(PetData.Create(pet));
            }

            hero.UpdateData();

            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_REDDOT");
        }

        //装备物品
        public void OnEquipEquipmentHandle(int heroID, int unEquipEquipmentID, int equipEquipmentID)
        {
            HeroData hero = user.GetHero(heroID);

            // The old item is taken off first and returned to the pack with EquipPos 0. Then the
            // new item is pulled from the pack and given EquipPos equal to its Type. A zero ID on
            // either side skips that half.
            if (unEquipEquipmentID != 0)
            {
                EquipData unEquip = hero.RemoveEquip(unEquipEquipmentID);
                unEquip.EquipPos = 0;
                user.AddEquip(unEquip);
            }

            if (equipEquipmentID != 0)
            {
                EquipData equip = user.RemoveEquip(equipEquipmentID);
                equip.EquipPos = (int)equip.Type;
                hero.AddEquip(equip);
            }
            hero.UpdateData();
            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_REDDOT");
        }

        //强化装备
        public void OnEquipmentLevelUpHandle(int pos, int lv)
        {
            EquipPosData equipPos = user.GetEquipPos(pos);
            // Enhancement is stored per slot, so the default hero recalculates stats that come
            // from slot levels.
            equipPos.Lev = lv;
            user.defaultHero.UpdateData();
        }

        //修理装备
        public void OnRepairEquipmentHandle(int equipID, int dura)
        {
            EquipData equip = user.GetEquipInAll(equipID);
            equip.Dura = dura;
            // The equipment recalculates itself, and the default hero only recalculates when the
            // item is worn (EquipPos above zero).
            equip.UpdateData();
            if (equip.EquipPos > 0)
            {
                user.defaultHero.UpdateData();
            }
        }

        //进阶装备
        public void OnEquipmentStageUpHandle(int equipID, int stageLv)
        {
            EquipData equip = user.GetEquipInAll(equipID);
            equip.StageLev = stageLv;
            equip.UpdateData();
            if (equip.EquipPos > 0)
            {
                user.defaultHero.UpdateData();
            }
        }

        //鉴定装备
        public void OnIdentifyEquipmentHandle(int equipID, EquipRandomAttrData randomAttr)
        {
            EquipData equip = user.GetEquipInAll(equipID);
            equip.AddRandomAttr(randomAttr);
            equip.UpdateData();
            if (equip.EquipPos > 0)
            {
                user.defaultHero.UpdateData();
            }
        }

        //洗练装备
        public void OnRandomEquipmentAttrHandle(int equipID, List<EquipRandomAttrData> randomAttrList)
        {
            EquipData equip = user.GetEquipInAll(equipID);
        }

        //替换洗练属性
        public void OnReplaceRandomAttrHandle(int equipID, List<EquipRandomAttrData> randomAttrList)
        {
            EquipData equip = user.GetEquipInAll(equipID);
            foreach (EquipRandomAttrData data in randomAttrList)
            {
                equip.AddRandomAttr(data);
            }
            equip.UpdateData();
            if (equip.EquipPos > 0)
            {
                user.defaultHero.UpdateData();
            }
        }

        //分解装备
        public void OnDecomposeEquipmentHandle(int equipID)
        {
        }


        public void OnDelEquipHandle(int heroID, int equipID)
        {
            EquipData equip = null;
            if (heroID == 0)
            {
                // heroID 0 removes from the shared pack; otherwise the item is removed from that
                // hero.
                equip = user.RemoveEquip(equipID);
            }
            else
            {
                equip = user.GetHero(heroID).RemoveEquip(equipID);
            }
        }

        //开始采集
        public void OnStartCollectionResource(int resourcePointID, int produceID)
        {
            ResourcePointProduceDefine produceDefine = dataConfig.GetResourcePointProduceByID(produceID);
            // Creates the running state with the produce row's duration; StartCollectionResource
            // counts these states against its limit of three.
            info.AddResourcePointState(new ResourcePointState(resourcePointID, produceID, produceDefine.Time));
        }

        //消费钻石立即完成采集
        public void OnFinishCollectionResourceAtOnce(int resourcePointID)
        {
            ResourcePointState state = info.GetResourcePointState(resourcePointID);

            int seconds = state.GetRemainingTime();
            // Uses the same 30-minute-block formula as FinishCollectionResourceAtOnce to report
            // the gold spent to analytics.
            int cost = Mathf.CeilToInt(seconds / 60.0f / 30.0f) * 10;
            Singleton<GameMainManager>.instance.Analytics.OnPurchase("CollectionResourceAtOnce", 1, cost);
        }

        //采集完成
        public void OnCollectionResourceComplete(int resourcePointID, int produceID)
        {
            ResourcePointProduceDefine produceDefine = Singleton<GameMainManager>.instance.config.GetResourcePointProduceByID(produceID);

            if (produceDefine != null)
            {
                RewardDefine rewardDefine = Singleton<GameMainManager>.instance.config.GetRewardByID(produceDefine.RewardID);
                if (rewardDefine != null)
                {
                    if (rewardDefine.Gold > 0)
                    {
                        Singleton<GameMainManager>.instance.Analytics.OnReward(rewardDefine.Gold, "ResourcePoint");
                    }
                }
            }
            // Removing the state frees one of the three gathering slots.
            info.RemoveResourcePointState(resourcePointID);
        }

        //接取任务响应
        public void OnAcceptQuestHandle(int questID, params int[] pars)
        {
            QuestData questData = info.QuestInfo.GetQuest(questID);
            // Sets Accepted and the progress values, then recalculates the quest so a quest
            // completed at once can move on. NPC and exploration views are refreshed before
            // UPDATE_QUEST fires.
            questData.State = QuestState.Accepted;
            questData.CurQuestTargetPar = new List<int>(pars);
            questData.UpdateState(user, info, dataConfig);

            info.QuestInfo.UpdateNpcQuests();
            info.QuestInfo.UpdateExploreState();

            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_QUEST");

            Singleton<GameMainManager>.instance.Analytics.OnMissionBegin("Quest_" + questID.ToString());
        }

        //提交任务响应
        public void OnDeliverQuestHandle(int questID)
        {
            QuestData questData = info.QuestInfo.GetQuest(questID);
            questData.State = QuestState.Complate;
            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("QUEST_COMPLATE");

            RewardDefine rewardDefine = Singleton<GameMainManager>.instance.config.GetRewardByID(questData.RewardID);
            if (rewardDefine.Gold > 0)
            {
                Singleton<GameMainManager>.instance.Analytics.OnReward(rewardDefine.Gold, "quest");
            }

            // For non-battle quests a hand-in dialog takes priority over a story; a quest with
            // both IDs set only shows the dialog.
            if (questData.TargetType != QuestTargetType.Battle)
            {
                if (questData.DeliveredDialogID != 0)
                {
                    DialogData dialogData = info.DialogInfo.GetDialog(questData.DeliveredDialogID);
                    Singleton<GameMainManager>.instance.dialogManager.ShowDialog(dialogData);
                }
                else if (questData.DeliveredStoryID != 0)
                {
                    Singleton<GameMainManager>.instance.storyManager.StartStory(questData.DeliveredStoryID);
                }
            }

            Singleton<GameMainManager>.instance.Analytics.OnMissionCompleted("Quest_" + questID.ToString());

        }

        //任务当前参数更新
        public void OnUpdateQuestParsHandle(int questID, params int[] pars)
        {
            QuestData questData = info.QuestInfo.GetQuest(questID);

            // The state is forced back to Accepted before recalculating, so the state after this
            // depends only on the new progress values.
            questData.State = QuestState.Accepted;
            questData.CurQuestTargetPar = new List<int>(pars);
            questData.UpdateState(user, info, dataConfig);
            info.QuestInfo.UpdateNpcQuests();


            // OnDeliverable runs on every progress update that leaves the quest deliverable, not
            // only on the first.
            if (questData.State == QuestState.Deliverable)
            {
                questData.OnDeliverable();
            }

        }

        //更新好感度详情
        public void OnUpdateFavorInfo(int favorID, int lv, int exp, IList<int> favorGiftIdxList)
        {
            NpcFavorData npcFavorData = info.GetNpcFavorInfo(favorID);
            if (npcFavorData != null)
            {
                npcFavorData.FavorLv = lv;
                npcFavorData.FavorExp = exp;
                // Each listed index marks its level reward as Received before UpdateData
                // recalculates the rest.
                foreach (int idx in favorGiftIdxList)
                {
                    NpcFavorData.FavorReward rewardInfo = npcFavorData.GetRewardInfo(idx);
                    rewardInfo.State = RewardState.Received;
                }
                npcFavorData.UpdateData();
            }
            else
            {
                Debug.LogErrorFormat("[友情] 服务器发送的送礼信息在配置表中查询不到 id={0}", favorID);
            }
        }

        public void OnUpdateFavorEventInfo(int favorID, IList<int> eventIdList)
        {
            NpcFavorData npcFavorData = info.GetNpcFavorInfo(favorID);
            foreach (int eventId in eventIdList)
            {
                NpcFavorData.FavorEvent eventInfo = npcFavorData.GetEventInfo(eventId);
                // Each listed event is marked Received, which makes FinishFavorEvent refuse it
                // from now on.
                eventInfo.state = RewardState.Received;
            }
        }

        //领取好感度激活奖励成功
        public void OnGetFavorLvRewardHandle(int favorID, int lv)
        {
            NpcFavorData npcFavorData = info.GetNpcFavorInfo(favorID);
            NpcFavorData.FavorReward rewardInfo = npcFavorData.GetRewardInfo(lv);
            rewardInfo.State = RewardState.Received;
        }

        //购买npc商店物品
        public void OnBuyNpcShopGoodsHandle(int goodsID, int count)
        {
            ShopGoods shopGoods = info.GetShopGoods(goodsID);
            if (shopGoods.Currency == CurrencyType.Gold)
            {
                // Only gold purchases are reported to analytics, as the quantity and the total
                // Price * count.
                Singleton<GameMainManager>.instance.Analytics.OnPurchase("NpcShop", count, shopGoods.Price * count);
            }
        }

        //更新商品数量限制
        public void OnUpdateNpcShopGoodsCountHandle(int goodsID, int count)
        {
            ShopGoods shopGoods = info.GetShopGoods(goodsID);
            if (shopGoods != null)
            {
                // The remaining stock written here is the limit BuyNpcShopGoods checks against.
                shopGoods.Count = count;
            }
            else
            {
                Debug.LogErrorFormat("[商店] 服务器发来的npc商店物品id查询不到 id = {0}", goodsID);
            }
        }

        public void OnUpdateArenaRankHandle(List<PlayerData> list)
        {
            // The reply size decides where the list goes: under 30 entries becomes the challenge
            // target list, and 100 or more becomes the top ranking. A list of 30 to 99 entries is
            // stored nowhere, though the change event still fires.
            if (list.Count < 30)
            {
                info.ArenaInfo.TargetPlayers = list;
            }
            else if (list.Count >= 100)
            {
                info.ArenaInfo.TopRanking = list;
            }

            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("ARENA_RANK_CHANGED");
        }

        public void OnUpdateArenaInfoHandle(GS2CReqArenaInfoRetMsg msg)
        {
            info.ArenaInfo.UpdateInfo(msg);
        }

        public void OnUpdateArenaEventHandle(List<ArenaEventData> list)
        {
            for(int cnt = 0;cnt<list.Count; cnt++)
            {
                // Events are appended, never replaced, so the list keeps growing over the session.
                info.ArenaInfo.Events.Add(list[cnt]);
            }
        }

        public void OnSaveSkillsHandle(int type, IList<PlayerSkillMsg> list)
        {
            SkillSettingGroupType skillType = (SkillSettingGroupType)type;

            // Saved skills are routed by group type. Public pit skills update only the player on
            // the pit currently being mined, and only when that pit has a player.
            if (skillType == SkillSettingGroupType.Arena)
            {
                info.ArenaInfo.UpdateDefSkills(list);
            }
            else if (skillType == SkillSettingGroupType.PublicPit)
            {

                PublicPitInfoData publicPitInfoData = info.PublicPitInfo;
                if (publicPitInfoData.PitID > 0)
                {
                    PublicPitInfoData.PitData pitData = info.PublicPitInfo.GetPitData(publicPitInfoData.PitID);
                    if (pitData.Player != null)
                    {
                        pitData.Player.UpdateSkills(list);
                    }
                }
            }
            else if (skillType == SkillSettingGroupType.Tower)
            {
                info.TowerInfo.UpdateSettingSkills(list);
            }
        }

        //开始擂台战斗
        public void OnStartArenaBattleHandle(int targetRank, int arenaBattleID, HeroData hero)
        {
            // A null hero means the opponent is a robot: the target rank picks the robot row,
            // which leads to an actor definition used to build the hero.
            if (hero == null)
            {
                ArenaRobotDefine robot = dataConfig.GetArenaRobotByID(targetRank);

                ActorsDefine actorsDefine = dataConfig.GetActorsByID(robot.ActorID);

                //创建非主角英雄
                hero = HeroData.Create(actorsDefine);
            }

            if (hero != null)
            {
                // The battle always puts the default hero against the one opponent, and carries
                // the arena battle ID for the result.
                BattleBaseData battleData = new BattleBaseData();
                battleData.BattleType = BattleType.Arena;
                battleData.ArenaID = arenaBattleID;
                battleData.FriendsList.Add(new BattleHeroData(user.defaultHero));
                battleData.EnemyList.Add(new BattleHeroData(hero));

                Singleton<GameMainManager>.instance.GoToBattle(battleData);
            }
        }

        //领取擂台奖励成功
        public void OnReceivedArenaRankRewardHandle(int id)
        {
            info.ArenaInfo.ArenaRewards.TryGetValue(id, out ArenaInfoData.ArenaRankRewardData arenaRankRewardData);
            if (arenaRankRewardData != null)
            {
                arenaRankRewardData.State = RewardState.Received;
            }
        }

        public void OnUpdateExploreRewards(IList<int> exploreItemIDs, IList<int> exploreRewardIDs)
        {
            ICollection<ZonesExploreData> exploreData = info.QuestInfo.ExploreValues;

            // For each explore ID, the owning zone is found through config and the first matching
            // entry in that zone is marked Received. Reward IDs go through the same steps.
            foreach (int id in exploreItemIDs)
            {
                ZonesExploreDefine zonesExplore = Singleton<GameMainManager>.instance.config.GetZonesExploreByID(id);
                ZonesExploreData zonesExploreData = info.QuestInfo.GetExploreData(zonesExplore.ZonesMapID);

                foreach (ZonesExploreData.ExploreItemData testTmp in zonesExploreData.ItemList)
                {
                    if (testTmp.ID == id)
                    {
                        testTmp.State = ExploreState.Received;
                        break;
                    }
                }
            }

            foreach (int id in exploreRewardIDs)
            {
                ZonesExploreRewardsDefine rewardsDefine = Singleton<GameMainManager>.instance.config.GetZonesExploreRewardsByID(id);
                ZonesExploreData zonesExploreData = info.QuestInfo.GetExploreData(rewardsDefine.ZonesMapID);

                foreach (ZonesExploreData.ExploreRewardData testTmp in zonesExploreData.RewardList)
                {
                    if (testTmp.ID == id)
                    {
                        testTmp.State = RewardState.Received;
                        break;
                    }
                }
            }
            // Exploration state is recomputed once, after all marks are applied.
            info.QuestInfo.UpdateExploreState();
        }

        public void OnUpdateTalentInfo(int indexID, int lv)
        {
            // indexID is a config row ID of the kind TalentPointLvUp sends; the row gives the
            // talent and point to update.
            TalentPointDefine talentPointDefine = dataConfig.GetTalentPointByID(indexID);

            Talent talent = user.defaultHero.GetTalent(talentPointDefine.TalentID);
            TalentPoint tp = talent.GetPoint(talentPointDefine.PointID);
            tp.Lv = lv;
        }

        public void OnTalentPointLvUpHandle(int indexID)
        {
        }




        //为了强行触发talent的数据更新
        public void OnResetTalentPointHandle(int talentID)
        {
            Talent talent = user.defaultHero.GetTalent(talentID);
            talent.ResetPoints();
            user.defaultHero.UpdateData();
        }

        //更新宝塔信息
        public void OnTowerInfoHandle(GS2CTowerInfoMsg msg)
        {
            info.TowerInfo.HighestFloor = msg.MaxPassedFloor;
            // The server counts floors from 0 and the client from 1, so server floor 0 is stored
            // as CurrFloor 1. HighestFloor is stored without a shift.
            info.TowerInfo.CurrFloor = msg.CurFloor + 1;
            info.TowerInfo.CurrHp = msg.RemainQiXue;
            info.TowerInfo.CurrMp = msg.RemainZhenQi;
            // The received reward list is copied into a new list rather than kept as the message's
            // own list.
            info.TowerInfo.ReceivedReward = new List<int>(msg.AcquiredBreakRewardIDList);

            info.TowerInfo.UpdateSettingSkills(msg.SkillList);

            info.TowerInfo.UpdateInfo();
        }

        //宝塔信息更新
        public void OnUpdateTowerInfoHandle(GS2CTowerChallengeMg msg)
        {
            info.TowerInfo.HighestFloor = msg.MaxPassedFloor;
            info.TowerInfo.CurrFloor = msg.CurFloor + 1;  //服务器塔的楼层数是从0开始的

            info.TowerInfo.CurrHp = msg.RemainQiXue;
            info.TowerInfo.CurrMp = msg.RemainZhenQi;
            info.TowerInfo.UpdateInfo();
        }

        //领取破层奖励成功
        public void OnReceiveTowerBreakRewardHandle(int breakRewardID)
        {
            // Unknown break reward IDs are ignored rather than added.
            if (info.TowerInfo.FloorRewards.ContainsKey(breakRewardID))
            {
                info.TowerInfo.FloorRewards[breakRewardID].State = RewardState.Received;
            }
        }

        //扫荡关卡响应
        public void OnClearBattleHandle(ClearBattleType type, params int[] pars)
        {
        }

        //直接进入最高层响应
        public void OnJumpToHighestFloor(int curFloor)
        {
            info.TowerInfo.CurrFloor = curFloor;
        }


        #region //家园
        //家园升级响应
        public void OnUpdateHomeInfo(Pb.GS2CHomelandInfoMsg msg)
        {
            // Only the home level is taken from this message; the building-specific overloads
            // below handle each building.
            info.HomeLandInfo.Lev = msg.Lev;
            info.HomeLandInfo.UpdateData();

            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_REDDOT");
        }

        //冶炼厂信息更新
        public void OnUpdateHomeInfo(GS2CSmelterInfoMsg msg)
        {
            HomeLandData.Plantation building = info.HomeLandInfo.GetBuilding(HomeBuildingType.Refine) as HomeLandData.Plantation;
            building.Lev = msg.Lev;
            // MaxPlace is fixed at 12 here, while unlocked and bought counts come from the server.
            building.MaxPlace = 12;
            building.UnLockPlace = msg.GridCount;
            building.BoughtPlace = msg.BuyGridCount;

            foreach (ComposeInfoMsg countdown in msg.InfoList)
            {
                // Each running job becomes a countdown whose item type, goods type and duration
                // come from its compose row, with the start time taken from the server, placed at
                // the slot given by Pos.
                CountDownItem countDownItem = new CountDownItem();
                ComposeDefine composeDefine = dataConfig.GetComposeByID(countdown.ComposeID);
                countDownItem.InstanceID = countdown.ID;
                countDownItem.TypeID = composeDefine.TargetItemTypeID;
                countDownItem.GoodsType = (GoodsType)composeDefine.TargetItemType;
                countDownItem.StartTimeStemp = countdown.StartTime;
                countDownItem.Time = composeDefine.Time;

                building.AddCountDownItem(countdown.Pos, countDownItem);
            }

            building.UpdateData();
            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_REDDOT");
        }

        //药圃信息更新
        public void OnUpdateHomeInfo(GS2CHerbalGardenInfoMsg msg)
        {
            // Same shape as the smelter update: fixed 12 places, server cell counts, and one
            // countdown per running planting job.
            HomeLandData.Plantation building = info.HomeLandInfo.GetBuilding(HomeBuildingType.DrugGarden) as HomeLandData.Plantation;
            building.Lev = msg.Lev;
            building.MaxPlace = 12;
            building.UnLockPlace = msg.GridCount;
            building.BoughtPlace = msg.BuyGridCount;

            foreach (ComposeInfoMsg countdown in msg.InfoList)
            {
                CountDownItem countDownItem = new CountDownItem();
                ComposeDefine composeDefine = dataConfig.GetComposeByID(countdown.ComposeID);
                countDownItem.InstanceID = countdown.ID;
                countDownItem.TypeID = composeDefine.TargetItemTypeID;
                countDownItem.GoodsType = (GoodsType)composeDefine.TargetItemType;
                countDownItem.StartTimeStemp = countdown.StartTime;
                countDownItem.Time = composeDefine.Time;

                building.AddCountDownItem(countdown.Pos, countDownItem);
            }

            building.UpdateData();
            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_REDDOT");
        }

        //丹房信息更新
        public void OnUpdateHomeInfo(GS2CAlchemyRoomInfoMsg msg)
        {
            HomeLandData.Building building = info.HomeLandInfo.GetBuilding(HomeBuildingType.Pharmacy);
            building.Lev = msg.Lev;
            building.UpdateData();
        }

        //工坊信息更新
        public void OnUpdateHomeInfo(GS2CItemFactoryInfoMsg msg)
        {
            HomeLandData.Building building = info.HomeLandInfo.GetBuilding(HomeBuildingType.Workshop);
            building.Lev = msg.Lev;
            building.UpdateData();
        }

        //渔场信息更新
        public void OnUpdateHomeInfo(GS2CFishPondInfoMsg msg)
        {
            HomeLandData.Building building = info.HomeLandInfo.GetBuilding(HomeBuildingType.FishPond);
            building.Lev = msg.Lev;
            building.UpdateData();
        }

        //修炼室信息更新
        public void OnUpdateHomeInfo(GS2CTrainingRoomInfoMsg msg)
        {
            HomeLandData.PracticeRoom building = info.HomeLandInfo.GetBuilding(HomeBuildingType.TrainingRoom) as HomeLandData.PracticeRoom;
            building.Lev = msg.Lev;

            // The training room uses four fixed countdown slots: 0 for the bed, 1 for the desk, 2
            // for the relic and 3 for the chair. Each is cleared first, so an ID of 0 leaves the
            // slot empty.
            CountDownItem bed = building.GetCountDownItem(0);
            bed.Clear();
            FurnitureData furniture;
            if (msg.BedID != 0)
            {
                // The furniture must already be in the user's furniture list, since its TypeID and
                // Dura are read directly. The duration is Dura * 60, and all four pieces share one
                // training start time.
                furniture = user.GetFurnitureByID(msg.BedID);
                bed.InstanceID = msg.BedID;
                bed.GoodsType = GoodsType.Furniture;
                bed.TypeID = furniture.TypeID;
                bed.StartTimeStemp = msg.StartTraingTime;
                bed.Time = furniture.Dura * 60;
                bed.UpdateState();
            }

            CountDownItem desk = building.GetCountDownItem(1);
            desk.Clear();
            if (msg.DeskID != 0)
            {
                furniture = user.GetFurnitureByID(msg.DeskID);
                desk.InstanceID = msg.DeskID;
                desk.GoodsType = GoodsType.Furniture;
                desk.TypeID = furniture.TypeID;
                desk.StartTimeStemp = msg.StartTraingTime;
                desk.Time = furniture.Dura * 60;
                desk.UpdateState();
            }

            CountDownItem relic = building.GetCountDownItem(2);
            relic.Clear();
            if (msg.RelicID != 0)
            {
                furniture = user.GetFurnitureByID(msg.RelicID);
                relic.InstanceID = msg.RelicID;
                relic.GoodsType = GoodsType.Furniture;
                relic.TypeID = furniture.TypeID;
                relic.StartTimeStemp = msg.StartTraingTime;
                relic.Time = furniture.Dura * 60;
                relic.UpdateState();
            }

            CountDownItem chair = building.GetCountDownItem(3);
            chair.Clear();
            if (msg.ChairID != 0)
            {
                furniture = user.GetFurnitureByID(msg.ChairID);
                chair.InstanceID = msg.ChairID;
                chair.GoodsType = GoodsType.Furniture;
                chair.TypeID = furniture.TypeID;
                chair.StartTimeStemp = msg.StartTraingTime;
                chair.Time = furniture.Dura * 60;
                chair.UpdateState();
            }

            // Profit is counted from the training start when one is set, otherwise from the
            // current game timestamp.
            long calTime = info.Timestamp;
            if (msg.StartTraingTime > 0)
            {
                calTime = msg.StartTraingTime;
            }

            // Cached amounts from the server for each resource type are handed to SetProfitData
            // together with that start time.
            building.SetProfitData(FurnitureAdditionType.Exp, calTime, msg.ExpCache);
            building.SetProfitData(FurnitureAdditionType.XiuWei, calTime, msg.XiuWeiCache);
            building.SetProfitData(FurnitureAdditionType.LingWu, calTime, msg.LingWuCache);
            building.UpdateData();
            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_REDDOT");
        }

        //奇遇信息更新
        public void OnUpdateHomeInfo(GS2CExploreZoneInfoMsg msg)
        {
            HomeLandData.Adventure building = (info.HomeLandInfo.GetBuilding(HomeBuildingType.QiYu) as HomeLandData.Adventure);
            building.TimeLv = msg.ExploreTimeLev;
            building.SpanLv = msg.ExploreIntervalLev;
            building.DropLv = msg.ExploreDiamondLev;

            building.ExploreID = msg.ExploreZoneID;
            building.Seed = msg.RandomSeed;
            // This is where the adventure countdown gets its start time; OnStartAdventureHandle
            // only stores the explore ID and seed.
            building.CountDown.StartTimeStemp = msg.StartExploreTime;

            building.UpdateData();
            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_REDDOT");
        }

        //家具信息更新
        public void OnUpdateFurnitureInfoHandle(IList<FurnitureInfoMsg> list)
        {
            HomeLandData.Building building = info.HomeLandInfo.GetBuilding(HomeBuildingType.TrainingRoom);
            foreach (FurnitureInfoMsg proto in list)
            {
                // Each furniture record is rebuilt from type ID, instance ID and Dura and added to
                // the user's list, which the training room handler reads.
                FurnitureData furnitureData = new FurnitureData(proto.TypeID)
                {
                    InstanceID = proto.ID,
                    Dura = proto.Dura,
                };

                user.AddFurniture(furnitureData);
            }
        }

        //家园建筑升级
        public void OnHomeLvUpHandle(HomeBuildingType type, int lev)
        {
            // The main home updates the homeland level; any other type updates that building. A
            // tip then shows the building name and new level.
            if (type == HomeBuildingType.Home)
            {
                info.HomeLandInfo.Lev = lev;
                info.HomeLandInfo.UpdateData();
            }
            else
            {
                HomeLandData.Building building = info.HomeLandInfo.GetBuilding(type);
                building.Lev = lev;
                building.UpdateData();
            }


            SendMsg(string.Format("{0}升级到{1}级", GameDef.HomeBuildingToString(type), lev));
            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_REDDOT");
        }

        //种植药草
        public void OnPlantingHerbsHandle(int instanceID, int composeID, int pos, long startTime)
        {
            HomeLandData.Building building = info.HomeLandInfo.GetBuilding(HomeBuildingType.DrugGarden);

            // The slot's countdown is filled from the compose row and the server's start time,
            // then stored back at the same position.
            CountDownItem countDownItem = building.GetCountDownItem(pos);
            ComposeDefine composeDefine = dataConfig.GetComposeByID(composeID);
            countDownItem.InstanceID = instanceID;
            countDownItem.TypeID = composeDefine.TargetItemTypeID;
            countDownItem.GoodsType = (GoodsType)composeDefine.TargetItemType;
            countDownItem.Time = composeDefine.Time;
            countDownItem.StartTimeStemp = startTime;

            building.AddCountDownItem(pos, countDownItem);
            building.UpdateData();
        }

        //熔炼材料
        public void OnRefiningMaterialHandle(int instanceID, int composeID, int pos, long startTime)
        {
            HomeLandData.Building building = info.HomeLandInfo.GetBuilding(HomeBuildingType.Refine);

            CountDownItem countDownItem = building.GetCountDownItem(pos);
            ComposeDefine composeDefine = dataConfig.GetComposeByID(composeID);
            countDownItem.InstanceID = instanceID;
            countDownItem.TypeID = composeDefine.TargetItemTypeID;
            countDownItem.GoodsType = (GoodsType)composeDefine.TargetItemType;
            countDownItem.Time = composeDefine.Time;
            countDownItem.StartTimeStemp = startTime;

            building.AddCountDownItem(pos, countDownItem);
            building.UpdateData();
        }

        //解锁药草格子
        public void OnUnLockHerbsCellHandle(int unLockPlaceCount, int boughtPlaceCount)
        {
            HomeLandData.Plantation building = info.HomeLandInfo.GetBuilding(HomeBuildingType.DrugGarden) as HomeLandData.Plantation;
            // These counts feed UnLockHerbsCell's buy cap of four.
            building.UnLockPlace = unLockPlaceCount;
            building.BoughtPlace = boughtPlaceCount;
            building.UpdateData();
        }


        //解锁熔炼格子
        public void OnUnLockRefiningCellHandle(int unLockPlaceCount, int boughtPlaceCount)
        {
            HomeLandData.Plantation building = info.HomeLandInfo.GetBuilding(HomeBuildingType.Refine) as HomeLandData.Plantation;
            building.UnLockPlace = unLockPlaceCount;
            building.BoughtPlace = boughtPlaceCount;
            building.UpdateData();
        }

        //收获药草
        public void OnHarvestHerbsHandle(IList<int> ids)
        {
            HomeLandData.Building building = info.HomeLandInfo.GetBuilding(HomeBuildingType.DrugGarden);

            // Any slot whose countdown holds a harvested instance ID is cleared. The inner loop
            // scans every slot for each ID.
            foreach (int id in ids)
            {
                foreach (CountDownItem countdownItem in building.CountDownValues)
                {
                    if (countdownItem.InstanceID == id)
                    {
                        countdownItem.Clear();
                    }
                }
            }

            building.UpdateData();
            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_REDDOT");
        }

        //收获熔炼材料
        public void OnHarvestMaterialHandle(IList<int> ids)
        {
            HomeLandData.Building building = info.HomeLandInfo.GetBuilding(HomeBuildingType.Refine);

            foreach (int id in ids)
            {
                foreach (CountDownItem countdownItem in building.CountDownValues)
                {
                    if (countdownItem.InstanceID == id)
                    {
                        countdownItem.Clear();
                    }
                }
            }

            building.UpdateData();

            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_REDDOT");
        }

        //制造丹药
        public void OnMakePharmacyHandle(int composeID)
        {
            ComposeDefine composeDefine = dataConfig.GetComposeByID(composeID);
            if (composeDefine.TargetItemType == (int)GoodsType.Props)
            {
                PropsData props = new PropsData(composeDefine.TargetItemTypeID, composeDefine.TargetItemCount);
            }
        }

        //制造道具
        public void OnMakeEquipHandle(int composeID)
        {
            ComposeDefine composeDefine = dataConfig.GetComposeByID(composeID);
            IItemCellData cellData = null;
            if (composeDefine.TargetItemType == (int)GoodsType.Equipment)
            {
                cellData = new EquipData(composeDefine.TargetItemTypeID);
            }
            else if (composeDefine.TargetItemType == (int)GoodsType.Furniture)
            {
                cellData = new FurnitureData(composeDefine.TargetItemTypeID);
            }
        }

        //钓鱼
        public void OnFishingHandle(int category, IList<int> fishPondIDs)
        {
            List<IItemCellData> tmp = new List<IItemCellData>();
            foreach (int id in fishPondIDs)
            {
                // Only catches with a positive category, type ID and count become items. If no ID
                // yields one, a "nothing caught" tip is shown.
                FishPondDefine fishPond = dataConfig.GetFishPondByID(id);
                if (fishPond.ItemCategory > 0 && fishPond.ItemTypeID > 0 && fishPond.ItemCount > 0)
                {
                    tmp.Add(GameUtils.CreateItemData((GoodsType)fishPond.ItemCategory, fishPond.ItemTypeID, fishPond.ItemCount));
                }
            }
            if (tmp.Count > 0)
            {
            }
            else
            {
                Tips.Show("什么也没得到");
            }
        }

        //删除家具
        public void OnDelFurnitureHandle(int id)
        {
            user.RemoveFurniture(id);
        }

        public void OnSetPracticeRoomFurnitureHandle(int id)
        {
        }

        //移动家具
        public void OnMovePracticeRoomFurnitureHandle(int id)
        {
        }

        public void OnHarvestPracticeRoomResourcesHandle(int exp, int xiuwei, int lingwu)
        {
        }
        #endregion

        //黑白行者
        public void OnUpdateContestInfo(int count)
        {
            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("UPDATE_REDDOT");
        }

        public void OnFinishContestHandle(int contestID, bool isWin)
        {
        }


        #region 奇遇
        //奇遇开始
        public void OnStartAdventureHandle(int exploreID, int seed)
        {
            HomeLandData.Adventure adventure = info.HomeLandInfo.GetBuilding(HomeBuildingType.QiYu) as HomeLandData.Adventure;
            adventure.ExploreID = exploreID;
            adventure.Seed = seed;
        }

        //领取收益
        public void OnReceiveAdventureRewardsHandle()
        {
        }
        public void OnUpLvAdventureHandle(AdventureLvUpType type)
        {
        }
        #endregion


        #region 公共矿场

        public void OnStartMiningHandle(int pitID)
        {
        }



        public void OnStopMiningHandle()
        {
        }



        public void OnUpdatePublicPitInfo(long startTime, int pitID, int remainCount)
        {
            PublicPitInfoData publicPitInfo = info.PublicPitInfo;

            // The player marker is cleared from the old pit using the old PitID, before that ID is
            // overwritten.
            PublicPitInfoData.PitData pitData = publicPitInfo.GetPitData(publicPitInfo.PitID);
            if (pitData != null)
            {
                pitData.Player = null;
            }


            publicPitInfo.StartTime = startTime;
            publicPitInfo.PitID = pitID;
            publicPitInfo.RemainCount = remainCount;



            // A marker built from the user's head, name and hero level is placed on the new pit,
            // so the player's own mining shows in the pit list.
            pitData = publicPitInfo.GetPitData(publicPitInfo.PitID);
            if (pitData != null)
            {
                pitData.Player = new PlayerData()
                {
                    Head = user.Head,
                    Level = user.defaultHero.Lev,
                    Name = user.Name,
                };
            }
        }


        public void OnUpdatePublicPitInfo(IList<Pb.PitInfoMsg> pitList, IList<int> delPitPlayerList)
        {
            //更新矿点之前先置空非低级矿点
            List<PublicPitInfoData.PitData> list = info.PublicPitInfo.GetPitListByLv(user.defaultHero.Lev);
            foreach (PublicPitInfoData.PitData pit in list)
            {
                if (pit.Type != PublicPitType.Low)
                {
                    pit.Player = null;
                }
            }

            foreach (Pb.PitInfoMsg msg in pitList)
            {
                PublicPitInfoData.PitData pitData = info.PublicPitInfo.GetPitData(msg.PitID);
                if (pitData != null)
                {
                    pitData.Player = PlayerData.Create(msg);
                }
            }

            foreach (int pitID in delPitPlayerList)
            {
                PublicPitInfoData.PitData pitData = info.PublicPitInfo.GetPitData(pitID);
                if (pitData != null)
                {
                    pitData.Player = null;
                }
            }
        }

        //开始攻击玩家战斗
        public void OnAttackPitPlayerHandle(int pitID, HeroData heroData)
        {
            PublicPitInfoData.PitData pitData = info.PublicPitInfo.GetPitData(pitID);

            // The battle starts only when the server sends the defender's hero, pairing the
            // default hero against it with the pit ID attached.
            if (heroData != null)
            {
                BattleBaseData battleData = new BattleBaseData();
                battleData.BattleType = BattleType.PublicPit;
                battleData.PitID = pitID;
                battleData.FriendsList.Add(new BattleHeroData(user.defaultHero));
                battleData.EnemyList.Add(new BattleHeroData(heroData));

                Singleton<GameMainManager>.instance.GoToBattle(battleData);
            }
        }

        //更新日志
        public void OnGetPitLogHandle(List<string> logs)
        {
            // The log list is replaced, not appended.
            info.PublicPitInfo.Logs = logs;
        }
        #endregion

        //被踢下线
        public void OnKicOutHandle(int errorCode)
        {
            // The error code is turned into text by ErrorCodeManager and sent with the
            // remote-login event.
            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent<string>("ACCOUNT_REMOTE_LOGIN", ErrorCodeManager.ErrorCode(errorCode));
        }

        /// <summary>
        /// Resolves recipe cells to pack instances. Props draw from stacks through
        /// SearchInstanceItemByTypeID, and each equipment cell takes the first pack item of its
        /// type at a count of 1. Any shortfall returns null. Two cells resolving to the same
        /// instance ID make Dictionary.Add throw ArgumentException.
        /// </summary>
        private Dictionary<int, int> SearchInstanceItem(List<IItemCellData> list)
        {
            Dictionary<int, int> ret = new Dictionary<int, int>();
            foreach (IItemCellData data in list)
            {
                if (data is PropsData)
                {
                    PropsData cell = data as PropsData;
                    Dictionary<int, int> searchItem = SearchInstanceItemByTypeID(cell.TypeID, cell.Count);
                    if (searchItem == null)
                    {
                        return null;
                    }

                    foreach (int id in searchItem.Keys)
                    {
                        ret.Add(id, searchItem[id]);
                    }
                }
                else if (data is EquipData)
                {
                    EquipData cell = data as EquipData;
                    int instanceID = 0;
                    foreach (EquipData tmpEquip in user.EquipPackValues)
                    {
                        if (tmpEquip.TypeID == cell.TypeID)
                        {
                            instanceID = tmpEquip.InstanceID;
                            break;
                        }
                    }

                    if (instanceID == 0)
                    {
                        return null;
                    }

                    ret.Add(instanceID, 1);
                }
            }

            return ret;
        }

        /// <summary>
        /// Takes stacks of the type in pack order until count is met, using the smallest amount
        /// needed from the last stack. Count 0 takes 0 from the first matching stack. The result is
        /// null when the type is absent or its stacks add up to less than count.
        /// </summary>
        private Dictionary<int, int> SearchInstanceItemByTypeID(int typeID, int count)
        {
            IEnumerable<PropsData> itemPack = user.ItemPackValues;
            Dictionary<int, int> InstanceIDAddCount = new Dictionary<int, int>();
            int totalCount = 0;
            foreach (PropsData props in itemPack)
            {
                if (props.TypeID == typeID)
                {
                    //取到需要物品的时候，一定不会是突破上限的物品
                    //例如亏损 物品总数为60 需要50 Dictionary第一个int值物品数量30 总数量为30
                    // 然后进行循环 这次得到的物品数量为30   需要20个   Dictionary第二个int值物品数量20 总数量为50          
                    if (totalCount + props.Count <= count)
                    {
                        InstanceIDAddCount.Add(props.InstanceID, props.Count);
                        totalCount += props.Count;
                    }
                    else
                    {
                        InstanceIDAddCount.Add(props.InstanceID, count - totalCount);
                        totalCount += (count - totalCount);
                    }

                    if (totalCount >= count)
                    {
                        return InstanceIDAddCount;
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Combines rank and layer into one index, with five layers per rank. Rank 1 layer 0 gives
        /// 0, and rank 2 layer 3 gives 8.
        /// </summary>
        private int GetPetBreakLv(int rank, int layer)
        {
            int breakLv = (rank - 1) * 5 + layer;
            return breakLv;
        }

        /// <summary>
        /// Inverse of GetPetBreakLv for layers 0 to 4: breakLv 8 gives rank 8 / 5 + 1 = 2 and layer
        /// 8 % 5 = 3.
        /// </summary>
        private void GetRankLayer(int breakLv, out int rank, out int layer)
        {
            rank = (breakLv / 5) + 1;
            layer = breakLv % 5;
        }

        /// <summary>
        /// Every local validation failure goes through here, so the player sees a tip and the same
        /// text is logged with a GameModel prefix.
        /// </summary>
        private void SendMsg(string msg)
        {
            Tips.Show(msg);
            Debug.Log("[GameModel] " + msg);
        }


        /// <summary>
        /// Quest IDs already auto-delivered; used as a set and never cleared in this class.
        /// </summary>
        private Dictionary<int, int> autoDelivedQuest;
        /// <summary>
        /// Quest IDs already auto-accepted; used as a set and never cleared in this class.
        /// </summary>
        private Dictionary<int, int> autoAcceptedQuest;
    }
}
