/// <summary>
/// Declares the integer tags that battle data uses for shields, damage, recovery, buffs, targets,
/// effect positions and value kinds, plus the PropTag ids. There is no logic here. Every member
/// states its value, so reordering members changes nothing, but changing a value changes what an
/// existing number means. Some enums mirror each other: QiXueBuffTag and ZhenQiBuffTag both use
/// 0–2, RecoveQiXueTag and RecoveZhenQiTag both use Hurt 0 and Recove 1, and ZhaoShiTag's members
/// reappear in PropTag's ZS_ names.
/// </summary>
public enum HuDunTag : int
{
    Normal = 0,
    SelfMaxQiXue = 1,
    SelfMaXZhenQi = 2,
}

/// <summary>
/// No member is 0, so default(HudunDisappearTag), which is also the value of an unset field,
/// matches no named tag. The same holds for HurtQiXueTag, StateTriggerCheckTag, StateTriggerTag,
/// SupplementTag, TemplateTag and ValueType.
/// </summary>
public enum HudunDisappearTag : int
{
    HurtHp = 1,
    HurtMp = 2,
    RecoverHp = 3,
    RecoverMp = 4,
    Buff = 5,
}

public enum HurtQiXueTag : int
{
    TarQXMax = 1,
    TarQXLosed = 2,
    TarZQMax = 3,
    TarZQLosed = 4,
    SelfQXMax = 5,
    SelfQXLosed = 6,
    SelfZQMax = 7,
    SelfZQLosed = 8,
    NormalWaiGong = 9,
    NormalNeiGong = 10,
}

public enum HurtZhenQiTag : int
{
    Normal = 0,
    Extend = 1,
}

/// <summary>
/// Ids fall in three bands: 10000–10029 for the unprefixed names, 20000–20031 for ZS_ names and
/// 30000–30008 for S_ names, so a range check on the value tells which band an id belongs to.
/// </summary>
public enum PropTag : int
{
    QiXue = 10000,
    ZhenQi = 10001,
    LiDao = 10002,
    NeiJin = 10003,
    GenGu = 10004,
    ShenFa = 10005,
    WaiGong = 10006,
    NeiGong = 10007,
    NeiFang = 10008,
    WaiFang = 10009,
    MingZhong = 10010,
    ShanBi = 10011,
    BaoJi = 10012,
    KangBao = 10013,
    BaoShang = 10014,
    RenXing = 10015,
    GeDang = 10016,
    HuaJin = 10017,
    ZhaoJia = 10018,
    FanJi = 10019,
    KangFanJi = 10020,
    FanJiShangHai = 10021,
    KangFanJiShangHai = 10022,
    FanShang = 10023,
    KangFanShang = 10024,
    FanShangShangHai = 10025,
    KangFanShangShangHai = 10026,
    XiXue = 10027,
    WaiGongChuanJia = 10028,
    NeiGongChuanJia = 10029,
    /// <summary>
    /// The old UI's names (EquipmentPopup, RoleUI) for the same attributes; a XiSui count is asked and
    /// answered by the attribute it raises (GS2CReqPlayerXiSuiRetMsg.XiSuiType, GameModel.OnXiSuiRet).
    /// </summary>
    PROP_QIXUE = QiXue,
    PROP_ZHENQI = ZhenQi,
    PROP_LIDAO = LiDao,
    PROP_NEIJIN = NeiJin,
    PROP_GENGU = GenGu,
    PROP_SHENFA = ShenFa,
    PROP_WAIGONG = WaiGong,
    PROP_NEIGONG = NeiGong,
    PROP_NEIFANG = NeiFang,
    PROP_WAIFANG = WaiFang,
    PROP_MINGZHONG = MingZhong,
    PROP_SHANBI = ShanBi,
    PROP_BAOJI = BaoJi,
    PROP_KANGBAO = KangBao,
    PROP_HERO_LIDAO_XISUI_COUNT = LiDao,
    PROP_HERO_NEIJING_XISUI_COUNT = NeiJin,
    PROP_HERO_GENGU_XISUI_COUNT = GenGu,
    PROP_HERO_SHENFA_XISUI_COUNT = ShenFa,
    ZS_WaiGongShangHai_Add = 20000,
    ZS_WaiGongShangHai_Sub = 20001,
    ZS_NeiGongShangHai_Add = 20002,
    ZS_NeiGongShangHai_Sub = 20003,
    /// <summary>
    /// The Add/Sub pairs follow ZhaoShiTag order, with Add = 20002 + 2 × tag and Sub = Add + 1. For
    /// example, Dao (1) gives 20004 and 20005, and AnQi (9) gives 20020 and 20021.
    /// </summary>
    ZS_Dao_Add = 20004,
    ZS_Dao_Sub = 20005,
    ZS_Jian_Add = 20006,
    ZS_Jian_Sub = 20007,
    ZS_Quan_Add = 20008,
    ZS_Quan_Sub = 20009,
    ZS_Tui_Add = 20010,
    ZS_Tui_Sub = 20011,
    ZS_Zhang_Add = 20012,
    ZS_Zhang_Sub = 20013,
    ZS_Zhi_Add = 20014,
    ZS_Zhi_Sub = 20015,
    ZS_Gun_Add = 20016,
    ZS_Gun_Sub = 20017,
    ZS_Qiang_Add = 20018,
    ZS_Qiang_Sub = 20019,
    ZS_AnQi_Add = 20020,
    ZS_AnQi_Sub = 20021,
    /// <summary>
    /// Cost ids equal 20021 + ZhaoShiTag, and this includes All (10) at 20031. For example, Jian
    /// (2) gives 20023.
    /// </summary>
    ZS_Dao_Cost = 20022,
    ZS_Jian_Cost = 20023,
    ZS_Quan_Cost = 20024,
    ZS_Tui_Cost = 20025,
    ZS_Zhang_Cost = 20026,
    ZS_Zhi_Cost = 20027,
    ZS_Gun_Cost = 20028,
    ZS_Qiang_Cost = 20029,
    ZS_AnQi_Cost = 20030,
    ZS_All_Cost = 20031,
    S_XuanYun = 30000,
    S_BingDong = 30001,
    S_FengZhao = 30002,
    S_ShuiMian = 30003,
    S_WuDi = 30004,
    S_JiaSi = 30005,
    S_HurtToZQ = 30006,
    S_MianYiBuff = 30007,
    S_FanShang = 30008,
}

public enum QiHaiInfluence : int
{
    Nune = 0,
    STKNune = 1,
    All = 2,
}

public enum QiXueBuffTag : int
{
    Fix = 0,
    FixPerByQxMax = 1,
    FixPerByQx = 2,
}

public enum RecoveQiXueTag : int
{
    Hurt = 0,
    Recove = 1,
}

public enum RecoveZhenQiTag : int
{
    Hurt = 0,
    Recove = 1,
}

public enum RefreshHudSldTag : int
{
    QiXue = 0,
    ZhenQi = 1,
    HuDun = 2,
    Exp = 3,
    HP = QiXue,
    SliderValue = QiXue,
}

public enum SkillFromFlag : int
{
    Actor = 0,
    Exercise = 1,
    Gest = Actor,
    Normal = Actor,
}

public enum StateTriggerCheckTag : int
{
    HpPer = 1,
    MpPer = 2,
}

public enum StateTriggerTag : int
{
    Buff = 1,
    XiMp = 2,
}

public enum SupplementTag : int
{
    QiXue = 1,
    QiXueMax = 2,
    ZhenQi = 3,
    ZhenQiMax = 4,
}

public enum TarType : int
{
    None = 0,
    Self = 1,
    Oppsite = 2,
}

public enum TemplateTag : int
{
    SkT = 1,
    PST = 2,
}

public enum VFXPos : int
{
    Head = 0,
    Body = 1,
    Other = 2,
}

public enum ValueType : int
{
    Num = 1,
    NumPer = 2,
    Per = 3,
    IntPer = 4,
}

public enum ZhaoShiTag : int
{
    Nune = 0,
    Dao = 1,
    Jian = 2,
    Quan = 3,
    Tui = 4,
    Zhang = 5,
    Zhi = 6,
    Gun = 7,
    Qiang = 8,
    AnQi = 9,
    All = 10,
}

public enum ZhenQiBuffTag : int
{
    Fix = 0,
    FixPerByZQMax = 1,
    FixPerByZQ = 2,
}
