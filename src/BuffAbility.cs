/*
 * Adds a configured buff when the ability executes, gated by a chance roll on triggerPer, to
 * either the first opponent or the sender according to targetType.
 */
using UnityEngine;

public class BuffAbility : Ability
{
	int buffID;
	int triggerPer;
	public BuffAbility(cfg.AbilitysDefine def,int lev = 1):base(def, lev)
	{
		this.buffID    = factUseArgs[0]; 
		this.triggerPer = factUseArgs[1]; 
	}
	public override void Excute(BattleRuntimeData runData)
	{
		base.Excute(runData);

		// Any targetType other than Oppsite or Self passes the roll but adds nothing.
		if (Utils.CheckPerMillByNum(this.triggerPer)) {
			Debug.LogFormat ("触发buff id：{0} tartype:{1}", this.buffID, this.targetType);
			if (this.targetType == TarType.Oppsite) {
				//对应敌人buff 
				runData.Opps[0].BuffSys.AddBuff(runData.Sender, this.buffID); 
			}
			else if (targetType == TarType.Self) {
				runData.Sender.BuffSys.AddBuff(runData.Sender, this.buffID);
			}
		} else {
			Debug.LogFormat ("触发buff:{0}失败", this.buffID);
		}
	}
}
