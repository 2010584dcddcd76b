/// <summary>
/// Defines how network messages are identified and delivered. MsgDef gives every message a fixed
/// numeric id. INetReceiver gets a raw id, an extra int and the payload bytes, while
/// NetReceiveHandle gets only a MsgDef value. HandlerMsg takes the id as a plain int, so a receiver
/// compares it with MsgDef by casting, and an id that matches no member still arrives as a number.
/// RegisterNetListener and UnregisterNetListener are declared as a pair.
/// </summary>
public interface INetReceiver
{
    void RegisterNetListener();
    void UnregisterNetListener();
    /// <summary>
    /// The data parameter carries the message body as bytes, and decoding it is left to the
    /// implementer. No meaning is given here to recog or to the bool result.
    /// </summary>
    bool HandlerMsg(int msgId, int recog, byte[] data);
}

/// <summary>
/// Unlike INetReceiver, this callback gets no payload and no extra int, only the MsgDef value that
/// occurred.
/// </summary>
public interface NetReceiveHandle
{
    void receiveHandle(MsgDef md);
}

/// <summary>
/// Ids run consecutively from 20001 to 20244 with no gaps or repeats. Each member states its value,
/// so reordering members leaves every id unchanged, and the next unused id is 20245. C# allows two
/// members to share a value, but converting that value back to a name then yields only one of them.
/// </summary>
public enum MsgDef : int
{
    /// <summary>
    /// Names carry the prefix C2AS, AS2C, C2GS or GS2C, or no prefix at all. A prefixed request is
    /// often followed at the next id by a Ret member, as with C2ASLoginMsg_ID 20001 and
    /// AS2CLoginRetMsg_ID 20002.
    /// </summary>
    C2ASLoginMsg_ID = 20001,
    AS2CLoginRetMsg_ID = 20002,
    C2ASRegisterAccountMsg_ID = 20003,
    AS2CRegisterAccountRetMsg_ID = 20004,
    /// <summary>
    /// Members with no prefix, such as ServerInfo_ID here and HeroInfoMsg_ID and EquipInfoMsg_ID
    /// below, sit among the prefixed ones and draw ids from the same sequence.
    /// </summary>
    ServerInfo_ID = 20005,
    AS2CServerList_ID = 20006,
    C2ASSelectGSMsg_ID = 20007,
    C2GSLoginMsg_ID = 20008,
    GS2CLoginRetMsg_ID = 20009,
    C2GSCreatePlayerMsg_ID = 20010,
    GS2CCreatePlayerRetMsg_ID = 20011,
    GS2CPlayerInfoMsg_ID = 20012,
    HeroInfoMsg_ID = 20013,
    EquipRandAttrMsg_ID = 20014,
    EquipPosMsg_ID = 20015,
    EquipInfoMsg_ID = 20016,
    GS2CHeroListMsg_ID = 20017,
    GS2CEquipPackageMsg_ID = 20018,
    C2GSEquipEquipMsg_ID = 20019,
    GS2CEquipEquipRetMsg_ID = 20020,
    C2GSEquipUpLevMsg_ID = 20021,
    GS2CEquipUpLevRetMsg_ID = 20022,
    C2GSRepairEquipMsg_ID = 20023,
    GS2CRepairEquipRetMsg_ID = 20024,
    C2GSEquipUpStageMsg_ID = 20025,
    GS2CEquipUpStageRetMsg_ID = 20026,
    C2GSIdentifyEquipMsg_ID = 20027,
    GS2CIdentifyEquipRetMsg_ID = 20028,
    C2GSRandGetEquipAttrMsg_ID = 20029,
    GS2CRandGetEquipAttrMsg_ID = 20030,
    C2GSReplaceRandattrMsg_ID = 20031,
    GS2CReplaceRandattrRetMsg_ID = 20032,
    C2GSDecomEquipMsg_ID = 20033,
    GS2CDecomEquipRetMsg_ID = 20034,
    C2GSEquipFormulaMsg_ID = 20035,
    GS2CEquipFormulaRetMsg_ID = 20036,
    GS2CDelEquipMsg_ID = 20037,
    C2GSReqPlayerXiSuiMsg_ID = 20038,
    GS2CReqPlayerXiSuiRetMsg_ID = 20039,
    /// <summary>
    /// GestInfo_ID ends in _ID without Msg, like ServerInfo_ID, MailAppendix_ID, MailInfo_ID,
    /// ItemInfo_ID and PitLog_ID, so matching names on a Msg_ID suffix would skip all of them.
    /// </summary>
    GestInfo_ID = 20040,
    C2GSGestLvUpMsg_ID = 20041,
    GS2CGestLvUpRetMsg_ID = 20042,
    C2GSGestLayerUpMsg_ID = 20043,
    GS2CGestLayerUpRetMsg_ID = 20044,
    C2GSGestReplaceMsg_ID = 20045,
    GS2CGestReplaceRetMsg_ID = 20046,
    GestPhaseMsg_ID = 20047,
    C2GSUpGestPhaseLevMsg_ID = 20048,
    GS2CUpGestPhaseLevRetMsg_ID = 20049,
    C2GSUpGestPhaseMsg_ID = 20050,
    GS2CUpGestPhaseRetMsg_ID = 20051,
    ItemInfoMsg_ID = 20052,
    GS2CItemPackageMsg_ID = 20053,
    GS2CDelItemMsg_ID = 20054,
    GS2CAddItemMsg_ID = 20055,
    /// <summary>
    /// No Ret member follows C2GSDropItemMsg_ID. Not every C2GS id has a counterpart;
    /// C2GSQuestNpcFinishedDialogMsg_ID, C2GSReadMailMsg_ID and C2GSClientLogMsg_ID lack one too.
    /// </summary>
    C2GSDropItemMsg_ID = 20056,
    CompoundInfoMsg_ID = 20057,
    C2GSCompoundItemMsg_ID = 20058,
    GS2CCompoundItemRetMsg_ID = 20059,
    C2GSUseItemMsg_ID = 20060,
    GS2CUseItemRetMsg_ID = 20061,
    C2GSStartBattleMsg_ID = 20062,
    GS2CStartBattleMsg_ID = 20063,
    C2GSVerifyBattleMsg_ID = 20064,
    GS2CVeritifyBattleRetMsg_ID = 20065,
    ExerciseInfoMsg_ID = 20066,
    C2GSExerciseUpLevMsg_ID = 20067,
    GS2CExerciseUpLevRetMsg_ID = 20068,
    C2GSExerciseUpLayerMsg_ID = 20069,
    GS2CExerciseUpLayerRetMsg_ID = 20070,
    C2GSAddQiHaiMsg_ID = 20071,
    /// <summary>
    /// The member after C2GSAddQiHaiMsg_ID is GS2CUpdateExerciseQiHaiMsg_ID, not a matching Ret
    /// name, so the two are adjacent only by id.
    /// </summary>
    GS2CUpdateExerciseQiHaiMsg_ID = 20072,
    C2GSExerciseReplaceMsg_ID = 20073,
    GS2CExerciseReplaceRetMsg_ID = 20074,
    NpcDialogMsg_ID = 20075,
    C2GSNpcDialogFinishedMsg_ID = 20076,
    GS2CNpcDialogFinishedRetMsg_ID = 20077,
    GS2CNpcDialogMsg_ID = 20078,
    SceneItemMsg_ID = 20079,
    GS2CSceneItemMsg_ID = 20080,
    C2GSUseSceneItemMsg_ID = 20081,
    GS2CUseSceneItemRetMsg_ID = 20082,
    GS2CUpdateHeroSkillMsg_ID = 20083,
    GS2CUpdateMoneyMsg_ID = 20084,
    GS2CUpdateHeroInfoMsg_ID = 20085,
    StageInfoMsg_ID = 20086,
    GS2CStageInfoMsg_ID = 20087,
    C2GSReqStageInfoMsg_ID = 20088,
    GS2CReqStageStarRewardMsg_ID = 20089,
    C2GSAcquireStarRewardMsg_ID = 20090,
    GS2CAcquireStarRewardRetMsg_ID = 20091,
    C2GSReqGatherResourceMsg_ID = 20092,
    GS2CReqGatherResourceRetMsg_ID = 20093,
    GS2CGatherResourceMsg_ID = 20094,
    GatherResourceInfoMsg_ID = 20095,
    GS2CGatherResourceInfoMsg_ID = 20096,
    ResourceBossMsg_ID = 20097,
    GS2CLookResourceBossRetMsg_ID = 20098,
    C2GSQuickFinishGatherResourceMsg_ID = 20099,
    GS2CQuickFinishGatherResourceRetMsg_ID = 20100,
    QuestInfoMsg_ID = 20101,
    GS2CQuestInfoMsg_ID = 20102,
    C2GSAcceptQuestMsg_ID = 20103,
    GS2CAcceptQuestMsg_ID = 20104,
    C2GSDisposeQuestMsg_ID = 20105,
    GS2CDisposeQuestRetMsg_ID = 20106,
    GS2CUpdateQuestInfoMsg_ID = 20107,
    GS2CRemoveQuestRetMsg_ID = 20108,
    C2GSQuestNpcFinishedDialogMsg_ID = 20109,
    GS2CAddEquipMsg_ID = 20110,
    GS2CKickoutMsg_ID = 20111,
    C2GSPresentGiftMsg_ID = 20112,
    GS2CPresentGiftRetMsg_ID = 20113,
    NPCFriendInfoMsg_ID = 20114,
    GS2CNPCFriendInfoMsg_ID = 20115,
    C2GSFinishFriendEventMsg_ID = 20116,
    FriendEventInfoMsg_ID = 20117,
    GS2CFriendEventInfoMsg_ID = 20118,
    C2GSGetFriendGiftMsg_ID = 20119,
    GS2CGetFriendGiftRetMsg_ID = 20120,
    C2GSBuyNpcShopItemMsg_ID = 20121,
    GS2CBuyNpcShopItemMsg_ID = 20122,
    C2GSReqNpcShopInfoMsg_ID = 20123,
    /// <summary>
    /// Here request 20123 is followed by NpcShopInfoMsg_ID at 20124 and only then by
    /// GS2CNpcShopInfoMsg_ID at 20125, so a counterpart is not always at request id + 1. The same
    /// shape recurs at 20203–20205 and at 20225–20227.
    /// </summary>
    NpcShopInfoMsg_ID = 20124,
    GS2CNpcShopInfoMsg_ID = 20125,
    ArenaPlayerInfoMsg_ID = 20126,
    C2GSReqArenaRankInfoMsg_ID = 20127,
    GS2CArenaRankInfoMsg_ID = 20128,
    C2GSReqArenaInfoMsg_ID = 20129,
    GS2CReqArenaInfoRetMsg_ID = 20130,
    PlayerSkillMsg_ID = 20131,
    C2GSSetSkillGroupMsg_ID = 20132,
    GS2CSetSkillGroupRetMsg_ID = 20133,
    ChallengeHistoryMsg_ID = 20134,
    GS2CArenaChallengeHistoryMsg_ID = 20135,
    C2GSReqArenaChallengeMsg_ID = 20136,
    GS2CReqArenaChallengeMsg_ID = 20137,
    C2GSAcquireArenaDailyRewardMsg_ID = 20138,
    GS2CAcquireArenaDailyRewardRetMsg_ID = 20139,
    C2GSAcquireArenaRankRewardMsg_ID = 20140,
    GS2CAcquireArenaRankRewardRetMsg_ID = 20141,
    C2GSAcquireExploreRewardMsg_ID = 20142,
    GS2CAcquireExploreRewardRetMsg_ID = 20143,
    C2GSAcquireExploreProgRewardMsg_ID = 20144,
    GS2CAcquireExploreProgRewardRetMsg_ID = 20145,
    GS2CExploreRewardInfoMsg_ID = 20146,
    C2GSActiveTalentPointMsg_ID = 20147,
    GS2CActiveTalentPointRetMsg_ID = 20148,
    C2GSUplevTalentPointMsg_ID = 20149,
    GS2CUplevTalentPointRetMsg_ID = 20150,
    C2GSForgetTalentPointMsg_ID = 20151,
    GS2CForgetTalentPointRetMsg_ID = 20152,
    TalentPointMsg_ID = 20153,
    GS2CTalentPointMsg_ID = 20154,
    C2GSReqTowerInfoMsg_ID = 20155,
    GS2CTowerInfoMsg_ID = 20156,
    C2GSAcquireTowerBreakRewardMsg_ID = 20157,
    GS2CAcquireTowerBreakRewardMsg_ID = 20158,
    C2GSQuickChallengeMsg_ID = 20159,
    GS2CQuickChallengeRetMsg_ID = 20160,
    GS2CTowerChallengeMg_ID = 20161,
    C2GSDirectEnterTowerFloorMsg_ID = 20162,
    GS2CDirectEnterTowerFloorRetMsg_ID = 20163,
    GS2CHomelandInfoMsg_ID = 20164,
    C2GSHomeFactoryUpLevMsg_ID = 20165,
    GS2CHomeFactoryUpLevRetMsg_ID = 20166,
    ComposeInfoMsg_ID = 20167,
    GS2CHerbalGardenInfoMsg_ID = 20168,
    UseItemInfoMsg_ID = 20169,
    C2GSFarmingHerbalMsg_ID = 20170,
    GS2CFarmingHerbalRetMsg_ID = 20171,
    C2GSOpenHerbalGardenGridMsg_ID = 20172,
    GS2COpenHerbalGardenGridRetMsg_ID = 20173,
    C2GSAcquireFarmingRewardMsg_ID = 20174,
    GS2CAcquireFarmingRewardRetMsg_ID = 20175,
    C2GSSmeltingMsg_ID = 20176,
    GS2CSmeltingRetMsg_ID = 20177,
    C2GSAcquireSmeltingRewardMsg_ID = 20178,
    GS2CAcquireSmeltingRewardRetMsg_ID = 20179,
    C2GSOpenSmelterGridMsg_ID = 20180,
    GS2COpenSmelterGridMsg_ID = 20181,
    GS2CSmelterInfoMsg_ID = 20182,
    GS2CAlchemyRoomInfoMsg_ID = 20183,
    C2GSUseAlchemyMsg_ID = 20184,
    GS2CUseAlchemyRetMsg_ID = 20185,
    GS2CItemFactoryInfoMsg_ID = 20186,
    C2GSMakingItemMsg_ID = 20187,
    GS2CMakingItemRetMsg_ID = 20188,
    GS2CFishPondInfoMsg_ID = 20189,
    C2GSFishingMsg_ID = 20190,
    GS2CFishingRetMsg_ID = 20191,
    GS2CTrainingRoomInfoMsg_ID = 20192,
    FurnitureInfoMsg_ID = 20193,
    C2GSDelFurnitureMsg_ID = 20194,
    GS2CDelFurnitureMsg_ID = 20195,
    GS2CFurnitureInfoMsg_ID = 20196,
    C2GSPutFurnitureMsg_ID = 20197,
    GS2CPutFurnitureRetMsg_ID = 20198,
    C2GSMoveFurnitureMsg_ID = 20199,
    GS2CMoveFurnitureRetMsg_ID = 20200,
    C2GSAcquireTraingRewardMsg_ID = 20201,
    GS2CAcquireTraingRewardRetMsg_ID = 20202,
    C2GSRefreshWantedMsg_ID = 20203,
    WantedInfoMsg_ID = 20204,
    GS2CWantedInfoMsg_ID = 20205,
    C2GSAcceptWantedMsg_ID = 20206,
    GS2CAcceptWantedRetMsg_ID = 20207,
    C2GSAcquireWantedRewardMsg_ID = 20208,
    GS2CAcquireWantedRewardRetMsg_ID = 20209,
    GS2CUpdateContestCountMsg_ID = 20210,
    C2GSFinishContestMsg_ID = 20211,
    GS2CFinishContestRetMsg_ID = 20212,
    GS2CExploreZoneInfoMsg_ID = 20213,
    C2GSExploreZoneUpLevMsg_ID = 20214,
    GS2CExploreZoneUpLevRetMsg_ID = 20215,
    C2GSExploreZoneMsg_ID = 20216,
    GS2CExploreZoneRetMsg_ID = 20217,
    C2GSAcquireExploreZoneRewardMsg_ID = 20218,
    GS2CAcquireExploreZoneRewardRetMsg_ID = 20219,
    GS2CPublicPitMsg_ID = 20220,
    C2GSStartMiningMsg_ID = 20221,
    GS2CStartMiningRetMsg_ID = 20222,
    C2GSStopMiningMsg_ID = 20223,
    GS2CStopMiningRetMsg_ID = 20224,
    C2GSReqPitInfoMsg_ID = 20225,
    PitInfoMsg_ID = 20226,
    GS2CReqPitInfoRetMsg_ID = 20227,
    C2GSPKPitHeroMsg_ID = 20228,
    GS2CPKPitHeroRetMsg_ID = 20229,
    GS2CMailMsg_ID = 20230,
    MailAppendix_ID = 20231,
    MailInfo_ID = 20232,
    C2GSDelMailMsg_ID = 20233,
    GS2CDelMailRetMsg_ID = 20234,
    C2GSReqMailAppendixMsg_ID = 20235,
    GS2CReqMailAppendixMsg_ID = 20236,
    C2GSReadMailMsg_ID = 20237,
    C2GSDrawLotteryMsg_ID = 20238,
    GS2CDrawLotteryRetMsg_ID = 20239,
    /// <summary>
    /// ItemInfo_ID (20240) is a different member from ItemInfoMsg_ID (20052). The names differ only
    /// by Msg, so a lookup by name must use the exact string.
    /// </summary>
    ItemInfo_ID = 20240,
    C2GSReqPitLogMsg_ID = 20241,
    GS2CReqPitLogRetMsg_ID = 20242,
    PitLog_ID = 20243,
    C2GSClientLogMsg_ID = 20244,
}
