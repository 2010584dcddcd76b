/*
 * Counts hits taken by the owner on AttackEvt. Each time the count reaches the threshold, it adds
 * a buff to the owner or to its first opponent, then starts counting again. The counter is zeroed
 * on OnSet, OffSet and Reset, so a new attachment never inherits old hits.
 */
using UnityEngine;

public class AtkNumTriggerBuffAbility : Ability
{
    private int count;
    private int buffID;

    /// <summary>
    /// Hits taken since the last trigger, compared against count.
    /// </summary>
    private int tempCount;

    public AtkNumTriggerBuffAbility(cfg.AbilitysDefine def, int lev = 1) : base(def,lev)
    {
        count = factUseArgs[0];
        buffID = factUseArgs[1];
    }
    public override void OffSet(BattleEntity e)
    {
        base.OffSet(e);
        sj.EventDispatcher.RemoveEventListener<BattleEntity, BattleEntity>("AttackEvt", onAtkEvt);
        tempCount = 0;
    }

    public override void OnSet(BattleEntity e)
    {
        base.OnSet(e);
        sj.EventDispatcher.AddEventListener<BattleEntity, BattleEntity>("AttackEvt", onAtkEvt);
        tempCount = 0;
    }

    public override void Reset()
    {
        base.Reset();
        tempCount = 0;
    }

    void onAtkEvt(BattleEntity atker, BattleEntity target)
    {
        if (target.UID == ownerEntity.UID)
        {
            tempCount++;
            
            // With count 3 the third hit fires and the counter returns to 0, so the sixth hit
            // fires again; a count of 0 or less fires on every hit.
            if (tempCount >= count)
            {
                BattleEntity findBe = null;
                if (targetType == TarType.Self)
                {
                    findBe = ownerEntity;
                }
                else if (targetType == TarType.Oppsite)
                {
                    findBe = BattleManager.instance.QueryOppEntity(ownerEntity.BEType)[0];
                }
                else
                {
                    Debug.LogError(" can not find target BattleEntity!");
                }

                if (findBe != null)
                {
                    findBe.BuffSys.AddBuff(ownerEntity, buffID);
                }

                // Zeroed even when no target was found, so an unsupported targetType still uses up
                // the hits.
                tempCount = 0;
            }
        }
        
    }
}
