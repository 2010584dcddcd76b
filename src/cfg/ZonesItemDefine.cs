/*
 * Serializable config row for a zone item; CostItemList parses CostItem with
 * ConfigTools.AnalyzeComplexData on first access and caches the result, so later changes to
 * CostItem are not seen.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace cfg
{
    [Serializable]
    public class ZonesItemDefine
    {
        private List<List<int>> _costItemList;

        public int ID;
        public string Name = string.Empty;
        public string Desc = string.Empty;
        public string Icon = string.Empty;
        public int ZonesPlaceID;
        public int VisibleCond;
        public int UseCond;
        public int CostSilver;
        public string CostItem = string.Empty;
        public int MaxActionNum;
        public string ActionName = string.Empty;
        public int Reward;
        public bool Die;

        public List<List<int>> CostItemList
        {
            get
            {
                if (_costItemList == null)
                {
                    _costItemList = ConfigTools.AnalyzeComplexData(CostItem);
                }
                return _costItemList;
            }
        }
    }
}
