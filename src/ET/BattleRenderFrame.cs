/*
 * Defines the kinds of battle event, such as attack, death and crit, and the kinds of render
 * frame, from scene setup to battle end.
 */
namespace ET
{
    /// <summary>
    /// The event values run 0 to 7 with no gaps. Because each is written out, reordering the
    /// members does not change their numbers.
    /// </summary>
    public enum BattleEventTag
    {
        AttackEvt = 0,//攻击
        DeathEvt = 1,//死亡
        XuanYunEvt = 2,//眩晕
        CritEvt = 3,//暴击
        ShanBiEvt = 4,//闪避
        GeDangEvt = 5,//格挡
        ZhaoJiaEvt = 6,//招架
        HuaJinEvt = 7,//化劲
    }

    /// <summary>
    /// Frame kinds run 0 to 14 with no gaps. InitScene is numbered first and BattleEnd last, and
    /// the values between cover bars, buffs, gests, HUD text, actions and death.
    /// </summary>
    public enum BattleRenderFrameType
    {
        /// <summary>
        /// 初始化武道
        /// </summary>
        InitScene = 0,
        BattleBegin = 1,
        ChangeOpp = 2,

        /// <summary>
        /// 更新气血/真气
        /// </summary>
        UpdateSlider = 3,

        UpdateBuff = 4,
        UpdateGest = 5,

        /// <summary>
        /// 暂停手势cd
        /// </summary>
        UpdateEntityPauseGestCD = 6,

        UpdateEntityFengZhaoFlag = 7,

        /// <summary>
        /// HUD行为:飘字
        /// </summary>
        HudAction = 8,
        /// <summary>
        /// 使用手势
        /// </summary>
        GestUseAction = 9,
        /// <summary>
        /// 使用内功
        /// </summary>
        ExerciseUseAction = 10,

        EntityAction = 11,

        /// <summary>
        /// 实体死亡
        /// </summary>
        EntityDead = 12,

        Record = 13,
        BattleEnd = 14,
    }
}
