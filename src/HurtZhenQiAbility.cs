/*
 * Drains ZhenQi from the caster or the first opponent by an amount scaled from either the target's
 * ZhenQiMax or the damage stored in runData. The factor and flat part grow by level and are copied
 * once, in the constructor.
 */
using DG.Tweening;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using psc;
using sj;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class HurtZhenQiAbility : Ability
{
    HurtZhenQiTag _tag;
    int _per;
    int _num;

    public HurtZhenQiAbility(cfg.AbilitysDefine def, int lev = 1) : base(def, lev)
    {
        _tag = (HurtZhenQiTag)factUseArgs[0];
        _per = factUseArgs[1];
        _num = factUseArgs[2];
    }

    /// <summary>
    /// Each level above 1 adds _growArgs[0] to the factor and _growArgs[1] to the flat part.
    /// </summary>
    protected override void calcFactUseArgs()
    {
        base.calcFactUseArgs();
        if (canGrow)
        {
            factUseArgs[1] += _growArgs[0] * (lv - 1);
            factUseArgs[2] += _growArgs[1] * (lv - 1);
        }
    }

    public override void Excute(BattleRuntimeData runData)
    {
        base.Excute(runData);

        int damage = 0;

        BattleEntity target = null;

        if(targetType == TarType.Self)
        {
            target = runData.Sender;
        }
        else if(targetType == TarType.Oppsite)
        {
            target = runData.Opps[0];
        }
        else
        {
            Debug.LogErrorFormat("[{0}] Valid tarType", GetType().Name);
            return;
        }

        // Normal scales ZhenQiMax, while Extend scales runData.Damage, the value HurtQiXueAbility
        // writes for a hit. Both are floored at 1, so a Damage of 0 still drains 1. An unlisted
        // tag drains 0 but is still recorded.
        switch (_tag)
        {
            case HurtZhenQiTag.Normal:
                int zqmax = target.GSSys.ZhenQiMax;
                damage = Mathf.Max(1,Convert.ToInt32(zqmax * Utils.ToPerMill(_per) + _num));
                Debug.LogFormat("damage = max(1,val) = {0} , val = {1}" , damage , Convert.ToInt32(zqmax * Utils.ToPerMill(_per) + _num));
                break;
            case HurtZhenQiTag.Extend:
                damage = Mathf.Max(1,Convert.ToInt32(runData.Damage * Utils.ToPerMill(_per) + _num));
                Debug.LogFormat("damage = max(1,val) = {0} , val = {1}" , damage , Convert.ToInt32(runData.Damage * Utils.ToPerMill(_per) + _num));
                break;
        }
        target.FightSys.TakeDamageZhenQi(damage);
        BattleRecordManager.GetInstance().Record(string.Format("{0}损失<color=#FF0000>{1}</color>真气.",target.Name,damage));
    }
}
