/*
 * Stuns the attached entity. It adds 1 to the S_XuanYun counter and raises EntityPauseGestCD with
 * true, and Stop reverses both.
 */
using pellanix;
using UnityEngine;

public class DizzinessBuff : Buff
{
    public DizzinessBuff(int buffID, BuffSystem sys) : base(buffID, sys)
    {
    }

    public override void Stop()
    {
        base.Stop();
        // The counter is decremented rather than reset, so overlapping stuns are each counted.
        _attachSystem.SubAttr(PropTag.S_XuanYun, ValueType.Num, 1);
        sj.EventDispatcher.TriggerEvent<BattleEntity, bool>("EntityPauseGestCD", _attachSystem.AttachEntity as BattleEntity, false);
    }

    protected override void ExcuteOnce()
    {
        base.ExcuteOnce();
        _attachSystem.AddAttr(PropTag.S_XuanYun, ValueType.Num, 1);
        sj.EventDispatcher.TriggerEvent<BattleEntity, bool>("EntityPauseGestCD", _attachSystem.AttachEntity as BattleEntity, true);
    }
}
