/*
 * Builds the Buff subclass that matches a config row's BuffTag.
 */
using cfg;
public static class BuffFactory
{
    /// <summary>
    /// Only the row's ID is passed on, and each constructor reads the row again by that ID. Callers
    /// get null for a tag with no case here and must handle it.
    /// </summary>
    public static Buff CreateBuff(BuffsDefine data, BuffSystem sys)
    {
        BuffTag buffTag = (BuffTag)data.BuffTag;

        switch (buffTag)
        {
            case BuffTag.Dizziness:
                return new DizzinessBuff(data.ID, sys);
            case BuffTag.Freeze:
                return new FreezeBuff(data.ID, sys);
            case BuffTag.Sleep:
                return new SleepBuff(data.ID, sys);
            case BuffTag.WuDi:
                return new WuDiBuff(data.ID, sys);
            case BuffTag.Hurt2ZQ:
                return new HurtToZQBuff(data.ID, sys);
            case BuffTag.JiaSi:
                return new JiaSiBuff(data.ID, sys);
            case BuffTag.FengZhao:
                return new FengZhaoBuff(data.ID, sys);
            case BuffTag.MianYiBuff:
                return new MianYiBuff(data.ID, sys);
            case BuffTag.ZhaoShiTriggerBuff:
                return new ZhaoShiTriggerBuff(data.ID, sys);
            case BuffTag.XiXueFlagBuff:
                return new XiXueFlagBuff(data.ID, sys);
            // This tag and ZhaoShiSurCritBuff map to classes whose names differ from their tags.
            case BuffTag.DelayTriggerBuff:
                return new TriggerBuff(data.ID, sys);
            case BuffTag.ZhaoShiSurCritBuff:
                return new ZhaoShiSureCritBuff(data.ID, sys);
            case BuffTag.ResetCurSkillCDBuff:
                return new ResetCurSkillCDBuff(data.ID, sys);
            case BuffTag.QiXue:
                return new QiXueBuff(data.ID, sys);
            case BuffTag.QixueMax:
                return new QiXueMaxBuff(data.ID, sys);
            case BuffTag.ZhenQi:
                return new ZhenQiBuff(data.ID, sys);
            case BuffTag.ZhenQiMax:
                return new ZhenQiMaxBuff(data.ID, sys);
            case BuffTag.HuDun:
                return new HuDunBuff(data.ID, sys);
            case BuffTag.HuDunPer:
                return new HuDunPerBuff(data.ID, sys);
            case BuffTag.Attr:
                return new AttrBuff(data.ID, sys);
            case BuffTag.AbsortTreat:
                return new AbsortTreatBuff(data.ID, sys);
        }

        return null;
    }
}
