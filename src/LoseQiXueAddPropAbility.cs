/*
 * Gives the owner a Num, NumPer and Per bonus on one property while its current QiXue ratio is at
 * or below a threshold, and sets them to zero once it is above. The check runs on each
 * "RefreshHudSlider" event with the HP tag, subscribed in OnSet and removed in OffSet. OnSet,
 * OffSet and Reset all clear the owner's ExtraSys attributes.
 */
using UnityEngine;
using sj;
using cfg;

public class LoseQiXueAddPropAbility:Ability
{
	int triggerQiXuePer;
	PropTag propTag ;
	int num ; 
	int numPer ; 
	int per ;
	public LoseQiXueAddPropAbility(AbilitysDefine def, int lev = 1)
		: base(def, lev)
	{
		// The threshold is in ten-thousandths of QiXueMax, because the ratio is multiplied by
		// 10000 before the comparison.
		triggerQiXuePer  = factUseArgs  [0] ;
		this.propTag     = (PropTag) factUseArgs  [1] ; 
		this.num         = factUseArgs  [2] ; 
		this.numPer      = factUseArgs  [3] ; 
		this.per         = factUseArgs  [4] ; 
	}
	public override void OffSet(BattleEntity e)
	{
		EventDispatcher.RemoveEventListener<BattleEntity,RefreshHudSldTag>("RefreshHudSlider",doLoseBloodAddAttrFunc);
		if (ownerEntity != null)
		{
			ownerEntity.ExtraSys.ClearAttr ();
		}

		base.OffSet(e);
	}
	public override void OnSet(BattleEntity e)
	{
		base.OnSet(e);
		EventDispatcher.AddEventListener<BattleEntity,RefreshHudSldTag>("RefreshHudSlider",doLoseBloodAddAttrFunc);
		if (ownerEntity != null) {
			ownerEntity.ExtraSys.ClearAttr ();
		}
	}
	public override void Reset()
	{
		base.Reset();
		if (ownerEntity != null) {
			ownerEntity.ExtraSys.ClearAttr ();
		}
	}

	void doLoseBloodAddAttrFunc(BattleEntity e ,RefreshHudSldTag tag)
	{ 
		// Events for other entities or for other slider tags are ignored.
		if (tag == RefreshHudSldTag.HP && ownerEntity.UID == e.UID) {
			int curQx        = ownerEntity.GSSys.QiXue;
			int maxQx        = ownerEntity.GSSys.QiXueMax;
			float curQxPer   = ((float)curQx) / ((float)maxQx) * 1.0f; 
			Debug.LogFormat ("LoseQiXueAddPropAbility curQx={0},maxQx={1},curPer={2},triggerQxPer={3}",curQx,maxQx,curQxPer,triggerQiXuePer);
			// E.g. 300 of 1000 gives 0.3, or 3000, which triggers when triggerQiXuePer is 3000 or
			// more.
			if (curQxPer * 10000  <= triggerQiXuePer) {
				Debug.LogFormat ("LoseQiXueAddPropAbility :触发 增加属性: tag={0} , per={1} , num = {2} numPer = {3}",propTag,per,num,numPer);
				ownerEntity.ExtraSys.SetAttr (propTag, ValueType.Num, num); 
				ownerEntity.ExtraSys.SetAttr (propTag, ValueType.NumPer, numPer);
				ownerEntity.ExtraSys.SetAttr (propTag, ValueType.Per, per); 
			} else {
				Debug.LogFormat ("LoseQiXueAddPropAbility :取消触发 增加属性: tag={0} , per={1} , num = {2} numPer = {3}",propTag,per,num,numPer);
				ownerEntity.ExtraSys.SetAttr (propTag, ValueType.Num, 0); 
				ownerEntity.ExtraSys.SetAttr (propTag, ValueType.NumPer, 0);
				ownerEntity.ExtraSys.SetAttr (propTag, ValueType.Per, 0); 
			} 
		}
	}
}
