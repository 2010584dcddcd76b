/*
 * Keeps a battle entity's current QiXue, ZhenQi and HuDun (shield) pools and computes every combat
 * stat on demand from three sources: PropSys base attributes, BuffSys and ExtraSys. Flat stats go
 * through calcBattleValue, which scales the base by summed percent terms and adds flat bonuses.
 * Rate stats ("Per" properties) go through calcBattleValuePer, which sums Per values. Nothing is
 * cached, so each getter re-reads the three systems and reflects buffs applied since the last
 * read. BattleProcessPrepare must run before a battle to fill the pools. The pool setters clamp
 * their values and raise "RefreshHudSlider" so the HUD follows every change.
 */
using System;
using UnityEngine;

public class GSSystem : ECS.BaseSystem, IBattleProcess
{
    /// <summary>
    /// Both pools start at 0 until BattleProcessPrepare fills them. The public _huDun and _huDunMax
    /// fields below can be written directly, which skips the clamping and the HUD event done by the
    /// HuDun and HuDumMax setters.
    /// </summary>
    private int _qixue = 0;
    private int _zhenqi = 0;
    //护盾初始
    public int _huDun = 0;
    //护盾上限
    public int _huDunMax = 0;

    public GSSystem(ECS.Entity entity) : base(entity)
    {
    }

    /// <summary>
    /// Fills QiXue and ZhenQi to the maxima computed at this moment, so buffs and extras already
    /// present count toward the starting values. It writes the backing fields directly, so no
    /// slider refresh event fires here. The shield is reset to empty.
    /// </summary>
    public void BattleProcessPrepare()
    {
        _qixue = QiXueMax;
        _zhenqi = ZhenQiMax;
        _huDun = 0;
        _huDunMax = 0;
    }

    public void BattleProcessStart()
    {

    }

    public void BattleProcessPause()
    {

    }

    public void BattleProcessResume()
    {

    }

    public void BattleProcessEnd()
    {

    }

    /// <summary>
    /// Current QiXue. FightSystem subtracts damage and adds healing through this property.
    /// </summary>
    public int QiXue
    {
        get { return _qixue; }
        set
        {
            // QiXueMax is recomputed on every write. If a buff lowers the max, a stored value
            // above it stays until the next write clamps it.
            _qixue = Mathf.Clamp(value, 0, QiXueMax);

            // The event fires on every write, even when the clamped value did not change.
            sj.EventDispatcher.TriggerEvent<BattleEntity, RefreshHudSldTag>("RefreshHudSlider", AttachEntity as BattleEntity, RefreshHudSldTag.QiXue);
        }
    }

    public int ZhenQi
    {
        get { return _zhenqi; }
        set
        {
            // ZhenQi is clamped the same way, to 0..ZhenQiMax, with the max recomputed on each
            // write.
            _zhenqi = Mathf.Clamp(value, 0, ZhenQiMax);
            sj.EventDispatcher.TriggerEvent<BattleEntity, RefreshHudSldTag>("RefreshHudSlider", AttachEntity as BattleEntity, RefreshHudSldTag.ZhenQi);
        }
    }

    /// <summary>
    /// The shield's maximum follows its largest value since it last reached zero, so the slider
    /// shows HuDun against HuDumMax. Example: from 0/0, setting 300 gives 300/300, setting 120
    /// gives 120/300, and setting -5 gives 0/0.
    /// </summary>
    public int HuDun
    {
        get { return _huDun; }
        set
        {
            // Negative input is stored as 0, and the branch below then also zeroes the maximum.
            _huDun = Mathf.Max(value, 0);
            if (_huDun <= 0)
            {
               HuDumMax = 0;
            }
            else if (_huDun > HuDumMax)
            {
                // value equals _huDun here, because the branch is only reached when the clamped
                // value is positive.
                HuDumMax = value;
            }
            sj.EventDispatcher.TriggerEvent<BattleEntity, RefreshHudSldTag>("RefreshHudSlider", AttachEntity as BattleEntity, RefreshHudSldTag.HuDun);
        }
    }

    /// <summary>
    /// Only the HuDun setter and derived classes can change this maximum, and it never goes below
    /// 0.
    /// </summary>
    public int HuDumMax
    {
        get { return _huDunMax; }
        protected set
        {
            _huDunMax = Mathf.Max(0,value);
        }
    }

    /// <summary>
    /// Maxima and flat stats are recomputed on every read through calcBattleValue, so each access
    /// queries PropSys, BuffSys and ExtraSys anew.
    /// </summary>
    public int QiXueMax
    {
        get { return calcBattleValue(PropTag.QiXue); }
    }

    public int ZhenQiMax
    {
        get { return calcBattleValue(PropTag.ZhenQi); }
    }

    public int WaiGong
    {
        get { return calcBattleValue(PropTag.WaiGong); }
    }

    public int NeiGong
    {
        get { return calcBattleValue(PropTag.NeiGong); }
    }
    public int WaiFang
    {
        get { return calcBattleValue(PropTag.WaiFang); }
    }

    public int NeiFang
    {
        get { return calcBattleValue(PropTag.NeiFang); }
    }

    public int MingZhong
    {
        get { return calcBattleValue(PropTag.MingZhong); }
    }

    public int ShanBi
    {
        get { return calcBattleValue(PropTag.ShanBi); }
    }

    public int Baoji
    {
        get { return calcBattleValue(PropTag.BaoJi); }
    }

    public int KangBao
    {
        get { return calcBattleValue(PropTag.KangBao); }
    }

    public int BaoShang
    {
        get { return calcBattleValue(PropTag.BaoShang); }
    }

    public int RenXing
    {
        get { return calcBattleValue(PropTag.RenXing); }
    }

    public int WaiGongChuanJia
    {
        get { return calcBattleValue(PropTag.WaiGongChuanJia); }
    }

    public int NeiGongChuanJia
    {
        get { return calcBattleValue(PropTag.NeiGongChuanJia); }
    }

    /// <summary>
    /// Maps a weapon or move tag to its damage-bonus PropTag. Tags without a case, such as Nune,
    /// give 0.
    /// </summary>
    public int ZhaoShiAdd(ZhaoShiTag tag)
    {
        switch (tag)
        {
            case ZhaoShiTag.Dao:
                return calcBattleValue(PropTag.ZS_Dao_Add);
            case ZhaoShiTag.Jian:
                return calcBattleValue(PropTag.ZS_Jian_Add);
            case ZhaoShiTag.Quan:
                return calcBattleValue(PropTag.ZS_Quan_Add);
            case ZhaoShiTag.Tui:
                return calcBattleValue(PropTag.ZS_Tui_Add);
            case ZhaoShiTag.Zhang:
                return calcBattleValue(PropTag.ZS_Zhang_Add);
            case ZhaoShiTag.Zhi:
                return calcBattleValue(PropTag.ZS_Zhi_Add);
            case ZhaoShiTag.Gun:
                return calcBattleValue(PropTag.ZS_Gun_Add);
            case ZhaoShiTag.Qiang:
                return calcBattleValue(PropTag.ZS_Qiang_Add);
            case ZhaoShiTag.AnQi:
                return calcBattleValue(PropTag.ZS_AnQi_Add);
            default:
                return 0;
        }
    }

    /// <summary>
    /// Uses the same tag mapping as ZhaoShiAdd, but for the reduction PropTags.
    /// </summary>
    public int ZhaoShiSub(ZhaoShiTag tag)
    {
        switch (tag)
        {
            case ZhaoShiTag.Dao:
                return calcBattleValue(PropTag.ZS_Dao_Sub);
            case ZhaoShiTag.Jian:
                return calcBattleValue(PropTag.ZS_Jian_Sub);
            case ZhaoShiTag.Quan:
                return calcBattleValue(PropTag.ZS_Quan_Sub);
            case ZhaoShiTag.Tui:
                return calcBattleValue(PropTag.ZS_Tui_Sub);
            case ZhaoShiTag.Zhang:
                return calcBattleValue(PropTag.ZS_Zhang_Sub);
            case ZhaoShiTag.Zhi:
                return calcBattleValue(PropTag.ZS_Zhi_Sub);
            case ZhaoShiTag.Gun:
                return calcBattleValue(PropTag.ZS_Gun_Sub);
            case ZhaoShiTag.Qiang:
                return calcBattleValue(PropTag.ZS_Qiang_Sub);
            case ZhaoShiTag.AnQi:
                return calcBattleValue(PropTag.ZS_AnQi_Sub);
            default:
                return 0;
        }
    }

    public int WaiGongShangHaiAdd
    {
        get { return calcBattleValue(PropTag.ZS_WaiGongShangHai_Add); }
    }

    public int WaiGongShangHaiSub
    {
        get { return calcBattleValue(PropTag.ZS_WaiGongShangHai_Sub); }
    }

    public int NeiGongShangHaiAdd
    {
        get { return calcBattleValue(PropTag.ZS_NeiGongShangHai_Add); }
    }

    public int NeiGongShangHaiSub
    {
        get { return calcBattleValue(PropTag.ZS_NeiGongShangHai_Sub); }
    }

    public int GeDang
    {
        get { return calcBattleValue(PropTag.GeDang); }
    }

    public int HuaJin
    {
        get { return calcBattleValue(PropTag.HuaJin); }
    }

    public int ZhaoJia
    {
        get { return calcBattleValue(PropTag.ZhaoJia); }
    }
    /// <summary>
    /// Unlike the Add and Sub lookups, here Nune has its own case and reads ZS_All_Cost, a cost
    /// value that does not depend on the tag.
    /// </summary>
    public int ZhaoShiCostZhenQiValue(ZhaoShiTag tag)
    {
        switch (tag)
        {
            case ZhaoShiTag.Nune:
                return calcBattleValue(PropTag.ZS_All_Cost);
            case ZhaoShiTag.Dao:
                return calcBattleValue(PropTag.ZS_Dao_Cost);
            case ZhaoShiTag.Jian:
                return calcBattleValue(PropTag.ZS_Jian_Cost);
            case ZhaoShiTag.Quan:
                return calcBattleValue(PropTag.ZS_Quan_Cost);
            case ZhaoShiTag.Tui:
                return calcBattleValue(PropTag.ZS_Tui_Cost);
            case ZhaoShiTag.Zhang:
                return calcBattleValue(PropTag.ZS_Zhang_Cost);
            case ZhaoShiTag.Zhi:
                return calcBattleValue(PropTag.ZS_Zhi_Cost);
            case ZhaoShiTag.Gun:
                return calcBattleValue(PropTag.ZS_Gun_Cost);
            case ZhaoShiTag.Qiang:
                return calcBattleValue(PropTag.ZS_Qiang_Cost);
            case ZhaoShiTag.AnQi:
                return calcBattleValue(PropTag.ZS_AnQi_Cost);
            default:
                return 0;
        }
    }

    /// <summary>
    /// The Per properties sum ValueType.Per entries. They are kept apart from the Num/NumPer values
    /// read by the flat getters of the same PropTag.
    /// </summary>
    public int MingZhongPer
    {
        get { return calcBattleValuePer(PropTag.MingZhong); }
    }

    public int ShanBiPer
    {
        get { return calcBattleValuePer(PropTag.ShanBi); }
    }

    public int BaojiPer
    {
        get { return calcBattleValuePer(PropTag.BaoJi); }
    }

    public int KangBaoPer
    {
        get { return calcBattleValuePer(PropTag.KangBao); }
    }

    public int BaoShangPer
    {
        get { return calcBattleValuePer(PropTag.BaoShang); }
    }

    /// <summary>
    /// This property reads the RenXing tag's Per value.
    /// </summary>
    public int JianBaoShangPer
    {
        get { return calcBattleValuePer(PropTag.RenXing); }
    }

    /// <summary>
    /// Uses the same tag-to-PropTag mapping as ZhaoShiAdd, routed through the Per summation.
    /// Unmapped tags give 0.
    /// </summary>
    public int ZhaoShiAddPer(ZhaoShiTag tag)
    {
        switch (tag)
        {
            case ZhaoShiTag.Dao:
                return calcBattleValuePer(PropTag.ZS_Dao_Add);
            case ZhaoShiTag.Jian:
                return calcBattleValuePer(PropTag.ZS_Jian_Add);
            case ZhaoShiTag.Quan:
                return calcBattleValuePer(PropTag.ZS_Quan_Add);
            case ZhaoShiTag.Tui:
                return calcBattleValuePer(PropTag.ZS_Tui_Add);
            case ZhaoShiTag.Zhang:
                return calcBattleValuePer(PropTag.ZS_Zhang_Add);
            case ZhaoShiTag.Zhi:
                return calcBattleValuePer(PropTag.ZS_Zhi_Add);
            case ZhaoShiTag.Gun:
                return calcBattleValuePer(PropTag.ZS_Gun_Add);
            case ZhaoShiTag.Qiang:
                return calcBattleValuePer(PropTag.ZS_Qiang_Add);
            case ZhaoShiTag.AnQi:
                return calcBattleValuePer(PropTag.ZS_AnQi_Add);
            default:
                return 0;
        }
    }

    public int ZhaoShiSubPer(ZhaoShiTag tag)
    {
        switch (tag)
        {
            case ZhaoShiTag.Dao:
                return calcBattleValuePer(PropTag.ZS_Dao_Sub);
            case ZhaoShiTag.Jian:
                return calcBattleValuePer(PropTag.ZS_Jian_Sub);
            case ZhaoShiTag.Quan:
                return calcBattleValuePer(PropTag.ZS_Quan_Sub);
            case ZhaoShiTag.Tui:
                return calcBattleValuePer(PropTag.ZS_Tui_Sub);
            case ZhaoShiTag.Zhang:
                return calcBattleValuePer(PropTag.ZS_Zhang_Sub);
            case ZhaoShiTag.Zhi:
                return calcBattleValuePer(PropTag.ZS_Zhi_Sub);
            case ZhaoShiTag.Gun:
                return calcBattleValuePer(PropTag.ZS_Gun_Sub);
            case ZhaoShiTag.Qiang:
                return calcBattleValuePer(PropTag.ZS_Qiang_Sub);
            case ZhaoShiTag.AnQi:
                return calcBattleValuePer(PropTag.ZS_AnQi_Sub);
            default:
                return 0;
        }
    }

    public int WaiGongShangHaiAddPer
    {
        get { return calcBattleValuePer(PropTag.ZS_WaiGongShangHai_Add); }
    }

    public int WaiGongShangHaiSubPer
    {
        get { return calcBattleValuePer(PropTag.ZS_WaiGongShangHai_Sub); }
    }

    public int NeiGongShangHaiAddPer
    {
        get { return calcBattleValuePer(PropTag.ZS_NeiGongShangHai_Add); }
    }

    public int NeiGongShangHaiSubPer
    {
        get { return calcBattleValuePer(PropTag.ZS_NeiGongShangHai_Sub); }
    }

    public int FanJiPer
    {
        get { return calcBattleValuePer(PropTag.FanJi); }
    }

    public int KangFanJiPer
    {
        get { return calcBattleValuePer(PropTag.KangFanJi); }
    }

    public int FanJiShangHaiPer
    {
        get { return calcBattleValuePer(PropTag.FanJiShangHai); }
    }

    public int KangFanJiShangHaiPer
    {
        get { return calcBattleValuePer(PropTag.KangFanJiShangHai); }
    }

    public int FanShangPer
    {
        get { return calcBattleValuePer(PropTag.FanShang); }
    }

    public int KangFanShangPer
    {
        get { return calcBattleValuePer(PropTag.KangFanShang); }
    }

    public int FanShangShangHaiPer
    {
        get { return calcBattleValuePer(PropTag.FanShangShangHai); }
    }

    public int KangFanShangShangHaiPer
    {
        get { return calcBattleValuePer(PropTag.KangFanShangShangHai); }
    }

    public int XiXuePer
    {
        get { return calcBattleValuePer(PropTag.XiXue); }
    }

    public int GeDangPer
    {
        get { return calcBattleValuePer(PropTag.GeDang); }
    }

    public int HuaJinPer
    {
        get { return calcBattleValuePer(PropTag.HuaJin); }
    }

    public int ZhaoJiaPer
    {
        get { return calcBattleValuePer(PropTag.ZhaoJia); }
    }
    /// <summary>
    /// Uses the same mapping as ZhaoShiCostZhenQiValue, including Nune reading ZS_All_Cost, but
    /// sums Per values.
    /// </summary>
    public int ZhaoShiCostZhenQiPer(ZhaoShiTag tag)
    {
        switch (tag)
        {
            case ZhaoShiTag.Nune:
                return calcBattleValuePer(PropTag.ZS_All_Cost);
            case ZhaoShiTag.Dao:
                return calcBattleValuePer(PropTag.ZS_Dao_Cost);
            case ZhaoShiTag.Jian:
                return calcBattleValuePer(PropTag.ZS_Jian_Cost);
            case ZhaoShiTag.Quan:
                return calcBattleValuePer(PropTag.ZS_Quan_Cost);
            case ZhaoShiTag.Tui:
                return calcBattleValuePer(PropTag.ZS_Tui_Cost);
            case ZhaoShiTag.Zhang:
                return calcBattleValuePer(PropTag.ZS_Zhang_Cost);
            case ZhaoShiTag.Zhi:
                return calcBattleValuePer(PropTag.ZS_Zhi_Cost);
            case ZhaoShiTag.Gun:
                return calcBattleValuePer(PropTag.ZS_Gun_Cost);
            case ZhaoShiTag.Qiang:
                return calcBattleValuePer(PropTag.ZS_Qiang_Cost);
            case ZhaoShiTag.AnQi:
                return calcBattleValuePer(PropTag.ZS_AnQi_Cost);
            default:
                return 0;
        }
    }

    /// <summary>
    /// Gives access to the flat calculation for any PropTag, including ones without a named
    /// property here.
    /// </summary>
    public int QueryPropValue(PropTag tag)
    {
        return calcBattleValue(tag);
    }

    //计算万分比值：(baseVal*(1+baffPerVal))+buffVal
    private int calcBattleValue(PropTag tag)
    {
        // Reads PropSys only as ValueType.Num, so a base NumPer entry stored in PropSys does not
        // take part in this calculation. Only buff and extra percent terms scale the base.
        BattleEntity Actor = AttachEntity as BattleEntity;

        int baseVal = Actor.PropSys.GetAttr(tag, ValueType.Num);
        int buffVal = Actor.BuffSys.GetAttr(tag, ValueType.Num);
        int buffPerVal = Actor.BuffSys.GetAttr(tag, ValueType.NumPer);
        int extraVal = Actor.ExtraSys.GetAttr(tag, ValueType.Num);
        int extraPerVal = Actor.ExtraSys.GetAttr(tag, ValueType.NumPer);
        // The percent terms are added to 10000 before Utils.ToPerMill, so with no percent bonus
        // the factor is built from 10000 alone. If ToPerMill maps 10000 to 1.0, as the formula
        // comment above implies, then base 500 with buffPerVal 2000 and buffVal 30 gives
        // 500*1.2+30 = 630. The result is not clamped, so negative terms can make it zero or
        // below.
        int final = Convert.ToInt32(baseVal * Utils.ToPerMill(10000 + buffPerVal + extraPerVal) + buffVal + extraVal);

        return final;
    }

    //计算万分比值：baffPerVal
    private int calcBattleValuePer(PropTag tag)
    {
        // Rates are plain sums with no base scaling. For example, 1500 from props, 500 from buffs
        // and 0 from extras returns 2000.
        BattleEntity Actor = AttachEntity as BattleEntity;

        int baseVal = Actor.PropSys.GetAttr(tag, ValueType.Per);
        int buffPerVal = Actor.BuffSys.GetAttr(tag, ValueType.Per);
        int extraPerVal = Actor.ExtraSys.GetAttr(tag, ValueType.Per);
        int final = baseVal + buffPerVal + extraPerVal;
        // Every Per getter call writes this log line, so hot paths that read rates each hit
        // produce one line per read.
        BattleDebug.Debug.LogFormat("[battle]--[calcBattleValuePer]-[{0}]-[baseVal+buffPerVal+extraPerVal]: baseVal={1} , buffPerVal={2} , final={3},extraPerVal={4}", tag, baseVal, buffPerVal, final, extraPerVal);

        return final;
    }

}
