/*
 * Parses up to four attribute text columns of an equipment extra-attribute row into AttributeData
 * through ConfigTools.ResolutionAttribute, building the list on the first call and returning that
 * cached list afterwards.
 */
using Game.Data;
using System.Collections.Generic;
using System;

namespace cfg
{
   [Serializable]
    public class EquipExtAttrDefine
    {
	/// <summary> 属性实体缓存 </summary>
	List<AttributeData> rewardAttr;

	public int ID;
	public int Lev;
	public string AttrValue_1 = string.Empty;
	public string AttrValue_2 = string.Empty;
	public string AttrValue_3 = string.Empty;
	public string AttrValue_4 = string.Empty;

	/// <summary>
	/// 该附加属性 对应的属性包
	/// </summary>
	public List<AttributeData> GetRewardAttributes()
	{
	    if (null == rewardAttr)
	    {
		rewardAttr = new List<AttributeData>();

		// Blank columns are skipped, so the list holds zero to four entries in column order.
		if (!string.IsNullOrEmpty(AttrValue_1))
		{
		    rewardAttr.Add(ConfigTools.ResolutionAttribute(AttrValue_1));
		}
		if (!string.IsNullOrEmpty(AttrValue_2))
		{
		    rewardAttr.Add(ConfigTools.ResolutionAttribute(AttrValue_2));
		}
		if (!string.IsNullOrEmpty(AttrValue_3))
		{
		    rewardAttr.Add(ConfigTools.ResolutionAttribute(AttrValue_3));
		}
		if (!string.IsNullOrEmpty(AttrValue_4))
		{
		    rewardAttr.Add(ConfigTools.ResolutionAttribute(AttrValue_4));
		}
	    }
	    return rewardAttr;
	}
    }
}
