/*
 * While attached, adds num and per to the owner's ExtraSys Hurt2ZQ values and raises S_HurtToZQ by
 * 1; OffSet subtracts exactly the same amounts, so each OnSet must be paired with one OffSet.
 */
using UnityEngine;

public class HurtToZQAbility : Ability
{

    int _num; 
    int _per; 
    public HurtToZQAbility(cfg.AbilitysDefine def,int lev = 1) :base(def, lev)
    {
        this._num = _args [0]; 
        this._per  = _args [1]; 
    }
    public override void OffSet(BattleEntity  e)
    {
        // With no owner set, OffSet skips the undo and only lets the base detach.
        if (ownerEntity != null) {
            ownerEntity.GestSys.SubAttr (PropTag.S_HurtToZQ, ValueType.Num, 1); 
            ownerEntity.ExtraSys.Hurt2ZQPer -= this._per; 
            ownerEntity.ExtraSys.Hurt2ZQNum -= this._num;  
        }
        base.OffSet (e);
    }
    public override void OnSet(BattleEntity  e)
    {

        base.OnSet (e);
        ownerEntity.GestSys.AddAttr (PropTag.S_HurtToZQ,  ValueType.Num, 1);
        ownerEntity.ExtraSys.Hurt2ZQPer += this._per;
        ownerEntity.ExtraSys.Hurt2ZQNum += this._num;  
    }
    public override void Reset()
    {
        base.Reset ();
    }
}
