/*
 * Raises the QiXue attribute by a flat amount and a percentage, each scaled by floor at
 * construction. Stop removes the same amounts.
 */
using cfg;
using pellanix;
using System.Collections.Generic;
public class QiXueMaxBuff : Buff
{
    private int _num;
    private int _per;
    public QiXueMaxBuff(int buffID, BuffSystem sys) : base(buffID, sys)
    {
        List<int> args = GetParams();
        _num = args[1] * GetCurFloor();
        _per = args[2] * GetCurFloor();
    }

    public override void Stop()
    {
        base.Stop();
        _attachSystem.SubAttr(PropTag.QiXue, ValueType.Num, _num);
        _attachSystem.SubAttr(PropTag.QiXue, ValueType.Per, _per);
        var ower = _attachSystem.AttachEntity as BattleEntity;
        var gs = ower.GSSys;
        // After the attribute changes, the current QiXue is written back through GSSys, and then
        // the HUD slider is refreshed.
        gs.QiXue = gs.QiXue;
        sj.EventDispatcher.TriggerEvent<BattleEntity, RefreshHudSldTag>("RefreshHudSlider", _attachSystem.AttachEntity as BattleEntity, RefreshHudSldTag.QiXue);
    }

    protected override void ExcuteOnce()
    {
        base.ExcuteOnce();
        _attachSystem.AddAttr(PropTag.QiXue, ValueType.Num, _num);
        _attachSystem.AddAttr(PropTag.QiXue, ValueType.Per, _per);
        var ower = _attachSystem.AttachEntity as BattleEntity;
        var gs = ower.GSSys;
        gs.QiXue = gs.QiXue;
        sj.EventDispatcher.TriggerEvent<BattleEntity, RefreshHudSldTag>("RefreshHudSlider", _attachSystem.AttachEntity as BattleEntity, RefreshHudSldTag.QiXue);
    }
}
