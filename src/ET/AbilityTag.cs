/*
 * Lists the kinds of ability effect a battle can apply, such as dealing or restoring QiXue and
 * ZhenQi, triggering buffs, changing cooldowns and reviving. Each kind is stored as an int value.
 */
namespace ET
{
    /// <summary>
    /// The values fall in two blocks, 0–13 and 50 upward, and 14–49 are never used. Members after
    /// BuffGroupCD have no explicit value, so they count on from 55: LoseQiXueAddProp is 56, and so
    /// on up to EnhanceProp at 67. Inserting a member in that run shifts every later number.
    /// </summary>
    public enum AbilityTag
    {
        /// <summary>
        /// At 0, Valid is also the value of any AbilityTag field that has not been set.
        /// </summary>
        Valid = 0,
        // 扣除气血
        HurtQiXue = 1,
        // 扣除真气
        HurtZhenQi = 2,
        // 触发buff
        TriggerBuff = 3,
        // 恢复气血
        RecoveQiXue = 4,
        // 恢复真气
        RecoveZhenQi = 5,
        // 延长冷却
        LengthenCD = 6,
        // 给buff组概率添加子效果
        SubBuffGroup = 7,
        // 补充行动
        Supplment = 8,
        // 暴击时触发buff
        CritTriggerBuff = 9,
        // 给本手式下个意念立刻触发
        NextGestImmediate = 10,
        // 给某个buffgroup添加触发buff的效果
        BuffGroupTriggerBuff = 11,
        // 生效武学状态
        StatusTrigger = 12,
        // 暴击造成额外伤害
        ExtendDamage = 13,



        // 改变属性
        AttrChange = 50,
        // 复活
        Relive = 51,
        // 监听事件并触发buff
        EventTriggerBuff = 52,
        // 根据臻实value剩余次数施加buff
        ZhaoShiTriggerBuff = 53,
        // 反击
        FanJi = 54,
        // 改变buffgroup cd
        BuffGroupCD = 55,
        // 损失气血增加属性
        LoseQiXueAddProp,
        // 普攻触发buff
        AtkNumTriggerBuff,
        // 根据臻势数量施加buff
        ZhaoShiNumTriggerBuff,
        // 所有手式cd相关
        AllGestCD,
        // buff层数限制
        BuffFloorNum,
        // 施放手式特定ID触发buff
        GestIDTriggerBuff,
        // 受到的伤害转为真气
        Hurt2ZQ,
        // 吸取气血
        AbsortTreat,
        // 主意念
        MainYi,
        // 消失护盾
        HudunDisappear,
        // 战斗开始时触发
        BattleBenginTrigger,
        // 属性提升 监听buffgroup给自身添加的属性
        EnhanceProp,
    }
}
