/*
 * Holds one exercise configuration row and parses its text columns into cached game data. AttrList
 * yields two parallel AttributeLists, base values and per-layer increases, filled together by
 * CalculationAttribute. The five tier columns, Ren through Tian, are read twice: as flat integer
 * pairs by GetRankSkillInfo and as ExerciseLayerData entries by GetAllExerciseLayerDataList. Every
 * getter builds its result on first use and returns the same instance afterwards, so later edits
 * to the public fields are not seen.
 */
using Game.Data;
using pellanix;
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;

namespace cfg
{
   [Serializable]
    public class ExerciseDefine
    {
	/// <summary> 其实是口诀默认属性显示缓存（策划描述） </summary>
	AttributeList baseAttribute;
	/// <summary> 口诀基础属性 </summary>
	AttributeList baseAttributeIncrease;

	/// <summary> 各阶的招式列表 </summary>
	List<List<int>> rankSkills;

	/// <summary> 口诀 所有收集到的 境界列表 </summary>
	List<ExerciseLayerData> _exerciseLayerDataList;

	public int ID;
	public int Quality;
	public int ExerciseItemID;
	public int ZhaoShiType;
	public int AddQiHaiID;
	public string Name = string.Empty;
	public string Desc = string.Empty;
	public string Icon = string.Empty;
	public string AttrList = string.Empty;
	public List<int> DefaultAbility = new List<int>();
	public string DefaultAblityDesc = string.Empty;
	public string RenJie_TIDList = string.Empty;
	public string HuangJie_TIDList = string.Empty;
	public string XuanJie_TIDList = string.Empty;
	public string DiJie_TIDList = string.Empty;
	public string TianJie_TIDList = string.Empty;

		/// <summary> 各阶的招式列表 </summary>
		public List<List<int>> GetRankSkillInfo()
		{
		    // All five tiers are appended into one flat list in order Ren, Huang, Xuan, Di, Tian;
		    // which tier a pair came from is not kept.
		    if (null == rankSkills)
		    {
			rankSkills = new List<List<int>>();

			// 首先获取所有的口诀招式数据
			rankSkills.AddRange(CalculationRank(RenJie_TIDList));
			rankSkills.AddRange(CalculationRank(HuangJie_TIDList));
			rankSkills.AddRange(CalculationRank(XuanJie_TIDList));
			rankSkills.AddRange(CalculationRank(DiJie_TIDList));
			rankSkills.AddRange(CalculationRank(TianJie_TIDList));
		    }

		    return rankSkills;
		}

	/// <summary>
	/// 获取口诀心法的基础属性
	/// </summary>
	public AttributeList GetBaseAttribute()
	{
	    if (null == baseAttribute)
	    {
		CalculationAttribute();
	    }
	    return baseAttribute;
	}

	/// <summary>
	/// 获取口诀心法每重 增加的属性
	/// </summary>
	public AttributeList GetBaseAttributeIncrease()
	{
	    // Tests baseAttribute because CalculationAttribute fills both lists in one pass, so
	    // whichever getter runs first populates the other too.
	    if (null == baseAttribute)
	    {
		CalculationAttribute();
	    }
	    return baseAttributeIncrease;
	}

	/// <summary>
	/// 类似于从 {1,2},{3,4},{5,6} 中获取 3个 List {1,2} {3,4} {5,6} 
	/// </summary>
	/// <param name="str"></param>
	/// <returns></returns>
	List<List<int>> CalculationRank(string str)
	{
	    List<List<int>> rank = new List<List<int>>();

	    // Splitting on "},{" then on braces and commas turns "{1,2},{3,4}" into pieces "{1,2" and
	    // "3,4}", giving [1,2] and [3,4].
	    string[] strs = Regex.Split(str.ToDBC(), @"},{", RegexOptions.IgnoreCase);
	    foreach (var s in strs)
	    {
		var vals = s.Split(new char[] { '{', ',', '}' }, StringSplitOptions.RemoveEmptyEntries);
		// An empty column splits into one empty piece that this skip drops, giving an empty
		// result; a piece with one number throws, and numbers past the second are ignored.
		if (vals.Length == 0) continue;
		rank.Add(new List<int> { int.Parse(vals[0]), int.Parse(vals[1]) }); // 这个 就是二维数组
	    }

	    return rank;
	}

	/// <summary>
	/// 从 {属性,基础值,每重增加值},... 中计算基础属性和每重增加的属性
	/// </summary>
	void CalculationAttribute()
	{
	    // 计算 baseAttribute
	    baseAttribute = new AttributeList();
	    baseAttributeIncrease = new AttributeList();

	    // Same splitting as CalculationRank but each piece needs three numbers: "{3,100,10}" adds
	    // 100 to the base list and 10 to the increase list under (PropTag)3.
	    string[] strs = Regex.Split(AttrList.ToDBC(), @"},{", RegexOptions.IgnoreCase);
	    foreach (var s in strs)
	    {
		var vals = s.Split(new char[] { '{', ',', '}' }, StringSplitOptions.RemoveEmptyEntries);
		if (vals.Length == 0) continue;

		PropTag tag = (PropTag)int.Parse(vals[0]);
		int value = int.Parse(vals[1]);
		int valuePlus = int.Parse(vals[2]);
		baseAttribute.AddValue(new AttributeData(tag, ValueType.Num, value));
		baseAttributeIncrease.AddValue(new AttributeData(tag, ValueType.Num, valuePlus));
	    }
	}

	/// <summary>
	/// 获取 最后的 境界数据列表
	/// </summary>
	public List<ExerciseLayerData> GetAllExerciseLayerDataList()
	{
	    if (null == _exerciseLayerDataList)
	    {
		_exerciseLayerDataList = new List<ExerciseLayerData>();

		// Value1 of each parsed pair becomes TTag and Value2 TemplateID; Lv counts from 1 within a
		// tier and restarts for the next, so the third Huang entry gets Lv 3.
		var strList = StringHelper.ParseParam2List(RenJie_TIDList);
		for (int i = 0; i < strList.Count; ++i)
		{
		    ExerciseLayerData eld = new ExerciseLayerData();
		    eld.Layer = ExerciseLayerEnum.Ren;
		    eld.TemplateID = strList[i].Value2;
		    eld.TTag = (TemplateTag)strList[i].Value1;
		    eld.Lv = (ExerciseLayerLvEnum)(i + 1);
		    _exerciseLayerDataList.Add(eld);
		}

		// The remaining tiers repeat the Ren block with their own layer value, appending in order
		// Huang, Xuan, Di, Tian.
		strList = StringHelper.ParseParam2List(HuangJie_TIDList);
		for (int i = 0; i < strList.Count; ++i)
		{
		    ExerciseLayerData eld = new ExerciseLayerData();
		    eld.Layer = ExerciseLayerEnum.Huang;
		    eld.TemplateID = strList[i].Value2;
		    eld.TTag = (TemplateTag)strList[i].Value1;
		    eld.Lv = (ExerciseLayerLvEnum)(i + 1);
		    _exerciseLayerDataList.Add(eld);
		}

		strList = StringHelper.ParseParam2List(XuanJie_TIDList);
		for (int i = 0; i < strList.Count; ++i)
		{
		    ExerciseLayerData eld = new ExerciseLayerData();
		    eld.Layer = ExerciseLayerEnum.Xuan;
		    eld.TemplateID = strList[i].Value2;
		    eld.TTag = (TemplateTag)strList[i].Value1;
		    eld.Lv = (ExerciseLayerLvEnum)(i + 1);
		    _exerciseLayerDataList.Add(eld);
		}

		strList = StringHelper.ParseParam2List(DiJie_TIDList);
		for (int i = 0; i < strList.Count; ++i)
		{
		    ExerciseLayerData eld = new ExerciseLayerData();
		    eld.Layer = ExerciseLayerEnum.Di;
		    eld.TemplateID = strList[i].Value2;
		    eld.TTag = (TemplateTag)strList[i].Value1;
		    eld.Lv = (ExerciseLayerLvEnum)(i + 1);
		    _exerciseLayerDataList.Add(eld);
		}

		strList = StringHelper.ParseParam2List(TianJie_TIDList);
		for (int i = 0; i < strList.Count; ++i)
		{
		    ExerciseLayerData eld = new ExerciseLayerData();
		    eld.Layer = ExerciseLayerEnum.Tian;
		    eld.TemplateID = strList[i].Value2;
		    eld.TTag = (TemplateTag)strList[i].Value1;
		    eld.Lv = (ExerciseLayerLvEnum)(i + 1);
		    _exerciseLayerDataList.Add(eld);
		}
	    }

	    return _exerciseLayerDataList;
	}
    }
}
