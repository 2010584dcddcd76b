/*
 * Drains life from whoever attacks the attached entity. The attacker heals by the drained amount
 * and the entity loses the same amount.
 */
using pellanix;
using System.Collections.Generic;
using UnityEngine;

public class XiXueFlagBuff : Buff
{
    private int num; //fix
    private int per;//千分之1

    public XiXueFlagBuff(int buffID, BuffSystem sys) : base(buffID, sys)
    {
        List<int> args  = GetParams();
        // These are scaled by floor only once, here.
        num = args[0] * GetCurFloor();
        per = args[1] * GetCurFloor();
        sj.EventDispatcher.AddEventListener<BattleEntity, BattleEntity, int>("AttackInfoEvt", onAttackInfoEvt);
    }

    public override void Stop()
    {
        base.Stop();
        sj.EventDispatcher.RemoveEventListener<BattleEntity, BattleEntity, int>("AttackInfoEvt", onAttackInfoEvt);
    }


    private void onAttackInfoEvt(BattleEntity atker, BattleEntity target, int damage)
    {
        BattleEntity exePlayer = _attachSystem.AttachEntity as BattleEntity;
        if (target.UID == exePlayer.UID)
        {
            // The drain is capped at the entity's current QiXue. If ToPerMill(per) is 0.25, damage
            // 400 with num 10 gives 110, and with only 80 QiXue left this becomes 80.
            int val = System.Convert.ToInt32(damage * Utils.ToPerMill(per)) + num;
            if (exePlayer.GSSys.QiXue < val)
            {
                val = exePlayer.GSSys.QiXue;
            }
            atker.FightSys.TreatentQiXue(val, false);
            exePlayer.FightSys.TakeDamageQiXue(val, false);
        }
    }
}
