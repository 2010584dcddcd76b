/*
 * Raises the attached entity's ExtraSys.HuDunPer by args[0] while active. Stop removes that same
 * amount, without scaling it by stack count.
 */
using cfg;
using System.Collections.Generic;
using UnityEngine;

public class HuDunPerBuff : Buff
{
    private int _per;
    public HuDunPerBuff(int buffID, BuffSystem sys) : base(buffID, sys)
    {
        UnityEngine.Debug.Log("HuDunPerBuff");
        List<int> args = GetParams();
        _per = args[0];
    }

    public override void Stop()
    {
        base.Stop();
        var owner = _attachSystem.AttachEntity as BattleEntity;
        owner.ExtraSys.HuDunPer -= _per;
    }
    protected override void ExcuteOnce()
    {
        base.ExcuteOnce();
        var owner = _attachSystem.AttachEntity as BattleEntity;
        owner.ExtraSys.HuDunPer += _per;
    }
}
