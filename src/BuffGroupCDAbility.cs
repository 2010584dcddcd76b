/*
 * While attached, registers a cooldown change for one buff group through the owner's
 * ExtraSys.AddBuffGroupCD. OffSet calls SubBuffGroupCD with the same flag, per and num, so the two
 * calls cancel out.
 */
using UnityEngine;

public class BuffGroupCDAbility : Ability
{
    private BuffGroupFlag flag;
    private int per;
    private int num;

    public BuffGroupCDAbility(cfg.AbilitysDefine def, int lev = 1) : base(def,lev)
    {
        flag = (BuffGroupFlag)factUseArgs[0] ;
        per = factUseArgs[1];
        num = factUseArgs[2];
    }

    public override void OffSet(BattleEntity e)
    {
        if (ownerEntity != null)
        {
            ownerEntity.ExtraSys.SubBuffGroupCD(flag, per, num);
        }
        base.OffSet(e);
    }

    public override void OnSet(BattleEntity e)
    {
        base.OnSet(e);
        if (ownerEntity != null)
        {
            ownerEntity.ExtraSys.AddBuffGroupCD(flag, per, num);
        }
    }
}
