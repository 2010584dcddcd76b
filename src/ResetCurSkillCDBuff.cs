/*
 * Resets the current skill's cooldown on the attached entity and broadcasts RefreshGest. There is
 * no Stop override, so nothing is undone when the buff ends.
 */
using pellanix;
using UnityEngine;

public class ResetCurSkillCDBuff : Buff
{
    public ResetCurSkillCDBuff(int buffID, BuffSystem sys) : base(buffID, sys)
    {
    }

    protected override void ExcuteOnce()
    {
        base.ExcuteOnce();
        var ower = _attachSystem.AttachEntity as BattleEntity;
        ower.GestSys.ResetCurSkillCD();
        sj.EventDispatcher.TriggerEvent<BattleEntity>("RefreshGest", ower);
    }
}
