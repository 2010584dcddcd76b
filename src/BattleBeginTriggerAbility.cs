/*
 * Adds one buff, whose ID is the first ability argument, when the argument-less TriggerBattleBegin
 * event fires. The buff goes to the owner or to its first opponent, depending on targetType. The
 * listener is registered in OnSet and removed in OffSet.
 */
using UnityEngine;

/// <summary>
/// 战斗开始触发buff
/// </summary>
public class BattleBeginTriggerAbility : Ability
{
    private int buffID;
    
    public BattleBeginTriggerAbility(cfg.AbilitysDefine def,int lev = 1) : base(def,lev)
    {
        buffID = _args[0];
    }
    


    public override void OffSet(BattleEntity e)
    {
        base.OffSet(e);
        sj.EventDispatcher.RemoveEventListener("TriggerBattleBegin",onBattleBeginEvt);
    }

    public override void OnSet(BattleEntity e)
    {
        base.OnSet(e);
        sj.EventDispatcher.AddEventListener("TriggerBattleBegin", onBattleBeginEvt);
    }


    void onBattleBeginEvt()
    {
        BattleEntity findBe = null;
        if (targetType == TarType.Self)
        {
            findBe = ownerEntity;
        }
        else if (targetType == TarType.Oppsite)
        {
            // Takes the first entity returned for the owner's opposing side.
            findBe = BattleManager.instance.QueryOppEntity(ownerEntity.BEType)[0];
        }
        else
        {
            // Any other targetType logs an error and returns without adding the buff.
            Debug.LogErrorFormat("[{0}] Valid tarType", GetType().Name);
            return;
        }

        if (findBe != null)
        {
            findBe.BuffSys.AddBuff(ownerEntity, buffID);
        }
    }
}
