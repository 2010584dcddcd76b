/*
 * Holds battle-time modifiers that other systems read: a shield percentage, counters clamped at
 * zero, additive duration adjustments per buff group, cooldown percentages per weapon type,
 * per-gest flags for immediate use and sure critical hits, and per-formula property enhancements.
 * Enhance turns the stored rates into a bonus by reading property values from the entity's GSSys
 * and scaling each by Utils.ToPerMill. BattleProcessPrepare and BattleProcessEnd both reset the
 * same fields, except _buffGroupCDList, which only BattleProcessEnd clears.
 * OpenLoseBloodAddAttrFunc subscribes to the "RefreshHudSlider" event, and
 * CloseLoseBloodAddAttrFunc unsubscribes.
 */
using System.Collections.Generic;
using cfg;
using UnityEngine;
using sj;

public class ExtraSystem : PropSystem, IBattleProcess
{
    /// <summary>
    ///护盾系统 提供 当前护盾额外增加的百分比
    /// </summary>
    int _huDunPer;
    int _jiaSiPer;
    int _hurt2ZQPer;
    int _hurt2ZQNum;
    int _injuryOppPer;

    /// <summary>
    ///对于Buff组 Buff效果持续时间加速（cd = Base+(base*per+num)）
    /// </summary>
    Dictionary<BuffGroupFlag, Param2> _buffGroupCDList = new Dictionary<BuffGroupFlag, Param2>();

    /// <summary>
    /// 招式CD 加速百分比
    /// </summary>
    public int AllGestCDPer;
    public int DaoGestCDPer;
    public int JianGestCDPer;
    public int QuanGestCDPer;
    public int TuiGestCDPer;
    public int ZhangGestCDPer;
    public int ZhiGestCDPer;
    public int GunGestCDPer;
    public int QiangGestCDPer;
    public int AnQiGestCDPer;

    /// <summary>
    ///下一次招式是否立即释放
    /// </summary>
    Dictionary<ZhaoShiTag, bool> _gestImmediateFlagDic = new Dictionary<ZhaoShiTag, bool>();

	/// <summary>
	///这一次招式是否确保暴击(从暴击参数后处理出发)
	/// </summary>
	Dictionary<ZhaoShiTag, bool> _zhaoShiSurCritDic = new Dictionary<ZhaoShiTag, bool>();

    /// <summary>
    /// 外功公式增益
    /// </summary>
    Dictionary<PropTag, int> _enhanceWaiGongDic = new Dictionary<PropTag, int>();
	/// <summary>
	/// 内功公式增益
	/// </summary>
	Dictionary<PropTag, int> _enhanceNeiGongDic = new Dictionary<PropTag, int>();
	/// <summary>
	/// 伤害公式增益
	/// </summary>
	Dictionary<PropTag, int> _enhanceDmgDic = new Dictionary<PropTag, int>();



	public ExtraSystem(ECS.Entity entity) : base(entity)
    {

    }

    /// <summary>
    /// Each of these setters clamps negative input to 0, but the battle resets write the backing
    /// fields directly.
    /// </summary>
    public int HuDunPer
    {
        get { return _huDunPer; }
        set { _huDunPer = Mathf.Max(0, value); }
    }

    public int JiaSiPer
    {
        get { return _jiaSiPer; }
        set { _jiaSiPer = Mathf.Max(0, value); }
    }

    public int Hurt2ZQPer
    {
        get { return _hurt2ZQPer; }
        set { _hurt2ZQPer = Mathf.Max(0, value); }
    }

    public int Hurt2ZQNum
    {
        get { return _hurt2ZQNum; }
        set { _hurt2ZQNum = Mathf.Max(0, value); }
    }

    /// <summary>
    /// A group with no entry yields zero for both values, which means no adjustment.
    /// </summary>
    public void QueryBuffGroupCD(BuffGroupFlag flag, out int per, out int num)
    {
        if (_buffGroupCDList.ContainsKey(flag))
        {
            per = _buffGroupCDList[flag].Value1;
            num = _buffGroupCDList[flag].Value2;

        }
        else
        {
            per = 0;
            num = 0;
        }
    }
    /// <summary>
    /// Values accumulate additively. For example, two calls with (100, 50) give (200, 100). The
    /// copy is written back, so the change holds whether Param2 is a class or a struct.
    /// </summary>
    public void AddBuffGroupCD(BuffGroupFlag flag, int per, int num)
    {
        if (_buffGroupCDList.ContainsKey(flag))
        {
            Param2 p = _buffGroupCDList[flag];
            p.Value1 += per;
            p.Value2 += num;
            _buffGroupCDList[flag] = p;
        }
        else
        {
            _buffGroupCDList.Add(flag, new Param2(per, num));
        }
    }
    /// <summary>
    /// A group with no entry is ignored, and the subtraction is not clamped.
    /// </summary>
    public void SubBuffGroupCD(BuffGroupFlag flag, int per, int num)
    {
        if (_buffGroupCDList.ContainsKey(flag))
        {
            Param2 p = _buffGroupCDList[flag];
            p.Value1 -= per;
            p.Value2 -= num;
            _buffGroupCDList[flag] = p;
        }
    }
    public void SetNextGestImmediate(ZhaoShiTag tag, bool imm)
    {
        if (_gestImmediateFlagDic.ContainsKey(tag))
        {
            _gestImmediateFlagDic[tag] = imm;
        }
        else
        {
            _gestImmediateFlagDic.Add(tag, imm);
        }
    }
    /// <summary>
    /// A tag that was never set reads as false.
    /// </summary>
    public bool QueryNextGestImmediateFlag(ZhaoShiTag tag)
    {
        return (_gestImmediateFlagDic.ContainsKey(tag) && _gestImmediateFlagDic[tag]);
    }
    /// <summary>
    /// 打开掉血增益功能（洛炎71重击技能被动附加护盾）
    /// </summary>
    public void OpenLoseBloodAddAttrFunc()
    {
        // Closing first removes any earlier subscription, so the handler is not registered twice;
        // both calls also clear the attributes.
        this.CloseLoseBloodAddAttrFunc();
        this.ClearAttr(); //清除现有属性
        EventDispatcher.AddEventListener<BattleEntity, RefreshHudSldTag>("RefreshHudSlider", doLoseBloodAddAttrFunc);
    }
    /// <summary>
    /// 关闭掉血增益功能
    /// </summary>
    public void CloseLoseBloodAddAttrFunc()
    {
        this.ClearAttr(); //清除现有属性
        EventDispatcher.RemoveEventListener<BattleEntity, RefreshHudSldTag>("RefreshHudSlider", doLoseBloodAddAttrFunc);
    }
    /// <summary>
    /// 执行掉血执行函数 RefreshHudSliderTag.SliderValue掉血时触发
    /// </summary>
    private void doLoseBloodAddAttrFunc(BattleEntity e,RefreshHudSldTag tag)
    {
        if (tag == RefreshHudSldTag.SliderValue)
        {
            BattleEntity atker = this.AttachEntity as BattleEntity;
            if (atker.UID == e.UID)
            {
            }
        }    
    }

    public void SetZhaoShiSureCrit(ZhaoShiTag tag, bool sure)
    {
        if (_zhaoShiSurCritDic.ContainsKey(tag))
        {
            _zhaoShiSurCritDic[tag] = sure;
        }
        else
        {
            _zhaoShiSurCritDic.Add(tag, sure);
        }
    }

    /// <summary>
    /// A tag that was never set reads as false.
    /// </summary>
    public bool QuerZhaoShiSureCrit(ZhaoShiTag tag)
    {
        return _zhaoShiSurCritDic.ContainsKey(tag) && _zhaoShiSurCritDic[tag];
    }

    public void SetEnhanceProp(EnhanceTag eTag, PropTag pTag, int per)
    {
	    // Any EnhanceTag other than WaiGong or NeiGong maps to the damage dictionary. An existing
	    // rate is overwritten, not added to.
	    var dic = queryDic(eTag);
        if (dic.ContainsKey(pTag))
        {
            dic[pTag] = per;
        }
        else
        {
            dic.Add(pTag, per);
        }
    }

    public int Enhance( EnhanceTag etag,int baseValue)
    {
        var dic = queryDic(etag);
        BattleEntity be = this.AttachEntity as BattleEntity;
        int plusVal = 0;
        foreach (var x in dic)
        {
            // Each listed property's current value is scaled by its stored rate. For example, if
            // ToPerMill gives 0.1 for a rate, a property value of 250 adds 25. Convert.ToInt32
            // rounds to the nearest integer.
            int val = be.GSSys.QueryPropValue(x.Key);
            plusVal += System.Convert.ToInt32(val * Utils.ToPerMill(x.Value));
        }
        return baseValue + plusVal;
    }

    private Dictionary<PropTag,int> queryDic(EnhanceTag eTag)
    {
        if (eTag == EnhanceTag.WaiGong) return _enhanceWaiGongDic;
        if (eTag == EnhanceTag.NeiGong) return _enhanceNeiGongDic;
        return _enhanceDmgDic;
    }

    public void BattleProcessPrepare()
    {
        // The shield percentage goes back to 10000 while the other values return to 0;
        // _buffGroupCDList survives this reset.
        _huDunPer = 10000;
        _jiaSiPer = 0;
        _hurt2ZQNum = 0;
        _hurt2ZQPer = 0;

        //CD相关
        AllGestCDPer = 0;
        DaoGestCDPer = 0;
        JianGestCDPer = 0;
        QuanGestCDPer = 0;
        TuiGestCDPer = 0;
        ZhangGestCDPer = 0;
        ZhiGestCDPer = 0;
        GunGestCDPer = 0;
        QiangGestCDPer = 0;
        AnQiGestCDPer = 0;
        _gestImmediateFlagDic.Clear(); //清除立即释放
        _zhaoShiSurCritDic.Clear();  //清除确保暴击
        _enhanceDmgDic.Clear();      //清除伤害公式增益
        _enhanceNeiGongDic.Clear();  //清除内功公式增益
        _enhanceWaiGongDic.Clear();  //清除外功公式增益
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
        _huDunPer = 10000;
        _jiaSiPer = 0;
        _hurt2ZQNum = 0;
        _hurt2ZQPer = 0;

        //CD相关
        AllGestCDPer = 0;
        DaoGestCDPer = 0;
        JianGestCDPer = 0;
        QuanGestCDPer = 0;
        TuiGestCDPer = 0;
        ZhangGestCDPer = 0;
        ZhiGestCDPer = 0;
        GunGestCDPer = 0;
        QiangGestCDPer = 0;
        AnQiGestCDPer = 0;
        // Only the end-of-battle reset clears the buff group duration adjustments.
        _buffGroupCDList.Clear();
        _gestImmediateFlagDic.Clear(); //清除立即释放
        _zhaoShiSurCritDic.Clear(); //清除确保暴击
        _enhanceDmgDic.Clear();      //清除伤害公式增益
        _enhanceNeiGongDic.Clear();  //清除内功公式增益
        _enhanceWaiGongDic.Clear();  //清除外功公式增益
    }
}
