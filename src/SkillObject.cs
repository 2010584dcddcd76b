/*
 * Builds a skill from a config template looked up by ID, creating one Ability per ability define
 * at the skill's level and adding the non-null ones to the inherited _abilityList. The rest of the
 * class reads values from that template. ZhaoshiTag casts the template's ZhaoShiType, FengZhaoVal
 * maps that tag onto the matching FengZhaoValue, and GetCostZQ scales the inner-breath cost with
 * level.
 */
using cfg;
using UnityEngine;
/// <summary>
/// 技能对象
/// </summary>
public class SkillObject : AbilityGroup
{

    private bool _active; //是否为激活状态
    private cfg.SkillTemplatesDefine _data;
    private int _lv;    //技能的拥有等级

    public SkillObject(int skillID, int lv = 1)
    {
        // The config must already be loaded in GameMainManager, because the template is read here.
        _data = GameMainManager.instance.config.GetSkillTemplatesByID(skillID);
        _active = false;
        _lv = lv; //等级可能会根据不同条件改变技能等级，比如经常使用某个技能，直到满级
        var abDefines = _data.GetAbilityDefineList();
        for (int i = 0; i < abDefines.Count; i++)
        {
            // Abilities are created at the skill's own level; a null result is skipped, so the
            // list can hold fewer entries than there are defines.
            Ability ab = AbilityFactory.CreateAbility(abDefines[i], _lv);
            if (ab != null) { _abilityList.Add(ab); }
        }
    }

    #region 外部类属性
    /// <summary>
    /// 技能ID
    /// </summary>
    public int SkillID { get { return _data.ID; } }
    /// <summary>
    /// 是否激活
    /// </summary>
    public bool Active { get { return _active; } set { _active = value; } }
    /// <summary>
    /// 技能数据
    /// </summary>
    public cfg.SkillTemplatesDefine Data { get { return _data; } }
    /// <summary>
    /// 技能等级
    /// </summary>
    public int Lv { get { return _lv; } }
    /// <summary>
    /// 技能的对应势系类型
    /// </summary>
    public ZhaoShiTag ZhaoshiTag { get { return (ZhaoShiTag)_data.ZhaoShiType; } }
    /// <summary>
    /// 技能的阴阳之气
    /// </summary>
    public FengZhaoValue FengZhaoVal
    {
        get
        {
            // Each tag maps to the value of the same name, and any tag not listed falls back to
            // Nune.
            switch (ZhaoshiTag)
            {
                case ZhaoShiTag.Nune: return FengZhaoValue.Nune;
                case ZhaoShiTag.Dao: return FengZhaoValue.Dao;
                case ZhaoShiTag.Jian: return FengZhaoValue.Jian;
                case ZhaoShiTag.Quan: return FengZhaoValue.Quan;
                case ZhaoShiTag.Tui: return FengZhaoValue.Tui;
                case ZhaoShiTag.Zhang: return FengZhaoValue.Zhang;
                case ZhaoShiTag.Zhi: return FengZhaoValue.Zhi;
                case ZhaoShiTag.Gun: return FengZhaoValue.Gun;
                case ZhaoShiTag.Qiang: return FengZhaoValue.Qiang;
                case ZhaoShiTag.AnQi: return FengZhaoValue.AnQi;
                default: return FengZhaoValue.Nune;

            }
        }
    }
    #endregion


    #region 外部方法
    /// <summary>
    /// 获取技能名称
    /// </summary>
    /// <returns></returns>
    public string GetName()
    {
        return _data.Name;
    }
    /// <summary>
    /// 获取技能图标
    /// </summary>
    /// <returns></returns>
    public string GetIcon()
    {
        return _data.Icon;
    }
    public string GetDesc()
    {
        return _data.Desc;
    }

    public int GetCD()
    {

        // This is the raw template CD; RuntimeSkill.GetCD(e) applies the entity's cooldown
        // percentages on top of it.
        return _data.CD;

    }
    /// <summary>
    /// 技能对象是否能确保命中
    /// </summary>
    /// <returns></returns>
    public bool SureMingZhong()
    {
        return _data.SureMingZhong;
    }
    /// <summary>
    /// 技能对象是否确保暴击
    /// </summary>
    /// <returns></returns>
    public bool SureBaoJi()
    {
        return _data.SureBaoJi;
    }
    /// <summary>
    /// 技能对象是否能无视护盾
    /// </summary>
    /// <returns></returns>
    public bool SkipHuDun()
    {
        return _data.SkipHuDun;
    }

    /// <summary>
    /// 技能消耗的内息
    /// </summary>
    /// <returns></returns>
    public int GetCostZQ()
    {
        // At level 1 the cost is the base value. For example, CostZQ 10 and CostZQIncr 2 at level
        // 3 give 10 + 2 × 2 = 14.
        return _data.CostZQ + (this.Lv - 1) * _data.CostZQIncr;
    }
    #endregion
    

    /// <summary>
    /// 获取释放者特效ID
    /// </summary>
    /// <returns></returns>
    public int GetSelfEffectID()
    {
        return _data.SelfEffectID;
    }

    /// <summary>
    /// 获取目标特效ID
    /// </summary>
    /// <returns></returns>
    public int GetTargetEffectID()
    {
        return _data.TargetEffectID;
    }
}
