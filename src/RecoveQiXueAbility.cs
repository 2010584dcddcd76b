/*
 * Heals QiXue on the caster or the first opponent. The amount is scaled from either runData.Damage
 * or the target's QiXueMax, with the factor and flat part growing by level and copied once, in the
 * constructor.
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

public class RecoveQiXueAbility : Ability
{
    RecoveQiXueTag _tag;
    int _per;
    int _num;

    public RecoveQiXueAbility(cfg.AbilitysDefine def, int lev = 1) : base(def, lev)
    {
        _tag = (RecoveQiXueTag)factUseArgs[0];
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

        int recove = 0;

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

        // Hurt heals a share of the damage stored in runData: 400 Damage with a ratio of 0.25 and
        // _num of 10 heals 110. Recove heals a share of the target's own QiXueMax. Both heal at
        // least 1, and an unlisted tag heals 0 but is still recorded.
        switch (_tag)
        {
            case RecoveQiXueTag.Hurt:
                recove = Mathf.Max(1,Convert.ToInt32(runData.Damage * Utils.ToPerMill(_per) + _num));
                Debug.LogFormat(" damage={0} , _per = {1} , _num = {2} , sum = damage*per + num= {3}" ,runData.Damage ,Utils.ToPerMill(_per) , _num ,recove);
                break;
            case RecoveQiXueTag.Recove:
                int qxmax = target.GSSys.QiXueMax;
                recove = Mathf.Max(1,Convert.ToInt32(qxmax * Utils.ToPerMill(_per) + _num));
                Debug.LogFormat("damage=max(1,val)={0} , val={1}" , recove, Convert.ToInt32(qxmax * Utils.ToPerMill(_per) + _num));
                break;
        }

        target.FightSys.TreatentQiXue(recove,false);
        BattleRecordManager.GetInstance().Record(string.Format("{0}回复<color=#00FF00>{1}</color>气血",target.Name,recove));

    }
}
