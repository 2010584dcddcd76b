/*
 * When a skill of Normal origin with the matching ZhaoshiTag begins and its caster is the watched
 * entity, adds every buff in _buffList to the chosen target, with the caster as source. checkType
 * picks the watched entity and targetType the receiver, each being either the owner or the first
 * opposing entity.
 */
using UnityEngine;
using cfg;
using System.Collections.Generic;

public class ZhaoShiTriggerBuffAbility :  Ability
{

	ZhaoShiTag _tag ;
	TarType  checkType ; 
	List<int> _buffList = new List<int>(); 
	public ZhaoShiTriggerBuffAbility(cfg.AbilitysDefine def,int lev = 1) :base(def, lev)
	{
		this._tag       = (ZhaoShiTag)(factUseArgs [0]); 
		this.checkType  = (TarType)factUseArgs [1]; 
		// Every argument after the first two is a buff id, so the list may hold any number of
		// them, including none.
		this._buffList.AddRange (factUseArgs.GetRange (2, factUseArgs.Count - 2));  
	}
	public override void OnSet(BattleEntity e)
	{
		base.OnSet(e);
		sj.EventDispatcher.AddEventListener<BattleRuntimeData>("TriggerSkillBegin", Excute);
	}
	public override void OffSet(BattleEntity e)
	{
		base.OffSet(e);
		sj.EventDispatcher.RemoveEventListener<BattleRuntimeData>("TriggerSkillBegin", Excute);
	}
	public override void Excute(BattleRuntimeData runData)
	{
		base.Excute(runData);
		if (runData.CurSkill.FromFlag == SkillFromFlag.Normal && runData.CurSkill.SK.ZhaoshiTag == _tag) {
			BattleEntity listenEntity = null; 
			if (checkType == TarType.Self) {
				listenEntity = ownerEntity; 
			}
			else if (checkType == TarType.Oppsite) {
				listenEntity = BattleManager.instance.QueryOppEntity (ownerEntity.BEType)[0]; 
			}
			else {
				Debug.LogErrorFormat ("ZhaoShiTriggerBuffAbility can not find listenEntity!"); 
				return;
			}

			// This compares by reference, unlike the UID checks in the other abilities.
			if (listenEntity == runData.Sender) {
				BattleEntity targetE = null;
				if (targetType == TarType.Self) {
					targetE = ownerEntity;
				}
				else if (targetType == TarType.Oppsite) {
					targetE = BattleManager.instance.QueryOppEntity (ownerEntity.BEType)[0];
				}
				else {
					// There is no early return here; with no target, the buffs are skipped.
					Debug.LogError ("ZhaoShiTriggerBuffAbility can not find target BattleEntity!"); 
				}
				if (targetE != null) {
					Debug.Log ("ZhaoShiTriggerBuffAbility"); 
					foreach (var buffID in _buffList) {
						targetE.BuffSys.AddBuff (runData.Sender, buffID);
					}
				}
			}
		} 
	}
}
