/*
 * Serializable config row for a homeland level; GetUnLockBuildings parses Faciliys, a
 * comma-separated list of building type numbers, into a new list on each call and skips empty
 * entries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace cfg
{
    [Serializable]
    public class HomelandDefine
    {
        public int ID;
        public int Lev;
        public string Faciliys = string.Empty;

        public List<HomeBuildingType> GetUnLockBuildings()
        {
            var ret = new List<HomeBuildingType>();
            var strArr = Faciliys.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var str in strArr)
            {
                ret.Add((HomeBuildingType)int.Parse(str));
            }
            return ret;
        }
    }
}
