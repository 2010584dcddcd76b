/// <summary>
/// A buff that raises the ZhenQi cap. ExcuteOnce adds a flat and a percentage ZhenQi attribute,
/// both scaled by the stack count at construction, and Stop subtracts the same stored amounts. Each
/// side then assigns ZhenQi to itself and fires RefreshHudSlider for the ZhenQi bar.
/// </summary>
public class ZhenQiMaxBuff : Buff {

    int _num;
    int _per;

    public ZhenQiMaxBuff(int buffID, BuffSystem sys) : base(buffID, sys) {
        var prarms = GetParams();
        _num = prarms[0] * GetCurFloor();
        _per = prarms[1] * GetCurFloor();
    }

    
	public override void Stop() {
		base.Stop();
        // Subtracts the values fixed in the constructor, so the removal matches what ExcuteOnce
        // added.
        _attachSystem.SubAttr(PropTag.ZhenQi, ValueType.Num, _num);
        _attachSystem.SubAttr(PropTag.ZhenQi, ValueType.Per, _per);

        BattleEntity be = _attachSystem.AttachEntity as BattleEntity;
        GSSystem gsSys = be.GSSys;

        gsSys.ZhenQi = gsSys.ZhenQi;

        dordetec.EventDispatcher.TriggerEvent<BattleEntity, RefreshHudSldTag>("RefreshHudSlider", _attachSystem.AttachEntity as BattleEntity, RefreshHudSldTag.ZhenQi);
    }

    protected override void ExcuteOnce() {
        base.ExcuteOnce();
        _attachSystem.AddAttr(PropTag.ZhenQi, ValueType.Num, _num);
        _attachSystem.AddAttr(PropTag.ZhenQi, ValueType.Per, _per);

        BattleEntity be = _attachSystem.AttachEntity as BattleEntity;
        GSSystem gsSys = be.GSSys;

        gsSys.ZhenQi = gsSys.ZhenQi;

        dordetec.EventDispatcher.TriggerEvent<BattleEntity, RefreshHudSldTag>("RefreshHudSlider", _attachSystem.AttachEntity as BattleEntity, RefreshHudSldTag.ZhenQi);
        
    }

}
