/*
 * Gives the owner a chance to counterattack each time it is the target of an AttackEvt. triggerPer
 * is passed to Utils.CheckPerMillByNum as the roll. On success, BattleManager runs the counter
 * skill against the attacker and a counter tip is shown over the owner through ShowHud.
 */
using UnityEngine;

public class FanJiAbility : Ability
{
    private int triggerPer;
    
    public FanJiAbility(cfg.AbilitysDefine def, int lev = 1) : base(def,lev)
    {
        triggerPer = factUseArgs[0];
    }

    public override void OffSet(BattleEntity e)
    {
        base.OffSet(e);
        sj.EventDispatcher.RemoveEventListener<BattleEntity, BattleEntity>("AttackEvt", onAttacked);
    }

    public override void OnSet(BattleEntity e)
    {
        base.OnSet(e);
        sj.EventDispatcher.AddEventListener<BattleEntity, BattleEntity>("AttackEvt", onAttacked);
    }

    void onAttacked(BattleEntity atker, BattleEntity target)
    {
        if (target.UID == ownerEntity.UID)
        {
            if (Utils.CheckPerMillByNum(triggerPer))
            {
                Debug.LogFormat("[{0}]向[{1}]反击", ownerEntity.Name, atker.Name);
                BattleManager.instance.DoFanJiSkill(ownerEntity, atker);
                HudInfo info = new HudInfo(HUDType.StatusTip, string.Empty, VFXPos.Other);
                info.HudStatePic = GameDef.HudPic_Fanji;
                sj.EventDispatcher.TriggerEvent("ShowHud", ownerEntity, info);
            }
            else
            {
                // A failed roll only writes a log; nothing else changes.
                Debug.LogFormat("[{0}]反击触发失败", ownerEntity.Name);
            }
        }
    }
}
