/*
 * Freezes the attached entity by adding 1 to the S_BingDong counter, and removes that 1 on Stop.
 */
using pellanix;
using UnityEngine;

public class FreezeBuff : Buff
{
    public FreezeBuff(int buffID, BuffSystem sys) : base(buffID, sys)
    {
    }

    public override void Stop()
    {
        base.Stop();
        _attachSystem.SubAttr(PropTag.S_BingDong, ValueType.Num, 1);
    }

    protected override void ExcuteOnce()
    {
        base.ExcuteOnce();
        _attachSystem.AddAttr(PropTag.S_BingDong, ValueType.Num, 1);
    }
}
