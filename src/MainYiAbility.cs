/*
 * Grants immunity to a buff group: OnSet ORs the group flag into the owner's S_MianYiBuff mask and
 * then removes any buffs of that group already present, and OffSet XORs the flag back out of the
 * mask.
 */
using UnityEngine;
using cfg;

public class MainYiAbility : Ability
{
	BuffGroupFlag groupFlag;

	public MainYiAbility(AbilitysDefine def,int lev = 1):base(def,lev)
	{
		this.groupFlag   = (BuffGroupFlag)_args[0]; 
	}
	public override void OffSet(BattleEntity  e)
	{
		if (ownerEntity != null) {
			int oldVal = ownerEntity.ExtraSys.GetAttr (PropTag.S_MianYiBuff, ValueType.Num); 
			ownerEntity.ExtraSys.SetAttr (PropTag.S_MianYiBuff, ValueType.Num, oldVal ^ (int)this.groupFlag); 
		}
		base.OffSet (e);
	}
	public override void OnSet(BattleEntity  e)
	{
		base.OnSet (e);
		int oldVal = ownerEntity.ExtraSys.GetAttr (PropTag.S_MianYiBuff, ValueType.Num); 
		ownerEntity.ExtraSys.SetAttr (PropTag.S_MianYiBuff, ValueType.Num, oldVal | (int)this.groupFlag); 
		ownerEntity.BuffSys.RemoveBuffGroup (this.groupFlag); 
	}
}
