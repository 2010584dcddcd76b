/*
 * Serializable config row for an explore-zone event: GetProps turns DropType and DropValue into a
 * cached item list, and GetDesc fills EventText with those items in their quality colours.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Game.Data;

namespace cfg
{
    [Serializable]
    public class ExploreZoneEventDefine
    {
        private List<PropsData> items;
        private string desc;
        public int ID;
        public int ExploreZoneID;
        public string Name = string.Empty;
        public string EventText = string.Empty;
        public int Weight;
        public string pro = string.Empty;
        public int DropType;
        public string DropValue = string.Empty;
        public string ItemName = string.Empty;

        public List<PropsData> GetProps()
        {
            if (items == null)
            {
                items = new List<PropsData>();
                // DropType 1 and 2 each give one fixed item whose count is DropValue parsed as an
                // integer; 3 reads DropValue through ConfigTools.AnalyzeComplexData and uses each
                // entry's first two values as ID and count; any other type caches an empty list.
                if (DropType == 1) // 元宝
                {
                    var prop = new PropsData(100002, int.Parse(DropValue));
                    items.Add(prop);
                }
                else if (DropType == 2)// 银币
                {
                    var prop = new PropsData(100001, int.Parse(DropValue));
                    items.Add(prop);
                }
                else if (DropType == 3) // 物品
                {
                    var values = ConfigTools.AnalyzeComplexData(DropValue);
                    foreach (var value in values)
                    {
                        var prop = new PropsData(value[0], value[1]);
                        items.Add(prop);
                    }
                }
            }
            return items;
        }

        public int WeightRangeMin { get; set; }

        public int WeightRangeMax { get; set; }

        public string GetDesc()
        {
            if (string.IsNullOrEmpty(desc))
            {
                var proStr = string.Empty;
                var props = GetProps();
                foreach (var prop in props)
                {
                    proStr += RichTextUtil.AddColor(prop.ToString(), RichTextUtil.GetQuaColor(prop.Qua)) + " ";
                }
                // EventText's {0} receives every item string, each followed by a space; the result
                // is cached unless it is empty, in which case it is rebuilt on the next call.
                desc = string.Format(EventText, proStr);
            }

            return desc;
        }
    }
}
