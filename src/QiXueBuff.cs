/*
 * Changes the attached entity's QiXue by an amount chosen by args[0]. It applies once (ExcuteOnce)
 * or at each trigger point (ExcuteUpdate). A positive amount heals and a negative one damages.
 */
using cfg;
using pellanix;
using UnityEngine;

public class QiXueBuff : Buff
{
    private QiXueBuffTag _tag;
    private int _num;
    private int _per; //千分之1

    public QiXueBuff(int buffID, BuffSystem sys) : base(buffID, sys)
    {
        var args = GetParams();
        _tag = (QiXueBuffTag)args[0];
        _num = args[1];
        _per = args[2];
    }

    public override void Stop()
    {
        base.Stop();
    }

    protected override void ExcuteOnce()
    {
        base.ExcuteOnce();
        excute();
    }

    protected override void ExcuteUpdate()
    {
        base.ExcuteUpdate();
        excute();
    }


    private void excute()
    {
        BattleEntity exePlayer = _attachSystem.AttachEntity as BattleEntity;
        int val = 0;
        // Scaling by floor happens at each execution, so a change in stack count takes effect on
        // the next tick.
        int realPer = _per * GetCurFloor();
        int realNum = _num * GetCurFloor();
        // Fix uses the flat amount. The other two tags add a per-mille share of max or current
        // QiXue. For example, if ToPerMill(realPer) is 0.05 and QiXueMax is 4000 with realNum 0,
        // val is 200. Any other tag leaves val at 0.
        switch (_tag) {
            case QiXueBuffTag.Fix:
                val = realNum;
                Debug.LogFormat("val={0}", realNum);
                break;
            case QiXueBuffTag.FixPerByQxMax:
                val = System.Convert.ToInt32(exePlayer.GSSys.QiXueMax * Utils.ToPerMill(realPer)) + realNum;
                Debug.LogFormat("val={0} , _per={1} , _num={2}", val, realPer, realNum);
                break;
            case QiXueBuffTag.FixPerByQx:
                val = System.Convert.ToInt32(exePlayer.GSSys.QiXue * Utils.ToPerMill(realPer)) + realNum;
                Debug.LogFormat("val={0} , _per={1} , _num={2}", val, realPer, realNum);
                break;
        }

        // A buff marked harmful (flag 2) does nothing to an entity whose S_WuDi count is positive,
        // and shows the immunity HUD icon instead.
        if (exePlayer.BuffSys.GetAttr(PropTag.S_WuDi, ValueType.Num) > 0 && GetGoodOrBadFlag() == 2)
        {
            Debug.Log("目标无敌，QiXueBuff 失效");
            var hud = new HudInfo(HUDType.StatusTip, string.Empty, VFXPos.Other);
            hud.HudStatePic = GameDef.HudPic_Mianyi;
            sj.EventDispatcher.TriggerEvent<BattleEntity, HudInfo>("ShowHud", exePlayer, hud);
            return;
        }

        if (val != 0)
        {
            if (val > 0) {
                exePlayer.FightSys.TreatentQiXue(val, false);
            } else {
                // Damage uses the absolute value, so realNum -50 at floor 2 deals 100.
                exePlayer.FightSys.TakeDamageQiXue(Mathf.Abs(val), false);
            }
        }
    }
}
