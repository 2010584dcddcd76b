/*
 * At each trigger point, applies buff args[0] to the attached entity, naming that entity as the
 * source.
 */
using pellanix;
using System.Collections.Generic;
using UnityEngine;

public class TriggerBuff : Buff
{
    private int newBuffID;
    public TriggerBuff(int buffID, BuffSystem sys) : base(buffID, sys)
    {
        List<int> args = GetParams();
        newBuffID = args[0];
    }

    protected override void ExcuteUpdate()
    {
        base.ExcuteUpdate();
        var exePlayer = _attachSystem.AttachEntity as BattleEntity;
        _attachSystem.AddBuff(exePlayer, newBuffID);
    }
}
