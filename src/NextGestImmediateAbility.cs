/*
 * Flags the caster's next gest of the configured ZhaoShiTag as immediate whatever targetType is
 * set; the arg does not grow with level.
 */
using UnityEngine;

public class NextGestImmediateAbility : Ability
{
    ZhaoShiTag tag;
    public NextGestImmediateAbility(cfg.AbilitysDefine def, int lev = 1) : base(def, lev)
    {
        tag = (ZhaoShiTag)factUseArgs[0];
    }

    public override void Excute(BattleRuntimeData runData)
    {
        base.Excute(runData);
        runData.Sender.ExtraSys.SetNextGestImmediate(tag,true);
    }
}
