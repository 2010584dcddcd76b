/*
 * Heals the owner after a finished skill whose first Opps entry is the owner and whose AtkDamage
 * is positive. The heal is a share of that damage plus a flat amount. Excute is hooked to
 * TriggerSkillFinish in OnSet and unhooked in OffSet.
 */
using System;
using UnityEngine;

/// <summary>
/// 吸收治疗
/// </summary>
public class AbsortTreatAbility : Ability
{
    private int _num;
    private int _per;
    public AbsortTreatAbility(cfg.AbilitysDefine def, int lev = 1) : base(def, lev)
    {
        _num = _args[0];
        _per = _args[1];
    }

    public override void Excute(BattleRuntimeData rundata)
    {
        base.Excute(rundata);
        if (rundata.Opps[0].UID == ownerEntity.UID && rundata.AtkDamage > 0)
        {
            // With AtkDamage 200, a ToPerMill factor of 0.5 and _num 10, the heal is 110; Max
            // keeps it at least 1.
            int treatNum = Mathf.Max(1,Convert.ToInt32(rundata.AtkDamage*Utils.ToPerMill(_per)) + _num);
            ownerEntity.FightSys.TreatentQiXue(treatNum, false);
        }
        
    }

    public override void OffSet(BattleEntity e)
    {
        base.OffSet(e);
        sj.EventDispatcher.RemoveEventListener<BattleRuntimeData>("TriggerSkillFinish",Excute);
    }

    public override void OnSet(BattleEntity e)
    {
        base.OnSet(e);
        sj.EventDispatcher.AddEventListener<BattleRuntimeData>("TriggerSkillFinish",Excute);
    }
}
