/*
 * Applies fixed Num, Per and NumPer changes to one GestSys attribute of the owner while attached.
 * OnSet adds them to the current values and OffSet subtracts the same amounts. Each of the two
 * must run once, in that order, to leave the attribute where it started.
 */
using UnityEngine;

/// <summary>
/// 修改
/// </summary>
public class AttrAbility : Ability
{
    private PropTag _tag;
    private int _num;
    private int _numPer;
    private int _per;
    
    public AttrAbility(cfg.AbilitysDefine def, int lev = 1) : base(def,lev)
    {
        _tag = (PropTag) factUseArgs[0];
        _num = factUseArgs[1];
        _numPer = factUseArgs[2];
        _per = factUseArgs[3];
    }

    public override void OffSet(BattleEntity e)
    {
        if (ownerEntity != null)
        {
            int curPer = ownerEntity.GestSys.GetAttr(_tag, ValueType.Per);
            int curNum = ownerEntity.GestSys.GetAttr(_tag, ValueType.Num);
            int curNumPer = ownerEntity.GestSys.GetAttr(_tag, ValueType.NumPer);
            // Subtracting, rather than restoring saved values, keeps changes made by other
            // sources: Num 100 with _num 20 becomes 120 on OnSet, and if another source then adds
            // 5, OffSet leaves 105.
            ownerEntity.GestSys.SetAttr(_tag, ValueType.Num, curNum - _num);
            ownerEntity.GestSys.SetAttr(_tag, ValueType.Per, curPer - _per);
            ownerEntity.GestSys.SetAttr(_tag, ValueType.NumPer, curNumPer - _numPer);
        }
        base.OffSet(e);
    }

    public override void OnSet(BattleEntity e)
    {
        base.OnSet(e);
        Debug.LogFormat("被动属性[{0}]",ownerEntity.Name);
        int curPer = ownerEntity.GestSys.GetAttr(_tag, ValueType.Per);
        int curNum = ownerEntity.GestSys.GetAttr(_tag, ValueType.Num);
        int curNumPer = ownerEntity.GestSys.GetAttr(_tag, ValueType.NumPer);
        ownerEntity.GestSys.SetAttr(_tag, ValueType.Num, _num + curNum);
        ownerEntity.GestSys.SetAttr(_tag, ValueType.Per, _per + curPer);
        ownerEntity.GestSys.SetAttr(_tag, ValueType.NumPer, _numPer + curNumPer);
    }
}
