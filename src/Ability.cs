/*
 * Holds one configured ability: its level, description, target type, base arguments and growth
 * factors. It copies the base arguments into factUseArgs when built. Subclasses supply the
 * behaviour by overriding calcFactUseArgs, OnSet/OffSet, Excute and Reset.
 */
using cfg;
using System.Collections.Generic;
using UnityEngine;

public class Ability : IAbilityFunction
{
    protected BattleEntity ownerEntity;
    protected int lv;

    protected List<int> _args;
    protected List<int> _growArgs;
    protected TarType targetType;
    protected string desc;

    protected List<int> factUseArgs = new List<int>();
    /// <summary>
    /// True only when the definition supplies at least one growth factor.
    /// </summary>
    protected bool canGrow { get { return _growArgs != null && _growArgs.Count > 0; } }

    public Ability(AbilitysDefine def, int lev = 1)
    {
        this.lv = lev;
        this.desc = def.AbDesc;
        this.targetType = (TarType)def.AbTarType;
        this._args = def.AbArgs;
        this._growArgs = def.AbGrowFactor;
        // calcFactUseArgs is virtual and is called from the constructor, so a subclass override
        // runs before that subclass's own constructor body.
        calcFactUseArgs();
    }

    protected virtual void calcFactUseArgs()
    {
        for (int i = 0; i < _args.Count; i++)
        {
            factUseArgs.Add(_args[i]);
        }
    }

    public virtual void OnSet(BattleEntity e)
    {
        this.ownerEntity = e;  
    }

    public virtual void OffSet(BattleEntity e)
    {
        this.ownerEntity = null;
    }

    public virtual void Excute(BattleRuntimeData runData)
    {
       
    }

    public virtual void Reset()
    {
    
    }
}
