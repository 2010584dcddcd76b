/*
 * Removes the configured buff group from the first opponent or the caster, chosen by targetType;
 * the arg does not grow with level.
 */
using UnityEngine;

public class SubBuffGroupAbility : Ability
{
    BuffGroupFlag _buffGroupFlag;

    public SubBuffGroupAbility(cfg.AbilitysDefine def, int lev = 1) : base(def, lev)
    {
        _buffGroupFlag = (BuffGroupFlag)factUseArgs[0];
    }

    public override void Excute(BattleRuntimeData runData)
    {
        base.Excute(runData);

        Debug.LogFormat("SubBuffGroupAbility remove buffgroup：{0} tartype:{1}", _buffGroupFlag , targetType);
        // Any other targetType removes nothing, though the log line above has already run.
        if (targetType == TarType.Oppsite)
        {
            runData.Opps[0].BuffSys.RemoveBuffGroup(_buffGroupFlag);
        }
        else if (targetType == TarType.Self)
        {
            runData.Sender.BuffSys.RemoveBuffGroup(_buffGroupFlag);
        }
    }
}
