/*
 * Builds a protobuf request for each client-to-server action and sends every one of them through a
 * single send path. Each public method fills a Pb message from its arguments and passes it, with
 * its MsgDef id, to SendMsg. SendMsg serializes the message and drops it if it matches the
 * previous send byte for byte within SEND_CD seconds. Otherwise it logs the message and hands the
 * bytes to NetworkManager. The singleton holds the only shared state, which is the id, bytes and
 * time of the last accepted send. A false result means either a dropped duplicate or a failed
 * network send, and only a failed send also raises a ConnectEvent.
 */
using System;
using System.Collections.Generic;
using Game.Data;
using pellanix;
using pellanix.events;
using Google.Protobuf;
using UnityEngine;
using TalnoTor.net;

public class NetSendMgr
{
    /// <summary>
    /// Created on the first getInstance call and then reused, so the duplicate-send state below is
    /// shared by every caller in the program.
    /// </summary>
    static NetSendMgr _instance;

    /// <summary>
    /// Time.unscaledTime of the last accepted send. It is unaffected by Time.timeScale, so pausing
    /// or slowing the game does not stretch the duplicate window.
    /// </summary>
    float timeTag;
    /// <summary>
    /// Id of the last accepted message. Only this one message is remembered, so sends of A, then B,
    /// then A all go out even when they fall within the window.
    /// </summary>
    MsgDef lastmsgID;
    /// <summary>
    /// Serialized body of the last accepted message. SendMsg compares new bytes against it to
    /// decide whether a send is a repeat.
    /// </summary>
    byte[] lastBytes;

    /// <summary>
    /// Length of the duplicate window in seconds, measured from the last accepted send and not from
    /// the last attempt.
    /// </summary>
    const float SEND_CD = 0.5f;

    /// <summary>
    /// Private so that instances can only be obtained through getInstance.
    /// </summary>
    NetSendMgr() { }

    /// <summary>
    /// Creates the instance lazily on first use and returns the same object on every later call.
    /// </summary>
    public static NetSendMgr getInstance()
    {

        if (_instance == null)
        {
            _instance = new NetSendMgr();
        }
        return _instance;
    }

    #region 道具信息处理

    /// <summary>
    /// Sends the item id and count unchanged, and performs no checks on the client side.
    /// </summary>
    public bool C2GSDropItemMsg(int ItemID, int Count)
    {
        var data = new Pb.C2GSDropItemMsg();
        data.ItemID = ItemID;
        data.Count = Count;
        return SendMsg(MsgDef.C2GSDropItemMsg_ID, data);
    }

    /// <summary>
    /// Turns each key/value pair of the dictionary into one UseItemInfoMsg, with the item id as the
    /// key and the count as the value. For example, {101:2, 205:1} becomes two entries. An empty
    /// dictionary sends a message with no items, and a null dictionary throws during the foreach.
    /// </summary>
    public bool C2GSCompoundItemMsg(int composeID, Dictionary<int, int> list)
    {
        var msg = new Pb.C2GSCompoundItemMsg();
        msg.ComposeID = composeID;
        foreach (var i in list.Keys)
        {
            var item = new Pb.UseItemInfoMsg();
            item.ItemID = i;
            item.Count = list[i];
            msg.ItemList.Add(item);
        }
        return SendMsg(MsgDef.C2GSCompoundItemMsg_ID, msg);
    }

    /// <summary>
    /// The hero id, item id and count are sent unchanged as one message.
    /// </summary>
    public bool C2GSUseItemMsg(int heroID, int itemID, int count)
    {
        var msg = new Pb.C2GSUseItemMsg();
        msg.HeroID = heroID;
        msg.ItemID = itemID;
        msg.Count = count;
        return SendMsg(MsgDef.C2GSUseItemMsg_ID, msg);
    }

    public bool C2GSReqPlayerXiSuiMsg(int XiSuiType, int HeroID)
    {
        Pb.C2GSReqPlayerXiSuiMsg msg = new Pb.C2GSReqPlayerXiSuiMsg();
        msg.XiSuiType = XiSuiType;
        msg.HeroID = HeroID;
        return SendMsg(MsgDef.C2GSReqPlayerXiSuiMsg_ID, msg);
    }

    public bool C2GSUpGestPhaseMsg(int GestType,int HeroID)
    {
        Pb.C2GSUpGestPhaseMsg msg = new Pb.C2GSUpGestPhaseMsg();
        msg.GestType = GestType;
        msg.HeroID = HeroID;
        return SendMsg(MsgDef.C2GSUpGestPhaseMsg_ID, msg);
    }

    /// <summary>
    /// Unlike C2GSUpGestPhaseMsg, this one takes the hero first and also sends a Count.
    /// </summary>
    public bool C2GSUpGestPhaseLevMsg(int HeroID, int GestType, int Count)
    {
        Pb.C2GSUpGestPhaseLevMsg msg = new Pb.C2GSUpGestPhaseLevMsg();
        msg.HeroID = HeroID;
        msg.GestType = GestType;
        msg.Count = Count;
        return SendMsg(MsgDef.C2GSUpGestPhaseLevMsg_ID, msg);
    }

    public bool C2GSEquipFormulaMsg(int ItemID)
    {
        Pb.C2GSEquipFormulaMsg msg = new Pb.C2GSEquipFormulaMsg();
        msg.ItemID = ItemID;
        return SendMsg(MsgDef.C2GSEquipFormulaMsg_ID, msg);
    }

    public bool C2GSDecomEquipMsg(int EquipID)
    {
        Pb.C2GSDecomEquipMsg msg = new Pb.C2GSDecomEquipMsg();
        msg.EquipID = EquipID;
        return SendMsg(MsgDef.C2GSDecomEquipMsg_ID, msg);
    }

    /// <summary>
    /// Copies every lock position in array order into the repeated LockPosList field. An empty
    /// array sends no locks, and a null array throws at .Length.
    /// </summary>
    public bool C2GSRandGetEquipAttrMsg(int EquipID, int[] LockPosList)
    {
        Pb.C2GSRandGetEquipAttrMsg msg = new Pb.C2GSRandGetEquipAttrMsg();
        msg.EquipID = EquipID;
        for (int i = 0; i < LockPosList.Length; i++)
        {
            msg.LockPosList.Add(LockPosList[i]);
        }
        return SendMsg(MsgDef.C2GSRandGetEquipAttrMsg_ID, msg);
    }

    public bool C2GSReplaceRandattrMsg(int EquipID)
    {
        Pb.C2GSReplaceRandattrMsg msg = new Pb.C2GSReplaceRandattrMsg();
        msg.EquipID = EquipID;
        return SendMsg(MsgDef.C2GSReplaceRandattrMsg_ID, msg);
    }

    public bool C2GSIdentifyEquipMsg(int EquipID)
    {
        Pb.C2GSIdentifyEquipMsg msg = new Pb.C2GSIdentifyEquipMsg();
        msg.EquipID = EquipID;
        return SendMsg(MsgDef.C2GSIdentifyEquipMsg_ID, msg);
    }

    public bool C2GSEquipUpStageMsg(int EquipID)
    {
        Pb.C2GSEquipUpStageMsg msg = new Pb.C2GSEquipUpStageMsg();
        msg.EquipID = EquipID;
        return SendMsg(MsgDef.C2GSEquipUpStageMsg_ID, msg);
    }

    public bool C2GSRepairEquipMsg(int EquipID)
    {
        Pb.C2GSRepairEquipMsg msg = new Pb.C2GSRepairEquipMsg();
        msg.EquipID = EquipID;
        return SendMsg(MsgDef.C2GSRepairEquipMsg_ID, msg);
    }

    public bool C2GSEquipUpLevMsg(int EquipPos)
    {
        Pb.C2GSEquipUpLevMsg msg = new Pb.C2GSEquipUpLevMsg();
        msg.EquipPos = EquipPos;
        return SendMsg(MsgDef.C2GSEquipUpLevMsg_ID, msg);
    }

    /// <summary>
    /// Both the equip id to unload and the equip id to load travel in the same message, so the
    /// server receives the swap as one request.
    /// </summary>
    public bool C2GSEquipEquipMsg(int HeroID, int UnLoadEquipID, int LoadEquipID)
    {
        Pb.C2GSEquipEquipMsg msg = new Pb.C2GSEquipEquipMsg();
        msg.LoadEquipID = LoadEquipID;
        msg.UnLoadEquipID = UnLoadEquipID;
        msg.HeroID = HeroID;
        return SendMsg(MsgDef.C2GSEquipEquipMsg_ID, msg);
    }




    #endregion

    #region 账号，登录，帐户相关
    /// <summary>
    /// Credentials are set as plain string fields, and this method applies no client-side hashing.
    /// Two identical login attempts inside SEND_CD are merged into one by SendMsg.
    /// </summary>
    public bool C2ASLoginMsg(string AccountName, string Password, string UDID, string OpenID)
    {
        Pb.C2ASLoginMsg msg = new Pb.C2ASLoginMsg();
        msg.AccountName = AccountName;
        msg.Password = Password;
        msg.UDID = UDID;
        msg.OpenID = OpenID;
        return SendMsg(MsgDef.C2ASLoginMsg_ID, msg);
    }

    public bool C2ASRegisterAccountMsg(string AccountName, string Password, string UDID)
    {
        Pb.C2ASRegisterAccountMsg msg = new Pb.C2ASRegisterAccountMsg();
        msg.AccountName = AccountName;
        msg.Password = Password;
        msg.UDID = UDID;
        return SendMsg(MsgDef.C2ASRegisterAccountMsg_ID, msg);
    }

    public bool C2ASSelectGSMsg(int RemoteID)
    {
        Pb.C2ASSelectGSMsg msg = new Pb.C2ASSelectGSMsg();
        msg.RemoteID = RemoteID;
        return SendMsg(MsgDef.C2ASSelectGSMsg_ID, msg);
    }

    /// <summary>
    /// The login key arrives from the caller. This method neither creates nor stores it.
    /// </summary>
    public bool C2GSLoginMsg(string loginKey)
    {
        Pb.C2GSLoginMsg msg = new Pb.C2GSLoginMsg();
        msg.LoginKey = loginKey;
        return SendMsg(MsgDef.C2GSLoginMsg_ID, msg);
    }

    /// <summary>
    /// Appends every id in questIdList to the repeated QuestionIDList in list order, so the list
    /// must not be null.
    /// </summary>
    public bool C2GSCreatePlayerMsg(string Name, int Sex, string loginKey,List<int> questIdList) {
        Pb.C2GSCreatePlayerMsg msg = new Pb.C2GSCreatePlayerMsg();
        msg.Name = Name;
        msg.Sex = Sex;
        msg.LoginKey = loginKey;
        msg.QuestionIDList.AddRange(questIdList);
        return SendMsg(MsgDef.C2GSCreatePlayerMsg_ID, msg);
    }
    #endregion

    #region Gest招式



    /// <summary>
    /// Built with an object initializer. Every field is set before SendMsg serializes the message,
    /// so the duplicate check sees the final bytes.
    /// </summary>
    public bool C2GSGestReplaceMsg(int heroID, int gestID, int pos)
    {
        var msg = new Pb.C2GSGestReplaceMsg
        {
            HeroID = heroID,
            GestID = gestID,
            Pos = pos,
        };
        return SendMsg(MsgDef.C2GSGestReplaceMsg_ID, msg);
    }

    public bool C2GSGestLvUpMsg(int heroID, int gestID)
    {
        var msg = new Pb.C2GSGestLvUpMsg
        {
            HeroID = heroID,
            GestID = gestID,
        };
        return SendMsg(MsgDef.C2GSGestLvUpMsg_ID, msg);

    }

    public bool C2GSGestLayerUpMsg(int heroID, int gestID)
    {
        var msg = new Pb.C2GSGestLayerUpMsg
        {
            HeroID = heroID,
            GestID = gestID,
        };
        return SendMsg(MsgDef.C2GSGestLayerUpMsg_ID, msg);
    }

    #endregion

    #region 心法信息处理

    public bool C2GSExerciseReplaceMsg(int heroID, int exerciseID, int pos)
    {
        var data = new Pb.C2GSExerciseReplaceMsg
        {
            HeroID = heroID,
            ExerciseID = exerciseID,
            Pos = pos,
        };
        return SendMsg(MsgDef.C2GSExerciseReplaceMsg_ID, data);
    }

    public bool C2GSAddQiHaiMsg(int heroID, int exerciseID)
    {
        var data = new Pb.C2GSAddQiHaiMsg
        {
            HeroID = heroID,
            ExerciseID = exerciseID,
        };
        return SendMsg(MsgDef.C2GSAddQiHaiMsg_ID, data);
    }

    public bool C2GSExerciseUpLevMsg(int heroID, int exerciseID)
    {
        var data = new Pb.C2GSExerciseUpLevMsg
        {
            HeroID = heroID,
            ExerciseID = exerciseID,
        };
        return SendMsg(MsgDef.C2GSExerciseUpLevMsg_ID, data);

    }

    public bool C2GSExerciseUpLayerMsg(int heroID, int exerciseID)
    {
        var data = new Pb.C2GSExerciseUpLayerMsg
        {
            HeroID = heroID,
            ExerciseID = exerciseID,
        };
        return SendMsg(MsgDef.C2GSExerciseUpLayerMsg_ID, data);
    }
    #endregion


    #region NPC相关
    /// <summary>
    /// The dialog group mask is a long and is sent unchanged, so the caller has to combine any bits
    /// before calling.
    /// </summary>
    public bool C2GSNpcDialogFinishedMsg(int npcID, long dialogGroupMask)
    {
        var data = new Pb.C2GSNpcDialogFinishedMsg
        {
            NpcID = npcID,
            DialogGroupMask = dialogGroupMask,
        };
        return SendMsg(MsgDef.C2GSNpcDialogFinishedMsg_ID, data);
    }
    #endregion

    #region 地图相关

    public bool C2GSUseSceneItemMsg(int zoneItemID)
    {
        var data = new Pb.C2GSUseSceneItemMsg
        {
            ZoneItemID = zoneItemID,
        };
        return SendMsg(MsgDef.C2GSUseSceneItemMsg_ID, data);
    }

    public bool C2GSReqStageInfoMsg(int stageID = 0)
    {
        var data = new Pb.C2GSReqStageInfoMsg
        {
            StageID = stageID,
        };
        return SendMsg(MsgDef.C2GSReqStageInfoMsg_ID, data);
    }

    /// <summary>
    /// The rewardID argument is written into the StageStartRewardID field.
    /// </summary>
    public bool C2GSAcquireStarRewardMsg(int rewardID)
    {
        var data = new Pb.C2GSAcquireStarRewardMsg
        {
            StageStartRewardID = rewardID,
        };
        return SendMsg(MsgDef.C2GSAcquireStarRewardMsg_ID, data);
    }

    public bool C2GSReqGatherResourceMsg(int resourcePointID, int produceID)
    {
        var data = new Pb.C2GSReqGatherResourceMsg
        {
            ResourcePointID = resourcePointID,
            ProduceID = produceID,
        };
        return SendMsg(MsgDef.C2GSReqGatherResourceMsg_ID, data);
    }

    public bool C2GSQuickFinishGatherResourceMsg(int resourcePointID)
    {
        var data = new Pb.C2GSQuickFinishGatherResourceMsg
        {
            ResourcePointID = resourcePointID,
        };
        return SendMsg(MsgDef.C2GSQuickFinishGatherResourceMsg_ID, data);
    }

    #endregion

    #region 任务系统

    public bool C2GSAcceptQuestMsg(int questID)
    {
        var data = new Pb.C2GSAcceptQuestMsg
        {
            QuestID = questID,
        };
        return SendMsg(MsgDef.C2GSAcceptQuestMsg_ID, data);
    }

    public bool C2GSDisposeQuestMsg(int questID)
    {
        var data = new Pb.C2GSDisposeQuestMsg
        {
            QuestID = questID,
        };
        return SendMsg(MsgDef.C2GSDisposeQuestMsg_ID, data);
    }

    /// <summary>
    /// The DialogGroupID argument goes into the message's DialogID field.
    /// </summary>
    public bool C2GSQuestNpcFinishedDialogMsg(int npcID, int DialogGroupID)
    {
        var data = new Pb.C2GSQuestNpcFinishedDialogMsg
        {
            NpcID = npcID,
            DialogID = DialogGroupID,
        };
        return SendMsg(MsgDef.C2GSQuestNpcFinishedDialogMsg_ID, data);
    }

    #endregion

    #region 好友战

    public bool C2GSPresentGiftMsg(int friendID, int itemID, int count)
    {
        var data = new Pb.C2GSPresentGiftMsg
        {
            FriendID = friendID,
            ItemID = itemID,
            Count = count,
        };
        return SendMsg(MsgDef.C2GSPresentGiftMsg_ID, data);
    }

    /// <summary>
    /// The eventID argument is written into the EventIdx field.
    /// </summary>
    public bool C2GSFinishFriendEventMsg(int friendID, int eventID)
    {
        var data = new Pb.C2GSFinishFriendEventMsg
        {
            FriendID = friendID,
            EventIdx = eventID,
        };
        return SendMsg(MsgDef.C2GSFinishFriendEventMsg_ID, data);
    }

    public bool C2GSGetFriendGiftMsg(int friendID, int lev)
    {
        var data = new Pb.C2GSGetFriendGiftMsg
        {
            FriendID = friendID,
            Lev = lev,
        };
        return SendMsg(MsgDef.C2GSGetFriendGiftMsg_ID, data);
    }

    #endregion

    #region Npc商店
    /// <summary>
    /// The goodsID argument becomes NpcShopID on the wire.
    /// </summary>
    public bool C2GSBuyNpcShopItemMsg(int goodsID, int count)
    {
        var data = new Pb.C2GSBuyNpcShopItemMsg
        {
            NpcShopID = goodsID,
            Count = count,
        };
        return SendMsg(MsgDef.C2GSBuyNpcShopItemMsg_ID, data);
    }

    /// <summary>
    /// The body is empty and serializes to zero bytes, so every call has the same bytes. A second
    /// call within SEND_CD of an accepted one is therefore always dropped and returns false.
    /// </summary>
    public bool C2GSReqNpcShopInfoMsg()
    {
        var data = new Pb.C2GSReqNpcShopInfoMsg
        {
        };
        return SendMsg(MsgDef.C2GSReqNpcShopInfoMsg_ID, data);
    }
    #endregion

    #region 竞技场相关

    /// <summary>
    /// Asks for count rank entries starting at startRank. Both values are sent without range
    /// checks.
    /// </summary>
    public bool C2GSReqArenaRankInfoMsg(int startRank, int count)
    {
        var data = new Pb.C2GSReqArenaRankInfoMsg
        {
            StartRank = startRank,
            Count = count,
        };
        return SendMsg(MsgDef.C2GSReqArenaRankInfoMsg_ID, data);
    }

    public bool C2GSReqArenaInfoMsg()
    {
        var data = new Pb.C2GSReqArenaInfoMsg
        {
        };
        return SendMsg(MsgDef.C2GSReqArenaInfoMsg_ID, data);
    }

    /// <summary>
    /// Puts gests first in InfoList and pets after them. Each entry's Pos is its list index plus
    /// one, and SkillType tells gests from pets. Null entries are skipped but keep their slot, so
    /// gestList [g1, null, g3] produces Pos 1 and Pos 3. Pet positions start again at 1.
    /// </summary>
    public bool C2GSSetSkillGroupMsg(SkillSettingGroupType type, List<GestData> gestList, List<PetData> petData)
    {
        var data = new Pb.C2GSSetSkillGroupMsg();
        // The group enum is cast to its int value, since the message field is an int.
        data.GroupType = (int)type;
        for (int i = 0; i < gestList.Count; i++)
        {
            var gest = gestList[i];
            // A null entry stands for an empty slot. It is not sent, and the following entries
            // keep their own index-based positions.
            if (gest != null)
            {
                var info = new Pb.PlayerSkillMsg
                {
                    Pos = i + 1,
                    SkillType = (int)SkillType.Gest,
                    SKillID = gest.InstanceID,
                    SkillTypeID = gest.TypeID,
                };
                data.InfoList.Add(info);
            }
        }
        for (int i = 0; i < petData.Count; i++)
        {
            var pet = petData[i];
            // Pets are filtered the same way as gests, so the numbering of pet positions is also
            // independent of any null entries.
            if (pet != null)
            {
                var info = new Pb.PlayerSkillMsg
                {
                    Pos = i + 1,
                    SkillType = (int)SkillType.Pet,
                    SKillID = pet.InstanceID,
                    SkillTypeID = pet.TypeID,
                };
                data.InfoList.Add(info);
            }
        }
        return SendMsg(MsgDef.C2GSSetSkillGroupMsg_ID, data);
    }

    /// <summary>
    /// The target is given by rank and not by player id.
    /// </summary>
    public bool C2GSReqArenaChallengeMsg(int rank)
    {
        var data = new Pb.C2GSReqArenaChallengeMsg
        {
            TargetRank = rank,
        };
        return SendMsg(MsgDef.C2GSReqArenaChallengeMsg_ID, data);
    }

    /// <summary>
    /// Has an empty body, so a second claim within SEND_CD of an accepted one is always dropped by
    /// SendMsg.
    /// </summary>
    public bool C2GSAcquireArenaDailyRewardMsg()
    {
        var data = new Pb.C2GSAcquireArenaDailyRewardMsg
        {
        };
        return SendMsg(MsgDef.C2GSAcquireArenaDailyRewardMsg_ID, data);
    }

    public bool C2GSAcquireArenaRankRewardMsg(int id)
    {
        var data = new Pb.C2GSAcquireArenaRankRewardMsg
        {
            ArenaRewardID = id,
        };
        return SendMsg(MsgDef.C2GSAcquireArenaRankRewardMsg_ID, data);
    }
    #endregion

    #region 奇遇相关

    public bool C2GSAcquireExploreRewardMsg(int id)
    {
        var data = new Pb.C2GSAcquireExploreRewardMsg
        {
            ExploreID = id,
        };
        return SendMsg(MsgDef.C2GSAcquireExploreRewardMsg_ID, data);
    }

    public bool C2GSAcquireExploreProgRewardMsg(int id)
    {
        var data = new Pb.C2GSAcquireExploreProgRewardMsg
        {
            ScoreID = id,
        };
        return SendMsg(MsgDef.C2GSAcquireExploreProgRewardMsg_ID, data);
    }

    #endregion

    #region 天赋系统

    #region 天赋天赋系统
    /// <summary>
    /// The indexID argument is written into PointID.
    /// </summary>
    public bool C2GSActiveTalentPointMsg(int indexID)
    {
        var data = new Pb.C2GSActiveTalentPointMsg
        {
            PointID = indexID,
        };
        return SendMsg(MsgDef.C2GSActiveTalentPointMsg_ID, data);
    }

    public bool C2GSUplevTalentPointMsg(int indexID)
    {
        var data = new Pb.C2GSUplevTalentPointMsg
        {
            PointID = indexID,
        };
        return SendMsg(MsgDef.C2GSUplevTalentPointMsg_ID, data);
    }
    /// <summary>
    /// Unlike the two calls above, this one sends a TalentID and not a PointID.
    /// </summary>
    public bool C2GSForgetTalentPointMsg(int talentID)
    {
        var data = new Pb.C2GSForgetTalentPointMsg
        {
            TalentID = talentID,
        };
        return SendMsg(MsgDef.C2GSForgetTalentPointMsg_ID, data);
    }
    #endregion
    #endregion

    #region 要犯宫系统
    /// <summary>
    /// 要犯宫信息
    /// </summary>
    /// <returns></returns>
    public bool C2GSReqTowerInfoMsg()
    {
        // The body is empty, so a repeated request within SEND_CD of an accepted one is dropped
        // and returns false.
        Pb.C2GSReqTowerInfoMsg data = new Pb.C2GSReqTowerInfoMsg();
        return SendMsg(MsgDef.C2GSReqTowerInfoMsg_ID, data);
    }

    /// <summary>
    /// 获取破塔奖励
    /// </summary>
    /// <param name="id">奖励id</param>
    /// <returns></returns>
    public bool C2GSAcquireTowerBreakRewardMsg(int id)
    {
        Pb.C2GSAcquireTowerBreakRewardMsg data = new Pb.C2GSAcquireTowerBreakRewardMsg();
        data.BreakRewardID = id;
        return SendMsg(MsgDef.C2GSAcquireTowerBreakRewardMsg_ID, data);
    }
    /// <summary>
    /// 请求扫荡
    /// </summary>
    /// <returns></returns>
    public bool C2GSQuickChallengeMsg(ClearBattleType type, params int[] pars)
    {
        // Fills up to three optional parameters in order and defaults any missing one to 0. Extra
        // values after the third are ignored. For example, (type, 5) sends Param1=5, Param2=0 and
        // Param3=0, and (type, 1, 2, 3, 4) drops the 4.
        Pb.C2GSQuickChallengeMsg data = new Pb.C2GSQuickChallengeMsg();
        data.ChallengeType = (int)type;
        data.Param1 = pars.Length > 0 ? pars[0] : 0;
        data.Param2 = pars.Length > 1 ? pars[1] : 0;
        data.Param3 = pars.Length > 2 ? pars[2] : 0;
        return SendMsg(MsgDef.C2GSQuickChallengeMsg_ID, data);
    }

    /// <summary>
    /// 进入要犯宫层
    /// </summary>
    /// <returns></returns>
    public bool C2GSDirectEnterTowerFloorMsg()
    {
        Pb.C2GSDirectEnterTowerFloorMsg data = new Pb.C2GSDirectEnterTowerFloorMsg();
        return SendMsg(MsgDef.C2GSDirectEnterTowerFloorMsg_ID, data);
    }
    #endregion

    #region 家园系统同步
    /// <summary>
    /// The building enum is cast to its int value for the BuildType field.
    /// </summary>
    public bool C2GSHomeFactoryUpLevMsg(HomeBuildingType buildingType)
    {
        var data = new Pb.C2GSHomeFactoryUpLevMsg()
        {
            BuildType = (int)buildingType,
        };
        return SendMsg(MsgDef.C2GSHomeFactoryUpLevMsg_ID, data);
    }
    
    /// <summary>
    /// The recipe, grid position and seed item are sent with ItemCount set from count.
    /// </summary>
    public bool C2GSFarmingHerbalMsg(int composeID, int pos, int itemID, int count)
    {
        var data = new Pb.C2GSFarmingHerbalMsg
        {
            ComposeID = composeID,
            Pos = pos,
            ItemID = itemID,
            ItemCount = count,
        };
        return SendMsg(MsgDef.C2GSFarmingHerbalMsg_ID, data);
    }

    public bool C2GSOpenHerbalGardenGridMsg()
    {
        var data = new Pb.C2GSOpenHerbalGardenGridMsg
        {
        };
        return SendMsg(MsgDef.C2GSOpenHerbalGardenGridMsg_ID, data);
    }

    /// <summary>
    /// Adds every id in order, so an empty list sends a claim with no ids. IList lets callers pass
    /// arrays as well as lists.
    /// </summary>
    public bool C2GSAcquireFarmingRewardMsg(IList<int> ids)
    {
        var data = new Pb.C2GSAcquireFarmingRewardMsg();

        data.IDList.AddRange(ids);

        return SendMsg(MsgDef.C2GSAcquireFarmingRewardMsg_ID, data);
    }

    /// <summary>
    /// The caller builds the UseItemInfoMsg entries, which are appended in list order after
    /// ComposeID and Pos are set.
    /// </summary>
    public bool C2GSSmeltingMsg(int composeID, int pos, List<Pb.UseItemInfoMsg> items)
    {
        var data = new Pb.C2GSSmeltingMsg
        {
            ComposeID = composeID,
            Pos = pos,
        };

        data.ItemList.AddRange(items);

        return SendMsg(MsgDef.C2GSSmeltingMsg_ID, data);
    }

    public bool C2GSAcquireSmeltingRewardMsg(List<int> ids)
    {
        var data = new Pb.C2GSAcquireSmeltingRewardMsg();

        data.IDList.AddRange(ids);

        return SendMsg(MsgDef.C2GSAcquireSmeltingRewardMsg_ID, data);
    }

    public bool C2GSOpenSmelterGridMsg()
    {
        var data = new Pb.C2GSOpenSmelterGridMsg
        {
        };
        return SendMsg(MsgDef.C2GSOpenSmelterGridMsg_ID, data);
    }

    /// <summary>
    /// Carries no position field, unlike smelting. Only the recipe and the item list are sent.
    /// </summary>
    public bool C2GSUseAlchemyMsg(int composeID, List<Pb.UseItemInfoMsg> items)
    {
        var data = new Pb.C2GSUseAlchemyMsg
        {
            ComposeID = composeID,
        };

        data.ItemList.AddRange(items);

        return SendMsg(MsgDef.C2GSUseAlchemyMsg_ID, data);
    }

    public bool C2GSMakingItemMsg(int composeID, List<Pb.UseItemInfoMsg> items)
    {
        var data = new Pb.C2GSMakingItemMsg
        {
            ComposeID = composeID,
        };

        data.ItemList.AddRange(items);

        return SendMsg(MsgDef.C2GSMakingItemMsg_ID, data);
    }

    /// <summary>
    /// The category and count are sent unchanged, and the client performs no limits.
    /// </summary>
    public bool C2GSFishingMsg(int category, int count)
    {
        var data = new Pb.C2GSFishingMsg
        {
            Category = category,
            Count = count,
        };
        return SendMsg(MsgDef.C2GSFishingMsg_ID, data);
    }

    /// <summary>
    /// The delete, put and move furniture requests each carry only an ID. The move request has no
    /// coordinates either.
    /// </summary>
    public bool C2GSDelFurnitureMsg(int id)
    {
        var data = new Pb.C2GSDelFurnitureMsg
        {
            ID = id,
        };
        return SendMsg(MsgDef.C2GSDelFurnitureMsg_ID, data);
    }

    public bool C2GSPutFurnitureMsg(int id)
    {
        var data = new Pb.C2GSPutFurnitureMsg
        {
            ID = id,
        };
        return SendMsg(MsgDef.C2GSPutFurnitureMsg_ID, data);
    }

    public bool C2GSMoveFurnitureMsg(int id)
    {
        var data = new Pb.C2GSMoveFurnitureMsg
        {
            ID = id,
        };
        return SendMsg(MsgDef.C2GSMoveFurnitureMsg_ID, data);
    }
    #endregion

    #region 合资清修
    public bool C2GSAcquireTraingRewardMsg()
    {
        var data = new Pb.C2GSAcquireTraingRewardMsg
        {
        };
        return SendMsg(MsgDef.C2GSAcquireTraingRewardMsg_ID, data);
    }
    #endregion

    #region 探索区域
    public bool C2GSExploreZoneMsg(int exploreZoneID)
    {
        var data = new Pb.C2GSExploreZoneMsg
        {
            ExploreZoneID = exploreZoneID,
        };
        return SendMsg(MsgDef.C2GSExploreZoneMsg_ID, data);
    }

    public bool C2GSAcquireExploreZoneRewardMsg()
    {
        var data = new Pb.C2GSAcquireExploreZoneRewardMsg
        {
        };
        return SendMsg(MsgDef.C2GSAcquireExploreZoneRewardMsg_ID, data);
    }

    public bool C2GSExploreZoneUpLevMsg(int category)
    {
        var data = new Pb.C2GSExploreZoneUpLevMsg
        {
            Category = category,
        };
        return SendMsg(MsgDef.C2GSExploreZoneUpLevMsg_ID, data);
    }
    #endregion

    #region 切磋
    public bool C2GSFinishContestMsg(int contestID, bool isWin)
    {
        var data = new Pb.C2GSFinishContestMsg
        {
            ContestID = contestID,
            IsPlayerWin = isWin
        };
        return SendMsg(MsgDef.C2GSFinishContestMsg_ID, data);
    }
    #endregion

    #region 矿坑系统

    /// <summary>
    /// The public name differs from the C2GS naming pattern, but the method still sends
    /// C2GSStartMiningMsg.
    /// </summary>
    public bool StartMining(int pitID)
    {
        var data = new Pb.C2GSStartMiningMsg
        {
            PitID = pitID,
        };
        return SendMsg(MsgDef.C2GSStartMiningMsg_ID, data);
    }

    /// <summary>
    /// The stop, pit-info and pit-log requests have empty bodies, so a repeat within SEND_CD of an
    /// accepted send is dropped.
    /// </summary>
    public bool C2GSStopMiningMsg()
    {
        var data = new Pb.C2GSStopMiningMsg
        {
        };
        return SendMsg(MsgDef.C2GSStopMiningMsg_ID, data);
    }

    public bool C2GSReqPitInfoMsg()
    {
        var data = new Pb.C2GSReqPitInfoMsg
        {
        };
        return SendMsg(MsgDef.C2GSReqPitInfoMsg_ID, data);
    }

    public bool C2GSPKPitHeroMsg(int pitID)
    {
        var data = new Pb.C2GSPKPitHeroMsg
        {
            PitID = pitID,
        };
        return SendMsg(MsgDef.C2GSPKPitHeroMsg_ID, data);
    }

    public bool C2GSReqPitLogMsg()
    {
        var data = new Pb.C2GSReqPitLogMsg
        {
        };
        return SendMsg(MsgDef.C2GSReqPitLogMsg_ID, data);
    }

    #endregion

    /// <summary>
    /// Returns false in two cases. One is a dropped duplicate, which raises no event. The other is
    /// a network send that fails, which dispatches a disconnect event. Callers cannot tell the two
    /// cases apart from the result alone.
    /// </summary>
    public bool SendMsg(MsgDef msg, IMessage data)
    {
        //防止短时间内重复发送
        byte[] bytes = data.ToByteArray();
        // A send counts as a candidate duplicate only if its id matches the last accepted one, it
        // falls within SEND_CD of that send, and its byte length is equal. For example, an
        // accepted send at t=10.0 followed by the same bytes at t=10.3 is dropped. The same bytes
        // at t=10.6 go out, because a dropped call does not move timeTag.
        if (lastmsgID == msg && Time.unscaledTime - timeTag < SEND_CD && lastBytes.Length == bytes.Length)
        {
            // The flag becomes true as soon as one byte differs. If the loop ends with it still
            // false, all bytes matched and the send is dropped.
            bool isSame = false;
            for(int i = 0,imax = bytes.Length; i < imax; ++i)
            {
                if(bytes[i] != lastBytes[i])
                {
                    isSame = true;
                    break;
                }
            }
            // An exact repeat returns here, before any of the state below is updated, so the
            // window stays anchored to the earlier send.
            if(!isSame)
                return false;
        }


        // The state is recorded before the network call, so an identical retry within SEND_CD of a
        // failed send is dropped too.
        lastmsgID = msg;
        lastBytes = bytes;
        timeTag = Time.unscaledTime;

        // Logs before sending, so every accepted message appears in the log even if the send then
        // fails.
        SendLog(msg, data);
        var net = NetworkManager.GetInstance();
        // The enum value becomes the wire id, and the already serialized bytes are reused so the
        // message is not serialized a second time.
        var b = net.SendMsg((int)msg, bytes);
        if (!b)
        {
            // A failed send is reported as a broken connection through the event dispatcher, so
            // listeners handle reconnection instead of each caller.
            EventDispatcher.instance.DispatchEvent<ConnectEvent>(new ConnectEvent(ConnectEvent.ErrorCode.Breaked, "连接中断"));
        }
        return b;
    }

    /// <summary>
    /// Logs the enum name of the id together with the message's ToString output, one line for each
    /// accepted send. Login and register messages are logged without their body.
    /// </summary>
    void SendLog(MsgDef id, object obj)
    {
        if (obj is Pb.C2ASLoginMsg || obj is Pb.C2ASRegisterAccountMsg)
            obj = "(omitted)";
        Debug.LogFormat("[数据通信] 》》》send msg:{0}\n data:{1}", Enum.GetName(typeof(MsgDef), id), obj);
    }
}
