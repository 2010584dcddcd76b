/*
 * While attached, sets the owner's ExtraSys enhancement for the pair of enTag and tarTag to per.
 * OffSet writes 0 for that pair instead of subtracting.
 */
using UnityEngine;

/// <summary>
/// 增强属性
/// </summary>
public class EnhancePropAbility : Ability
{
    private EnhanceTag enTag;
    private PropTag tarTag;
    private int per;
    
    public EnhancePropAbility(cfg.AbilitysDefine def, int lev = 1) : base(def,lev)
    {
        enTag = (EnhanceTag)_args[0];
        tarTag = (PropTag) _args[1];
        per = _args[2];
    }

    public override void OffSet(BattleEntity e)
    {
        if (ownerEntity != null)
        {
            // Writes 0 whatever value any other source set for the same pair.
            ownerEntity.ExtraSys.SetEnhanceProp(enTag, tarTag, 0);
        }
        base.OffSet(e);
    }

    public override void OnSet(BattleEntity e)
    {
        base.OnSet(e);
        ownerEntity.ExtraSys.SetEnhanceProp(enTag, tarTag, per);
    }
}
