/*
 * Adds a buff when a normal gesture with a set GestID starts. On TriggerSkillBegin, Excute keeps
 * only skills whose FromFlag is NormalGest and whose GestID matches. It then checks that the
 * caster (runData.Sender) is the entity chosen by checkType, either the owner or its first
 * opponent. If so, it gives the buff to the entity chosen by targetType, with the caster as the
 * buff source.
 */
using UnityEngine;

public class GestIDTriggerBuffAbility : Ability
{
    private int gestID;
    private TarType checkType;
    private int buffID;

    public GestIDTriggerBuffAbility(cfg.AbilitysDefine def,int lev = 1) : base(def,lev)
    {
        gestID = factUseArgs[0];
        checkType = (TarType) factUseArgs[1];
        buffID = factUseArgs[2];
    }

    public override void OnSet(BattleEntity e)
    {
        base.OnSet(e);
        // Excute itself is the listener, so the base Excute runs on every skill start, before the
        // filters below.
        sj.EventDispatcher.AddEventListener<BattleRuntimeData>("TriggerSkillBegin", Excute);
    }

    public override void OffSet(BattleEntity e)
    {
        base.OffSet(e);
        sj.EventDispatcher.RemoveEventListener<BattleRuntimeData>("TriggerSkillBegin", Excute);
    }

    public override void Excute(BattleRuntimeData runData)
    {
        base.Excute(runData);
        if (runData.CurSkill.FromFlag == GestFlag.NormalGest)
        {
            if (runData.CurSkill.GestID == gestID)
            {
                BattleEntity l_TarEntity = null;
                if (checkType == TarType.Self)
                {
                    l_TarEntity = ownerEntity;
                }
                else if (checkType == TarType.Oppsite)
                {
                    l_TarEntity = BattleManager.instance.QueryOppEntity(ownerEntity.BEType)[0];
                }
                else
                {
                    Debug.LogErrorFormat("ZhaoShiTriggerBuffAbility can not find listenEntity!");
                    // An unsupported checkType logs an error and returns before targetType is
                    // looked at.
                    return;
                }

                // This check compares the entities with == instead of comparing UIDs as the other
                // checks do.
                if (l_TarEntity == runData.Sender)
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
                        Debug.LogError("ZhaoShiTriggerBuffAbility can not find target BattleEntity!");
                    }

                    if (findBe != null)
                    {
                        findBe.BuffSys.AddBuff(runData.Sender, buffID);
                    }
                }
            }
        }
    }
}
