/*
 * Wraps one random equipment attribute row, parsing AttrValue into an AttributeData on first
 * request and caching it.
 */
using Game.Data;
using System;

namespace cfg
{
   [Serializable]
    public class EquipRandomAttrDefine
    {
	/// <summary> 记录 装备随机属性的实体 </summary>
	AttributeData attribute;

	public int ID;
	public int Qua;
	public int Weight;
	public string AttrValue = string.Empty;

	public AttributeData GetAttribute()
	{
	    if (null == attribute)
	    {
		attribute = ConfigTools.ResolutionAttribute(AttrValue);
	    }
	    return attribute;
	}
    }
}
