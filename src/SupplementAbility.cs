/*
 * Takes a resource from the first opponent and gives the same amount to the caster. The
 * constructor reads the tag, rate and flat amount from factUseArgs after the base constructor has
 * run. When growth is enabled, calcFactUseArgs adds level growth to the rate and the amount. On
 * execute, the tag chooses whether the amount is based on current or maximum QiXue or ZhenQi, and
 * the amount is capped at what the opponent holds now.
 */
using System;

public class SupplementAbility : Ability
{
    SupplementTag _tag;

    int _per;

    int _num;
    public SupplementAbility(cfg.AbilitysDefine def, int lev = 1) : base(def, lev)
    {
        // Indices 0, 1 and 2 hold the tag, the rate and the flat amount, so factUseArgs needs at
        // least three values.
        _tag = (SupplementTag)factUseArgs[0];
        _per = factUseArgs[1];
        _num = factUseArgs[2];
    }

    protected override void calcFactUseArgs()
    {
        base.calcFactUseArgs();

        if (canGrow)
        {
            // Growth counts only levels above 1. With _growArgs[0] = 5 and lv = 3 the rate gains
            // 10, and at level 1 nothing is added.
            this.factUseArgs[1] += _growArgs[0] * (lv - 1);
            this.factUseArgs[2] += _growArgs[1] * (lv - 1);
        }
    }

    public override void Excute(BattleRuntimeData runData)
    {
        base.Excute(runData);

        // Only the first opponent is used, and an empty Opps list throws here.
        BattleEntity Oppers = runData.Opps[0];

        switch (_tag)
        {
            case SupplementTag.QiXue:

                // The amount is current QiXue scaled by ToPerMill(_per), plus _num, rounded by
                // Convert.ToInt32. If ToPerMill(100) is 0.1, QiXue 2000 and _num 50 give 250.
                int __qiXueNum = Convert.ToInt32(Oppers.GSSys.QiXue * Utils.ToPerMill(_per) + _num);
                if (Oppers.GSSys.QiXue >= __qiXueNum)//扣除对方气血
                {
                    Oppers.FightSys.TakeDamageQiXue(__qiXueNum);
                    runData.Sender.FightSys.TreatentQiXue(__qiXueNum);//补充自身气血
                }
                else
                {
                    // If the opponent holds less than the amount, the caster gains only what
                    // remains. Healing runs first because it reads QiXue before the damage lowers
                    // it.
                    runData.Sender.FightSys.TreatentQiXue(Oppers.GSSys.QiXue);//补充自身气血
                    Oppers.FightSys.TakeDamageQiXue(Oppers.GSSys.QiXue);//扣除对方气血
                }

                break;
            case SupplementTag.ZhenQi:
                int __zhenQiNum = Convert.ToInt32(Oppers.GSSys.ZhenQi * Utils.ToPerMill(_per) + _num);
                if (Oppers.GSSys.ZhenQi >= __zhenQiNum)//扣除对方真气
                {
                    Oppers.FightSys.TakeDamageZhenQi(__zhenQiNum);
                    runData.Sender.FightSys.TreatendZhenQi(__zhenQiNum);//补充自身真气
                }
                else
                {
                    runData.Sender.FightSys.TreatendZhenQi(Oppers.GSSys.ZhenQi);//补充自身真气
                    Oppers.FightSys.TakeDamageZhenQi(Oppers.GSSys.ZhenQi);//扣除对方真气
                }
                break;
            case SupplementTag.QiXueMax:

                // The Max cases scale on the opponent's maximum but still cap against the current
                // value.
                int __qiXueMaxNum = Convert.ToInt32(Oppers.GSSys.QiXueMax * Utils.ToPerMill(_per) + _num);
                if (Oppers.GSSys.QiXue >= __qiXueMaxNum)//扣除对方气血
                {
                    Oppers.FightSys.TakeDamageQiXue(__qiXueMaxNum);
                    runData.Sender.FightSys.TreatentQiXue(__qiXueMaxNum);//补充自身气血
                }
                else
                {
                    runData.Sender.FightSys.TreatentQiXue(Oppers.GSSys.QiXue);//补充自身气血
                    Oppers.FightSys.TakeDamageQiXue(Oppers.GSSys.QiXue);//扣除对方气血
                }
                break;
            case SupplementTag.ZhenQiMax:
                int __zhenQiMaxNum = Convert.ToInt32(Oppers.GSSys.ZhenQiMax * Utils.ToPerMill(_per) + _num);
                if (Oppers.GSSys.ZhenQi >= __zhenQiMaxNum)//扣除对方真气
                {
                    Oppers.FightSys.TakeDamageZhenQi(__zhenQiMaxNum);
                    runData.Sender.FightSys.TreatendZhenQi(__zhenQiMaxNum);//补充自身真气
                }
                else
                {
                    runData.Sender.FightSys.TreatendZhenQi(Oppers.GSSys.ZhenQi);//补充自身真气
                    Oppers.FightSys.TakeDamageZhenQi(Oppers.GSSys.ZhenQi);//扣除对方真气
                }
                break;
        }
    }
}
