/*
 * Holds one gest slot's render state: icon, cooldowns, usability, category and level. Clone gives
 * each snapshot its own object, and ToString formats it for logs.
 */
using System;
using BattleDebug;

/// <summary>
/// 战斗渲染过程中的 技能数据
/// </summary>
public class BattleRenderGest : ICloneable
{  
	//技能图标
    public string Icon;
	//技能CD
    public int CD;
	//技能碎片时间
    public int RemainCD;
	//技能有可能是从other身上过来的，需要UID用于区分是否是同一个
    public int GestUID;
	//技能是否处于动修状态
    public bool Active;
	//技能是否能够使用
    public bool CanUse;
	//技能的招式类型
    public ZhaoShiTag ZhaoshiTag;
	//技能风兆类型
    public FengZhaoValue FengZhaoVal;
    //技能编号
    public int GestID;
    //技能当前等级
    public int CurLv;
    //技能当前阶段
    public int CurLayer;

    /// <summary>
    /// Copies each field by assignment. A field added to this class must also be added here, or
    /// clones will hold its default value.
    /// </summary>
    public object Clone()
    {
        BattleRenderGest ret = new BattleRenderGest();
        ret.Icon = Icon;
        ret.CD = CD;
        ret.RemainCD = RemainCD;
        ret.GestUID = GestUID;
        ret.GestID = GestID;
        ret.Active = Active;
        ret.CanUse = CanUse;
        ret.ZhaoshiTag = ZhaoshiTag;
        ret.FengZhaoVal = FengZhaoVal;
        ret.CurLayer = CurLayer;
        ret.CurLv = CurLv;
        return ret;
    }

    /// <summary>
    /// The log text leaves out FengZhaoVal, CurLv and CurLayer.
    /// </summary>
    public override string ToString()
    {
        return string.Format("[gestUID={0},cd={1},remaincd={2},canuse={3},active={4}],icon={5},zhaoshi={6},gestID={7}", 
                             GestUID,CD,RemainCD,CanUse,Active,Icon,ZhaoshiTag,GestID);
    }
}
