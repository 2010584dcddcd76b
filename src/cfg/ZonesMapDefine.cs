/*
 * Describes a zones map that appears as an icon on its parent map and carries the fog reveal areas
 * drawn over it. GetMasks places each area relative to this map's own parsed position, so it
 * depends on GetPos; both are cached after first use, while the two conditions are fetched from
 * the global config on each call.
 */
using pellanix;
using pellanix.ui;
using System.Collections.Generic;
using System;
using UnityEngine;

namespace cfg
{
        [Serializable]
        public class ZonesMapDefine : IMapIcon
        {
	/// <summary> 在大地图位置 </summary>
	Vector2 _iconPos;
	/// <summary> 大地图迷雾</summary>
	List<Revealer> masks;

	public int ID;
	public int Type;
	public int Parent;
	public int VisibleCond;
	public int EnterCond;
	public string Name = string.Empty;
	public string Desc = string.Empty;
	public string Icon = string.Empty;
	public string Pos = string.Empty;
	public string Masks = string.Empty;
	public string BGName = string.Empty;

	#region IMapIcon 前台显示实现接口

		public string GetInstanceID()
		{
		    return "Map_" + ID.ToString();
		}

		public int GetMapID()
		{
		    // Returns Parent, so this map's icon is shown on its parent map rather than on itself.
		    return Parent;
		}

		public string GetName()
		{
		    return Name;
		}

		public string GetIcon()
		{
		    return Icon;
		}

		public Vector2 GetPos()
		{
		    if (_iconPos == Vector2.zero)
		    {
			var vals = Pos.Split(':');
			_iconPos = new Vector2(int.Parse(vals[0]), int.Parse(vals[1]) * -1);
		    }

		    return _iconPos;
		}

	/// <summary>
	/// 获取大地图迷雾
	/// </summary>
	public List<Revealer> GetMasks()
	{
	    if(null == masks)
	    {
		// 1:-100:-70:70
		masks = new List<Revealer>();
		var mcs = ConfigTools.AnalyzeComplexData(Masks);
		foreach (var mc in mcs)
		{
		    // The first two numbers offset the map position with Y negated and the third is the
		    // radius: a map at (200,-300) with [10,20,50] gives Pos (210,-320), radius 50.
		    Revealer reveal = new Revealer()
		    {
			 Pos = GetPos() + new Vector2(mc[0], mc[1] * -1),
			 Radius = mc[2],
		    };
		    masks.Add(reveal);
		}
	    }
	    return masks;
	}

		#endregion

		public ConditionDefine GetVisibleCond()
		{
		    return GameMainManager.instance.config.GetConditionByID(VisibleCond);
		}

		public ConditionDefine GetEnterCond()
		{
		    return GameMainManager.instance.config.GetConditionByID(EnterCond);
		}
        }
}
