/// <summary>
/// Applies damage and healing to the attached battle entity's QiXue and ZhenQi through its GSSys,
/// whose setters clamp the value and refresh the HUD sliders. Each call then raises a "ShowHud"
/// event with a floating number such as "-120" or "+50" at the head. QiXue changes respect the
/// entity's DeathFlag: damage sets the flag when the pool reaches zero, and healing is skipped once
/// it is set. ZhenQi changes ignore DeathFlag. Every method assumes the attached entity is a
/// BattleEntity.
/// </summary>
public class FightSystem : ECS.BaseSystem
{
    public FightSystem(ECS.Entity entity) : base(entity)
    {
    }

    public void TakeDamageQiXue(int val, bool bBaoJi = false)
    {
        BattleEntity Actor = AttachEntity as BattleEntity;

        // Damage to an already dead entity changes nothing, but the HUD number below is still
        // shown.
        if (!Actor.DeathFlag)
        {
            // The QiXue setter clamps to 0..QiXueMax, so overkill leaves 0 and the check below
            // then holds.
            Actor.GSSys.QiXue -= val;
            if (Actor.GSSys.QiXue <= 0)
            {
                UnityEngine.Debug.LogFormat("{0}死亡", Actor.Name);
                Actor.DeathFlag = true;
            }
        }

        string strContent = string.Format("-{0}", val);
        HudInfo info = new HudInfo(HUDType.Hurt, strContent, VFXPos.Head);
        info.DmgType = (bBaoJi ? DmgTextType.PlayerDmgCrit : DmgTextType.PlayerDmgNormal);

        sj.EventDispatcher.TriggerEvent<BattleEntity, HudInfo>("ShowHud", Actor, info);

        // A critical hit raises a second HUD event with an empty text and a status picture, after
        // the damage number.
        if (bBaoJi)
        {
            HudInfo info2 = new HudInfo(HUDType.StatusTip, string.Empty, VFXPos.Other);
            info2.HudStatePic = GameDef.HudPic_Baoji;
            sj.EventDispatcher.TriggerEvent<BattleEntity, HudInfo>("ShowHud", Actor, info2);
        }
    }

    public void TakeDamageZhenQi(int val, bool bBaoJi = false)
    {
        BattleEntity Actor = AttachEntity as BattleEntity;

        // Zhenqi can be drained to 0 with only a log, since there is no death or flag state for
        // it.
        Actor.GSSys.ZhenQi -= val;
        if (Actor.GSSys.ZhenQi <= 0)
        {
            UnityEngine.Debug.LogFormat("{0}无蓝", Actor.Name);
        }

        string strContent = string.Format("-{0}", val);
        HudInfo info = new HudInfo(HUDType.Hurt, strContent, VFXPos.Head);
        info.DmgType =DmgTextType.RecoverMp;

        sj.EventDispatcher.TriggerEvent<BattleEntity, HudInfo>("ShowHud", Actor, info);
    }

    public void TreatentQiXue(int val, bool bBaoJi = false)
    {
        BattleEntity Actor = AttachEntity as BattleEntity;

        // Healing a dead entity is ignored, yet the "+val" number is still raised below. The
        // setter caps the result at QiXueMax, so 950 + 100 with a max of 1000 stores 1000 while
        // the HUD shows "+100".
        if (!Actor.DeathFlag)
        {
            Actor.GSSys.QiXue += val;

        }

        string strContent = string.Format("+{0}", val);
        HudInfo info = new HudInfo(HUDType.Hurt, strContent, VFXPos.Head);
        info.DmgType = DmgTextType.RecoverHp;

        sj.EventDispatcher.TriggerEvent<BattleEntity, HudInfo>("ShowHud", Actor, info);
    }

    /// <summary>
    /// Restores ZhenQi with no death check. The setter caps the result at ZhenQiMax.
    /// </summary>
    public void TreatendZhenQi(int val, bool bBaoJi = false)
    {
        BattleEntity Actor = AttachEntity as BattleEntity;

        Actor.GSSys.ZhenQi += val;

        string strContent = string.Format("+{0}", val);
        HudInfo info = new HudInfo(HUDType.Hurt, strContent, VFXPos.Head);
        info.DmgType = DmgTextType.RecoverMp;

        sj.EventDispatcher.TriggerEvent<BattleEntity, HudInfo>("ShowHud", Actor, info);
    }
}
