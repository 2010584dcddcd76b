/*
 * Serializable config row for a buff; the getters cast the stored ints to enums without any range
 * check, so a number with no matching member comes through as an unnamed enum value.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace cfg
{
    [Serializable]
    public class BuffsDefine
    {
        public int ID;
        public string Name = string.Empty;
        public string Desc = string.Empty;
        public int BuffTag;
        public int TriggerTag;
        public int TriggerTime;
        public int Duration;
        public int BuffGroupFlag;
        public int GorBFlag;
        public int OverlayFlag;
        /// <summary>
        /// Lists are initialised empty, so a freshly built instance can be iterated without a null
        /// check.
        /// </summary>
        public List<int> Args = new List<int>();
        public List<int> ImmunityList = new List<int>();
        public List<int> ConflictList = new List<int>();
        public int IsShow;
        public string Icon = string.Empty;
        public string ShowTip = string.Empty;

        public BuffOverlayFlag GetBuffOverlayFlag()
        {
            return (BuffOverlayFlag)OverlayFlag;
        }

        public BuffGroupFlag GetBuffGroupFlag()
        {
            return (BuffGroupFlag)BuffGroupFlag;
        }

        public BuffTag GetBuffTag()
        {
            return (BuffTag)BuffTag;
        }
    }
}
