/*
 * Lengthens the current skill's wait on the caster or the first opponent by a level-scaled amount,
 * then raises RefreshGest for that entity so listeners see the change.
 */
using UnityEngine;
using sj;

public class LengthenCDAbility : Ability
{
    int _per;
    public LengthenCDAbility(cfg.AbilitysDefine def, int lev = 1) : base(def, lev)
    {
        _per = factUseArgs[0];
    }

    protected override void calcFactUseArgs()
    {
        base.calcFactUseArgs();
        if (canGrow)
        {
            factUseArgs[0] += _growArgs[0] * (lv - 1);
        }
    }

    public override void Excute(BattleRuntimeData runData)
    {
        base.Excute(runData);

        BattleEntity target = null;

        if (targetType == TarType.Self)
        {
            target = runData.Sender;
        }
        else if (targetType == TarType.Oppsite)
        {
            target = runData.Opps[0];
        }
        else
        {
            Debug.LogErrorFormat("[{0}] Valid tarType", GetType().Name);
            return;
        }

        // _per is passed through unchanged; how it is applied is up to LengthenCurSkillWait.
        target.GestSys.LengthenCurSkillWait(_per);
        EventDispatcher.TriggerEvent(EventDefine.RefreshGest , target);
    }
}
