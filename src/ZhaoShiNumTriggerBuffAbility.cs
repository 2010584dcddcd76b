/*
 * Counts the owner's finished skills whose ZhaoshiTag matches tag, through the
 * "TriggerSkillFinish" event, and adds buffID to the owner or the first opposing entity each time
 * the count reaches count. OnSet, OffSet and Reset all zero the counter.
 */
using UnityEngine;
using cfg;

public class ZhaoShiNumTriggerBuffAbility :  Ability
{
	ZhaoShiTag tag  ;
	int count  ; 
	int buffID ; 
	/// <summary>
	/// Progress toward count; e.g. with count 3, the third matching skill adds the buff and sets
	/// this back to 0.
	/// </summary>
	private  int tempCount; 
	public ZhaoShiNumTriggerBuffAbility(cfg.AbilitysDefine def, int lev = 1)
		: base(def, lev)
	{
		this.tag    = (ZhaoShiTag) factUseArgs [0];
		this.count  = factUseArgs  [1];
		this.buffID = factUseArgs  [2];
	}

	public override void OffSet(BattleEntity  e)
	{
		base.OffSet (e);
		sj.EventDispatcher.RemoveEventListener<BattleRuntimeData>("TriggerSkillFinish",onAtkEvt);
		tempCount = 0; 
	}
	public override void OnSet(BattleEntity  e)
	{
		base.OnSet (e);
		sj.EventDispatcher.AddEventListener<BattleRuntimeData>("TriggerSkillFinish",onAtkEvt);
		tempCount = 0; 
	}
	public override void Reset()
	{
		base.Reset();
		tempCount = 0; 
	}


	void onAtkEvt(BattleRuntimeData runData)
	{ 
		if (runData.Sender.UID == ownerEntity.UID && runData.CurSkill.SK.ZhaoshiTag == tag) {
			tempCount ++; 
			if (tempCount >= this.count) { 
				BattleEntity  targetE = null; 
				if(targetType == TarType.Self){
					targetE = ownerEntity ; 
				}
				else if(targetType == TarType.Oppsite){
					targetE = BattleManager.instance.QueryOppEntity(ownerEntity.BEType)[0]; 
				}
				else{
					// Even when no target is found, the counter is still set back to 0 below.
					Debug.LogError (" can not find target BattleEntity!"); 
				}
				if (targetE != null) {
					targetE.BuffSys.AddBuff (ownerEntity, buffID); 
				} 
				tempCount = 0; 
			} 
		} 
	}
}
