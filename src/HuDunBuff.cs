/*
 * Gives the attached entity a shield (HuDun). The amount depends on args[0], and the buff ends
 * early when TriggerHuDunBreak names its entity. It subscribes in the constructor and unsubscribes
 * in Stop, and it refreshes the shield HUD slider after adding and after clearing.
 */
using cfg;
using pellanix;
using System.Collections.Generic;
using UnityEngine;

public class HuDunBuff : Buff
{
    private HuDunTag _hudunTag;
    private int _num;
    private int _per;

    public HuDunBuff(int buffID, BuffSystem sys) : base(buffID, sys)
    {
        List<int> args = GetParams();
        _hudunTag = (HuDunTag)args[0];
        _num = args[1] * GetCurFloor();
        _per = args[2] * GetCurFloor();

        sj.EventDispatcher.AddEventListener<BattleEntity>("TriggerHuDunBreak", onHuDunBreak);

    }

    private void onHuDunBreak(BattleEntity entity)
    {
        // This is a reference comparison with the attached entity, so breaks on other entities are
        // ignored.
        if (entity == _attachSystem.AttachEntity)
        {
            End();
        }
    }

    public override void Stop()
    {
        base.Stop();
        sj.EventDispatcher.RemoveEventListener<BattleEntity>("TriggerHuDunBreak", onHuDunBreak);
        var owner = _attachSystem.AttachEntity as BattleEntity;
        // Stop zeroes the whole shield, not only this buff's share, and reports the amount it had
        // in HudunBuffDisappear.
        int initialHudun = owner.GSSys.HuDun;
        owner.GSSys.HuDun = 0;

        sj.EventDispatcher.TriggerEvent<BattleEntity, int>("HudunBuffDisappear", _attachSystem.AttachEntity as BattleEntity, initialHudun);
        sj.EventDispatcher.TriggerEvent<BattleEntity, RefreshHudSldTag>("RefreshHudSlider", _attachSystem.AttachEntity as BattleEntity, RefreshHudSldTag.HuDun);
    }

    protected override void ExcuteOnce()
    {
        base.ExcuteOnce();
        var owner = _attachSystem.AttachEntity as BattleEntity;
        HuDunTag val = _hudunTag;
        // Normal adds the flat amount. The other two tags add a per-mille share of max QiXue or
        // max ZhenQi plus the flat amount. If ToPerMill(_per) is 0.1, a max of 2000 with _num 50
        // adds 250. Other tags add nothing.
        switch (val)
        {
            case HuDunTag.Normal:
                owner.GSSys.HuDun += _num;
                break;
            case HuDunTag.SelfMaxQiXue:
                {
                    int qixueMax = owner.GSSys.QiXueMax;
                    owner.GSSys.HuDun += (System.Convert.ToInt32(qixueMax * Utils.ToPerMill(_per))) + _num;
                }
                break;
            case HuDunTag.SelfMaXZhenQi:
                {
                    int zhenQiMax = owner.GSSys.ZhenQiMax;
                    owner.GSSys.HuDun += (System.Convert.ToInt32(zhenQiMax * Utils.ToPerMill(_per))) + _num;
                }
                break;
        }
        sj.EventDispatcher.TriggerEvent<BattleEntity, RefreshHudSldTag>("RefreshHudSlider", _attachSystem.AttachEntity as BattleEntity, RefreshHudSldTag.HuDun);
    }
}
