/*
 * Resolves one damage hit against a battle entity's QiXue. It picks the target, rolls instant
 * death, and builds a base amount from one of ten formulas chosen by _tag. That amount then passes
 * through invincibility, freeze, damage enhancement, inner or outer mitigation, crit, a
 * block-style reduction, shield and the QiXue-to-ZhenQi conversion before it is applied. After the
 * hit it raises attack and crit events, heals the caster by lifesteal, and may hurt the caster
 * back with counter and reflect damage. Each early return ends the whole hit. The Damage and
 * AtkDamage values written to runData are what the Hurt and Extend tags of the recover and ZhenQi
 * abilities read.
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
using BattleDebug;

/// <summary>
/// The configured args are a formula tag, a factor passed through Utils.ToPerMill, and a flat
/// amount; the last two grow with level.
/// </summary>
public class HurtQiXueAbility : Ability
{
    /// <summary>
    /// _tag, _per and _num are copied from factUseArgs once, in the constructor, so a later change
    /// to factUseArgs does not reach them.
    /// </summary>
    HurtQiXueTag _tag;
    int _per;
    int _num;

    public HurtQiXueAbility(cfg.AbilitysDefine def, int lev = 1) : base(def, lev)
    {
        _tag = (HurtQiXueTag)factUseArgs[0];
        _per = factUseArgs[1];
        _num = factUseArgs[2];
    }

    /// <summary>
    /// Adds level growth to the base args: each level above 1 adds _growArgs[0] to the factor and
    /// _growArgs[1] to the flat amount. For example, lv 4 with _growArgs[0] = 15 adds 45, and at lv
    /// 1 nothing changes.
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

    /// <summary>
    /// Runs once per hit and returns early on a bad target type, instant death, invincibility,
    /// freeze immunity or a hit fully absorbed by a shield.
    /// </summary>
    public override void Excute(BattleRuntimeData runData)
    {
        base.Excute(runData);

        int damage = 0;

        BattleEntity target = null;

        // Self hits the caster and Oppsite hits only the first entry of runData.Opps; any other
        // target type logs an error and deals nothing.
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
            BattleDebug.Debug.LogErrorFormat("[{0}] Valid tarType", GetType().Name);
            return;
        }

        // Instant death is rolled from the skill's ImmDeadPer before any formula and before the
        // S_WuDi check below, so the invincibility check never runs for this branch.
        if(Utils.CheckPerMillByNum(runData.CurSkill.SK.Data.ImmDeadPer))
        {
            BattleDebug.Debug.Log("immediatly dead :" + target.Name);
            // A target with the S_JiaSi attribute gets a second roll on JiaSiPer; on success the
            // JiaSi buff is removed and the whole hit is cancelled with no damage at all.
            if(target.BuffSys.GetAttr(PropTag.S_JiaSi) > 0 && Utils.CheckPerMillByNum(target.ExtraSys.JiaSiPer))
            {
                BattleDebug.Debug.Log("trigger jia si buff :" + target.Name);
                target.BuffSys.RemoveBuffWithBuffTag(BuffTag.JiaSi);
                return;
            }

            // Otherwise the damage equals the target's current QiXue, emptying it exactly, and
            // Damage and AtkDamage carry that killing amount.
            runData.Damage = target.GSSys.QiXue;
            runData.AtkDamage = target.GSSys.QiXue;
            target.FightSys.TakeDamageQiXue(target.GSSys.QiXue);
            BattleRecordManager.GetInstance().Record(string.Format("{0}<color=#F25CE8FF>即死</color>.", target.Name));
            return;
        }

        // Each case computes base * ToPerMill(_per) + _num, floored at 1, and Convert.ToInt32
        // rounds to nearest with ties to even rather than truncating. For example, if
        // ToPerMill(_per) gives 0.1 and _num is 20, TarQXLosed on a target at 600 of 1000 QiXue
        // gives (1000 - 600) * 0.1 + 20 = 60. A tag not listed leaves damage at 0.
        switch (_tag)
        {
            case HurtQiXueTag.TarQXMax:
                int qxmax = target.GSSys.QiXueMax;
                damage = Mathf.Max(1,Convert.ToInt32(qxmax * Utils.ToPerMill(_per) + _num));
                BattleDebug.Debug.LogFormat("damage = {0} , qxmax={1}" , damage , qxmax);
                break;
            // The Losed variants scale max minus current, so against a full pool only _num
            // remains, still floored at 1.
            case HurtQiXueTag.TarQXLosed:
                int qxmax2 = target.GSSys.QiXueMax;
                int qxcur = target.GSSys.QiXue;
                damage = Mathf.Max(1,Convert.ToInt32((qxmax2 - qxcur) * Utils.ToPerMill(_per) + _num));
                BattleDebug.Debug.LogFormat("damage = {0} , qxmax={1} ， curqx={2}", damage, qxmax2,qxcur);
                break;
            case HurtQiXueTag.TarZQMax:
                int zqmax = target.GSSys.ZhenQiMax;
                damage = Mathf.Max(1, Convert.ToInt32(zqmax * Utils.ToPerMill(_per) + _num));
                BattleDebug.Debug.LogFormat("damage = {0} , zqmax={1}", damage, zqmax);
                break;
            case HurtQiXueTag.TarZQLosed:
                int zqmax1 = target.GSSys.ZhenQiMax;
                int zq = target.GSSys.ZhenQi;
                damage = Mathf.Max(1, Convert.ToInt32((zqmax1 - zq) * Utils.ToPerMill(_per) + _num));
                BattleDebug.Debug.LogFormat("damage = {0} , zqmax={1},curzq={2}", damage, zqmax1,zq);
                break;
            // The Self cases scale from the caster's own pools, while the hit still lands on
            // target.
            case HurtQiXueTag.SelfQXMax:
                int qxmax3 = runData.Sender.GSSys.QiXueMax;
                damage = Mathf.Max(1, Convert.ToInt32(qxmax3 * Utils.ToPerMill(_per) + _num));
                BattleDebug.Debug.LogFormat("damage = {0} , qxmax={1}", damage, qxmax3);
                break;
            case HurtQiXueTag.SelfQXLosed:
                int qxmax4 = runData.Sender.GSSys.QiXueMax;
                int qxcur1 = runData.Sender.GSSys.QiXue;
                damage = Mathf.Max(1, Convert.ToInt32((qxmax4 - qxcur1) * Utils.ToPerMill(_per) + _num));
                BattleDebug.Debug.LogFormat("damage = {0} , qxmax={1},curqx={2}", damage, qxmax4,qxcur1);
                break;
            case HurtQiXueTag.SelfZQMax:
                int zqmax2 = runData.Sender.GSSys.ZhenQiMax;
                damage = Mathf.Max(1, Convert.ToInt32(zqmax2 * Utils.ToPerMill(_per) + _num));
                BattleDebug.Debug.LogFormat("damage = {0} , zqmax={1}", damage, zqmax2);
                break;
            case HurtQiXueTag.SelfZQLosed:
                int zqmax5 = runData.Sender.GSSys.ZhenQiMax;
                int zq2 = runData.Sender.GSSys.ZhenQi;
                damage = Mathf.Max(1, Convert.ToInt32((zqmax5 - zq2) * Utils.ToPerMill(_per) + _num));
                BattleDebug.Debug.LogFormat("damage = {0} , zqmax={1},curzq={2}", damage, zqmax5,zq2);
                break;
            // The two Normal tags scale from the caster's attack stat, then pass the floored value
            // through the caster's WaiGong or NeiGong enhancement. Only these two tags get the
            // mitigation formulas further down.
            case HurtQiXueTag.NormalWaiGong:
                int wg = runData.Sender.GSSys.WaiGong;
                var baseVal =  Mathf.Max(1,Convert.ToInt32(wg*Utils.ToPerMill(_per) + _num));
                damage = runData.Sender.ExtraSys.Enhance(EnhanceTag.WaiGong,baseVal);
                BattleDebug.Debug.LogFormat("damage = {0} , wg={1} , baseVal={2}", damage, wg,baseVal);
                break;
            case HurtQiXueTag.NormalNeiGong:
                int ng = runData.Sender.GSSys.NeiGong;
                var baseVal2 =  Mathf.Max(1,Convert.ToInt32(ng*Utils.ToPerMill(_per) + _num));
                damage = runData.Sender.ExtraSys.Enhance(EnhanceTag.NeiGong,baseVal2);
                 BattleDebug.Debug.LogFormat("damage = {0} , ng={1} , baseVal={2}", damage, ng,baseVal2);
                break;  
        }

        // Invincibility is checked after the amount is built, so the computed damage is thrown
        // away; only an immune tip is shown and recorded.
        if(target.BuffSys.GetAttr(PropTag.S_WuDi) > 0)
        {
            BattleDebug.Debug.Log("目标无敌 免疫");
            var hudInfo = new HudInfo(HUDType.StatusTip, string.Empty);
            hudInfo.HudStatePic = GameDef.HudPic_Mianyi;
            EventDispatcher.TriggerEvent(EventDefine.ShowHud, target, hudInfo);
            BattleRecordManager.GetInstance().Record(string.Format("{0}<color=#F25CE8FF>无敌免疫</color>.",target.Name));
            return;
        }

        // Freeze blocks outer-attack hits entirely but doubles inner-attack hits; every other tag
        // ignores freeze.
        if(_tag == HurtQiXueTag.NormalWaiGong && target.BuffSys.GetAttr(PropTag.S_BingDong) > 0)
        {
            BattleDebug.Debug.Log("目标冰冻状态 免疫外攻伤害");
            BattleRecordManager.GetInstance().Record(string.Format("{0}<color=#F25CE8FF>冰冻</color>状态外攻伤害免疫.",target.Name));
            return;
        }

        if(_tag == HurtQiXueTag.NormalNeiGong && target.BuffSys.GetAttr(PropTag.S_BingDong) > 0)
        {
            BattleDebug.Debug.Log("目标冰冻状态 内攻伤害加倍");
            BattleRecordManager.GetInstance().Record(string.Format("{0}<color=#F25CE8FF>冰冻</color>状态内攻伤害加倍.", target.Name));
            damage *= 2;
        }

        // The generic damage enhancement applies to every tag. AtkDamage keeps this value from
        // before mitigation, crit, block and shield.
        damage = runData.Sender.ExtraSys.Enhance(EnhanceTag.Damage, damage);
        runData.AtkDamage = damage;

        // Inner-attack damage combines the caster's move-type and inner damage bonuses with the
        // target's move-type and inner reductions. It also applies the rate from
        // calcNeiShangHuoMianPer, which is fed both sides' NeiFang, the skill's IgnoreHuJiaPer,
        // and the caster's NeiGongChuanJia and level.
        if(_tag == HurtQiXueTag.NormalNeiGong)
        {
            damage = BattleManager.FinalNeiGongShangHai(damage,
                runData.Sender.GSSys.ZhaoShiAddPer(runData.CurSkill.SK.ZhaoshiTag),
                runData.Sender.GSSys.ZhaoShiAdd(runData.CurSkill.SK.ZhaoshiTag), runData.Sender.GSSys.NeiGongShangHaiAddPer, runData.Sender.GSSys.NeiGongShangHaiAdd,
                target.GSSys.ZhaoShiSubPer(runData.CurSkill.SK.ZhaoshiTag),
                target.GSSys.ZhaoShiSub(runData.CurSkill.SK.ZhaoshiTag), target.GSSys.NeiGongShangHaiSubPer, target.GSSys.NeiGongShangHaiSub, BattleManager.calcNeiShangHuoMianPer(runData.Sender.GSSys.NeiFang, runData.CurSkill.SK.Data.IgnoreHuJiaPer, runData.Sender.GSSys.NeiGongChuanJia, runData.Sender.Lv , target.GSSys.NeiFang));
        }

        // Outer-attack counterpart of the step above, built from the WaiGong and WaiFang stats.
        if(_tag == HurtQiXueTag.NormalWaiGong)
        {
            damage = BattleManager.FinalWaiGongShangHai(damage,
                runData.Sender.GSSys.ZhaoShiAddPer(runData.CurSkill.SK.ZhaoshiTag),
                runData.Sender.GSSys.ZhaoShiAdd(runData.CurSkill.SK.ZhaoshiTag),
                runData.Sender.GSSys.WaiGongShangHaiAddPer, runData.Sender.GSSys.WaiGongShangHaiAdd,
                target.GSSys.ZhaoShiSubPer(runData.CurSkill.SK.ZhaoshiTag),
                target.GSSys.ZhaoShiSub(runData.CurSkill.SK.ZhaoshiTag), target.GSSys.WaiGongShangHaiSubPer, target.GSSys.WaiGongShangHaiSub, BattleManager.calcWaiShangHuoMianPer(runData.Sender.GSSys.WaiFang, runData.CurSkill.SK.Data.IgnoreHuJiaPer, runData.Sender.GSSys.WaiGongChuanJia, runData.Sender.Lv,target.GSSys.WaiFang));
        }

        bool isBaoji = false;

        // A crit is forced by the skill or by the caster's per-move sure crit, otherwise rolled
        // from crit against KangBao. Because of short-circuiting, CheckBaoji is not called at all
        // when a crit is forced.
        if(runData.CurSkill.SK.SureBaoJi() ||
        runData.Sender.ExtraSys.QuerZhaoShiSureCrit(runData.CurSkill.SK.ZhaoshiTag) ||
            BattleManager.CheckBaoji(runData.Sender.GSSys.Baoji, runData.Sender.GSSys.BaojiPer, target.GSSys.KangBao, target.GSSys.KangBaoPer))
        {
            isBaoji = true;
            // The multiplier comes from the caster's BaoShang values against the target's RenXing
            // and JianBaoShangPer; for example, a multiplier of 1.5 turns 200 into 300.
            var per = BattleManager.FinalBaoShangPer(runData.Sender.GSSys.BaoShang, runData.Sender.GSSys.BaoShangPer, target.GSSys.RenXing, target.GSSys.JianBaoShangPer);
            damage = Convert.ToInt32(damage * per);
            BattleDebug.Debug.LogFormat("计算暴击 baoji damage = {0}" , damage);
        }

        // IsCrit is written even when false, so a value left in runData from an earlier hit is
        // overwritten.
        runData.IsCrit = isBaoji;

        // The move type picks the defensive roll: GeDang for Jian, Quan and Zhi; HuaJin for Zhang,
        // Qiang and AnQi; ZhaoJia for Dao, Tui and Gun. Any other move type gets none. A success
        // keeps 30% of the damage, so 300 becomes 90.
        switch (runData.CurSkill.SK.ZhaoshiTag)
        {
            case ZhaoShiTag.Jian:
            case ZhaoShiTag.Quan:
            case ZhaoShiTag.Zhi:
            if(Utils.CheckPerMill(BattleManager.FinalGeDangPer(target.GSSys.GeDang,target.GSSys.GeDangPer)))
            {
                var temp = Convert.ToInt32(damage * 0.3f);
                BattleDebug.Debug.LogFormat("触发格挡,伤害减免70% , old_damgae={0} new_damage={1}",damage,temp);
                damage = temp;
                BattleRecordManager.GetInstance().Record(string.Format("{0}触发<color=#F25CE8FF>格挡</color>.", target.Name));
                var hudInfo = new HudInfo(HUDType.StatusTip, string.Empty);
                hudInfo.HudStatePic = GameDef.HudPic_GeDang;
                EventDispatcher.TriggerEvent(EventDefine.ShowHud, target, hudInfo);
                EventDispatcher.TriggerEvent(EventDefine.GeDangEvt, runData.Sender, target);
            }
            break;
            case ZhaoShiTag.Zhang:
            case ZhaoShiTag.Qiang:
            case ZhaoShiTag.AnQi:
            if(Utils.CheckPerMill(BattleManager.FinalHuaJinPer(target.GSSys.HuaJin,target.GSSys.HuaJinPer)))
            {
                var temp = Convert.ToInt32(damage * 0.3f);
                BattleDebug.Debug.LogFormat("触发化劲,伤害减免70% , old_damgae={0} new_damage={1}",damage,temp);
                BattleRecordManager.GetInstance().Record(string.Format("{0}触发<color=#F25CE8FF>化劲</color>.", target.Name));
                damage = temp;
                var hudInfo = new HudInfo(HUDType.StatusTip, string.Empty);
                hudInfo.HudStatePic = GameDef.HudPic_HuaJing;
                EventDispatcher.TriggerEvent(EventDefine.ShowHud, target, hudInfo);
                EventDispatcher.TriggerEvent(EventDefine.HuaJinEvt, runData.Sender, target);
            }
            break;
            case ZhaoShiTag.Dao:
            case ZhaoShiTag.Tui:
            case ZhaoShiTag.Gun:
            if(Utils.CheckPerMill(BattleManager.FinalZhaoJiaPer(target.GSSys.ZhaoJia,target.GSSys.ZhaoJiaPer)))
            {
                var temp = Convert.ToInt32(damage * 0.3f);
                BattleDebug.Debug.LogFormat("触发招架,伤害减免70% , old_damgae={0} new_damage={1}",damage,temp);
                BattleRecordManager.GetInstance().Record(string.Format("{0}触发<color=#F25CE8FF>招架</color>.", target.Name));
                damage = temp;
                var hudInfo = new HudInfo(HUDType.StatusTip, string.Empty);
                hudInfo.HudStatePic = GameDef.HudPic_ZhaoJia;
                EventDispatcher.TriggerEvent(EventDefine.ShowHud, target, hudInfo);
                EventDispatcher.TriggerEvent(EventDefine.ZhaoJiaEvt, runData.Sender, target);
            } 
            break;
            default:break;
        }

        // The shield step is skipped when the skill sets SkipHuDun. damage / ToPerMill(hudunPer)
        // is the hit's shield cost, so with a ratio of 0.5, 300 damage costs 600 shield.
        if(!runData.CurSkill.SK.Data.SkipHuDun && target.GSSys.HuDun > 0)
        {
            var hudun = target.GSSys.HuDun;
            var hudunPer = target.ExtraSys.HuDunPer;
            var dval = Convert.ToInt32(damage / Utils.ToPerMill(hudunPer));
            BattleDebug.Debug.LogFormat("计算护盾 hudun={0} , hudunper={1} , dval={2}  ， damage ={3}", hudun, hudunPer, dval,damage);
            // A cost above the shield breaks it and converts the excess back to damage: a cost of
            // 600 against 400 shield leaves (600 - 400) * 0.5 = 100.
            if(dval > hudun)
            {
                target.GSSys.HuDun = 0;
                //播放护盾破碎特效

                BattleDebug.Debug.Log("/事件：护盾破碎");
                EventDispatcher.TriggerEvent(EventDefine.TriggerHuDunBreak,target);


                damage = Convert.ToInt32((dval - hudun) * Utils.ToPerMill(hudunPer));
            }
            else
            {
                // Fully absorbed: the shield drops by the cost (800 becomes 200), and Damage and
                // AtkDamage report that cost. The return skips QiXue damage, the attack and crit
                // events, lifesteal, counter and reflect.
                BattleDebug.Debug.Log("伤害由护盾全部吸收");
                damage = 0;  
                target.GSSys.HuDun = target.GSSys.HuDun - dval;
                runData.Damage = dval;
                runData.AtkDamage = dval;
                //显示伤害
                var damageText = string.Format("-{0}",dval);
                var hudInfo = new HudInfo(HUDType.Hurt,damageText,VFXPos.Head);
                hudInfo.DmgType = isBaoji ? DmgTextType.Crit : DmgTextType.Normal;
                EventDispatcher.TriggerEvent(EventDefine.ShowHud,target,hudInfo);
                if(isBaoji)
                {
                var hudInfo1 = new HudInfo(HUDType.StatusTip, string.Empty);
                hudInfo1.HudStatePic = GameDef.HudPic_Baoji;
                EventDispatcher.TriggerEvent(EventDefine.ShowHud, target, hudInfo1);
                }
                return; 
            }
        }

        // The conversion is active through either a buff or a gest attribute. The share is damage
        // * ToPerMill(per) + num, capped at damage. QiXue then takes damage minus the smaller of
        // that share and the current ZhenQi.
        if(target.BuffSys.GetAttr(PropTag.S_HurtToZQ) > 0 || target.GestSys.GetAttr(PropTag.S_HurtToZQ) > 0)
        {
            var per = target.ExtraSys.Hurt2ZQPer;
            var num = target.ExtraSys.Hurt2ZQNum;
            var dval = Mathf.Min(damage, Convert.ToInt32(damage * Utils.ToPerMill(per)) + num);
            var zq = target.GSSys.ZhenQi; 
            // For example, damage 500 with ratio 0.4 and num 20 gives a share of 220. With 100
            // ZhenQi, ZhenQi drops to 0 and 400 remains; with 300 ZhenQi, 80 is kept and 280
            // remains.
            if(dval >= zq)
            {
                target.GSSys.ZhenQi =  0;
                damage -= zq;
            }
            else
            {
                target.GSSys.ZhenQi = zq - dval;
                damage -= dval;
            }
        }

        // Damage now holds the QiXue actually dealt after every reduction, while AtkDamage still
        // holds the pre-mitigation value.
        runData.Damage = damage;
        target.FightSys.TakeDamageQiXue(damage,isBaoji);
        BattleRecordManager.GetInstance().Record(string.Format("{0}受到<color=#FF0000>{1}</color>伤害.",target.Name,damage));

        BattleDebug.Debug.Log("/事件:攻击事件");
        // The attack and attack-info events fire only for hits that reach this point, and attack
        // info carries the final damage.
        EventDispatcher.TriggerEvent(EventDefine.AttackEvt,runData.Sender,target);

        BattleDebug.Debug.Log("/事件:攻击信息事件)");
        EventDispatcher.TriggerEvent(EventDefine.AttackInfoEvt,runData.Sender,target,damage);

        if(isBaoji)
        {
            BattleDebug.Debug.Log("/事件:暴击事件");
            EventDispatcher.TriggerEvent(EventDefine.CritEvt,runData.Sender,target);
        }

        // Lifesteal applies the caster's XiXuePer to the final damage; a result of 0 heals
        // nothing.
        var xixue = Convert.ToInt32(Utils.ToPerMill(runData.Sender.GSSys.XiXuePer) * damage);
        if(xixue > 0)
        {
            BattleDebug.Debug.LogFormat("{0}吸血:{1}" , runData.Sender.Name,xixue);
            runData.Sender.FightSys.TreatentQiXue(xixue);
        }

        // Counter and reflect are rolled independently, so both can hit the caster on one attack.
        // Counter scales from the target's WaiGong, not from the damage taken.
        if(BattleManager.CheckFanJi(target.GSSys.FanJiPer , runData.Sender.GSSys.KangFanJiPer))
        {
            var ftPer = BattleManager.finalFanJiShangHaiPer(target.GSSys.FanJiShangHaiPer , runData.Sender.GSSys.KangFanJiShangHaiPer);
            var ftDamage = Convert.ToInt32(target.GSSys.WaiGong * ftPer);
            runData.Sender.FightSys.TakeDamageQiXue(ftDamage);
            
            var hudInfo2 = new HudInfo(HUDType.StatusTip, string.Empty);
            hudInfo2.HudStatePic = GameDef.HudPic_Fanji;
            EventDispatcher.TriggerEvent(EventDefine.ShowHud, target, hudInfo2);

            BattleDebug.Debug.LogFormat("被攻击方反击: [dam=wg * per] dam={0} , wg={1}, per={2} [{3}]",
            ftDamage , target.GSSys.WaiGong , ftPer , runData.Sender.Name);

            BattleRecordManager.GetInstance().Record(string.Format("{0}受到<color=#FF0000>{1}</color>反击伤害.", runData.Sender.Name, ftDamage));
        }

        // Reflect scales from the final damage: 400 damage with a 0.25 rate returns 100 to the
        // caster.
        if(BattleManager.CheckFanShang(target.GSSys.FanShangPer , runData.Sender.GSSys.KangFanShangPer))
        {
            var ftPer = BattleManager.finalFanShangShangHaiPer(target.GSSys.FanShangShangHaiPer , runData.Sender.GSSys.KangFanShangShangHaiPer);
            var ftDamage = Convert.ToInt32(damage*ftPer);
            runData.Sender.FightSys.TakeDamageQiXue(ftDamage);
            
            var hudInfo2 = new HudInfo(HUDType.StatusTip, string.Empty);
            hudInfo2.HudStatePic = GameDef.HudPic_Fantan;
            EventDispatcher.TriggerEvent(EventDefine.ShowHud, target, hudInfo2);

            BattleDebug.Debug.LogFormat("被攻击方反伤: dam=[atk * per] dam={0} , atk={1} , per={2} [{3}]",
            ftDamage , damage , ftPer , runData.Sender.Name);

            BattleRecordManager.GetInstance().Record(string.Format("{0}受到<color=#FF0000>{1}</color>反伤伤害.", runData.Sender.Name, ftDamage));
        }
    }
}
