using cfg;
using pellanix;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Grants immunity to one buff group. It sets the group's bits in S_MianYiBuff and removes buffs of
/// that group already on the entity.
/// </summary>
public class MianYiBuff : Buff
{
    private BuffGroupFlag _groupflag;
    public MianYiBuff(int buffID, BuffSystem sys) : base(buffID, sys)
    {
        List<int> args = GetParams();
        _groupflag = (BuffGroupFlag)args[0];
    }

    public override void Stop()
    {
        base.Stop();
        //移除标记
        int flag = _attachSystem.GetAttr(PropTag.S_MianYiBuff, ValueType.Num);
        // This XORs the group bits. While the bits set by ExcuteOnce are still present, this
        // clears them. For example, 0b0110 with group 0b0010 gives 0b0100.
        _attachSystem.SetAttr(PropTag.S_MianYiBuff, ValueType.Num, flag ^ ((int)_groupflag));
    }

    protected override void ExcuteOnce()
    {
        base.ExcuteOnce();
        /** 
          *1.免疫buffgroup
          *2.打上标记
          */
        int flag = _attachSystem.GetAttr(PropTag.S_MianYiBuff, ValueType.Num);
        // The mark is set before the group is removed.
        _attachSystem.SetAttr(PropTag.S_MianYiBuff, ValueType.Num, flag | ((int)_groupflag));
        _attachSystem.RemoveBuffGroup(_groupflag);
    }
}
