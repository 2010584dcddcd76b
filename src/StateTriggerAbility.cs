/*
 * Checks one entity's QiXue or ZhenQi fill in per-mill. When the fill is below a threshold, it
 * either adds a buff or moves ZhenQi from one entity to the caster. The five args are read once
 * and do not grow with level: who to check, which pool, the threshold, what to trigger and its
 * parameter.
 */
using System;
using UnityEngine;

public class StateTriggerAbility : Ability
{
    private TarType checkTar;
    private StateTriggerCheckTag checkTag;
    private int checkPer;
    private StateTriggerTag triggerTag;
    private int p1;

    public StateTriggerAbility(cfg.AbilitysDefine def, int lev = 1) : base(def, lev)
    {
        checkTar = (TarType)factUseArgs[0];
        checkTag = (StateTriggerCheckTag)factUseArgs[1];
        checkPer = factUseArgs[2];
        triggerTag = (StateTriggerTag)factUseArgs[3];
        p1 = factUseArgs[4];
    }

    public override void Excute(BattleRuntimeData runData)
    {
        base.Excute(runData);
        BattleEntity target = null;
        // Self checks ownerEntity rather than runData.Sender; any other checkTar checks the first
        // opponent.
        if(checkTar == TarType.Self)
        {
            target = ownerEntity;
        }
        else
        {
            target = runData.Opps[0];
        }

        if(target != null)
        {
            var per = 0;
            if(checkTag == StateTriggerCheckTag.HpPer)
            {
                // Fill is current over max times 1000, so 250 of 1000 QiXue gives 250. Any
                // checkTag other than HpPer uses ZhenQi.
                per = Convert.ToInt32((target.GSSys.QiXue * 1.0f / target.GSSys.QiXueMax)*1000);
            }
            else
            {
                per = Convert.ToInt32((target.GSSys.ZhenQi * 1.0f / target.GSSys.ZhenQiMax)*1000);
            }

            Debug.LogFormat("StateTriggerAbility curPer={0} , checkPer={1}" , per , checkPer);

            // The comparison is strict, so a fill exactly at checkPer triggers nothing.
            if(per < checkPer)
            {
                BattleEntity excuObj = null;
                if(targetType == TarType.Self)
                {
                    excuObj = ownerEntity;
                }
                else if (targetType == TarType.Oppsite)
                {
                    excuObj = runData.Opps[0];
                }
                else
                {
                    Debug.LogError(" can not find target BattleEntity!");
                }

                if(excuObj != null)
                {
                    // Buff adds buff p1 with ownerEntity as its source. Otherwise p1 is a per-mill
                    // share of excuObj's current ZhenQi, drained from it and given to
                    // runData.Sender.
                    if(triggerTag == StateTriggerTag.Buff)
                    {
                        excuObj.BuffSys.AddBuff(ownerEntity,p1);
                    }
                    else
                    {
                        var num = Convert.ToInt32(excuObj.GSSys.ZhenQi * Utils.ToPerMill(p1));
                        excuObj.FightSys.TakeDamageZhenQi(num);
                        
                        runData.Sender.FightSys.TreatendZhenQi(num);
                    }
                }

            }
            


        }
    }
}
