/*
 * Reacts when the HudunBuffDisappear event reports the owner with a positive remainder, using that
 * remainder as the amount of one effect chosen by the first argument. The effect is damage to the
 * first opponent's QiXue or ZhenQi, healing of the owner's QiXue or ZhenQi, or a buff (the second
 * argument) for the target picked by targetType. The listener is registered in OnSet and removed
 * in OffSet.
 */
using UnityEngine;

/// <summary>
/// 护盾消失时触发技
/// </summary>
public class HudunBuffDisapearAbility : Ability
{

    private HudunDisappearTag doTag;
    /// <summary>
    /// Used only by the Buff case; the other cases ignore it.
    /// </summary>
    private int buffID;
    public HudunBuffDisapearAbility(cfg.AbilitysDefine def ,int lev = 1) : base(def,lev)
    {
        doTag = (HudunDisappearTag) factUseArgs[0];
        buffID = factUseArgs[1];
    }

    public override void OffSet(BattleEntity e)
    {
        base.OffSet(e);
        sj.EventDispatcher.RemoveEventListener<BattleEntity, int>("HudunBuffDisappear", onDisapear);
    }

    public override void OnSet(BattleEntity e)
    {
        base.OnSet(e);
       sj.EventDispatcher.AddEventListener<BattleEntity, int>("HudunBuffDisappear", onDisapear);
    }

    void onDisapear(BattleEntity e, int remain)
    {
        // Reports for any other entity are ignored, so each holder of this ability reacts only to
        // its own owner's entries.
        if (e.UID == ownerEntity.UID)
        {
            //剩余数值必须大于0
            if (remain > 0)
            {
                // A remainder of 0 or less, or a doTag with no case, does nothing. With remain 80
                // and HurtHp, the first opponent takes 80 QiXue damage.
                switch (doTag)
                {
                    case HudunDisappearTag.HurtHp:
                    {
                        //伤害气血
                        BattleEntity _doBE = BattleManager.instance.QueryOppEntity(ownerEntity.BEType)[0];
                        if (_doBE != null)
                        {
                            _doBE.FightSys.TakeDamageQiXue(remain, false);
                        }
                    }
                        break;
                    case HudunDisappearTag.HurtMp:
                    {
                        //伤害真气
                        BattleEntity _doBE = BattleManager.instance.QueryOppEntity(ownerEntity.BEType)[0];
                        if (_doBE != null)
                        {
                            _doBE.FightSys.TakeDamageZhenQi(remain, false);
                        }
                    }
                        break;
                    case HudunDisappearTag.RecoverHp:
                    {
                        // The healing cases use the owner directly and ignore targetType.
                        ownerEntity.FightSys.TreatentQiXue(remain, false);
                    }
                        break;
                    case HudunDisappearTag.RecoverMp:
                    {
                        ownerEntity.FightSys.TreatendZhenQi(remain, false);
                    }
                        break;
                    case HudunDisappearTag.Buff:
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
                            // For an unsupported targetType this logs an error and adds no buff.
                            Debug.LogError(" can not find target BattleEntity!");
                        }

                        if (findBe != null)
                        {
                            findBe.BuffSys.AddBuff(ownerEntity, buffID);
                        }
                    }
                        break;
                }
            }
        }
    }
}
