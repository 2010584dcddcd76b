/*
 * Serializable config row for a composition recipe; GetComposeCells turns its flat source columns,
 * one equipment ID and five item/count pairs, into a cached list of item cells.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Game.Model;
using Game.Data;

namespace cfg
{
    [Serializable]
    public class ComposeDefine
    {
        private List<IItemCellData> composeCells;

        public int ID;
        public string ItemName = string.Empty;
        public string Name = string.Empty;
        public string Desc = string.Empty;
        public string Detail = string.Empty;
        public string EquipName = string.Empty;
        public int TargetItemTypeID;
        public int TargetItemCount;
        public int TargetItemType;
        public int GroupType;
        public int GroupLv;
        public int Cost;
        public int Time;
        public int SrcEquipTypeID1;
        public int SrcItemTypeID1;
        public int SrcItemCount1;
        public int SrcItemTypeID2;
        public int SrcItemCount2;
        public int SrcItemTypeID3;
        public int SrcItemCount3;
        public int SrcItemTypeID4;
        public int SrcItemCount4;
        public int SrcItemTypeID5;
        public int SrcItemCount5;
        public string ItemName1 = string.Empty;
        public string ItemName2 = string.Empty;
        public string ItemName3 = string.Empty;
        public string ItemName4 = string.Empty;
        public string ItemName5 = string.Empty;

        /// <summary>
        /// Built on the first call and reused afterward, so later edits to the Src fields are not
        /// reflected. The order is the equipment first, then items 1 to 5, and zero or negative IDs
        /// or counts are skipped; for example, SrcEquipTypeID1 0 and SrcItemTypeID1 5 with count 2,
        /// with everything else 0, gives a single PropsData(5, 2).
        /// </summary>
        public List<IItemCellData> GetComposeCells()
        {
            if (composeCells == null)
            {
                composeCells = new List<IItemCellData>();
                AddEquip(composeCells, SrcEquipTypeID1);
                AddProps(composeCells, SrcItemTypeID1, SrcItemCount1);
                AddProps(composeCells, SrcItemTypeID2, SrcItemCount2);
                AddProps(composeCells, SrcItemTypeID3, SrcItemCount3);
                AddProps(composeCells, SrcItemTypeID4, SrcItemCount4);
                AddProps(composeCells, SrcItemTypeID5, SrcItemCount5);
            }

            return composeCells;
        }

        /// <summary>
        /// Equipment cells carry no count, so only a positive ID is needed to add one.
        /// </summary>
        private void AddEquip(List<IItemCellData> list, int id)
        {
            if (list != null && id > 0)
            {
                list.Add(new EquipData(id));
            }
        }

        private void AddProps(List<IItemCellData> list, int id, int count)
        {
            if (list != null && id > 0 && count > 0)
            {
                list.Add(new PropsData(id, count));
            }
        }
    }
}
