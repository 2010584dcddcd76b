/*
 * Describes an instance zone placed on a zones map, exposed through IMapIcon for map display, with
 * visibility looked up from the global config.
 */
using pellanix;
using System;
using UnityEngine;

namespace cfg
{
        [Serializable]
        public class InstanceZonesDefine : IMapIcon
        {
		/// <summary>
		/// 在大地图位置
		/// </summary>
	Vector2 _iconPos;

	public int ID;
	public int ZonesMapID;
	public int VisibleCond;
	public int EnterCond;
	public string Name = string.Empty;
	public string Desc = string.Empty;
	public string Icon = string.Empty;
	public string Pos = string.Empty;

		#region IMapIcon 前台显示实现接口

		public string GetInstanceID()
		{
		    return "Instance_" + ID.ToString();
		}

		public int GetMapID()
		{
		    return ZonesMapID;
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
		    // (0,0) marks the cache as unset, so "120:45" is parsed once into (120,-45) with Y
		    // negated; a Pos that parses to zero is parsed again on each call.
		    if (_iconPos == Vector2.zero)
		    {
			var vals = Pos.Split(':');
			_iconPos = new Vector2(int.Parse(vals[0]), int.Parse(vals[1]) * -1);
		    }

		    return _iconPos;
		}

		#endregion
		
		public ConditionDefine GetVisibleCond()
		{
		    return GameMainManager.instance.config.GetConditionByID(VisibleCond);
		}
        }
}
