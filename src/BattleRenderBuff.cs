/*
 * Carries a snapshot of one buff for the UI (icon, remaining and full cooldown, stack count, id,
 * name, description) and presents it as item-cell data from the fixed Icon_Buffs atlas, with no
 * frame, no text and scale 1.
 */
using UnityEngine;

/// <summary>
/// 战斗渲染Buff信息
/// </summary>
public class BattleRenderBuff : System.ICloneable ,  IItemCellData
{
    public string Icon;

    //剩余CD
    public int RemainCD;

    //CD
    public int CD;

    //当前层数
    public int Floor;

    public int BuffID;

    public string BuffDesc;

    public string BuffName;


    //UI Draw Data 
    public string SpriteAtlasName
    {
        get { return "Icon_Buffs"; }
    }

    public string SpriteName
    {
        get { return Icon; }
    }

    public string FrameName
    {
        get { return string.Empty; }
    }

    public float IconScale
    {
        get { return 1; }
    }

    public string Text
    {
        get { return string.Empty; }
    }

    public string Desc
    {
        get
        {
            return BuffDesc;
        }
    }

    public string Name
    {
        get
        {
            return BuffName;
        }
    }

    /// <summary>
    /// All fields are ints or strings, so this member-wise copy shares no mutable state with the
    /// source.
    /// </summary>
    public object Clone()
    {
        BattleRenderBuff it = new BattleRenderBuff();
        it.Icon = Icon;
        it.RemainCD = RemainCD;
        it.CD = CD;
        it.Floor = Floor;
        it.BuffID = BuffID;

        it.BuffDesc = BuffDesc;
        it.BuffName = BuffName;

        return it;
    }

}
