/*
 * Maps break counts and quality levels to display colours and frame names. Parses colon- and
 * comma-separated number strings from configuration. Walks the loaded configuration to exercise
 * its cross-table references. InspectConfig runs the passes in a fixed order: a reflection-driven
 * pass over the rows listed in the InspectConfig table, a hand-written pass over tables whose
 * references sit inside parsed lists or type-dependent fields, then quest and dialog passes. Every
 * pass reads the shared DataConfig from the GameMainManager singleton, resolves IDs through its
 * GetXByID lookups and logs a line before and after.
 */
using Game.Data;
using System.Collections.Generic;
using UnityEngine;

public static class ConfigTools
{
    /// <summary>
    /// Maps break counts to tiers: 0 is light grey, 1–2 green, 3–5 cyan, 6–8 pink and 9 orange.
    /// Negative values and anything above 9 fall back to the same grey as 0.
    /// </summary>
    public static Color GetGestPhaseColor(int breakCount)
    {
        switch (breakCount)
        {
            case 0: return new Color(0.85882354f, 0.85882354f, 0.85882354f);
            case 1:
            case 2: return new Color(0.2784314f, 0.8980392f, 0.3529412f);
            case 3:
            case 4:
            case 5: return new Color(0f, 0.92156863f, 0.92156863f);
            case 6:
            case 7:
            case 8: return new Color(1.0f, 0.20784314f, 0.8784314f);
            case 9: return new Color(1.0f, 0.627451f, 0.11764706f);
            default: return new Color(0.85882354f, 0.85882354f, 0.85882354f);
        }
    }

    /// <summary>
    /// Extension method that turns a quality level into a frame sprite name, from frame_1 for White
    /// up to frame_5 for Orange; an unlisted quality gets frame_1.
    /// </summary>
    public static string GetQuaCellFrame(this QualityType qua)
    {
        string frame = string.Empty;
        switch (qua)
        {
            case QualityType.White: frame  = "frame_1"; break;
            case QualityType.Green: frame = "frame_2"; break;
            case QualityType.Blue: frame = "frame_3"; break;
            case QualityType.Purple: frame = "frame_4"; break;
            case QualityType.Orange: frame = "frame_5"; break;
            default: frame = "frame_1"; break;
        }
        return frame;
    }

    /// <summary>
    /// Parses a "tag:valueType:value" string; for example, "3:1:50" gives tag 3, value type 1 and
    /// value 50. Null or empty input returns null. Fewer than three parts, or a non-numeric part,
    /// throws.
    /// </summary>
    public static AttributeData ResolutionAttribute(string str)
    {
        AttributeData data = null;
        if (!string.IsNullOrEmpty(str))
        {
            str = GameUtils.ToDBC(str);
            // Empty entries are dropped, so "3::1:50" still parses as 3, 1 and 50.
            string[] datas = str.Split(new char[] { ':' }, System.StringSplitOptions.RemoveEmptyEntries);
            PropTag tag = (PropTag)int.Parse(datas[0]);
            ValueType vtype = (ValueType)int.Parse(datas[1]);
            int value = int.Parse(datas[2]);
            data = new AttributeData(tag, vtype, value);
        }
        return data;
    }

    /// <summary>
    /// Splits groups on commas and the numbers within a group on colons, so "1:2,3:4:5" becomes
    /// [[1,2],[3,4,5]]. An empty string yields an empty outer list, and any non-numeric part throws
    /// FormatException.
    /// </summary>
    public static List<List<int>> AnalyzeComplexData(string str)
    {
        str = GameUtils.ToDBC(str);

        List<List<int>> listLists = new List<List<int>>();
        string[] datas = str.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < datas.Length; ++i)
        {
            string[] datas2 = datas[i].Split(new char[] { ':' }, System.StringSplitOptions.RemoveEmptyEntries);
            List<int> list = new List<int>();
            for (int j = 0; j < datas2.Length; ++j)
            {
                list.Add(int.Parse(datas2[j]));
            }

            listLists.Add(list);
        }

        return listLists;
    }

    /// <summary>
    /// Same parsing as AnalyzeComplexData but flattened into one list, so "1:2,3:4:5" becomes
    /// [1,2,3,4,5] and group boundaries are lost.
    /// </summary>
    public static List<int> AnalyzeComplexDataToList(string str)
    {
        str = GameUtils.ToDBC(str);

        List<int> list = new List<int>();
        string[] datas = str.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < datas.Length; ++i)
        {
            string[] datas2 = datas[i].Split(new char[] { ':' }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int j = 0; j < datas2.Length; ++j)
            {
                list.Add(int.Parse(datas2[j]));
            }
        }

        return list;
    }

    #region 数据配置检查

    /// <summary>
    /// A pass that throws stops the remaining passes, so the final log line is reached only when
    /// all four finish.
    /// </summary>
    public static void InspectConfig()
    {
        InspectQuote();
        InspectComplexQuote();
        InspectQuest();
        InspectDialog();
        UnityEngine.Debug.Log("[数据检查] **数据检查完成 未发现异常**");
    }

    static void InspectQuest()
    {
        UnityEngine.Debug.Log("[数据检查] **开始检查任务数据**");
        var config = pellanix.Singleton<GameMainManager>.instance.config;
        foreach (var quest in config.Quest)
        {
            if (quest.DeliveredDialog != 0)
            { }

            if (quest.TargetType != (int)QuestTarget.QuestState)
            {
                // Only the first comma group of TargetPar is used. An empty TargetPar makes the
                // [0] index throw for any quest whose target is not QuestState.
                List<int> tarPar = AnalyzeComplexData(quest.TargetPar)[0];
                if (quest.TargetType == (int)QuestTarget.CollectItem)
                { }

                if (quest.TargetType == (int)QuestTarget.VisitNpc)
                { }
            }

            if (quest.AcceptCond != 0)
            { }

            if (quest.VisableCond != 0)
            { }

            if (quest.ParentQuest != 0)
            { }
        }

        UnityEngine.Debug.Log("[数据检查] **任务数据检查完成**");
    }

    static void InspectDialog()
    {
        UnityEngine.Debug.Log("[数据检查] **开始检查对话数据**");
        var config = pellanix.Singleton<GameMainManager>.instance.config;
        foreach (var dialog in config.DialogGroup)
        {
            if (dialog.QuestID > 0)
            {
                var quest = config.GetQuestByID(dialog.QuestID);
            }

            if (!string.IsNullOrEmpty(dialog.Branch))
            {
                // Leaves come back in depth-first branch order, so indexes i-1 and i are
                // neighbouring leaves even when they sit under different sub-branches.
                var childList = GetAllDialogLeafNodes(dialog);
                for (int i = 0; i < childList.Count; ++i)
                {
                    if (i > 0)
                    {
                        var result1 = childList[i - 1].QuestID > 0 ? true : false;
                        var result2 = childList[i].QuestID > 0 ? true : false;
                    }
                }
            }
        }

        UnityEngine.Debug.Log("[数据检查] **对话数据检查完成**");
    }

    /// <summary>
    /// Recurses depth-first through BranchList: a child with an empty Branch is a leaf and is
    /// added, otherwise its own leaves are added in its place. If A branches to B and C, and C
    /// branches to D and E, the result is [B, D, E]. No visited set is kept, so branch links must
    /// not form a cycle.
    /// </summary>
    static List<cfg.DialogGroupDefine> GetAllDialogLeafNodes(cfg.DialogGroupDefine dialog)
    {
        List<cfg.DialogGroupDefine> list = new List<cfg.DialogGroupDefine>();

        List<int> dialogs = dialog.BranchList;
        foreach (var item in dialogs)
        {
            var childItem = pellanix.Singleton<GameMainManager>.instance.config.GetDialogGroupByID(item);
            if (string.IsNullOrEmpty(childItem.Branch))
            {
                list.Add(childItem);
            }
            else
            {
                list.AddRange(GetAllDialogLeafNodes(childItem));
            }
        }

        return list;
    }

    static void InspectQuote()
    {
        UnityEngine.Debug.Log("[数据检查] **开始进行引用检查**");
        var config = pellanix.Singleton<GameMainManager>.instance.config;
        // Each InspectConfig row names a table and int field to check, plus the table and key of
        // the lookup that field must resolve through; the overload below does the work by
        // reflection.
        foreach (var item in config.InspectConfig)
        {
            InspectQuote(item.InspectTable, item.Field, item.QuoteTable, item.QuoteField);
        }

        UnityEngine.Debug.Log("[数据检查] **引用检查完成**");
    }

    static void InspectComplexQuote()
    {
        UnityEngine.Debug.Log("[数据检查] **开始复杂数据检查**");
        cfg.DataConfig config = pellanix.Singleton<GameMainManager>.instance.config;
        foreach (var item in config.Condition)
        {
            // Condition rows reference stages, quests, gest phases, scene items and NPCs. In the
            // nested lists, only the first number of each entry is taken as the ID.
            foreach (var val in item.ClearStageList)
            {
                var stageDef = config.GetZoneStageByID(val);
            }

            var b1 = item.ClearQuests.Contains("&&");
            var b2 = item.ClearQuests.Contains("||");
            foreach (var val in item.ClearQuestList)
            {
                var stageDef = config.GetQuestByID(val);
            }

            foreach (var list in item.GestPhasesList)
            {
                var breakCount = list[0];
                var stageDef = config.GetGestPhaseByID(breakCount);
            }

            foreach (var val in item.UseSceneItemList)
            {
                var sceneDef = config.GetZonesItemByID(val);
            }

            foreach (var list in item.NpcFavorList)
            {
                var npcID = list[0];
                var stageDef = config.GetFriendByID(npcID);
            }
        }

        foreach (var item in config.Reward)
        {
            // Reward item and equipment lists hold entries whose first number is the ID that gets
            // looked up.
            foreach (var list in item.ItemList)
            {
                var itemID = list[0];
                var stageDef = config.GetItemByID(itemID);
            }

            foreach (var list in item.EquipList)
            {
                var equipID = list[0];
                var equipDef = config.GetEquipByID(equipID);
            }
        }

        foreach (var item in config.ZonesNpc)
        {
            foreach (var val in item.DialogGropList)
            {
                var dialogDef = config.GetDialogGroupByID(val);
            }

            foreach (var val in item.Actors)
            {
                var actorDef = config.GetActorsByID(val);
            }
        }

        foreach (var item in config.ZonesItem)
        {
            foreach (var list in item.CostItemList)
            {
                var itemID = list[0];
                var itemDef = config.GetItemByID(itemID);
            }
        }

        foreach (var item in config.NpcShop)
        {
            // ItemType selects the lookup table: 1 resolves ItemID as an item, 2 as equipment, and
            // any other value is not looked up.
            if (item.ItemType == 1)
            {
                var itemID = item.ItemID;
                var itemDef = config.GetItemByID(itemID);
            }
            else if (item.ItemType == 2)
            {
                var equipID = item.ItemID;
                var equipDef = config.GetEquipByID(equipID);
            }
        }

        foreach (var item in config.FishPond)
        {
            // Same dispatch as the shop pass, keyed on ItemCategory and ItemTypeID.
            if (item.ItemCategory == 1)
            {
                var itemID = item.ItemTypeID;
                var itemDef = config.GetItemByID(itemID);
            }
            else if (item.ItemCategory == 2)
            {
                var equipID = item.ItemTypeID;
                var equipDef = config.GetEquipByID(equipID);
            }
        }

        foreach (var item in config.ExploreZoneEvent)
        {
            // Only drop type 3 is parsed here. Its DropValue is read as comma-separated groups
            // whose first number is an item ID, so "1001:5,1002:1" looks up items 1001 and 1002.
            if (item.DropType == 3)
            {
                List<List<int>> list = AnalyzeComplexData(item.DropValue);
                foreach (var itemList in list)
                {
                    var dropItemID = itemList[0];
                    var itemDef = config.GetItemByID(dropItemID);
                }
            }
        }

        foreach (var item in config.ExploreZone)
        {
            // RewardShow is flattened, so every number in it, not just the first of each group, is
            // looked up as an item ID.
            List<int> list = AnalyzeComplexDataToList(item.RewardShow);
            foreach (var dropItemID in list)
            {
                var itemDef = config.GetItemByID(dropItemID);
            }
        }

        foreach (var item in config.Compose)
        {
            // TargetItemType is compared against values from two enums, PropsType for items and
            // GoodsType for equipment and furniture. The tests run in this order, and the first
            // match picks the lookup.
            if (item.TargetItemType == (int)PropsType.CaiLiao)
            {
                var itemID = item.TargetItemTypeID;
                var itemDef = config.GetItemByID(itemID);
            }
            else if (item.TargetItemType == (int)GoodsType.Equipment)
            {
                var equipID = item.TargetItemTypeID;
                var equipDef = config.GetEquipByID(equipID);
            }
            else if (item.TargetItemType == (int)GoodsType.Furniture)
            {
                var furnitureID = item.TargetItemTypeID;
                var furnitureDef = config.GetFurnitureByID(furnitureID);
            }
        }

        foreach (var item in config.DropItem)
        {
            // Same enum-based dispatch as the compose pass, keyed on ItemCategroy and limited to
            // items and equipment.
            if (item.ItemCategroy == (int)PropsType.CaiLiao)
            {
                var itemID = item.ItemTypeID;
                var itemDef = config.GetItemByID(itemID);
            }
            else if (item.ItemCategroy == (int)GoodsType.Equipment)
            {
                var equipID = item.ItemTypeID;
                var equipDef = config.GetEquipByID(equipID);
            }
        }

        var globalDef = config.GlobalData;
        if (globalDef != null)
        {
            // In GlobalData a zero marks an unset reference and is skipped; each non-zero ID is
            // resolved in the table that matches its use.
            if (globalDef.OpenHomeQuest != 0)
            {
                var questID = globalDef.OpenHomeQuest;
                var questDef = config.GetQuestByID(questID);
            }

            if (globalDef.EquipBlueDentify != 0)
            {
                var compostID = globalDef.EquipBlueDentify;
                var compostDef = config.GetItemByID(compostID);
            }

            if (globalDef.EquipGreenDentify != 0)
            {
                var compostID = globalDef.EquipGreenDentify;
                var compostDef = config.GetItemByID(compostID);
            }

            if (globalDef.EquipOrangeDentify != 0)
            {
                var compostID = globalDef.EquipOrangeDentify;
                var compostDef = config.GetItemByID(compostID);
            }

            if (globalDef.EquipPurpleDentify != 0)
            {
                var compostID = globalDef.EquipPurpleDentify;
                var compostDef = config.GetItemByID(compostID);
            }

            if (globalDef.QuickChallengeStageItemTypeID != 0)
            {
                var costID = globalDef.QuickChallengeStageItemTypeID;
                var costDef = config.GetItemByID(costID);
            }

            if (globalDef.OpenArenaConditionID != 0)
            {
                var conditionID = globalDef.OpenArenaConditionID;
                var conditionDef = config.GetConditionByID(conditionID);
            }
        }

        UnityEngine.Debug.Log("[数据检查] **复杂数据检查完成**");
    }

    /// <summary>
    /// Resolves everything by name through reflection. inspectTableName must be a public field of
    /// DataConfig holding a list. Its element type must have public int fields "ID" and fieldName.
    /// DataConfig must also have a public method named Get{quoteTable}By{quoteField}; for example,
    /// "Item" and "ID" give GetItemByID. A missing member comes back null, and its first use
    /// throws.
    /// </summary>
    static void InspectQuote(string inspectTableName, string fieldName, string quoteTableName, string quoteFieldName)
    {
        cfg.DataConfig config = pellanix.Singleton<GameMainManager>.instance.config;
        var t1 = config.GetType();
        var t1Field = t1.GetField(inspectTableName);
        var list1 = t1Field.GetValue(config) as System.Collections.IList;
        // The element type is read from the first row, so an empty table returns before that row
        // is needed.
        if (list1.Count <= 0)
        {
            return;
        }

        var t2Method = t1.GetMethod(string.Format("Get{0}By{1}", quoteTableName, quoteFieldName));
        var t1ElemType = list1[0].GetType();
        var idField = t1ElemType.GetField("ID");
        var fieldField = t1ElemType.GetField(fieldName);
        foreach (var item in list1)
        {
            var id = (int)idField.GetValue(item);
            var tar = (int)fieldField.GetValue(item);
            // Zero and negative values mean no reference. Each positive value is passed as the
            // first of two arguments, with null as the second, so the lookup method must take
            // exactly two parameters.
            if (tar > 0)
            {
                object[] param = { tar, null };
                var result = t2Method.Invoke(config, param);
            }
        }
    }

    /// <summary>
    /// Builds a coloured rich-text message whose format slots are out of argument order: {4} is
    /// quoteTable, {3} fieldValue, {0} tableName, {5} quoteTableFieldName, {1} id and {2}
    /// fieldName. For example, ("Quest", 7, "ParentQuest", 42, "Quest") reports that no row with ID
    /// 42 exists in [Quest], referenced from the ParentQuest field of the [Quest] row whose ID is
    /// 7.
    /// </summary>
    static string GetErrorDesc(string tableName, int id, string fieldName, int fieldValue, string quoteTable, string quoteTableFieldName = "ID")
    {
        return string.Format("[数据检查] <color=#00ff00>[{4}]</color>" +
            "表中查询不到<color=#ffff00>ID</color>=<color=#00ffff>{3}</color>的数据\n" +
                "from <color=#00ff00>[{0}]</color> 表 <color=#ffff00>{5}</color> = <color=#00ffff>{1}</color> <color=#ffff00>{2}</color> 的字段", tableName, id, fieldName, fieldValue, quoteTable, quoteTableFieldName);
    }

    #endregion
}
