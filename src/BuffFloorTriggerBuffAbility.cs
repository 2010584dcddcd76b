/*
 * Listens for the BuffFloolNum event, which reports an entity, a buff group and its stack count,
 * and adds a buff once a watched group reaches a set count. checkType decides whose stacks are
 * watched: the owner's, or those of any entity other than the owner. targetType decides who
 * receives the buff, and the owner is always the buff source.
 */
using UnityEngine;

public class BuffFloorTriggerBuffAbility : Ability
{
    private TarType checkType;
    private BuffGroupFlag grouptag;
    /// <summary>
    /// The threshold is compared with &gt;=, so each later report at or above it adds the buff
    /// again. With floor 3, reports of 2, 3 and 4 give no buff, one buff, and one more buff.
    /// </summary>
    private int floor;
    private int buffID;

    public BuffFloorTriggerBuffAbility(cfg.AbilitysDefine def, int lev = 1)
        : base(def, lev)
    {
        checkType = (TarType)factUseArgs[0];
        grouptag = (BuffGroupFlag)factUseArgs[1];
        floor = factUseArgs[2];
        buffID = factUseArgs[3];
    }

    public override void OffSet(BattleEntity e)
    {
        base.OffSet(e);
        // Must use the same event name and delegate as OnSet so that the removal matches the
        // registration.
        sj.EventDispatcher.RemoveEventListener<BattleEntity, BuffGroupFlag, int>("BuffFloolNum", onBuffFloorNum);
    }

    public override void OnSet(BattleEntity e)
    {
        base.OnSet(e);
        sj.EventDispatcher.AddEventListener<BattleEntity, BuffGroupFlag, int>("BuffFloolNum", onBuffFloorNum);
    }

    /// <summary>
    /// Adds nothing beyond the base reset, because this ability keeps no counter of its own.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
    }
    
    private void onBuffFloorNum(BattleEntity e, BuffGroupFlag _tag, int _floor)
    {
        // A checkType other than Self or Oppsite makes the handler do nothing.
        if (checkType == TarType.Self)
        {
            //是自己的buff改变
            if (e.UID == ownerEntity.UID)
            {
                //改变的buff和监听的类型一样
                if (_tag == grouptag && _floor >= floor)
                {
                    Debug.LogFormat("叠加层数触发buff");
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
                }
            }
        }
        else if (checkType == TarType.Oppsite)
        {
            //是对方的buff改变
            if (e.UID != ownerEntity.UID)
            {
                //改变的buff和监听的类型一样
                if (_tag == grouptag && _floor >= floor)
                {
                    Debug.LogFormat("叠加层数触发buff");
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
                }
            }
        }
    }
}
