/*
 * On a hit flagged as critical in the run data, adds the configured buff to the sender or the
 * first opponent according to targetType, with no chance roll.
 */
using UnityEngine;

public class CritTriggerBuffAbility : Ability
{
	int buffID ;
	public CritTriggerBuffAbility(cfg.AbilitysDefine def,int lev = 1) :  base(def, lev)
	{
		this.buffID = factUseArgs [0]; 
	}
	public override void Excute(BattleRuntimeData runData)
	{
		base.Excute(runData);
		if (runData.IsCrit) {
			BattleEntity targetEntity = null;
			if (targetType == TarType.Self) {
				targetEntity = runData.Sender; 
			}
			else if (targetType == TarType.Oppsite) {
				targetEntity = runData.Opps [0]; 
			} 
			else {
				// An unsupported targetType logs an error and exits before any buff is added.
				Debug.LogError ("CritTriggerBuffAbility can not find target entity!");
				return; 
			}

			if (targetEntity != null) {
				Debug.LogFormat ("触发buff id：{0} tartype:{1}", this.buffID, this.targetType);
				targetEntity.BuffSys.AddBuff (runData.Sender, this.buffID);
			}
		}

	}
}
