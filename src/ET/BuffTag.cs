/*
 * Tags the kinds of buff effect. Values 1–9 act on stats, and the dot and trigger states start at
 * 100.
 */
namespace ET
{
    public enum BuffTag
    {
        QiXue = 1,
        QixueMax = 2,
        ZhenQi = 3,
        ZhenQiMax = 4,
        /// <summary>
        /// No member takes the value 5, so HuDun follows ZhenQiMax with a gap.
        /// </summary>
        HuDun = 6,
        HuDunPer = 7,
        Attr = 8,
        AbsortTreat = 9,

        // dot 用于定身击倒
        Dizziness = 100,
        // dot 用于点穴
        Freeze = 101,
        // dot 用于迷失
        Sleep = 102,
        // dot 用于无敌
        WuDi = 103,
        // dot 受到伤害转真气
        Hurt2ZQ = 104,
        // dot 加速敌人
        JiaSi = 105,

        // dot 封招
        FengZhao = 106,
        // dot 免疫目标BUFF
        MianYiBuff = 107,

        // 根据招式减少触发
        ZhaoShiTriggerBuff = 108,

        // dot 吸血状态
        XiXueFlagBuff = 109,

        // 计时触发的buff
        DelayTriggerBuff = 110,

        // 臻实状态中暴击时额外触发buff
        ZhaoShiSurCritBuff = 111,

        // 重置指定手式CD
        ResetCurSkillCDBuff = 112,
    }
}
