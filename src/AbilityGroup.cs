/*
 * Keeps a list of abilities and passes each lifecycle call (set, unset, execute, reset) to every
 * member in list order. This lets a group stand wherever one ability function is expected.
 */
using System.Collections.Generic;

public class AbilityGroup : IAbilityFunction
{
    //技能组
    protected List<Ability> _abilityList = new List<Ability>();

    public List<Ability> AbilityList=>_abilityList;
    public virtual void OnSet(BattleEntity e)
    {
        foreach (var item in _abilityList)
        {
            item.OnSet(e);//设置set
        }
    }
    /// <summary>
    /// The optional entity, null included, goes unchanged to each member.
    /// </summary>
    public virtual void OffSet(BattleEntity e = null)
    {
        foreach (var item in _abilityList)
        {
            item.OffSet(e);
        }

    }
    public void Excute(BattleRuntimeData runData)
    {
        for (int i = 0; i < _abilityList.Count; i++)
        {
            _abilityList[i].Excute(runData);
        }
    }
    public void Reset()
    {
        foreach (var item in _abilityList)
        {
            item.Reset();
        }
    }
}
