using pellanix;
using UnityEngine;

/// <summary>
/// Makes the attached entity invincible by adding 1 to S_WuDi. QiXueBuff reads a positive count to
/// block harmful QiXue changes. Stop removes the 1.
/// </summary>
public class WuDiBuff : Buff
{
    public WuDiBuff(int buffID, BuffSystem sys) : base(buffID, sys)
    {
    }

    public override void Stop()
    {
        base.Stop();
        _attachSystem.SubAttr(PropTag.S_WuDi, ValueType.Num, 1);
    }

    protected override void ExcuteOnce()
    {
        base.ExcuteOnce();
        _attachSystem.AddAttr(PropTag.S_WuDi, ValueType.Num, 1);
    }

    protected override void ExcuteTrigger(params object[] args)
    {
        base.ExcuteTrigger(args);
    }

    protected override void ExcuteUpdate()
    {
        base.ExcuteUpdate();
    }
}
