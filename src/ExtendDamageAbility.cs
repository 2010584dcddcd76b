/*
 * Deals extra damage to the first opponent through FightSys.TakeDamageQiXue, equal to a sender
 * property value scaled by per through Utils.ToPerMill; results of zero or below are skipped.
 */
using UnityEngine;

public class ExtendDamageAbility : Ability
{
	PropTag transformProp;
	int per;

	public ExtendDamageAbility(cfg.AbilitysDefine def,int lev = 1) : base(def, lev)
	{
		this.transformProp = (PropTag)factUseArgs [0];
		this.per = factUseArgs [1]; 
	}

	public override void Excute(BattleRuntimeData  runData)
	{
		base.Excute (runData);
		int propVal  =  runData.Sender.GSSys.QueryPropValue (transformProp) ; 
		int dmageVal =  System.Convert.ToInt32(propVal  *  Utils.ToPerMill (per)) ; 
		if (dmageVal > 0) {  
			runData.Opps [0].FightSys.TakeDamageQiXue (dmageVal, false);
		}
	}
	protected override void calcFactUseArgs()
	{
		base.calcFactUseArgs();
		if(canGrow){
			// With growth enabled, each level above 1 adds _growArgs[0], e.g. 50 at level 3 adds
			// 100.
			factUseArgs[1]  += _growArgs[0] * (lv - 1);  
		} 
	}

}
