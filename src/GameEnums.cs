/// <summary>
/// Declares the integer categories the game layer shares for home buildings, NPC facilities, window
/// opening, items, quality, quests, rewards, scenes, shops, skill groups, talents, the world map
/// and layering. Most sets start at 1. Zero is a named member only in OpenType, QuestState,
/// QuestTargetType, RewardState, SceneEnum, SexType and ZOrder.
/// </summary>
public enum HomeBuildingType : int
{
    Home = 1,
    TrainingRoom = 2,
    FishPond = 3,
    Refine = 4,
    Pharmacy = 5,
    Workshop = 6,
    DrugGarden = 7,
    QiYu = 8,
}

public enum NpcFacilityType : int
{
    JiaoYi = 1,
    SongLi = 2,
    QieCuo = 3,
    ZhanBu = 4,
    TongJiLing = 5,
}

/// <summary>
/// Every value other than None is a distinct power of two, so values can be combined with | and
/// tested with &amp;. No member is 1. The enum has no Flags attribute, so a combined value such as
/// 6 prints as the number.
/// </summary>
public enum OpenType : int
{
    None = 0,
    CloseAll = 2,
    ClosePre = 4,
    HideAll = 8,
    HidePre = 16,
    NoRefresh = 32,
}

public enum PropsType : int
{
    CaiLiao = 1,
    MiJi = 2,
    DaoJu = 3,
}

public enum PublicPitType : int
{
    Low = 1,
    High = 2,
}

public enum QualityType : int
{
    White = 1,
    Green = 2,
    Blue = 3,
    Purple = 4,
    Orange = 5,
}

/// <summary>
/// Value 1 has no name: UnVisable is 0 and Acceptable starts at 2.
/// </summary>
public enum QuestState : int
{
    UnVisable = 0,
    Acceptable = 2,
    Accepted = 3,
    Deliverable = 4,
    Complate = 5,
}

public enum QuestTargetType : int
{
    NULL = 0,
    Dialog = 1,
    Battle = 2,
    UpProps = 3,
    InstanceStage = 4,
    Level = 5,
    GestBreakLayer = 6,
    PetBreakLayer = 7,
    GestLvUp = 8,
    PetLvUp = 9,
    Strengthen = 10,
    RandomAttr = 11,
    Empty = 12,
    GestPhaseUpTo = 13,
    StrengthenUpTo = 14,
    GestUpTo = 15,
    PetUpTo = 16,
}

/// <summary>
/// The target kinds the config check tells apart, as QuestTargetType numbers them: a quest
/// with no target (none to parse), a dialog with an NPC, and items to hand in.
/// </summary>
public enum QuestTarget : int
{
    QuestState = (int)QuestTargetType.NULL,
    VisitNpc = (int)QuestTargetType.Dialog,
    CollectItem = (int)QuestTargetType.UpProps,
}

public enum QuestType : int
{
    Main = 1,
    Side = 2,
    EveryDay = 3,
    Loop = 4,
    Factions = 5,
    Hide = 6,
}

/// <summary>
/// The resources a reward pays out, as item type IDs (the same as GameDef's GoldID ... XiuWeiID).
/// </summary>
public enum ResourceType : int
{
    Gold = 100001,
    Silver = 100002,
    Exp = 100003,
    LingWu = 100004,
    XiuWei = 100005,
}

public enum RewardState : int
{
    Null = 0,
    Receivable = 1,
    UnReceivable = 2,
    Received = 3,
}

public enum SceneEnum : int
{
    UpdateAssets = 0,
    Loading = 1,
    MainScene = 2,
    Battle = 3,
}

public enum SexType : int
{
    Null = 0,
    Man = 1,
    Woman = 2,
}

public enum ShopCategory : int
{
    NpcShop = 1,
    TowerShop = 2,
}

public enum SkillSettingGroupType : int
{
    Arena = 1,
    PublicPit = 2,
    Tower = 3,
}

/// <summary>
/// The SkillType of a PlayerSkillMsg: 1 a gest, 2 a pet.
/// </summary>
public enum SkillType : int
{
    Gest = 1,
    Pet = 2,
}

public enum TalentPointType : int
{
    Small = 1,
    Big = 2,
}

public enum TalentState : int
{
    UnActive = 1,
    Activable = 2,
    Actived = 3,
}

public enum WorldMapPlay : int
{
    ZonesMap = 1,
    PublicPit = 2,
}

/// <summary>
/// The explore state the zone track view lists from: Accept is an explore under way, the
/// zone's ExploreState.Visable.
/// </summary>
public enum ZonesExploreState : int
{
    Accept = (int)ExploreState.Visable,
}

public enum ZOrder : int
{
    Normal = 0,
    Pop = 1,
}
