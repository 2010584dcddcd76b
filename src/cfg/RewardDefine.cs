/*
 * Describes one reward bundle: fixed resource amounts, plus item and equipment lists stored as
 * text. Each view is built lazily and cached. ItemList and EquipList parse the text through
 * ConfigTools, GetPropsReward, GetResourceProps and GetEquipmentsReward turn the results into
 * display data, and GetRewards joins all three. The + operator merges two rows into a new one
 * whose caches start empty.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;
using Game.Data;
using LitJson;

namespace cfg
{
    [Serializable]
    public class RewardDefine
    {
        /// <summary>
        /// Caches for the views below. Each is null until first requested and kept afterwards, so
        /// later edits to the fields are not reflected.
        /// </summary>
        List<IItemCellData> itemCells;
        List<List<int>> _itemList;
        List<PropsData> items;
        List<PropsData> resourceItems;
        List<List<int>> _equipList;
        List<EquipData> equipments;

        public int ID;
        public string Remarks = string.Empty;
        public int Exp;
        public int Silver;
        public int Gold;
        public string Items = string.Empty;
        public string Equips = string.Empty;
        public int XiuWei;
        public int LingWu;
        public int Contribution;
        public int LiDao;
        public int NeiJin;
        public int GenGu;
        public int ShenFa;
        public int LearnGest;
        public int LearnExercise;

        public RewardDefine()
        {
        }

        /// <summary>
        /// Joins items, then resources, then equipment into one list of item cells. For example,
        /// two items, Exp, Silver and one equipment give five cells in that order.
        /// </summary>
        public List<IItemCellData> GetRewards()
        {
            if (itemCells == null)
            {
                itemCells = new List<IItemCellData>();
                var props = GetPropsReward();
                var resources = GetResourceProps();
                var equips = GetEquipmentsReward();
                foreach (var item in props)
                {
                    itemCells.Add(item);
                }
                foreach (var item in resources)
                {
                    itemCells.Add(item);
                }
                foreach (var item in equips)
                {
                    itemCells.Add(item);
                }
            }
            return itemCells;
        }

        public List<List<int>> ItemList
        {
            get
            {
                if (_itemList == null)
                {
                    _itemList = ConfigTools.AnalyzeComplexData(Items);
                }
                return _itemList;
            }
        }

        public List<PropsData> GetPropsReward()
        {
            if (items == null)
            {
                items = new List<PropsData>();
                foreach (var item in ItemList)
                {
                    // Each parsed entry is read as [prop id, count].
                    items.Add(new PropsData(item[0]) { Count = item[1] });
                }
            }
            return items;
        }

        public List<PropsData> GetResourceProps()
        {
            if (resourceItems == null)
            {
                // Only Exp, Silver, Gold, XiuWei and LingWu become props, each using its
                // ResourceType value as the id and each skipped when zero. The other numeric
                // fields are not included here.
                resourceItems = new List<PropsData>();
                if (Exp != 0)
                {
                    resourceItems.Add(new PropsData((int)ResourceType.Exp) { Count = Exp });
                }
                if (Silver != 0)
                {
                    resourceItems.Add(new PropsData((int)ResourceType.Silver) { Count = Silver });
                }
                if (Gold != 0)
                {
                    resourceItems.Add(new PropsData((int)ResourceType.Gold) { Count = Gold });
                }
                if (XiuWei != 0)
                {
                    resourceItems.Add(new PropsData((int)ResourceType.XiuWei) { Count = XiuWei });
                }
                if (LingWu != 0)
                {
                    resourceItems.Add(new PropsData((int)ResourceType.LingWu) { Count = LingWu });
                }
            }
            return resourceItems;
        }

        public List<List<int>> EquipList
        {
            get
            {
                if (_equipList == null)
                {
                    _equipList = ConfigTools.AnalyzeComplexData(Equips);
                }
                return _equipList;
            }
        }

        public List<EquipData> GetEquipmentsReward()
        {
            if (equipments == null)
            {
                equipments = new List<EquipData>();
                foreach (var item in EquipList)
                {
                    // Each entry is [equipment id, count] and expands into count separate
                    // EquipData, so [501, 3] adds three. A count of zero or less adds none.
                    int id = item[0];
                    int count = item[1];
                    for (int i = 0; i < count; i++)
                    {
                        equipments.Add(new EquipData(id));
                    }
                }
            }
            return equipments;
        }

        /// <summary>
        /// Builds a new row. Numeric fields are summed, e.g. Silver 100 + 50 = 150. LearnGest and
        /// LearnExercise keep the left value unless it is 0, e.g. 0 and 7 give 7. ID and Remarks
        /// keep their defaults.
        /// </summary>
        public static RewardDefine operator +(RewardDefine l, RewardDefine r)
        {
            RewardDefine ret = new RewardDefine();
            ret.Exp = l.Exp + r.Exp;
            ret.Silver = l.Silver + r.Silver;
            ret.Gold = l.Gold + r.Gold;
            ret.XiuWei = l.XiuWei + r.XiuWei;
            ret.LingWu = l.LingWu + r.LingWu;
            ret.LiDao = l.LiDao + r.LiDao;
            ret.NeiJin = l.NeiJin + r.NeiJin;
            ret.GenGu = l.GenGu + r.GenGu;
            ret.ShenFa = l.ShenFa + r.ShenFa;
            ret.Contribution = l.Contribution + r.Contribution;
            ret.LearnGest = l.LearnGest != 0 ? l.LearnGest : r.LearnGest;
            ret.LearnExercise = l.LearnExercise != 0 ? l.LearnExercise : r.LearnExercise;
            // The item and equipment texts are joined with a comma, so the new row's lists are
            // parsed from the combined text on first use.
            ret.Items = l.Items + "," + r.Items;
            ret.Equips = l.Equips + "," + r.Equips;
            return ret;
        }
    }
}
