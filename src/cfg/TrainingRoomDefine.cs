/*
 * Serializable config row for a training room level; GetUnLockFurniture parses Furniture, a
 * comma-separated list of furniture type numbers, into a new FurnitureType list on each call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace cfg
{
    [Serializable]
    public class TrainingRoomDefine
    {
        public int ID;
        public int Lev;
        public int Exp;
        public int XiuWei;
        public int LingWu;
        public string Furniture = string.Empty;

        public List<FurnitureType> GetUnLockFurniture()
        {
            var ret = new List<FurnitureType>();
            var strArr = Furniture.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var str in strArr)
            {
                ret.Add((FurnitureType)int.Parse(str));
            }
            return ret;
        }
    }
}
