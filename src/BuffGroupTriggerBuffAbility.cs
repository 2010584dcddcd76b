/*
 * Adds a buff only when a checked entity already carries a buff with the given group flag.
 * checkTarType picks whether the sender or the first opponent is checked, targetType picks who
 * receives the buff, and triggerPer gates the addition with a chance roll.
 */
using UnityEngine;

public class BuffGroupTriggerBuffAbility : Ability
{
	BuffGroupFlag flag;
	TarType checkTarType;
	int buffID;
	int triggerPer;
	/// <summary>
	/// factUseArgs order is group flag, entity to check, buff id, trigger chance.
	/// </summary>
	public BuffGroupTriggerBuffAbility(cfg.AbilitysDefine def,int lev = 1) :  base(def,lev)
	{
		this.flag       =(BuffGroupFlag)factUseArgs[0]; 
		this.checkTarType   = (TarType)factUseArgs [1]; 
		this.buffID     = (int)factUseArgs[2];
		this.triggerPer = factUseArgs[3]; 
	}
	public override void Excute(BattleRuntimeData runData)
	{
		base.Excute(runData);

		// A checkTarType other than Self or Oppsite skips both branches, so nothing is added or
		// logged.
		if (checkTarType == TarType.Self) {
			if (runData.Sender.BuffSys.HaveBuffGroupFlagBuff (flag)) {
				BattleEntity targetEntity = null; 
				if (this.targetType == TarType.Self) {
					targetEntity = runData.Sender;
				} else if (targetType == TarType.Oppsite) {
					targetEntity = runData.Opps [0];
				} else {
					// The target is resolved before the chance roll, so an unsupported targetType
					// logs and returns without rolling.
					Debug.LogErrorFormat ("[{0}] Valid tarType", GetType ().Name);
					return;
				}

				if (Utils.CheckPerMillByNum (this.triggerPer)) {
					targetEntity.BuffSys.AddBuff (runData.Sender, buffID);
				}
			}
		} else if (checkTarType == TarType.Oppsite) {
			if (runData.Opps [0].BuffSys.HaveBuffGroupFlagBuff (flag)) {
				BattleEntity targetEntity = null;
				if (this.targetType == TarType.Oppsite) {
					targetEntity = runData.Opps [0];
				} else if (targetType == TarType.Self) {
					targetEntity = runData.Sender;
				} else {
					Debug.LogErrorFormat ("[{0}] Valid tarType", GetType ().Name);
					return;
				}

				if (Utils.CheckPerMillByNum (this.triggerPer)) {
					targetEntity.BuffSys.AddBuff (runData.Sender, buffID);
				}
			}
		}


	}
}
