/*
 * Heals the entity carrying this buff after skills finish. It subscribes to TriggerSkillFinish
 * when constructed and unsubscribes in Stop. Each event whose AtkDamage is positive heals by a
 * per-mille share of that damage plus a flat amount.
 */
using cfg;
using pellanix;
using System.Collections.Generic;
using UnityEngine;

public class AbsortTreatBuff : Buff
{
    private int _num;
    private int _per;
    public AbsortTreatBuff(int buffID, BuffSystem sys) : base(buffID, sys)
    {
        List<int> args = GetParams();
        // Both amounts are scaled by the stack count only here. There is no UpdateFloor override,
        // so later stacks leave them unchanged.
        _num = args[1] * GetCurFloor();
        _per = args[2] * GetCurFloor();
        sj.EventDispatcher.AddEventListener<BattleRuntimeData>("TriggerSkillFinish", onSkillFinishHandle);
    }
    public override void Stop()
    {
        base.Stop();
        sj.EventDispatcher.RemoveEventListener<BattleRuntimeData>("TriggerSkillFinish", onSkillFinishHandle);
    }

    protected override void ExcuteTrigger(params object[] args)
    {
        base.ExcuteTrigger(args);
        if (args.Length > 0)
        {
            BattleRuntimeData data = (BattleRuntimeData)args[0];
            if (data.AtkDamage > 0)
            {
                // The heal is at least 1. For example, if ToPerMill(_per) is 0.1, AtkDamage is 500
                // and _num is 20, this gives 50 + 20 = 70.
                int res = Mathf.Max(1, System.Convert.ToInt32(data.AtkDamage * Utils.ToPerMill(_per)) + _num);
                BattleEntity attach = _attachSystem.AttachEntity as BattleEntity;
                attach.FightSys.TreatentQiXue(res, false);
            }
        }
    }
}
