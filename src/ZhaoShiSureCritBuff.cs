/*
 * Makes skills with the ZhaoShiTag in args[0] always crit for the attached entity while the buff
 * is active. Stop sets the flag back to false.
 */
using cfg;
using pellanix;
using System.Collections.Generic;
using UnityEngine;

public class ZhaoShiSureCritBuff : Buff
{
    private ZhaoShiTag zhaoshiTag;

    public ZhaoShiSureCritBuff(int buffID, BuffSystem sys) : base(buffID, sys)
    {
        List<int> args = GetParams();
        zhaoshiTag = (ZhaoShiTag)args[0];
    }

    public override void Stop()
    {
        base.Stop();
        var exePlayer = _attachSystem.AttachEntity as BattleEntity;
        exePlayer.ExtraSys.SetZhaoShiSureCrit(zhaoshiTag, false);
    }

    protected override void ExcuteOnce()
    {
        base.ExcuteOnce();
        var exePlayer = _attachSystem.AttachEntity as BattleEntity;
        exePlayer.ExtraSys.SetZhaoShiSureCrit(zhaoshiTag, true);
    }
}
