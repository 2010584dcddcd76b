/*
 * Revives the owner once per Reset after death. OnSet subscribes Excute to "DeathEvt" and OffSet
 * removes it. When the owner is among the dead actors and a revive remains, it clears DeathFlag,
 * restores QiXue to a share of QiXueMax set by _per, writes a battle record line and shows a
 * revive HUD tip.
 */
using UnityEngine;
using cfg;

public class ReliveAbility : Ability
{

	int _per;
	/// <summary>
	/// Starts at 1 and Reset sets it back to 1, so at most one revive happens between resets.
	/// </summary>
	int _reliveCount = 1; 
	public ReliveAbility(AbilitysDefine def,int lev = 1):base(def,lev)
	{
		if (this._args.Count < 1) {
			Debug.LogErrorFormat ("[{0}] parse args error! ",GetType().Name); 
		} else {
			this._per = _args[0]; 
		}
		this._per = factUseArgs [0];
	}
	public override void Reset()
	{
		base.Reset();
		this._reliveCount = 1; 
	}
	public override void OnSet(BattleEntity e)
	{
		base.OnSet(e);
		sj.EventDispatcher.AddEventListener<BattleRuntimeData>("DeathEvt", Excute);
	}
	public override void OffSet(BattleEntity e)
	{
		base.OffSet(e);
		sj.EventDispatcher.RemoveEventListener<BattleRuntimeData>("DeathEvt", Excute);
	}
	public override void Excute(BattleRuntimeData runData)
	{
		base.Excute(runData);
		//检测死亡的玩家
		bool  contain = false; 
		foreach (var be in runData.DeadActors) {
			if (be.UID == this.ownerEntity.UID) {
				contain = true; 
			}
		}

		if (contain && _reliveCount > 0) { 
			Debug.LogFormat (" 复活[{0}]",this.ownerEntity.Name ); 
			Singleton<BattleRecordManager>.GetInstance ().InsertRecord ( string.Format("{0}触发<color=#F25CE8FF>复活</color>",this.ownerEntity.Name)); 
			//复活 
			this._reliveCount -- ; 
			var be    = this.ownerEntity;
			be.DeathFlag = false ; 
			be.GSSys.QiXue  = System.Convert.ToInt32( be.GSSys.QiXueMax * Utils.ToPerMill( _per )); 
			HudInfo hudInfo = new HudInfo (HUDType.StatusTip, string.Empty, VFXPos.Other); 
			hudInfo.HudStatePic = GameDef.HudPic_Fuhuo ;
			sj.EventDispatcher.TriggerEvent ("ShowHud", be, hudInfo);
		}
	}

}
