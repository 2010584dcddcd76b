/*
 * A buff that changes an entity's ZhenQi each time it executes, whether once or on update. Its
 * mode, flat amount and rate come from the buff params, with the amount and rate multiplied by the
 * stack count at construction.
 */
using UnityEngine;

public class ZhenQiBuff : Buff {

	ZhenQiBuffTag _tag;
    int _num;
    int _per;

	public ZhenQiBuff(int buffID, BuffSystem sys) : base(buffID, sys) {
		var prarms = GetParams();
		_tag = (ZhenQiBuffTag)prarms[0];
        _num = prarms[1]*GetCurFloor();
        _per = prarms[2]*GetCurFloor();
	}

	public override void Stop() {
        base.Stop();         
    }

    protected override void ExcuteOnce() {
        base.ExcuteOnce();
        excute();
    }

    protected override void ExcuteUpdate()  {
        base.ExcuteUpdate();
        excute();
    }

	void excute() {
		BattleEntity entity = _attachSystem.AttachEntity as BattleEntity;
        int num =  0;
		switch(_tag) {
			case ZhenQiBuffTag.Fix:
				num = _num;
				break;
            case ZhenQiBuffTag.FixPerByZQMax:
				num = System.Convert.ToInt32(entity.GSSys.ZhenQiMax * Utils.ToPerMill(_per)) + _num;
				break;
			case ZhenQiBuffTag.FixPerByZQ:
				num = System.Convert.ToInt32(entity.GSSys.ZhenQi * Utils.ToPerMill(_per)) + _num;
				break;
		}
		// Positive results show with a plus sign and heal ZhenQi; zero or negative results take
		// damage by the absolute value, so 0 still calls TakeDamageZhenQi with 0.
		string content = num <= 0 ? num.ToString() : string.Format("+{0}", num);
		var info = new HudInfo(HUDType.Hurt, content, VFXPos.Head);
		info.DmgType = DmgTextType.RecoverMp;

		if(num > 0) {
			entity.FightSys.TreatendZhenQi( num , false);
		}else {
			entity.FightSys.TakeDamageZhenQi(Mathf.Abs(num) , false);
		}
        
		dordetec.EventDispatcher.TriggerEvent<BattleEntity,HudInfo>("ShowHud",entity,info);
	}

}
