/*
 * Puts the attached entity to sleep through the S_ShuiMian counter and pauses its gest cooldowns.
 * The buff ends when the entity is attacked.
 */
using pellanix;
using UnityEngine;

public class SleepBuff : Buff
{
    public SleepBuff(int buffID, BuffSystem sys) : base(buffID, sys)
    {
        // Attacks are heard through AttackEvt from construction until Stop removes the listener.
        sj.EventDispatcher.AddEventListener<BattleEntity, BattleEntity>("AttackEvt", onTriggerAttacked);
    }

    public override void Stop()
    {
        base.Stop();
        sj.EventDispatcher.RemoveEventListener<BattleEntity, BattleEntity>("AttackEvt", onTriggerAttacked);
        _attachSystem.SubAttr(PropTag.S_ShuiMian, ValueType.Num, 1);
        sj.EventDispatcher.TriggerEvent<BattleEntity, bool>("EntityPauseGestCD", _attachSystem.AttachEntity as BattleEntity, false);
    }

    protected override void ExcuteOnce()
    {
        base.ExcuteOnce();
        _attachSystem.AddAttr(PropTag.S_ShuiMian, ValueType.Num, 1);
        sj.EventDispatcher.TriggerEvent<BattleEntity, bool>("EntityPauseGestCD", _attachSystem.AttachEntity as BattleEntity, true);
    }

    private void onTriggerAttacked(BattleEntity atker, BattleEntity target)
    {
        var exePlayer = _attachSystem.AttachEntity as BattleEntity;
        // Entities are matched by UID. Attacks on any other entity leave the sleep in place.
        if (target.UID == exePlayer.UID)
        {
            Debug.LogFormat("[{0}]被攻击 SleepBuff解除", exePlayer.Name);
            // End runs Stop, which decrements the counter and resumes cooldowns.
            End();
        }
    }
}
