/*
 * Serializable config row for an explore zone; GetProps parses RewardShow, a comma-separated list
 * of item type IDs, into cached PropsData with count 0. For example, "3,,7" yields items 3 and 7,
 * since empty entries are dropped, and a non-numeric entry makes int.Parse throw.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Game.Data;

namespace cfg
{
    [Serializable]
    public class ExploreZoneDefine
    {
        private List<PropsData> props;

        public int ID;
        public int ConditionID;
        public string Name = string.Empty;
        public string Icon = string.Empty;
        public string RewardShow = string.Empty;

        public List<PropsData> GetProps()
        {
            if (props == null)
            {
                props = new List<PropsData>();
                var datas = RewardShow.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                foreach (var data in datas)
                {
                    int itemTypeID = int.Parse(data);
                    PropsData item = new PropsData(itemTypeID, 0);
                    props.Add(item);
                }
            }

            return props;
        }
    }
}
