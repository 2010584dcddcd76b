/*
 * Adds a list of buffs whenever a chosen battle event does, or does not, concern the owner. The
 * constructor fixes which event is heard, whether its attacker or its target is checked, and
 * whether that entity must be the owner (Self) or any other entity (Oppsite). OnSet and OffSet
 * switch on the same tag to add and remove one listener. Two-entity events go to judge, while
 * DeathEvt goes to onDeathEvt, which checks the dead actors instead; in both paths targetType
 * picks who receives the buffs.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventTriggerBuffAbility : Ability
{
    /// <summary>
    /// Stored from the second argument; judge treats any value other than Atker as Target.
    /// </summary>
    public enum ListenTarType
    {
        Atker = 0,
        Target = 1,
    }
    
    private BattleEventTag _tag;
    //监听的目标是谁
    private ListenTarType listenType;
    /// <summary>
    /// Self or Oppsite: whether the checked entity must be the owner or must not be the owner.
    /// </summary>
    private TarType checkType;
    
    /// <summary>
    /// Every ability argument from index 3 onward is a buff ID, and all of them are added in order
    /// on each trigger.
    /// </summary>
    private List<int> _buffList = new List<int>();
    
    
    public EventTriggerBuffAbility(cfg.AbilitysDefine def, int lev = 1) : base(def, lev)
    {
        _tag = (BattleEventTag)factUseArgs[0] ;
        listenType = (ListenTarType) factUseArgs[1];
        checkType = (TarType) factUseArgs[2];
        // GetRange needs at least three arguments, since a negative count throws. With exactly
        // three arguments the list is empty and triggers add nothing.
        _buffList.AddRange(factUseArgs.GetRange(3,factUseArgs.Count-3));
    }
    
    public override void OnSet(BattleEntity e)
    {
        base.OnSet(e);
        Debug.LogFormat("EventTriggerBuffAbility OnSet");
        // A tag with no case registers no listener, and the matching OffSet switch then removes
        // nothing, so such an ability never reacts.
        switch (_tag)
        {
            case BattleEventTag.AttackEvt:
                sj.EventDispatcher.AddEventListener<BattleEntity, BattleEntity>("AttackEvt", onAttackEvt);
                break;
            case BattleEventTag.DeathEvt:
                sj.EventDispatcher.AddEventListener<BattleRuntimeData>("DeathEvt", onDeathEvt);
                break;
            case BattleEventTag.XuanYunEvt:
                sj.EventDispatcher.AddEventListener<BattleEntity, BattleEntity>("XuanYunEvt", onXuanYunEvt);
                break;
            case BattleEventTag.CritEvt:
                sj.EventDispatcher.AddEventListener<BattleEntity, BattleEntity>("CritEvt", onCritEvt);
                break;
            case BattleEventTag.ShanBiEvt:
                sj.EventDispatcher.AddEventListener<BattleEntity, BattleEntity>("ShanBiEvt", onShanBiEvt);
                break;
            case BattleEventTag.GeDangEvt:
                sj.EventDispatcher.AddEventListener<BattleEntity, BattleEntity>("GeDangEvt", onGeDangEvt);
                break;
            case BattleEventTag.ZhaoJiaEvt:
                sj.EventDispatcher.AddEventListener<BattleEntity, BattleEntity>("ZhaoJiaEvt", onZhaoJiaEvt);
                break;
            case BattleEventTag.HuaJinEvt:
                sj.EventDispatcher.AddEventListener<BattleEntity, BattleEntity>("HuaJinEvt",onHuaJinEvt);
                break;
        }
    }
    
    public override void OffSet(BattleEntity e)
    {
        base.OffSet(e);
        // Mirrors OnSet: _tag is set only in the constructor, so the same case is taken and the
        // same delegate is removed.
        switch (_tag)
        {
            case BattleEventTag.AttackEvt:
                sj.EventDispatcher.RemoveEventListener<BattleEntity, BattleEntity>("AttackEvt", onAttackEvt);
                break;
            case BattleEventTag.DeathEvt:
                sj.EventDispatcher.RemoveEventListener<BattleRuntimeData>("DeathEvt", onDeathEvt);
                break;
            case BattleEventTag.XuanYunEvt:
                sj.EventDispatcher.RemoveEventListener<BattleEntity, BattleEntity>("XuanYunEvt", onXuanYunEvt);
                break;
            case BattleEventTag.CritEvt:
                sj.EventDispatcher.RemoveEventListener<BattleEntity, BattleEntity>("CritEvt", onCritEvt);
                break;
            case BattleEventTag.ShanBiEvt:
                sj.EventDispatcher.RemoveEventListener<BattleEntity, BattleEntity>("ShanBiEvt", onShanBiEvt);
                break;
            case BattleEventTag.GeDangEvt:
                sj.EventDispatcher.RemoveEventListener<BattleEntity, BattleEntity>("GeDangEvt", onGeDangEvt);
                break;
            case BattleEventTag.ZhaoJiaEvt:
                sj.EventDispatcher.RemoveEventListener<BattleEntity, BattleEntity>("ZhaoJiaEvt", onZhaoJiaEvt);
                break;
            case BattleEventTag.HuaJinEvt:
                sj.EventDispatcher.RemoveEventListener<BattleEntity, BattleEntity>("HuaJinEvt", onHuaJinEvt);
                break;
        }
    }

    /// <summary>
    /// These two-entity handlers differ only in the event they are bound to, and each one passes
    /// straight on to judge.
    /// </summary>
    private void onAttackEvt(BattleEntity atker, BattleEntity target)
    {
        judge(atker,target);
    }
    
    private void onXuanYunEvt(BattleEntity atker, BattleEntity target)
    {
        judge(atker,target);
    }
    
    private void onCritEvt(BattleEntity atker, BattleEntity target)
    {
        judge(atker, target);
    }

    private void onShanBiEvt(BattleEntity atker, BattleEntity target)
    {
        judge(atker, target);
    }

    private void onGeDangEvt(BattleEntity atker, BattleEntity target)
    {
        judge(atker, target);
    }

    private void onZhaoJiaEvt(BattleEntity atker, BattleEntity target)
    {
        judge(atker, target);
    }
    private void onHuaJinEvt(BattleEntity atker, BattleEntity target)
    {
        judge(atker, target);
    }
    
    /// <summary>
    /// isDead becomes true only when the owner's UID is among runData.DeadActors.
    /// </summary>
    private void onDeathEvt(BattleRuntimeData runData)
    {
        bool isDead = false;
        // Stops at the first match; the remaining dead actors are not checked.
        foreach (BattleEntity deathBE in runData.DeadActors)
        {
            if (ownerEntity.UID == deathBE.UID)
            {
                isDead = true;
                break;
            }
        }
        
        //被技能打死的单位是自己，且检查的是自己的时候，触发自己的buff
        if (checkType == TarType.Self)
        {
            if(isDead)
            {
                Debug.LogFormat("EventTriggerBuffModifier trigger buff!!!");
                BattleEntity findBe = null;
                if (targetType == TarType.Self)
                {
                    findBe = ownerEntity;
                }
                else if (targetType == TarType.Oppsite)
                {
                    // When targetType is Oppsite, the first opposing entity receives the buffs.
                    findBe = BattleManager.instance.QueryOppEntity(ownerEntity.BEType)[0];
                }
                else
                {
                    // For an unsupported targetType this logs an error and findBe stays null, so
                    // no buff is added.
                    Debug.LogError(" can not find target BattleEntity!");
                }

                if (findBe != null)
                {
                    foreach (int _buffId in _buffList)
                    {
                        // The buff source here is runData.Sender, not the owner as it is in judge.
                        findBe.BuffSys.AddBuff(runData.Sender, _buffId);
                    }
                }
            }
        }
        else if (checkType == TarType.Oppsite)
        {
            //被技能打死的单位不是自己
            if(!isDead)
            {
                // Oppsite fires whenever the owner is not among the dead, including a DeathEvt
                // whose DeadActors list is empty.
                Debug.LogFormat("EventTriggerBuffModifier trigger buff!!!");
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
                    foreach (int _buffId in _buffList)
                    {
                        findBe.BuffSys.AddBuff(runData.Sender, _buffId);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Picks the attacker or the target named by listenType, then fires when that entity is the
    /// owner (Self) or is not the owner (Oppsite). For example, with listenType Target and
    /// checkType Self on AttackEvt, the buffs are added each time the owner is hit.
    /// </summary>
    void judge(BattleEntity atker, BattleEntity target)
    {
        BattleEntity curTar = null;
        if (listenType == ListenTarType.Atker)
        {
            curTar = atker;
        }
        else
        {
            curTar = target;
        }
        
        // A checkType other than Self or Oppsite adds nothing.
        if (checkType == TarType.Self)
        {
            if (ownerEntity.UID == curTar.UID)
            {
                Debug.LogFormat("EventTriggerBuffModifier trigger buff!!!");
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
                    foreach (int _buffId in _buffList)
                    {
                        // Each listed buff is added on its own with the owner as source, so an ID
                        // that appears twice in the list is added twice.
                        findBe.BuffSys.AddBuff(ownerEntity, _buffId);
                    }
                }
            }
        }
        else if(checkType == TarType.Oppsite)
        {
            // Compared by UID, so any entity whose UID differs from the owner's satisfies Oppsite.
            if(ownerEntity.UID != curTar.UID)
            {
                Debug.LogFormat("EventTriggerBuffModifier trigger buff!!!");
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
                    foreach (int _buffId in _buffList)
                    {
                        findBe.BuffSys.AddBuff(ownerEntity, _buffId);
                    }
                }
            }
        }
    }
    
    
}
