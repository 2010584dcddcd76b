/*
 * Marks the attached entity with the S_HurtToZQ counter and adds this buff's flat amount and
 * per-mille amount to ExtraSys.Hurt2ZQNum and Hurt2ZQPer. Stop removes the same values. The values
 * are read once from args[0] and args[1] and are not scaled by floor.
 */
using cfg;
using pellanix;
using System.Collections.Generic;
using UnityEngine;

public class HurtToZQBuff : Buff
{
    private int _num;
    private int _per;
    public HurtToZQBuff(int buffID, BuffSystem sys) : base(buffID, sys)
    {
        List<int> args = GetParams();
        _num = args[0];
        _per = args[1];
    }

    public override void Stop()
    {
        base.Stop();
        _attachSystem.SubAttr(PropTag.S_HurtToZQ, ValueType.Num, 1);
        var ower = _attachSystem.AttachEntity as BattleEntity;
        ower.ExtraSys.Hurt2ZQPer -= _per;
        ower.ExtraSys.Hurt2ZQNum -= _num;
    }

    protected override void ExcuteOnce()
    {
        base.ExcuteOnce();
        _attachSystem.AddAttr(PropTag.S_HurtToZQ, ValueType.Num, 1);
        var ower = _attachSystem.AttachEntity as BattleEntity;
        ower.ExtraSys.Hurt2ZQPer += _per;
        ower.ExtraSys.Hurt2ZQNum += _num;
    }
}
