/*
 * Serializable config row for a furniture piece; GetAddition parses Effects into a new list of
 * additions on every call, with no caching.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Game.Data;

namespace cfg
{
    [Serializable]
    public class FurnitureDefine
    {
        public int ID;
        public int Type;
        public int Qua;
        public int Dura;
        public string Name = string.Empty;
        public string Desc = string.Empty;
        public string Icon = string.Empty;
        public string Effects = string.Empty;

        public List<FurnitureData.FurnitureAddition> GetAddition()
        {
            var ret = new List<FurnitureData.FurnitureAddition>();
            string[] datas = Effects.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string str in datas)
            {
                // Each comma-separated entry has the form type:valueType:value, so "1:2:30" gives
                // type 1, value type 2 and value 30. An entry with fewer parts throws on indexing,
                // and a NumPer value type is stored as IntPer.
                string[] strr = str.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                FurnitureAdditionType type = (FurnitureAdditionType)(int.Parse(strr[0]));
                ValueType vtype = (ValueType)(int.Parse(strr[1]));
                int value = int.Parse(strr[2]);
                ret.Add(new FurnitureData.FurnitureAddition(type, vtype == ValueType.NumPer ? ValueType.IntPer : vtype, value));
            }
            return ret;
        }
    }
}
