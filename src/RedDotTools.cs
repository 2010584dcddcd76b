/*
 * Answers, for each game screen, whether its entry should show a red-dot badge. It reads live
 * state from the GameMainManager singleton (user data, game info and config) or from the
 * MailManager singleton. The methods are independent queries that keep no state of their own.
 * HasRedDotInHome combines four building checks behind an unlock condition, HasRedDotInPackage
 * relies on ComposePieceIsEnough, and the zone checks pass straight through to QuestTools. Most
 * loops return true at the first match.
 */
using Game.Data;
using UnityEngine;

public class RedDotTools
{
    #region 玩法城镇左侧按钮红点系列方法

    /// <summary>
    /// 指定地图下的所有场景是否有红点
    /// </summary>
    public static bool HasRedDotInZonesMap(int mapID)
    {
        var npcResult = QuestTools.HasQuestInZonesMap(mapID);
        return npcResult;
    }

    public static bool HasRedDotInZonesScene(int sceneID)
    {
        return QuestTools.HasQuestInZonesScene(sceneID);
    }

    public static bool HasRedDotInZonesPlace(int placeID)
    {
        return QuestTools.HasQuestInZonesPlace(placeID);
    }

    #endregion

    /// <summary>
    /// 武学
    /// </summary>
    public static bool HasRedDotInGest()
    {
        // Scans owned MiJi items whose reward teaches a gest; the dot shows as soon as one teaches
        // a gest the default hero does not have yet.
        HeroData heroData = pellanix.Singleton<GameMainManager>.instance.userData.defaultHero;
        var packs = pellanix.Singleton<GameMainManager>.instance.userData.ItemPackValues;
        foreach (var pack in packs)
        {
            if (pack.Type == PropsType.MiJi)
            {
                if (pack.RewardID > 0)
                {
                    var rewardDef = pellanix.Singleton<GameMainManager>.instance.config.GetRewardByID(pack.RewardID);
                    if (rewardDef != null && rewardDef.LearnGest > 0)
                    {
                        GestData gestData = heroData.GetGestByTypeID(rewardDef.LearnGest);
                        if (gestData == null)
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 御兽
    /// </summary>
    public static bool HasRedDotInPet()
    {
        // Same scan as HasRedDotInGest, but checking LearnExercise against the hero's pets.
        HeroData heroData = pellanix.Singleton<GameMainManager>.instance.userData.defaultHero;
        var packs = pellanix.Singleton<GameMainManager>.instance.userData.ItemPackValues;
        foreach (var pack in packs)
        {
            if (pack.Type == PropsType.MiJi)
            {
                if (pack.RewardID > 0)
                {
                    var rewardDef = pellanix.Singleton<GameMainManager>.instance.config.GetRewardByID(pack.RewardID);
                    if (rewardDef != null && rewardDef.LearnExercise > 0)
                    {
                        PetData petData = heroData.GetPetByTypeID(rewardDef.LearnExercise);
                        if (petData == null)
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 邮件
    /// </summary>
    public static bool HasRedDotInMail()
    {
        // Reads the mail dictionary's values; a single mail in state 1 is enough for a dot.
        var mails = Singleton<MailManager>.GetInstance().Mails;
        foreach (var item in mails.Values)
        {
            // 状态（0未读 1未领取  2已领取）
            if (item.State == 1)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 装备
    /// </summary>
    public static bool HasRedDotInEquipment()
    {
        var packs = pellanix.Singleton<GameMainManager>.instance.userData.EquipPackValues;
        foreach (var item in packs)
        {
            // Each carried item's type is used as a slot position. The dot shows when the default
            // hero has nothing equipped in a slot that a carried item could fill.
            var equip = pellanix.Singleton<GameMainManager>.instance.userData.defaultHero.GetEquipByPos((int)item.Type);
            if (equip == null)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 归虚洞府
    /// </summary>
    public static bool HasRedDotInHome()
    {
        var config = pellanix.Singleton<GameMainManager>.instance.config;
        // Condition 100000 gates the whole result; until it passes, no building check runs. The
        // sub-checks are joined with ||, so evaluation stops at the first building with a dot, in
        // the order written.
        var cond = config.GetConditionByID(100000);
        if (cond != null && cond.GetIsPass(pellanix.Singleton<GameMainManager>.instance.userData, pellanix.Singleton<GameMainManager>.instance.gameInfo, pellanix.Singleton<GameMainManager>.instance.config))
        {
            return HasRedDotInTrainingRoom() || HasRedDotInRefine() || HasRedDotInDrugGarden() || HasRedDotInQiYu();
        }

        return false;
    }

    public static bool HasRedDotInTower()
    {
        var config = pellanix.Singleton<GameMainManager>.instance.config;
        var cond = config.GetConditionByID(100002);//登塔结束ID是100002
        if (cond != null && cond.GetIsPass(pellanix.Singleton<GameMainManager>.instance.userData, pellanix.Singleton<GameMainManager>.instance.gameInfo, pellanix.Singleton<GameMainManager>.instance.config))
        {
            var info = pellanix.Singleton<GameMainManager>.instance.gameInfo.TowerInfo;
            // With no FloorRewards the tower shows no dot. Otherwise it shows one while the climb
            // can go on (HP left and the current floor below the maximum) or while a reward can be
            // received.
            if (info.FloorRewards != null)
            {
                if (info.CurrHp > 0 && info.CurrFloor < info.MaxFloor)
                {
                    return true;
                }

                if (info.HasReceiveableReward())
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 斗剑
    /// </summary>
    public static bool HasRedDotInContest()
    {
        var config = pellanix.Singleton<GameMainManager>.instance.config;
        var cond = config.GetConditionByID(100001);//100001是斗剑开启id
        if (cond != null && cond.GetIsPass(pellanix.Singleton<GameMainManager>.instance.userData, pellanix.Singleton<GameMainManager>.instance.gameInfo, pellanix.Singleton<GameMainManager>.instance.config))
        {
            // The entry is marked while the player holds at least one of the item named by
            // GlobalData.ContestItemID.
            PropsData data = pellanix.Singleton<GameMainManager>.instance.userData.GetItemByTypeID(config.GlobalData.ContestItemID);
            return data.Count > 0;
        }

        return false;
    }
    /// <summary>
    /// 丹药堂
    /// </summary>
    public static bool HasRedDotInDrugGarden()
    {
        GameInfo gameInfo = pellanix.Singleton<GameMainManager>.instance.gameInfo;
        HomeLandData.Building drugGardenData = gameInfo.HomeLandInfo.GetBuilding(HomeBuildingType.DrugGarden);
        // A dot shows when any countdown in the building has reached the Complate state.
        foreach (var item in drugGardenData.CountDownValues)
        {
            if (item.ItemState == CountDownItem.State.Complate)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 炼丹楼
    /// </summary>
    public static bool HasRedDotInRefine()
    {
        GameInfo gameInfo = pellanix.Singleton<GameMainManager>.instance.gameInfo;
        HomeLandData.Building drugGardenData = gameInfo.HomeLandInfo.GetBuilding(HomeBuildingType.Refine);
        // Same test as HasRedDotInDrugGarden, applied to the Refine building.
        foreach (var item in drugGardenData.CountDownValues)
        {
            if (item.ItemState == CountDownItem.State.Complate)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 修炼室
    /// </summary>
    public static bool HasRedDotInTrainingRoom()
    {
        long timestamp = pellanix.Singleton<GameMainManager>.instance.gameInfo.Timestamp;
        HomeLandData.PracticeRoom trainingRoomData = pellanix.Singleton<GameMainManager>.instance.gameInfo.HomeLandInfo.GetBuilding(HomeBuildingType.TrainingRoom) as HomeLandData.PracticeRoom;
        var expData = trainingRoomData.GetProfitData(FurnitureAdditionType.Exp);
        // Each of the three profit streams counts as ready once more than 43200 units of Timestamp
        // have passed since its start. A start of 1000 and a timestamp of 44201 give 43201, so
        // true; a gap of exactly 43200 is not enough.
        if (timestamp - expData.StartTimeStemp > 43200L)
        {
            return true;
        }

        var lingWuData = trainingRoomData.GetProfitData(FurnitureAdditionType.LingWu);
        if (timestamp - lingWuData.StartTimeStemp > 43200L)
        {
            return true;
        }

        var xiuWeiData = trainingRoomData.GetProfitData(FurnitureAdditionType.XiuWei);
        if (timestamp - xiuWeiData.StartTimeStemp > 43200L)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 奇遇
    /// </summary>
    public static bool HasRedDotInQiYu()
    {
        // The as-cast yields null if the building is not an Adventure, which counts as no dot.
        HomeLandData.Adventure adventureData = pellanix.Singleton<GameMainManager>.instance.gameInfo.HomeLandInfo.GetBuilding(HomeBuildingType.QiYu) as HomeLandData.Adventure;
        if (adventureData != null && adventureData.CountDown.ItemState == CountDownItem.State.Complate)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 背包
    /// </summary>
    public static bool HasRedDotInPackage()
    {
        var packs = pellanix.Singleton<GameMainManager>.instance.userData.ItemPackValues;
        foreach (var pack in packs)
        {
            // Only the item pack is tested; one stack with enough pieces to compose is enough for
            // a dot.
            if (ComposePieceIsEnough(pack.TypeID))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 合成碎片
    /// </summary>
    public static bool ComposePieceIsEnough(int typeID)
    {
        PropsData data = pellanix.Singleton<GameMainManager>.instance.userData.GetItemByTypeID(typeID);
        {
            if (data.Type == PropsType.CaiLiao && data.ComposeID > 0)
            {
                var comDef = pellanix.Singleton<GameMainManager>.instance.config.GetComposeByID(data.ComposeID);
                if (comDef != null && comDef.GroupType == (int)ComposeGroup.Piece)
                {
                    if (data.TypeID == comDef.SrcItemTypeID1 && data.Count >= comDef.SrcItemCount1)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }
}
