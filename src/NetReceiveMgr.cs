/*
 * Turns raw server packets into game state changes and then passes each parsed message on to
 * in-game subscribers. registerMsg binds numeric message ids on the NetworkManager to handler
 * methods here. Each handler parses its payload with the Pb parser, applies the result to
 * GameMainManager's model, user data or game info, and calls SendErrorMsg when the server reports
 * a nonzero error code. Each handler ends by calling _runHandle, except the few that return false
 * early on an error code. _runHandle looks up the callbacks other code registered through
 * addHandle for that MsgDef. Because state is written before _runHandle runs, a subscriber reading
 * the model sees the values from the message it is being told about.
 */
using System;
using System.Collections.Generic;
using pellanix;
using TalnoTor.net;
using Pb;
using Game.Data;
using UnityEngine;

/// <summary>
/// One shared instance holds the subscriber table for all MsgDef values, and the listeners bound in
/// registerMsg are this instance's methods, so anything registered with addHandle is reachable from
/// every handler.
/// </summary>
public class NetReceiveMgr
{
    /// <summary>
    /// Created on the first getInstance call and never reset, so the subscriber table and every
    /// delegate in it live as long as the process.
    /// </summary>
    private static NetReceiveMgr _instance;
    /// <summary>
    /// Maps each message kind to a multicast delegate of subscribers. A key normally exists only
    /// while at least one subscriber remains, but addHandle with a null delegate on a new key
    /// stores a null entry, which is why the lookups below test for null as well as for the key.
    /// </summary>
    private Dictionary<MsgDef, Action<MsgDef, object>> _receiveHandleDict = new Dictionary<MsgDef, Action<MsgDef, object>>();
        
    /// <summary>
    /// Private so instances come only from getInstance, which keeps a single subscriber table.
    /// </summary>
    private NetReceiveMgr()
    {

    }

	/// <summary>
	/// Returns the shared instance, creating it on the first call; later calls return the same
	/// object.
	/// </summary>
	public static NetReceiveMgr getInstance()
    {
	    if (_instance == null)
	    {
	        _instance = new NetReceiveMgr();
	    }

	    return _instance;
    }

    /// <summary>
    /// Appends onHandle to md's chain; subscribers run in the order they were added. Adding the
    /// same delegate twice puts it in the chain twice, so it runs twice per message and needs two
    /// removeHandle calls to disappear.
    /// </summary>
    public void addHandle(MsgDef md, Action<MsgDef, object> onHandle)
    {
        // The first subscriber for a key must go through Add, because += through the indexer would
        // read a missing key and throw KeyNotFoundException.
        if (_receiveHandleDict.ContainsKey(md))
        {
            // Delegate combination builds a new multicast delegate that keeps the earlier
            // subscribers and stores it back under the same key; combining with null leaves the
            // chain unchanged.
            _receiveHandleDict[md] += onHandle;
        }
        else
        {
            _receiveHandleDict.Add(md, onHandle);
        }
    }

    /// <summary>
    /// Removes the last matching occurrence of onHandle from md's chain. A delegate that was never
    /// added leaves the chain as it was, and an unknown md is ignored without error.
    /// </summary>
    public void removeHandle(MsgDef md, Action<MsgDef, object> onHandle)
    {
        if (_receiveHandleDict.ContainsKey(md))
        {
            // For a lambda subscriber this only matches the same delegate instance that was added,
            // so callers must keep the reference they passed to addHandle.
            _receiveHandleDict[md] -= onHandle;
            // Subtracting the only remaining subscriber yields null; removing the key then keeps
            // empty entries out of the table, so the next addHandle takes the Add path again.
            if (_receiveHandleDict[md] == null)
            {
                _receiveHandleDict.Remove(md);
            }
        }
    }

    /// <summary>
    /// Fires md's subscribers with null data, without logging and without any server message, so
    /// local code can replay a notification. Any subscriber registered for an md that is dispatched
    /// this way has to accept a null payload as well as a parsed message.
    /// </summary>
    public void dispatchHandle(MsgDef md)
    {
        // Both checks matter: the indexer throws on a missing key, and a null entry cannot be
        // invoked.
        if (_receiveHandleDict.ContainsKey(md) && _receiveHandleDict[md] != null)
        {
            _receiveHandleDict[md](md, null);
        }
    }

    /// <summary>
    /// Common tail of the handlers: logs the incoming message, then runs md's subscribers with the
    /// parsed protobuf object as data. If one subscriber throws, the rest of the chain does not run
    /// and the exception travels back into the handler that called this, after that handler has
    /// already changed game state.
    /// </summary>
    private void _runHandle(MsgDef md, object data)
    {
        // Enum.GetName turns md into its member name for the log, and data is printed through its
        // ToString, so the log shows the message kind together with its parsed fields.
        Debug.LogFormat("[数据通信] 《《《 receive msg:{0}\n data:{1}", Enum.GetName(typeof(MsgDef), md), data);

        // Same double check as dispatchHandle; a message nobody subscribed to is logged and then
        // simply ends here.
        if (_receiveHandleDict.ContainsKey(md) && _receiveHandleDict[md] != null)
        {
            _receiveHandleDict[md](md, data);
        }
    }

    /// <summary>
    /// Builds a NetErrorEvent from the raw code and the text ErrorCodeManager.ErrorCode gives for
    /// it, and sends it through the pellanix EventDispatcher, so showing errors is left to whoever
    /// listens for that event instead of each handler.
    /// </summary>
    void SendErrorMsg(int errorCode)
    {
        pellanix.Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent(new NetErrorEvent(errorCode, ErrorCodeManager.ErrorCode(errorCode)));
    }

    /// <summary>
    /// Binds each server message id to the handler that parses that message; no handler here runs
    /// before this is called. The pairing matters because a handler parses whatever bytes it gets
    /// with its own message parser. Some handler names differ from the message they parse, for
    /// example GS2CWantedInfosMsgResponse parses GS2CWantedInfoMsg, so check a pairing against the
    /// parse call inside the handler, not against the name.
    /// </summary>
    public void registerMsg()
    {
	    // The two AS2C replies go to LoginManager's account-server handling; the GS2C messages
	    // after them come from the game server, as the LoginManager calls in the login handlers
	    // show.
	    MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20002, AS2CLoginRetMsg);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20004, AS2CRegisterAccountRetMsg);

        // The listener order here has no effect on handling order; messages are handled as they
        // arrive, and the player info and hero list handlers depend on arrival order as noted at
        // those handlers.
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20009, GS2CLoginRetMsg);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20011, GS2CCreatePlayerRetMsg);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20012, GS2CPlayerInfoMsg);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20017, GS2CHeroListMsg);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20111, GS2CKickoutMsgResponse);

        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20018, GS2CEquipPackageMsg);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20020, GS2CEquipEquipRetMsg);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20022, GS2CEquipUpLevRetMsg);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20024, GS2CRepairEquipRetMsg);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20026, GS2CEquipUpStageRetMsg);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20028, GS2CIdentifyEquipRetMsg);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20030, GS2CRandGetEquipAttrMsg);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20034, GS2CDecomEquipRetMsg);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20036, GS2CEquipFormulaRetMsg);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20032, GS2CReplaceRandattrRetMsg);

        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20039, GS2CReqPlayerXiSuiRetMsg);

        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20049, GS2CUpGestPhaseLevRetMsg);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20051, GS2CUpGestPhaseRetMsg);


        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20055, GS2CAddItemMsg);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20053, GS2CItemPackageMsg);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20054, GS2CDelItemMsg);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20110, GS2CAddEquipMsg);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20037, GS2CDelEquipMsg);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20061, GS2CUseItemRetMsg);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20059, GS2CCompoundItemRetMsg);

        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20084, GS2CUpdateMoneyMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20085, GS2CUpdateHeroInfoMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20042, GS2CGestLvUpRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20044, GS2CGestLayerUpRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20046, GS2CGestReplaceRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20074, GS2CExerciseReplaceRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20072, GS2CUpdateExerciseQiHaiMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20068, GS2CExerciseUpLevRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20070, GS2CExerciseUpLayerRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20083, GS2CUpdateHeroSkillMsgResponse);

        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20078, GS2CNpcDialogMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20080, GS2CSceneItemMsgMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20077, GS2CNpcDialogFinishedRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20082, GS2CUseSceneItemRetMsgResponse);

        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20087, GS2CStageInfoMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20089, GS2CReqStageStarRewardMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20091, GS2CAcquireStarRewardRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20093, GS2CReqGatherResourceRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20094, GS2CGatherResourceMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20096, GS2CGatherResourceInfoMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20098, GS2CLookResourceBossRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20100, GS2CQuickFinishGatherResourceRetMsgResponse);

        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20102, GS2CQuestInfoMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20108, GS2CRemoveQuestRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20104, GS2CAcceptQuestMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20106, GS2CDisposeQuestRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20107, GS2CUpdateQuestInfoMsgResponse);

        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20115, GS2CNPCFriendInfoMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20118, GS2CFriendEventInfoMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20120, GS2CGetFriendGiftRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20113, GS2CPresentGiftRetMsgResponse);

        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20122, GS2CBuyNpcShopItemMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20125, GS2CNpcShopInfoMsgResponse);

        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20128, GS2CArenaRankInfoMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20130, GS2CReqArenaInfoRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20133, GS2CSetSkillGroupRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20135, GS2CArenaChallengeHistoryMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20137, GS2CReqArenaChallengeMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20139, GS2CAcquireArenaDailyRewardRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20141, GS2CAcquireArenaRankRewardRetMsgResponse);

        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20146, GS2CExploreRewardInfoMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20143, GS2CAcquireExploreRewardRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20145, GS2CAcquireExploreProgRewardRetMsgResponse);

        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20154, GS2CTalentPointMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20148, GS2CActiveTalentPointRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20150, GS2CUplevTalentPointRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20152, GS2CForgetTalentPointRetMsgResponse);

        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20156, GS2CTowerInfoMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20158, GS2CAcquireTowerBreakRewardMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20160, GS2CQuickChallengeRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20161, GS2CTowerChallengeMgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20163, GS2CDirectEnterTowerFloorRetMsgResponse);

        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20164, GS2CHomelandInfoMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20182, GS2CSmelterInfoMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20168, GS2CHerbalGardenInfoMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20183, GS2CAlchemyRoomInfoMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20186, GS2CItemFactoryInfoMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20189, GS2CFishPondInfoMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20192, GS2CTrainingRoomInfoMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20213, GS2CExploreZoneInfoMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20166, GS2CHomeFactoryUpLevRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20171, GS2CFarmingHerbalRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20177, GS2CSmeltingRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20173, GS2COpenHerbalGardenGridRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20181, GS2COpenSmelterGridMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20175, GS2CAcquireFarmingRewardRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20179, GS2CAcquireSmeltingRewardRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20185, GS2CUseAlchemyRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20188, GS2CMakingItemRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20191, GS2CFishingRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20195, GS2CDelFurnitureMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20196, GS2CFurnitureInfoMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20198, GS2CPutFurnitureRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20200, GS2CMoveFurnitureRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20202, GS2CAcquireTraingRewardRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20217, GS2CExploreZoneRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20219, GS2CAcquireExploreZoneRewardRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20215, GS2CExploreZoneUpLevRetMsgResponse);

        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20210, GS2CUpdateContestCountMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20212, GS2CFinishContestRetMsgResponse);

        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20220, GS2CPublicPitMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20222, GS2CStartMiningRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20224, GS2CStopMiningRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20227, GS2CReqPitInfoRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20229, GS2CPKPitHeroRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20242, GS2CReqPitLogRetMsgResponse);

        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20063, GS2CStartBattleMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20065, GS2CVeritifyBattleRetMsgResponse);

        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20205, GS2CWantedInfosMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20207, GS2CAcceptWantedRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20209, GS2CAcquireWantedRewardRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20230, GS2CMailMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20234, GS2CDelMailRetMsgResponse);
        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20236, GS2CReqMailAppendixMsgResponse);

        MonoSingleton<NetworkManager>.GetInstance().AddNetListener(20239, GS2CDrawLotteryRetMsgResponse);
	}

    #region --------------------------------------------------登录
    /// <summary>
    /// On success hands the returned LoginKey to LoginManager.OnLoginAccountServerHandle; on
    /// failure only the error event is raised. Subscribers get the parsed message in both cases and
    /// can read ErrorCode themselves.
    /// </summary>
    public bool AS2CLoginRetMsg(byte[] data)
    {
        // ParseFrom throws on a malformed payload, so in that case there is no state change, no
        // error event and no subscriber call.
        var message = Pb.AS2CLoginRetMsg.Parser.ParseFrom(data);
        // In every handler that reads ErrorCode, 0 means success and any other value is forwarded
        // to SendErrorMsg.
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.LoginManager.OnLoginAccountServerHandle(message.LoginKey);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }
        _runHandle(MsgDef.AS2CLoginRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// Same success and failure split as the login reply; on success LoginManager is only told that
    /// registration worked, since no reply field is read.
    /// </summary>
    public bool AS2CRegisterAccountRetMsg(byte[] data)
    {
        var message = Pb.AS2CRegisterAccountRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.LoginManager.OnRegisterAccountHandle();
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }
        _runHandle(MsgDef.AS2CRegisterAccountRetMsg_ID, message);
        return true;
    }

	/// <summary>
	/// On success passes IsNewPlayer to LoginManager.OnLoginGameServerHandle; on failure the error
	/// event is raised and the flag is not used.
	/// </summary>
	public bool GS2CLoginRetMsg(byte[] data)
	{
        var message = Pb.GS2CLoginRetMsg.Parser.ParseFrom(data);
	    if (message.ErrorCode == 0)
	    {
            GameMainManager.instance.LoginManager.OnLoginGameServerHandle(message.IsNewPlayer);
	    }
        else
	    {
	        SendErrorMsg(message.ErrorCode);
	    }

        _runHandle(MsgDef.GS2CLoginRetMsg_ID, message);
		return true;
	}

	/// <summary>
	/// On success LoginManager.OnCreatePlayerHandle is called with no arguments; the reply fields
	/// besides ErrorCode are not read here.
	/// </summary>
	public bool GS2CCreatePlayerRetMsg(byte[] data)
	{
        var message = Pb.GS2CCreatePlayerRetMsg.Parser.ParseFrom(data);
	    if (message.ErrorCode == 0)
	    {
            GameMainManager.instance.LoginManager.OnCreatePlayerHandle();
	    }
	    else
	    {
	        SendErrorMsg(message.ErrorCode);
	    }
	    _runHandle(MsgDef.GS2CCreatePlayerRetMsg_ID, message);
		return true;
	}

	/// <summary>
	/// Replaces GameMainManager's userData with a new object built from the message instead of
	/// updating it in place, and sets the game clock's Timestamp from ServerTime. The hero list and
	/// equipment package handlers add to whatever userData exists when they run, so this message
	/// has to be handled before them for their entries to stay.
	/// </summary>
	public bool GS2CPlayerInfoMsg(byte[] data)
	{
        var info = Pb.GS2CPlayerInfoMsg.Parser.ParseFrom(data);
	    // Heroes or equipment held by the previous userData go away with it.
	    GameMainManager.instance.userData = UserData.Create(info);
        GameMainManager.instance.gameInfo.Timestamp = info.ServerTime;
	    // Name and ID are read back from the new userData, so the log shows the player that was
	    // actually loaded.
	    Debug.LogFormat("[登录] 用户数据 name:{0} id:{1}", GameMainManager.instance.userData.Name, GameMainManager.instance.userData.ID);
        _runHandle(MsgDef.GS2CPlayerInfoMsg_ID, info);
		return true;
	}

	/// <summary>
	/// Adds each hero in HeroList to the current userData without clearing existing heroes first;
	/// what a repeated list does depends on UserData.AddHero.
	/// </summary>
	public bool GS2CHeroListMsg(byte[] data)
	{
        var info = Pb.GS2CHeroListMsg.Parser.ParseFrom(data);
	    foreach (var item in info.HeroList)
	    {
	        GameMainManager.instance.userData.AddHero(HeroData.Create(item));
        }
        _runHandle(MsgDef.GS2CHeroListMsg_ID, info);
		return true;
	}

	/// <summary>
	/// The kick reason goes to GameModel.OnKicOutHandle rather than SendErrorMsg, so a kick follows
	/// its own path and raises no generic NetErrorEvent here.
	/// </summary>
	public bool GS2CKickoutMsgResponse(byte[] data)
	{
        var info = GS2CKickoutMsg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnKicOutHandle(info.ErrorCode);
		_runHandle(MsgDef.GS2CKickoutMsg_ID, info);
		return true;
	}
	#endregion

	#region --------------------------------------------------道具
    /// <summary>
    /// Changes no state; on failure raises the error event, and in both cases subscribers get the
    /// reply.
    /// </summary>
    public bool GS2CCompoundItemRetMsg(byte[] data)
    {
        var info = Pb.GS2CCompoundItemRetMsg.Parser.ParseFrom(data);
        if (info.ErrorCode != 0)
        {
            SendErrorMsg(info.ErrorCode);
        }
        _runHandle(MsgDef.GS2CCompoundItemRetMsg_ID, info);
        return true;
    }

    /// <summary>
    /// Same shape as the compound reply: no state change here, an error event on a nonzero code,
    /// then subscribers.
    /// </summary>
    public bool GS2CUseItemRetMsg(byte[] data)
    {
        var info = Pb.GS2CUseItemRetMsg.Parser.ParseFrom(data);
        if (info.ErrorCode != 0)
        {
            SendErrorMsg(info.ErrorCode);
        }
        _runHandle(MsgDef.GS2CUseItemRetMsg_ID, info);
        return true;
    }

    /// <summary>
    /// A pushed message with no ErrorCode; Info and Source are both passed to
    /// GameModel.OnAddPropsListHandle.
    /// </summary>
    public bool GS2CAddItemMsg(byte[] data)
	{
        var info = Pb.GS2CAddItemMsg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnAddPropsListHandle(info.Info, info.Source);
        _runHandle(MsgDef.GS2CAddItemMsg_ID, info);
        return true;
	}

	/// <summary>
	/// Passes ItemID and Count straight to GameModel.OnDeletePropsHandle; this message carries no
	/// error code.
	/// </summary>
	public bool GS2CDelItemMsg(byte[] data)
	{
        var info = Pb.GS2CDelItemMsg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnDeletePropsHandle(info.ItemID, info.Count);
        _runHandle(MsgDef.GS2CDelItemMsg_ID, info);
        return true;
	}

	/// <summary>
	/// Passes HeroID together with the equipment Info to GameModel.OnAddEquipHandle.
	/// </summary>
	public bool GS2CAddEquipMsg(byte[] data)
	{
		var info = Pb.GS2CAddEquipMsg.Parser.ParseFrom(data);
		GameMainManager.instance.GameModel.OnAddEquipHandle(info.HeroID, info.Info);
		_runHandle(MsgDef.GS2CAddEquipMsg_ID, info);
		return true;
	}

	/// <summary>
	/// Hands the whole ItemList to the model in one call, unlike the equipment package handler,
	/// which adds entries one at a time to userData.
	/// </summary>
	public bool GS2CItemPackageMsg(byte[] data)
	{
        var info = Pb.GS2CItemPackageMsg.Parser.ParseFrom(data);
	    GameMainManager.instance.GameModel.OnUpdateItemPackageHandle(info.ItemList);
        _runHandle(MsgDef.GS2CItemPackageMsg_ID, info);
        return true;
	}

	/// <summary>
	/// GestType arrives as an integer and is cast to ZhaoShiTag; C# does not range-check enum
	/// casts, so a value with no named member passes through unchanged.
	/// </summary>
	public bool GS2CUpGestPhaseRetMsg(byte[] data)
	{
		var info = Pb.GS2CUpGestPhaseRetMsg.Parser.ParseFrom(data);
		if (info.ErrorCode == 0)
		{
			GameMainManager.instance.GameModel.OnGestPhaseBreakUp((ZhaoShiTag) info.GestType, info.BreakCount);
		}
		else
		{
			SendErrorMsg(info.ErrorCode);
		}
		_runHandle(MsgDef.GS2CUpGestPhaseRetMsg_ID, info);
		return true;
	}

	/// <summary>
	/// On success sends hero, cast gest type, new GestPhaseLev and GestPhaseExp together, so the
	/// model can set level and experience in one update.
	/// </summary>
	public bool GS2CUpGestPhaseLevRetMsg(byte[] data)
	{
		var info = Pb.GS2CUpGestPhaseLevRetMsg.Parser.ParseFrom(data);
		if (info.ErrorCode == 0)
		{
			GameMainManager.instance.GameModel.OnGestPhaseLvUp(info.HeroID, (ZhaoShiTag) info.GestType, info.GestPhaseLev, info.GestPhaseExp);
		}
		else
		{
			SendErrorMsg(info.ErrorCode);
		}
		_runHandle(MsgDef.GS2CUpGestPhaseLevRetMsg_ID, info);
		return true;
	}

	/// <summary>
	/// XiSuiType is cast to PropTag without a range check; XiSuiValue and XiSuiCount go to
	/// OnXiSuiRet alongside it for the given hero.
	/// </summary>
	public bool GS2CReqPlayerXiSuiRetMsg(byte[] data)
	{
        var info = Pb.GS2CReqPlayerXiSuiRetMsg.Parser.ParseFrom(data);
		if (info.ErrorCode == 0)
		{
			GameMainManager.instance.GameModel.OnXiSuiRet(info.HeroID, (PropTag)info.XiSuiType, info.XiSuiValue, info.XiSuiCount);
		}
		else
		{
			SendErrorMsg(info.ErrorCode);
		}
		_runHandle(MsgDef.GS2CReqPlayerXiSuiRetMsg_ID, info);
		return true;
	}

	/// <summary>
	/// On success converts each returned attribute with EquipRandomAttrData.Create into a new list
	/// and passes it with EquipID, so the model receives client data objects instead of protobuf
	/// entries. An empty AttrList gives an empty list, never null.
	/// </summary>
	public bool GS2CReplaceRandattrRetMsg(byte[] data)
	{
		var message = Pb.GS2CReplaceRandattrRetMsg.Parser.ParseFrom(data);
		if (message.ErrorCode == 0)
		{
			var list = new List<EquipRandomAttrData>();
			foreach (var randattr in message.AttrList)
			{
				list.Add(EquipRandomAttrData.Create(randattr));
			}
			GameMainManager.instance.GameModel.OnReplaceRandomAttrHandle(message.EquipID, list);
		}
		else
		{
			SendErrorMsg(message.ErrorCode);
		}

		_runHandle(MsgDef.GS2CReplaceRandattrRetMsg_ID, message);
		return true;
	}

	/// <summary>
	/// Stores the raw reply in NetDataMgr under its MsgDef before the error check, so the stored
	/// copy is replaced even by a failed reply; no GameModel call is made here.
	/// </summary>
	public bool GS2CEquipFormulaRetMsg(byte[] data)
	{
		Pb.GS2CEquipFormulaRetMsg message = Pb.GS2CEquipFormulaRetMsg.Parser.ParseFrom(data);
		NetDataMgr.getInstance().setMsgData(MsgDef.GS2CEquipFormulaRetMsg_ID, message);
		if (message.ErrorCode != 0)
		{
			SendErrorMsg(message.ErrorCode);
		}
		_runHandle(MsgDef.GS2CEquipFormulaRetMsg_ID, message);
		return true;
	}

	/// <summary>
	/// On success passes only EquipID to OnDecomposeEquipmentHandle; failures raise the error event
	/// and leave the model untouched.
	/// </summary>
	public bool GS2CDecomEquipRetMsg(byte[] data)
	{
		var message = Pb.GS2CDecomEquipRetMsg.Parser.ParseFrom(data);

		if (message.ErrorCode == 0)
		{
			GameMainManager.instance.GameModel.OnDecomposeEquipmentHandle(message.EquipID);
		}
		else
		{
			SendErrorMsg(message.ErrorCode);
		}

		_runHandle(MsgDef.GS2CDecomEquipRetMsg_ID, message);
		return true;
	}

	/// <summary>
	/// Pushed removal with no error code; HeroID and EquipID are passed together to
	/// OnDelEquipHandle.
	/// </summary>
	public bool GS2CDelEquipMsg(byte[] data)
	{
		var message = Pb.GS2CDelEquipMsg.Parser.ParseFrom(data);
		GameMainManager.instance.GameModel.OnDelEquipHandle(message.HeroID, message.EquipID);
		_runHandle(MsgDef.GS2CDelEquipMsg_ID, message);
		return true;
	}

	/// <summary>
	/// Same conversion as the replace-attribute reply: each protobuf attribute becomes an
	/// EquipRandomAttrData before the list and EquipID reach the model.
	/// </summary>
	public bool GS2CRandGetEquipAttrMsg(byte[] data)
	{
		var message = Pb.GS2CRandGetEquipAttrMsg.Parser.ParseFrom(data);
		if (message.ErrorCode == 0)
		{
			var list = new List<EquipRandomAttrData>();
			foreach (var randattr in message.AttrList)
			{
				list.Add(EquipRandomAttrData.Create(randattr));
			}
		    GameMainManager.instance.GameModel.OnRandomEquipmentAttrHandle(message.EquipID, list);
		}
		else
		{
			SendErrorMsg(message.ErrorCode);
		}

		_runHandle(MsgDef.GS2CRandGetEquipAttrMsg_ID, message);
		return true;
	}

	/// <summary>
	/// The reply carries a single AttrInfo, converted with EquipRandomAttrData.Create and passed
	/// with EquipID.
	/// </summary>
	public bool GS2CIdentifyEquipRetMsg(byte[] data)
	{
		var message = Pb.GS2CIdentifyEquipRetMsg.Parser.ParseFrom(data);

		if (message.ErrorCode == 0)
		{
			GameMainManager.instance.GameModel.OnIdentifyEquipmentHandle(message.EquipID, EquipRandomAttrData.Create(message.AttrInfo));
		}
		else
		{
			SendErrorMsg(message.ErrorCode);
		}

		_runHandle(MsgDef.GS2CIdentifyEquipRetMsg_ID, message);
		return true;
	}

	/// <summary>
	/// On success passes EquipID and the new StageLev to the model.
	/// </summary>
	public bool GS2CEquipUpStageRetMsg(byte[] data)
	{
		var message = Pb.GS2CEquipUpStageRetMsg.Parser.ParseFrom(data);

		if (message.ErrorCode == 0)
		{
			GameMainManager.instance.GameModel.OnEquipmentStageUpHandle(message.EquipID, message.StageLev);
		}
		else
		{
			SendErrorMsg(message.ErrorCode);
		}

		_runHandle(MsgDef.GS2CEquipUpStageRetMsg_ID, message);
		return true;
	}

	/// <summary>
	/// On success passes EquipID and the Dura value from the reply to OnRepairEquipmentHandle.
	/// </summary>
	public bool GS2CRepairEquipRetMsg(byte[] data)
	{
		var message = Pb.GS2CRepairEquipRetMsg.Parser.ParseFrom(data);

		if (message.ErrorCode == 0)
		{
            GameMainManager.instance.GameModel.OnRepairEquipmentHandle(message.EquipID, message.Dura);
		}
		else
		{
			SendErrorMsg(message.ErrorCode);
		}

		_runHandle(MsgDef.GS2CRepairEquipRetMsg_ID, message);
		return true;
	}

	/// <summary>
	/// Unlike the other equipment replies this one is keyed by EquipPos, not EquipID, and passes
	/// the new EquipLev for that position.
	/// </summary>
	public bool GS2CEquipUpLevRetMsg(byte[] data)
	{
		var message = Pb.GS2CEquipUpLevRetMsg.Parser.ParseFrom(data);

		if (message.ErrorCode == 0)
		{
			GameMainManager.instance.GameModel.OnEquipmentLevelUpHandle(message.EquipPos, message.EquipLev);
		}
		else
		{
			SendErrorMsg(message.ErrorCode);
		}

		_runHandle(MsgDef.GS2CEquipUpLevRetMsg_ID, message);
		return true;
	}

	/// <summary>
	/// On success passes the hero with both UnLoadEquipID and LoadEquipID in one call, so both
	/// equipment changes reach the model together.
	/// </summary>
	public bool GS2CEquipEquipRetMsg(byte[] data)
	{
		var message = Pb.GS2CEquipEquipRetMsg.Parser.ParseFrom(data);

		if (message.ErrorCode == 0)
		{
            GameMainManager.instance.GameModel.OnEquipEquipmentHandle(message.HeroID, message.UnLoadEquipID, message.LoadEquipID);
		}
		else
		{
			SendErrorMsg(message.ErrorCode);
		}

		_runHandle(MsgDef.GS2CEquipEquipRetMsg_ID, message);
		return true;
	}

	/// <summary>
	/// Adds each equipment entry to the current userData by index; like the hero list, it only
	/// lasts if userData was already set by the player info message.
	/// </summary>
	public bool GS2CEquipPackageMsg(byte[] data)
	{
		var message = Pb.GS2CEquipPackageMsg.Parser.ParseFrom(data);

        for (int i = 0; i < message.EquipList.Count; i++)
        {
            GameMainManager.instance.userData.AddEquip(EquipData.Create(message.EquipList[i]));
        }

		_runHandle(MsgDef.GS2CEquipPackageMsg_ID, message);
		return true;
	}
    #endregion

	#region --------------------------------------------------心法
	/// <summary>
	/// Sets positions directly on the hero's gest data: the moved gest takes Pos, and when
	/// ReplacedGestID is positive the displaced gest takes ReplacedPos. An id of 0 or below means
	/// only one gest moved.
	/// </summary>
	public bool GS2CGestReplaceRetMsgResponse(byte[] data)
	{
		var message = Pb.GS2CGestReplaceRetMsg.Parser.ParseFrom(data);

		if (message.ErrorCode == 0)
		{
		    var heroData = GameMainManager.instance.userData.GetHero(message.HeroID);
		    heroData.GetGestByID(message.GestID).Pos = message.Pos;
		    if (message.ReplacedGestID > 0)
		    {
		        heroData.GetGestByID(message.ReplacedGestID).Pos = message.ReplacedPos;
		    }

		    // The hero is recomputed once, after both positions are written, so the recompute sees
		    // the final arrangement instead of a half-swapped one.
		    heroData.UpdateData();
		}
		else
		{
			SendErrorMsg(message.ErrorCode);
		}

		_runHandle(MsgDef.GS2CGestReplaceRetMsg_ID, message);
		return true;
	}

	/// <summary>
	/// Writes the new level, refreshes the gest against its hero, and recomputes the whole hero
	/// only when the gest sits at a positive Pos. Example: a gest at Pos 2 gets both refreshes, the
	/// same gest at Pos 0 only its own.
	/// </summary>
	public bool GS2CGestLvUpRetMsgResponse(byte[] data)
	{
		var message = Pb.GS2CGestLvUpRetMsg.Parser.ParseFrom(data);

		if (message.ErrorCode == 0)
		{
		    var heroData = GameMainManager.instance.userData.GetHero(message.HeroID);
			var gestData = heroData.GetGestByID(message.GestID);
            gestData.GestLv = message.GestLv;
            gestData.UpdateData(heroData);
            if (gestData.Pos > 0)
            {
                heroData.UpdateData();
            }
		}
		else
		{
			SendErrorMsg(message.ErrorCode);
		}

		_runHandle(MsgDef.GS2CGestLvUpRetMsg_ID, message);
		return true;
	}

	/// <summary>
	/// Same pattern as the level-up reply, with GestLayer written instead of GestLv and the same
	/// positive-Pos rule for the hero recompute.
	/// </summary>
	public bool GS2CGestLayerUpRetMsgResponse(byte[] data)
	{
		var message = Pb.GS2CGestLayerUpRetMsg.Parser.ParseFrom(data);

		if (message.ErrorCode == 0)
		{
		    var heroData = GameMainManager.instance.userData.GetHero(message.HeroID);
			var gestData = heroData.GetGestByID(message.GestID);
		    gestData.GestLayer = message.GestLayer;
            gestData.UpdateData(heroData);
            if (gestData.Pos > 0)
            {
                heroData.UpdateData();
            }
		}
		else
		{
			SendErrorMsg(message.ErrorCode);
		}

		_runHandle(MsgDef.GS2CGestLayerUpRetMsg_ID, message);
		return true;
	}
	#endregion

	#region --------------------------------------------------神兽
	/// <summary>
	/// On success passes the moved exercise with its Pos and the replaced exercise with its
	/// ReplacedPos in one call, leaving the swap to OnReplacePetHandle.
	/// </summary>
	public bool GS2CExerciseReplaceRetMsgResponse(byte[] data)
	{
		var message = Pb.GS2CExerciseReplaceRetMsg.Parser.ParseFrom(data);

		if (message.ErrorCode == 0)
		{
            GameMainManager.instance.GameModel.OnReplacePetHandle(message.HeroID, message.ExerciseID, message.Pos, message.ReplacedExerciseID, message.ReplacedPos);
		}
		else
		{
			SendErrorMsg(message.ErrorCode);
		}

		_runHandle(MsgDef.GS2CExerciseReplaceRetMsg_ID, message);
		return true;
	}

	/// <summary>
	/// A pushed update with no error code; HeroID, ExerciseID and QiHai go straight to
	/// OnAddPetQiHaiHandle.
	/// </summary>
	public bool GS2CUpdateExerciseQiHaiMsgResponse(byte[] data)
	{
		var message = Pb.GS2CUpdateExerciseQiHaiMsg.Parser.ParseFrom(data);

        GameMainManager.instance.GameModel.OnAddPetQiHaiHandle(message.HeroID, message.ExerciseID, message.QiHai);

		_runHandle(MsgDef.GS2CUpdateExerciseQiHaiMsg_ID, message);
		return true;
	}

	/// <summary>
	/// On success passes hero, exercise and new Lev to OnPetLvUpHandle.
	/// </summary>
	public bool GS2CExerciseUpLevRetMsgResponse(byte[] data)
	{
		var message = Pb.GS2CExerciseUpLevRetMsg.Parser.ParseFrom(data);

		if (message.ErrorCode == 0)
		{
		    GameMainManager.instance.GameModel.OnPetLvUpHandle(message.HeroID, message.ExerciseID, message.Lev);
		}
		else
		{
			SendErrorMsg(message.ErrorCode);
		}

		_runHandle(MsgDef.GS2CExerciseUpLevRetMsg_ID, message);
		return true;
	}

	/// <summary>
	/// On success passes both Layer and Ceng from the reply for the given hero and exercise.
	/// </summary>
	public bool GS2CExerciseUpLayerRetMsgResponse(byte[] data)
	{
		var message = Pb.GS2CExerciseUpLayerRetMsg.Parser.ParseFrom(data);

		if (message.ErrorCode == 0)
		{
            GameMainManager.instance.GameModel.OnPetLayerUpHandle(message.HeroID, message.ExerciseID, message.Layer, message.Ceng);
		}
		else
		{
			SendErrorMsg(message.ErrorCode);
		}

		_runHandle(MsgDef.GS2CExerciseUpLayerRetMsg_ID, message);
		return true;
	}
    #endregion

	#region --------------------------------------------------角色
	/// <summary>
	/// A pushed update with no error code; the hero's Gest and Exercise fields go to
	/// OnLearnMiJiHandle together.
	/// </summary>
	public bool GS2CUpdateHeroSkillMsgResponse(byte[] data)
	{
		var message = Pb.GS2CUpdateHeroSkillMsg.Parser.ParseFrom(data);

	    GameMainManager.instance.GameModel.OnLearnMiJiHandle(message.HeroID, message.Gest, message.Exercise);

		_runHandle(MsgDef.GS2CUpdateHeroSkillMsg_ID, message);
		return true;
	}
	#endregion

	#region --------------------------------------------------剧情
	/// <summary>
	/// Passes the whole InfoList to the model as the dialog history update.
	/// </summary>
	public bool GS2CNpcDialogMsgResponse(byte[] data)
	{
		var message = Pb.GS2CNpcDialogMsg.Parser.ParseFrom(data);

        GameMainManager.instance.GameModel.OnUpdateDialogHistoryListHandle(message.InfoList);

		_runHandle(MsgDef.GS2CNpcDialogMsg_ID, message);
		return true;
	}

	/// <summary>
	/// Passes the whole InfoList to OnUpdateZonesItemUseCountHandle; there is no error code on this
	/// message.
	/// </summary>
	public bool GS2CSceneItemMsgMsgResponse(byte[] data)
	{
		var message = Pb.GS2CSceneItemMsg.Parser.ParseFrom(data);

        GameMainManager.instance.GameModel.OnUpdateZonesItemUseCountHandle(message.InfoList);

		_runHandle(MsgDef.GS2CSceneItemMsg_ID, message);
		return true;
	}

	/// <summary>
	/// On success passes NpcID and DialogGroupMask as received; the mask is not unpacked here.
	/// </summary>
	public bool GS2CNpcDialogFinishedRetMsgResponse(byte[] data)
	{
		var message = Pb.GS2CNpcDialogFinishedRetMsg.Parser.ParseFrom(data);

		if (message.ErrorCode == 0)
		{
		    GameMainManager.instance.GameModel.OnDialogFinishHandle(message.NpcID, message.DialogGroupMask);
		}
		else
		{
			SendErrorMsg(message.ErrorCode);
		}

		_runHandle(MsgDef.GS2CNpcDialogFinishedRetMsg_ID, message);
		return true;
	}

	/// <summary>
	/// On success passes only ZoneItemID to OnUseZonesItemHandle.
	/// </summary>
	public bool GS2CUseSceneItemRetMsgResponse(byte[] data)
	{
		var message = Pb.GS2CUseSceneItemRetMsg.Parser.ParseFrom(data);

		if (message.ErrorCode == 0)
		{
            GameMainManager.instance.GameModel.OnUseZonesItemHandle(message.ZoneItemID);
		}
		else
		{
			SendErrorMsg(message.ErrorCode);
		}

		_runHandle(MsgDef.GS2CUseSceneItemRetMsg_ID, message);
		return true;
	}
    #endregion

	#region --------------------------------------------------角色系统
	/// <summary>
	/// Passes the whole message plus its Source field, so the model can read the money fields and
	/// the source in one call.
	/// </summary>
	public bool GS2CUpdateMoneyMsgResponse(byte[] data)
	{
		var message = Pb.GS2CUpdateMoneyMsg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnUpdateMoneyInfo(message, message.Source);
	    _runHandle(MsgDef.GS2CUpdateMoneyMsg_ID, message);
		return true;
	}

	/// <summary>
	/// Hands the whole message to OnUpdateHeroInfo; no field is read here.
	/// </summary>
	public bool GS2CUpdateHeroInfoMsgResponse(byte[] data)
	{
		var message = Pb.GS2CUpdateHeroInfoMsg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnUpdateHeroInfo(message);
        _runHandle(MsgDef.GS2CUpdateHeroInfoMsg_ID, message);
        return true;
	}
	#endregion

	#region --------------------------------------------------关卡
	/// <summary>
	/// Hands the whole stage info message to the model.
	/// </summary>
	public bool GS2CStageInfoMsgResponse(byte[] data)
	{
		var message = Pb.GS2CStageInfoMsg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnUpdateStageInfo(message);
        _runHandle(MsgDef.GS2CStageInfoMsg_ID, message);
        return true;
	}

	/// <summary>
	/// Passes StarRewardIDList to the model.
	/// </summary>
	public bool GS2CReqStageStarRewardMsgResponse(byte[] data)
	{
		var message = Pb.GS2CReqStageStarRewardMsg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnUpdateStageStarReward(message.StarRewardIDList);
        _runHandle(MsgDef.GS2CReqStageStarRewardMsg_ID, message);
        return true;
	}

	/// <summary>
	/// No ErrorCode is read in this handler; the model is told about StageStartRewardID whenever
	/// this message arrives.
	/// </summary>
	public bool GS2CAcquireStarRewardRetMsgResponse(byte[] data)
	{
		var message = Pb.GS2CAcquireStarRewardRetMsg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnReqStageStarRewardHandle(message.StageStartRewardID);
        _runHandle(MsgDef.GS2CAcquireStarRewardRetMsg_ID, message);
        return true;
	}
	#endregion

	#region --------------------------------------------------单位采集
	/// <summary>
	/// On success tells the model which ResourcePointID started gathering and with which ProduceID.
	/// </summary>
	public bool GS2CReqGatherResourceRetMsgResponse(byte[] data)
	{
		var message = Pb.GS2CReqGatherResourceRetMsg.Parser.ParseFrom(data);
		if (message.ErrorCode == 0)
		{
		    GameMainManager.instance.GameModel.OnStartCollectionResource(message.ResourcePointID, message.ProduceID);
		}
		else
		{
			SendErrorMsg(message.ErrorCode);
		}
		_runHandle(MsgDef.GS2CReqGatherResourceRetMsg_ID, message);
		return true;
	}

	/// <summary>
	/// Pushed completion with no error code; passes the point and ProduceID to
	/// OnCollectionResourceComplete.
	/// </summary>
	public bool GS2CGatherResourceMsgResponse(byte[] data)
	{
		var message = Pb.GS2CGatherResourceMsg.Parser.ParseFrom(data);
		GameMainManager.instance.GameModel.OnCollectionResourceComplete(message.ResourcePointID, message.ProduceID);
		_runHandle(MsgDef.GS2CGatherResourceMsg_ID, message);
		return true;
	}

	/// <summary>
	/// Treated as a full snapshot: all stored resource point states are cleared before each entry
	/// is added back, so a point missing from InfoList ends with no state. Example: stored points 1
	/// and 2 with a message listing only 2 leaves only point 2.
	/// </summary>
	public bool GS2CGatherResourceInfoMsgResponse(byte[] data)
	{
		var message = Pb.GS2CGatherResourceInfoMsg.Parser.ParseFrom(data);
	    var gameInfo = GameMainManager.instance.gameInfo;
		gameInfo.ClearResourcePointState();
		foreach(var item in message.InfoList)
		{
		    gameInfo.AddResourcePointState(new ResourcePointState(item.ResourcePointID, item.ProduceID, item.RemainSecs));
		}
        _runHandle(MsgDef.GS2CGatherResourceInfoMsg_ID, message);
        return true;
	}

	/// <summary>
	/// Merges rather than replaces: each listed point gets its HasBoss flag updated, and a point
	/// with no stored state gets a new one built from the boss flag. Points not listed keep their
	/// current state.
	/// </summary>
	public bool GS2CLookResourceBossRetMsgResponse(byte[] data)
	{
		var message = Pb.GS2CLookResourceBossRetMsg.Parser.ParseFrom(data);
	    var gameInfo = GameMainManager.instance.gameInfo;
		foreach(var item in message.InfoList)
		{
		    var stateData = gameInfo.GetResourcePointState(item.ResourcePointID);
		    if (stateData == null)
		    {
		        gameInfo.AddResourcePointState(new ResourcePointState(item.ResourcePointID, item.HaveBoss));
		    }
            else
            {
                stateData.HasBoss = item.HaveBoss;
            }
		}

        _runHandle(MsgDef.GS2CLookResourceBossRetMsg_ID, message);
        return true;
	}

	/// <summary>
	/// On success tells the model the ResourcePointID finished at once.
	/// </summary>
	public bool GS2CQuickFinishGatherResourceRetMsgResponse(byte[] data)
	{
		var message = Pb.GS2CQuickFinishGatherResourceRetMsg.Parser.ParseFrom(data);

		if (message.ErrorCode == 0)
		{
            GameMainManager.instance.GameModel.OnFinishCollectionResourceAtOnce(message.ResourcePointID);
		}
		else
		{
			SendErrorMsg(message.ErrorCode);
		}

		_runHandle(MsgDef.GS2CQuickFinishGatherResourceRetMsg_ID, message);
		return true;
	}

	#endregion

	#region --------------------------------------------------任务
	/// <summary>
	/// Rebuilds quest states from the server: finished ids become Complate, then listed active
	/// quests become Accepted with their four progress params, then acceptable quests are
	/// recomputed.
	/// </summary>
	public bool GS2CQuestInfoMsgResponse(byte[] data)
	{
		var message = Pb.GS2CQuestInfoMsg.Parser.ParseFrom(data);

	    var gameInfo = GameMainManager.instance.gameInfo;
		foreach(var id in message.FinishedQuestIDList)
		{
            // A finished id unknown to the quest table is logged as an error and skipped, so one
            // bad id does not stop the rest.
            var queset = gameInfo.QuestInfo.GetQuest(id);
		    if (queset != null)
		    {
		        queset.State = QuestState.Complate;
            }
            else
		    {
                Debug.LogErrorFormat("[任务] 服务器发来已完成的任务在任务表中查询不到 id = {0}", id);
            }
        }

        // Runs after the finished loop, so a quest id present in both lists ends as Accepted.
        // Active quests unknown to the table are skipped without a log.
        foreach (var info in message.QuestList)
        {
            var quest = gameInfo.QuestInfo.GetQuest(info.QuestID);
            if (quest != null)
            {
                quest.State = QuestState.Accepted;
                // The list order is fixed as Param1 to Param4; a quest with params 3,0,0,0 gets
                // CurQuestTargetPar [3,0,0,0].
                quest.CurQuestTargetPar = new List<int>() { info.Param1, info.Param2, info.Param3, info.Param4 };
            }
        }

        // Runs only after every state above is written, so the acceptable quest check reads the
        // final states.
        gameInfo.QuestInfo.UpdateAcceptableQuests(true);

        _runHandle(MsgDef.GS2CQuestInfoMsg_ID, message);
        return true;
	}

	/// <summary>
	/// Sets each listed quest to UnVisable, skipping unknown ids silently, then refreshes NPC
	/// quests once after the loop.
	/// </summary>
	public bool GS2CRemoveQuestRetMsgResponse(byte[] data)
	{
		var message = Pb.GS2CRemoveQuestRetMsg.Parser.ParseFrom(data);

        var gameInfo = GameMainManager.instance.gameInfo;
        foreach (var id in message.QuestIDList)
        {
            var queset = gameInfo.QuestInfo.GetQuest(id);
            if (queset != null)
            {
                queset.State = QuestState.UnVisable;
            }
        }

        gameInfo.QuestInfo.UpdateNpcQuests();
        _runHandle(MsgDef.GS2CRemoveQuestRetMsg_ID, message);
        return true;
	}

	/// <summary>
	/// On success packs Param1 to Param4 from Info into a four-element array in that order for
	/// OnAcceptQuestHandle.
	/// </summary>
	public bool GS2CAcceptQuestMsgResponse(byte[] data)
	{
		var message = Pb.GS2CAcceptQuestMsg.Parser.ParseFrom(data);

		if (message.ErrorCode == 0)
		{
		    GameMainManager.instance.GameModel.OnAcceptQuestHandle(message.Info.QuestID, new []{message.Info.Param1, message.Info.Param2, message.Info.Param3, message.Info.Param4});
		}
		else
		{
			SendErrorMsg(message.ErrorCode);
		}

		_runHandle(MsgDef.GS2CAcceptQuestMsg_ID, message);
		return true;
	}

	/// <summary>
	/// On success passes QuestID to OnDeliverQuestHandle; on failure nothing in the model changes.
	/// </summary>
	public bool GS2CDisposeQuestRetMsgResponse(byte[] data)
	{
		var message = Pb.GS2CDisposeQuestRetMsg.Parser.ParseFrom(data);

		if (message.ErrorCode == 0)
		{
		    GameMainManager.instance.GameModel.OnDeliverQuestHandle(message.QuestID);
		}
		else
		{
			SendErrorMsg(message.ErrorCode);
		}

		_runHandle(MsgDef.GS2CDisposeQuestRetMsg_ID, message);
		return true;
	}

	/// <summary>
	/// Sends one OnUpdateQuestParsHandle call per entry, each with its own four-element param array
	/// in Param1 to Param4 order.
	/// </summary>
	public bool GS2CUpdateQuestInfoMsgResponse(byte[] data)
	{
		var message = Pb.GS2CUpdateQuestInfoMsg.Parser.ParseFrom(data);

        var game = GameMainManager.instance.GameModel;
        foreach (var info in message.InfoList)
        {
            game.OnUpdateQuestParsHandle(info.QuestID, new[] { info.Param1, info.Param2, info.Param3, info.Param4 });
        }

        _runHandle(MsgDef.GS2CUpdateQuestInfoMsg_ID, message);
        return true;
	}
	#endregion

	#region --------------------------------------------------好友
	/// <summary>
	/// One OnUpdateFavorInfo call per friend entry, passing level, favor and the gift index list.
	/// </summary>
	public bool GS2CNPCFriendInfoMsgResponse(byte[] data)
	{
		var message = Pb.GS2CNPCFriendInfoMsg.Parser.ParseFrom(data);

	    var game = GameMainManager.instance.GameModel;
        foreach (var item in message.InfoList)
        {
            game.OnUpdateFavorInfo(item.FriendID, item.Lev, item.Favor, item.FavorGiftIdxList);
        }

        _runHandle(MsgDef.GS2CNPCFriendInfoMsg_ID, message);
        return true;
	}

	/// <summary>
	/// One call per friend entry with that friend's EventIdxList.
	/// </summary>
	public bool GS2CFriendEventInfoMsgResponse(byte[] data)
	{
		var message = Pb.GS2CFriendEventInfoMsg.Parser.ParseFrom(data);

        var game = GameMainManager.instance.GameModel;
        foreach (var item in message.InfoList)
        {
            game.OnUpdateFavorEventInfo(item.FriendID, item.EventIdxList);
        }

        _runHandle(MsgDef.GS2CFriendEventInfoMsg_ID, message);
        return true;
	}

	/// <summary>
	/// On success passes FriendID and Lev to OnGetFavorLvRewardHandle.
	/// </summary>
	public bool GS2CGetFriendGiftRetMsgResponse(byte[] data)
	{
		var message = Pb.GS2CGetFriendGiftRetMsg.Parser.ParseFrom(data);

		if (message.ErrorCode == 0)
		{
		    GameMainManager.instance.GameModel.OnGetFavorLvRewardHandle(message.FriendID, message.Lev);
		}
		else
		{
			SendErrorMsg(message.ErrorCode);
		}

		_runHandle(MsgDef.GS2CGetFriendGiftRetMsg_ID, message);
		return true;
	}

	/// <summary>
	/// Changes no state; raises the error event on failure and notifies subscribers either way.
	/// </summary>
	public bool GS2CPresentGiftRetMsgResponse(byte[] data)
	{
		var message = Pb.GS2CPresentGiftRetMsg.Parser.ParseFrom(data);

		if (message.ErrorCode != 0)
		{
			SendErrorMsg(message.ErrorCode);
		}

		_runHandle(MsgDef.GS2CPresentGiftRetMsg_ID, message);
		return true;
	}
	#endregion


    #region --------------------------------------------------商店
    /// <summary>
    /// On success passes NpcShopID and Count to the model.
    /// </summary>
    public bool GS2CBuyNpcShopItemMsgResponse(byte[] data)
    {
        var message = Pb.GS2CBuyNpcShopItemMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnBuyNpcShopGoodsHandle(message.NpcShopID, message.Count);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CBuyNpcShopItemMsg_ID, message);
        return true;
    }

    /// <summary>
    /// One OnUpdateNpcShopGoodsCountHandle call per entry with that entry's RemainCount.
    /// </summary>
    public bool GS2CNpcShopInfoMsgResponse(byte[] data)
    {
        var message = GS2CNpcShopInfoMsg.Parser.ParseFrom(data);
        foreach (var info in message.InfoList)
        {
            GameMainManager.instance.GameModel.OnUpdateNpcShopGoodsCountHandle(info.NpcShopID, info.RemainCount);
        }

        _runHandle(MsgDef.GS2CNpcShopInfoMsg_ID, message);
        return true;
    }
    #endregion

    #region --------------------------------------------------竞技场
    /// <summary>
    /// Converts every protobuf player entry with PlayerData.Create before handing the list to the
    /// model.
    /// </summary>
    public bool GS2CArenaRankInfoMsgResponse(byte[] data)
    {
        var message = GS2CArenaRankInfoMsg.Parser.ParseFrom(data);

        var list = new List<PlayerData>() ;
        foreach (var item in message.PlayerInfoList)
        {
            list.Add(PlayerData.Create(item));
        }
        GameMainManager.instance.GameModel.OnUpdateArenaRankHandle(list);

        _runHandle(MsgDef.GS2CArenaRankInfoMsg_ID, message);
        return true;
    }

    /// <summary>
    /// Hands the whole reply to OnUpdateArenaInfoHandle; no ErrorCode is read here.
    /// </summary>
    public bool GS2CReqArenaInfoRetMsgResponse(byte[] data)
    {
        var message = GS2CReqArenaInfoRetMsg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnUpdateArenaInfoHandle(message);

        _runHandle(MsgDef.GS2CReqArenaInfoRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// On success passes GroupType and InfoList to OnSaveSkillsHandle.
    /// </summary>
    public bool GS2CSetSkillGroupRetMsgResponse(byte[] data)
    {
        var message = GS2CSetSkillGroupRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnSaveSkillsHandle(message.GroupType, message.InfoList);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CSetSkillGroupRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// Converts each history entry with ArenaEventData.Create and passes the list in one call.
    /// </summary>
    public bool GS2CArenaChallengeHistoryMsgResponse(byte[] data)
    {
        var message = Pb.GS2CArenaChallengeHistoryMsg.Parser.ParseFrom(data);

        var list = new List<ArenaEventData>();
        foreach (var item in message.InfoList)
        {
            list.Add(ArenaEventData.Create(item));
        }
        GameMainManager.instance.GameModel.OnUpdateArenaEventHandle(list);

        _runHandle(MsgDef.GS2CArenaChallengeHistoryMsg_ID, message);
        return true;
    }

    /// <summary>
    /// On success builds the opponent's HeroData, recomputes it, and starts the battle with rank
    /// and challenge id. On failure, a non-empty PlayerInfoList refreshes the arena rank before the
    /// error event.
    /// </summary>
    public bool GS2CReqArenaChallengeMsgResponse(byte[] data)
    {
        var message = Pb.GS2CReqArenaChallengeMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            // A missing TargetHeroInfo gives a null heroData; the null-conditional call then skips
            // UpdateData and null reaches the model.
            var heroData = message.TargetHeroInfo != null ? HeroData.Create(message.TargetHeroInfo) : null;
            heroData?.UpdateData();

            GameMainManager.instance.GameModel.OnStartArenaBattleHandle(message.TargetRank, message.ChallengeID, heroData);
        }
        else
        {
            // The refresh happens before SendErrorMsg, so error listeners see the updated rank.
            if (message.PlayerInfoList != null && message.PlayerInfoList.Count > 0)
            {
                var list = new List<PlayerData>();
                foreach (var item in message.PlayerInfoList)
                {
                    list.Add(PlayerData.Create(item));
                }
                GameMainManager.instance.GameModel.OnUpdateArenaRankHandle(list);
            }

            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CReqArenaChallengeMsg_ID, message);
        return true;
    }

    /// <summary>
    /// Success changes no state here; only failures raise the error event, and subscribers get the
    /// reply either way.
    /// </summary>
    public bool GS2CAcquireArenaDailyRewardRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CAcquireArenaDailyRewardRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CAcquireArenaDailyRewardRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// On success passes ArenaRewardID to OnReceivedArenaRankRewardHandle.
    /// </summary>
    public bool GS2CAcquireArenaRankRewardRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CAcquireArenaRankRewardRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnReceivedArenaRankRewardHandle(message.ArenaRewardID);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CAcquireArenaRankRewardRetMsg_ID, message);
        return true;
    }
    #endregion

    #region --------------------------------------------------探索
    /// <summary>
    /// Passes both ExploreRewardIDList and ProgIDList in one call.
    /// </summary>
    public bool GS2CExploreRewardInfoMsgResponse(byte[] data)
    {
        var message = Pb.GS2CExploreRewardInfoMsg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnUpdateExploreRewards(message.ExploreRewardIDList, message.ProgIDList);

        _runHandle(MsgDef.GS2CExploreRewardInfoMsg_ID, message);
        return true;
    }

    /// <summary>
    /// No state change on success; a nonzero code raises the error event, then subscribers run.
    /// </summary>
    public bool GS2CAcquireExploreRewardRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CAcquireExploreRewardRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CAcquireExploreRewardRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// Same as the explore reward reply: error event on failure, subscribers in both cases.
    /// </summary>
    public bool GS2CAcquireExploreProgRewardRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CAcquireExploreProgRewardRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CAcquireExploreProgRewardRetMsg_ID, message);
        return true;
    }
    #endregion

    #region --------------------------------------------------天赋
    /// <summary>
    /// Applies every talent point, then recomputes the default hero once after the loop instead of
    /// per point. Needs userData and its defaultHero to exist, so it depends on player data having
    /// been loaded.
    /// </summary>
    public bool GS2CTalentPointMsgResponse(byte[] data)
    {
        var message = Pb.GS2CTalentPointMsg.Parser.ParseFrom(data);
        foreach (var info in message.PointList)
        {
            GameMainManager.instance.GameModel.OnUpdateTalentInfo(info.PointID, info.Lev);
        }
        GameMainManager.instance.userData.defaultHero.UpdateData();

        _runHandle(MsgDef.GS2CTalentPointMsg_ID, message);
        return true;
    }

    /// <summary>
    /// Raises the error event on failure and changes no state here.
    /// </summary>
    public bool GS2CActiveTalentPointRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CActiveTalentPointRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode != 0)
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CActiveTalentPointRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// Success changes no state here; failures raise the error event.
    /// </summary>
    public bool GS2CUplevTalentPointRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CUplevTalentPointRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CUplevTalentPointRetMsg_ID, message);
        return true;
    }


    /// <summary>
    /// On success passes TalentID to OnResetTalentPointHandle.
    /// </summary>
    public bool GS2CForgetTalentPointRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CForgetTalentPointRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnResetTalentPointHandle(message.TalentID);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CForgetTalentPointRetMsg_ID, message);
        return true;
    }
    #endregion

    #region --------------------------------------------------征伐
    /// <summary>
    /// Hands the whole message to OnTowerInfoHandle.
    /// </summary>
    public bool GS2CTowerInfoMsgResponse(byte[] data)
    {
        var message = Pb.GS2CTowerInfoMsg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnTowerInfoHandle(message);

        _runHandle(MsgDef.GS2CTowerInfoMsg_ID, message);
        return true;
    }

    /// <summary>
    /// On success passes BreakRewardID to the model.
    /// </summary>
    public bool GS2CAcquireTowerBreakRewardMsgResponse(byte[] data)
    {
        var message = Pb.GS2CAcquireTowerBreakRewardMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnReceiveTowerBreakRewardHandle(message.BreakRewardID);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CAcquireTowerBreakRewardMsg_ID, message);
        return true;
    }

    /// <summary>
    /// ChallengeType is cast to ClearBattleType without a range check, and Param1 to Param3 go as a
    /// three-element array in that order.
    /// </summary>
    public bool GS2CQuickChallengeRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CQuickChallengeRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnClearBattleHandle((ClearBattleType)message.ChallengeType, new []{message.Param1, message.Param2, message.Param3});
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CQuickChallengeRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// Hands the whole message to OnUpdateTowerInfoHandle; no ErrorCode is read.
    /// </summary>
    public bool GS2CTowerChallengeMgResponse(byte[] data)
    {
        var message = Pb.GS2CTowerChallengeMg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnUpdateTowerInfoHandle(message);

        _runHandle(MsgDef.GS2CTowerChallengeMg_ID, message);
        return true;
    }

    /// <summary>
    /// On success passes CurFloor to OnJumpToHighestFloor.
    /// </summary>
    public bool GS2CDirectEnterTowerFloorRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CDirectEnterTowerFloorRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnJumpToHighestFloor(message.CurFloor);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CDirectEnterTowerFloorRetMsg_ID, message);
        return true;
    }
    #endregion

    #region --------------------------------------------------家园
    /// <summary>
    /// OnUpdateHomeInfo is overloaded; the compile-time type of message chooses the overload, so
    /// each home info handler reaches a different one.
    /// </summary>
    public bool GS2CHomelandInfoMsgResponse(byte[] data)
    {
        var message = Pb.GS2CHomelandInfoMsg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnUpdateHomeInfo(message);

        _runHandle(MsgDef.GS2CHomelandInfoMsg_ID, message);
        return true;
    }

    /// <summary>
    /// Same pattern as the homeland info handler with a smelter message; changing the variable's
    /// declared type would change which overload runs.
    /// </summary>
    public bool GS2CSmelterInfoMsgResponse(byte[] data)
    {
        var message = GS2CSmelterInfoMsg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnUpdateHomeInfo(message);

        _runHandle(MsgDef.GS2CSmelterInfoMsg_ID, message);
        return true;
    }

    public bool GS2CHerbalGardenInfoMsgResponse(byte[] data)
    {
        var message = GS2CHerbalGardenInfoMsg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnUpdateHomeInfo(message);

        _runHandle(MsgDef.GS2CHerbalGardenInfoMsg_ID, message);
        return true;
    }

    public bool GS2CAlchemyRoomInfoMsgResponse(byte[] data)
    {
        var message = GS2CAlchemyRoomInfoMsg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnUpdateHomeInfo(message);

        _runHandle(MsgDef.GS2CAlchemyRoomInfoMsg_ID, message);
        return true;
    }

    public bool GS2CItemFactoryInfoMsgResponse(byte[] data)
    {
        var message = GS2CItemFactoryInfoMsg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnUpdateHomeInfo(message);

        _runHandle(MsgDef.GS2CItemFactoryInfoMsg_ID, message);
        return true;
    }

    public bool GS2CFishPondInfoMsgResponse(byte[] data)
    {
        var message = GS2CFishPondInfoMsg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnUpdateHomeInfo(message);

        _runHandle(MsgDef.GS2CFishPondInfoMsg_ID, message);
        return true;
    }

    public bool GS2CTrainingRoomInfoMsgResponse(byte[] data)
    {
        var message = GS2CTrainingRoomInfoMsg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnUpdateHomeInfo(message);

        _runHandle(MsgDef.GS2CTrainingRoomInfoMsg_ID, message);
        return true;
    }

    public bool GS2CExploreZoneInfoMsgResponse(byte[] data)
    {
        var message = GS2CExploreZoneInfoMsg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnUpdateHomeInfo(message);

        _runHandle(MsgDef.GS2CExploreZoneInfoMsg_ID, message);
        return true;
    }

    /// <summary>
    /// BuildType is cast to HomeBuildingType without a range check and passed with the new Lev.
    /// </summary>
    public bool GS2CHomeFactoryUpLevRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CHomeFactoryUpLevRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnHomeLvUpHandle((HomeBuildingType)message.BuildType, message.Lev);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CHomeFactoryUpLevRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// On success passes the planted entry's ID, ComposeID, Pos and StartTime, all read from Info.
    /// </summary>
    public bool GS2CFarmingHerbalRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CFarmingHerbalRetMsg.Parser.ParseFrom(data);

        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnPlantingHerbsHandle(message.Info.ID, message.Info.ComposeID, message.Info.Pos, message.Info.StartTime);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CFarmingHerbalRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// Same shape as the planting reply, using the smelting entry's Info fields.
    /// </summary>
    public bool GS2CSmeltingRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CSmeltingRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnRefiningMaterialHandle(message.Info.ID, message.Info.ComposeID, message.Info.Pos, message.Info.StartTime);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CSmeltingRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// On success passes GridCount and BuyGridCount to OnUnLockHerbsCellHandle.
    /// </summary>
    public bool GS2COpenHerbalGardenGridRetMsgResponse(byte[] data)
    {
        var message = GS2COpenHerbalGardenGridRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnUnLockHerbsCellHandle(message.GridCount, message.BuyGridCount);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2COpenHerbalGardenGridRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// Same shape as the herb garden grid reply, for OnUnLockRefiningCellHandle.
    /// </summary>
    public bool GS2COpenSmelterGridMsgResponse(byte[] data)
    {
        var message = GS2COpenSmelterGridMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnUnLockRefiningCellHandle(message.GridCount, message.BuyGridCount);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2COpenSmelterGridMsg_ID, message);
        return true;
    }

    /// <summary>
    /// On success passes the IDList of harvested entries in one call.
    /// </summary>
    public bool GS2CAcquireFarmingRewardRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CAcquireFarmingRewardRetMsg.Parser.ParseFrom(data);

        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnHarvestHerbsHandle(message.IDList);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CAcquireFarmingRewardRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// Same shape as the farming harvest reply, for OnHarvestMaterialHandle.
    /// </summary>
    public bool GS2CAcquireSmeltingRewardRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CAcquireSmeltingRewardRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnHarvestMaterialHandle(message.IDList);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CAcquireSmeltingRewardRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// On success passes ComposeID to OnMakePharmacyHandle.
    /// </summary>
    public bool GS2CUseAlchemyRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CUseAlchemyRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnMakePharmacyHandle(message.ComposeID);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CUseAlchemyRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// On success passes ComposeID to OnMakeEquipHandle.
    /// </summary>
    public bool GS2CMakingItemRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CMakingItemRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnMakeEquipHandle(message.ComposeID);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CMakingItemRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// On success passes Category and FishPondIDList together.
    /// </summary>
    public bool GS2CFishingRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CFishingRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnFishingHandle(message.Category, message.FishPondIDList);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CFishingRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// Unlike the other info pushes this message carries an ErrorCode, and the furniture ID is
    /// removed from the model only when it is 0.
    /// </summary>
    public bool GS2CDelFurnitureMsgResponse(byte[] data)
    {
        var message = Pb.GS2CDelFurnitureMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnDelFurnitureHandle(message.ID);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CDelFurnitureMsg_ID, message);
        return true;
    }

    /// <summary>
    /// Hands the whole InfoList to OnUpdateFurnitureInfoHandle.
    /// </summary>
    public bool GS2CFurnitureInfoMsgResponse(byte[] data)
    {
        var message = GS2CFurnitureInfoMsg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnUpdateFurnitureInfoHandle(message.InfoList);

        _runHandle(MsgDef.GS2CFurnitureInfoMsg_ID, message);
        return true;
    }

    /// <summary>
    /// On success passes the furniture ID to OnSetPracticeRoomFurnitureHandle.
    /// </summary>
    public bool GS2CPutFurnitureRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CPutFurnitureRetMsg.Parser.ParseFrom(data);

        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnSetPracticeRoomFurnitureHandle(message.ID);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CPutFurnitureRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// On success passes the furniture ID to OnMovePracticeRoomFurnitureHandle.
    /// </summary>
    public bool GS2CMoveFurnitureRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CMoveFurnitureRetMsg.Parser.ParseFrom(data);

        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnMovePracticeRoomFurnitureHandle(message.ID);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CMoveFurnitureRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// On success passes Exp, XiuWei and LingWu from the reply to the model.
    /// </summary>
    public bool GS2CAcquireTraingRewardRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CAcquireTraingRewardRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnHarvestPracticeRoomResourcesHandle(message.Exp, message.XiuWei, message.LingWu);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CAcquireTraingRewardRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// On success passes ExploreZoneID and the server's RandomSeed to OnStartAdventureHandle.
    /// </summary>
    public bool GS2CExploreZoneRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CExploreZoneRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnStartAdventureHandle(message.ExploreZoneID, message.RandomSeed);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CExploreZoneRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// On success calls the model with no arguments.
    /// </summary>
    public bool GS2CAcquireExploreZoneRewardRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CAcquireExploreZoneRewardRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnReceiveAdventureRewardsHandle();
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CAcquireExploreZoneRewardRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// Category is cast to AdventureLvUpType without a range check.
    /// </summary>
    public bool GS2CExploreZoneUpLevRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CExploreZoneUpLevRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnUpLvAdventureHandle((AdventureLvUpType)message.Category);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CExploreZoneUpLevRetMsg_ID, message);
        return true;
    }
    #endregion
    
    #region --------------------------------------------------比武大会
    /// <summary>
    /// Passes RemainContestCount to OnUpdateContestInfo.
    /// </summary>
    public bool GS2CUpdateContestCountMsgResponse(byte[] data)
    {
        var message = Pb.GS2CUpdateContestCountMsg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnUpdateContestInfo(message.RemainContestCount);

        _runHandle(MsgDef.GS2CUpdateContestCountMsg_ID, message);
        return true;
    }

    /// <summary>
    /// On success passes ContestID and IsPlayerWin.
    /// </summary>
    public bool GS2CFinishContestRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CFinishContestRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnFinishContestHandle(message.ContestID, message.IsPlayerWin);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }

        _runHandle(MsgDef.GS2CFinishContestRetMsg_ID, message);
        return true;
    }
    #endregion

    #region --------------------------------------------------公共矿洞

    /// <summary>
    /// Passes StartTime, PitID and RemainChallengeCount to the model.
    /// </summary>
    public bool GS2CPublicPitMsgResponse(byte[] data)
    {
        var message = Pb.GS2CPublicPitMsg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnUpdatePublicPitInfo(message.StartTime, message.PitID, message.RemainChallengeCount);

        _runHandle(MsgDef.GS2CPublicPitMsg_ID, message);
        return true;
    }

    /// <summary>
    /// On failure, besides the error event, asks for fresh pit info, so the client's pit view is
    /// reloaded from the server.
    /// </summary>
    public bool GS2CStartMiningRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CStartMiningRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnStartMiningHandle(message.PitID);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
            GameMainManager.instance.GameModel.ReqPitInfo();
        }

        _runHandle(MsgDef.GS2CStartMiningRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// Same failure handling as start mining: error event, then a new pit info request.
    /// </summary>
    public bool GS2CStopMiningRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CStopMiningRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            GameMainManager.instance.GameModel.OnStopMiningHandle();
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
            GameMainManager.instance.GameModel.ReqPitInfo();
        }

        _runHandle(MsgDef.GS2CStopMiningRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// Uses the OnUpdatePublicPitInfo overload that takes InfoList and DelPitIDList, unlike the
    /// pushed public pit message.
    /// </summary>
    public bool GS2CReqPitInfoRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CReqPitInfoRetMsg.Parser.ParseFrom(data);
        GameMainManager.instance.GameModel.OnUpdatePublicPitInfo(message.InfoList, message.DelPitIDList);

        _runHandle(MsgDef.GS2CReqPitInfoRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// On success builds and recomputes the target's HeroData before handing it over with PitID; on
    /// failure pit info is requested again.
    /// </summary>
    public bool GS2CPKPitHeroRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CPKPitHeroRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            var heroData = HeroData.Create(message.Info);
            heroData.UpdateData();
            GameMainManager.instance.GameModel.OnAttackPitPlayerHandle(message.PitID, heroData);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
            GameMainManager.instance.GameModel.ReqPitInfo();
        }

        _runHandle(MsgDef.GS2CPKPitHeroRetMsg_ID, message);
        return true;
    }

    /// <summary>
    /// Copies LogList, sorts the copy by ID in ascending order and passes only the log texts.
    /// Example: entries with ID 7, 3, 5 give the texts in order 3, 5, 7.
    /// </summary>
    public bool GS2CReqPitLogRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CReqPitLogRetMsg.Parser.ParseFrom(data);
        var newList = new List<Pb.GS2CReqPitLogRetMsg.Types.PitLog>(message.LogList);
        // The comparator returns -1, 0 or 1 from explicit comparisons; List.Sort is not stable, so
        // entries with the same ID may come out in either order.
        newList.Sort((l, r) => l.ID > r.ID ? 1 : (l.ID < r.ID ? -1 : 0));
        var list = new List<string>();

        for (int i = 0; i < newList.Count; i++)
        {
            list.Add(newList[i].Log);
        }
        GameMainManager.instance.GameModel.OnGetPitLogHandle(list);
        _runHandle(MsgDef.GS2CReqPitLogRetMsg_ID, message);
        return true;
    }
    #endregion

    #region --------------------------------------------------战斗
    /// <summary>
    /// Logs the battle parameters, then runs the battle. With QuickBattle set it runs at once in
    /// the current scene; otherwise the Battle scene is loaded through the Loading scene and the
    /// battle starts in the load callback.
    /// </summary>
    public bool GS2CStartBattleMsgResponse(byte[] data)
    {
        var msg = GS2CStartBattleMsg.Parser.ParseFrom(data);
        Debug.LogFormat("[战斗] BattleID={0},StageID={1},RandSeed={2}", msg.BattleID, msg.StageID, msg.RandSeed);
        // The quick path only calls BattleRun; PlayBattle and the ENTER_BATTLE event are used only
        // on the scene-loading path.
        if (BattleManager.instance.QuickBattle)
        {
            BattleManager.instance.BattleRun(BattleManager.instance.OriginBattleBaseData, msg.BattleID, msg.StageID, msg.RandSeed);
        }
        else
        {
            // The lambda captures msg, so BattleID, StageID and RandSeed stay available when the
            // load finishes. BattleRun comes before PlayBattle, and ENTER_BATTLE is sent last.
            GameMainManager.instance.sceneManager.LoadScene(SceneEnum.Battle, SceneEnum.Loading,
                UnityEngine.SceneManagement.LoadSceneMode.Single, 5.0f, () =>
                {
                    BattleManager.instance.BattleRun(BattleManager.instance.OriginBattleBaseData, msg.BattleID, msg.StageID, msg.RandSeed);
                    BattleManager.instance.PlayBattle(BattleManager.instance);
                    pellanix.Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent("BATTLE_EVENT", new BattleEvent(BattleEvent.BattleEvt.ENTER_BATTLE, BattleManager.instance.OriginBattleBaseData, false));
                });
        }
        
        // On the scene-loading path subscribers are notified before the battle starts, because the
        // load callback runs later.
        _runHandle(MsgDef.GS2CStartBattleMsg_ID, msg);
        return true;
    }

    /// <summary>
    /// On success passes AtkerWin to CollectionBattleResultData.
    /// </summary>
    public bool GS2CVeritifyBattleRetMsgResponse(byte[] data)
    {
        var message = Pb.GS2CVeritifyBattleRetMsg.Parser.ParseFrom(data);
        if (message.ErrorCode == 0)
        {
            BattleManager.instance.CollectionBattleResultData(message.AtkerWin);
        }
        else
        {
            SendErrorMsg(message.ErrorCode);
        }
        _runHandle(MsgDef.GS2CVeritifyBattleRetMsg_ID, message);
        return true;
    }
    #endregion

    #region --------------------------------------------------悬赏
    /// <summary>
    /// Replaces the wanted data from the message and raises the dordetec UpdateWantedMissionAll
    /// event before notifying subscribers.
    /// </summary>
    public bool GS2CWantedInfosMsgResponse(byte[] data)
    {
        var msg = GS2CWantedInfoMsg.Parser.ParseFrom(data);

        GameMainManager.instance.gameInfo.UpdateWantedInfoData(msg);
        dordetec.EventDispatcher.TriggerEvent("UpdateWantedMissionAll");
        _runHandle(MsgDef.GS2CWantedInfoMsg_ID, msg);
        return true;
    }

    /// <summary>
    /// On a nonzero code returns false right after the error event, so neither the refresh event
    /// nor subscribers run. An unknown WantedID is skipped but the refresh event still fires.
    /// </summary>
    public bool GS2CAcceptWantedRetMsgResponse(byte[] data)
    {
        var msg = GS2CAcceptWantedRetMsg.Parser.ParseFrom(data);
        if (msg.ErrorCode != 0)
        {
            SendErrorMsg(msg.ErrorCode);
            return false;
        }
        var wanted = GameMainManager.instance.gameInfo.wantedeInfoData.QueryData(msg.WantedID);
        if (wanted != null)
        {
            wanted.State = QuestState.Accepted;
        }
        dordetec.EventDispatcher.TriggerEvent("UpdateWantedMissionAll");

        _runHandle(MsgDef.GS2CAcceptWantedRetMsg_ID, msg);
        return true;
    }

    /// <summary>
    /// Removes the wanted entry on success; on failure returns false early, skipping the refresh
    /// event and the subscribers, like the accept reply.
    /// </summary>
    public bool GS2CAcquireWantedRewardRetMsgResponse(byte[] data)
    {
        var msg = Pb.GS2CAcquireWantedRewardRetMsg.Parser.ParseFrom(data);
        if (msg.ErrorCode == 0)
        {
            GameMainManager.instance.gameInfo.wantedeInfoData.RemoveData(msg.WantedID);
        }
        else
        {
            SendErrorMsg(msg.ErrorCode);
            return false;
        }
        
        dordetec.EventDispatcher.TriggerEvent("UpdateWantedMissionAll");
        _runHandle(MsgDef.GS2CAcquireWantedRewardRetMsg_ID, msg);
        return true;
    }
	#endregion

	#region --------------------------------------------------系统消息
	/// <summary>
	/// Adds every mail entry to MailManager, then raises UpdateMailView once after the loop. There
	/// is no error code on this message.
	/// </summary>
	public bool GS2CMailMsgResponse(byte[] data)
	{
		var message = Pb.GS2CMailMsg.Parser.ParseFrom(data);
        foreach (var info in message.InfoList)
        {
			Singleton<MailManager>.GetInstance().AddMailInfo(info);
		}
		dordetec.EventDispatcher.TriggerEvent("UpdateMailView");
		_runHandle(MsgDef.GS2CMailMsg_ID, message);
		return true;
	}

	/// <summary>
	/// On a nonzero code returns false after the error event, so the view refresh and subscribers
	/// are skipped.
	/// </summary>
	public bool GS2CDelMailRetMsgResponse(byte[] data)
	{
		var msg = GS2CDelMailRetMsg.Parser.ParseFrom(data);
		if (msg.ErrorCode != 0)
		{
			SendErrorMsg(msg.ErrorCode);
			return false;
		}
		Singleton<MailManager>.GetInstance().RemoveMailInfo(msg.MailID);
		
		dordetec.EventDispatcher.TriggerEvent("UpdateMailView");
		_runHandle(MsgDef.GS2CDelMailRetMsg_ID, msg);
		return true;
	}

	/// <summary>
	/// Returns false early on failure. On success each known mail gets state 3 and an emptied
	/// appendix list; unknown ids are skipped, and the view is refreshed once.
	/// </summary>
	public bool GS2CReqMailAppendixMsgResponse(byte[] data)
	{
		var msg = GS2CReqMailAppendixMsg.Parser.ParseFrom(data);
		if (msg.ErrorCode != 0)
		{
			SendErrorMsg(msg.ErrorCode);
			return false;
		}
		foreach (var id in msg.MailIDList)
		{
			var mail = Singleton<MailManager>.GetInstance().QueryMailInfo(id);
			if (mail != null)
			{
				mail.State = 3;
				mail.AppendixList.Clear();
				// Only mails with a positive Diamond reach Analytics.OnReward, labelled from
				// sender and title; for sender "Sys" and title "Gift" the label is Mail_Sys_Gift.
				if (mail.Diamond > 0)
				{
					pellanix.Singleton<GameMainManager>.instance.Analytics.OnReward(mail.Diamond, string.Format("Mail_{0}_{1}", mail.Sender, mail.Title));
				}
			}
		}
		
		dordetec.EventDispatcher.TriggerEvent("UpdateMailView");
		_runHandle(MsgDef.GS2CReqMailAppendixMsg_ID, msg);
		return true;
	}
	#endregion

	#region --------------------------------------------------宝箱
	/// <summary>
	/// Returns false after the error event on failure; on success passes the whole reply to the
	/// UpdatePanel event and then to subscribers.
	/// </summary>
	public bool GS2CDrawLotteryRetMsgResponse(byte[] data)
	{
        Debug.Log("++++++GS2CDrawLotteryRetMsgResponse");
		var msg = GS2CDrawLotteryRetMsg.Parser.ParseFrom(data);
		if (msg.ErrorCode != 0)
		{
			SendErrorMsg(msg.ErrorCode);
			return false;
		}
		dordetec.EventDispatcher.TriggerEvent("UpdatePanel", msg);
        _runHandle(MsgDef.GS2CDrawLotteryRetMsg_ID, msg);
        return true;
	}
	#endregion
}
