/*
 * Seals skills by setting this buff's bits in the S_FengZhao flag attribute. It sends
 * RefreshFengZhaoFlag with the new flags after both setting and clearing them.
 */
using cfg;
using pellanix;
using UnityEngine;

public class FengZhaoBuff : Buff
{
    protected FengZhaoValue _tag;
    public FengZhaoBuff(int buffID, BuffSystem sys) : base(buffID, sys)
    {
        var args = GetParams();
        _tag = (FengZhaoValue)args[0];
    }

    public override void Stop()
    {
        base.Stop();
        int flag = _attachSystem.GetAttr(PropTag.S_FengZhao, ValueType.Num);
        // AND-NOT clears only this buff's bits. For example, flags 0b0101 with tag 0b0100 become
        // 0b0001.
        flag &= ~(int)_tag;
        _attachSystem.SetAttr(PropTag.S_FengZhao, ValueType.Num, flag);
        Debug.LogFormat("封招buff结束 : flag={0}", flag);
        sj.EventDispatcher.TriggerEvent<BattleEntity, int>("RefreshFengZhaoFlag", _attachSystem.AttachEntity as BattleEntity, flag);
    }

    protected override void ExcuteOnce()
    {
        base.ExcuteOnce();
        int flag = _attachSystem.GetAttr(PropTag.S_FengZhao, ValueType.Num);
        flag |= (int)_tag;
        _attachSystem.SetAttr(PropTag.S_FengZhao, ValueType.Num, flag);
        Debug.LogFormat("封招buff : flag={0}", flag);
        sj.EventDispatcher.TriggerEvent<BattleEntity, int>("RefreshFengZhaoFlag", _attachSystem.AttachEntity as BattleEntity, flag);
    }
}
