/*
 * Fills config records from a tabtoy.DataReader, with one Deserialize overload per record type,
 * all of the same shape. Each loops on ReadTag until it returns -1, and a switch on the tag
 * chooses which field of ins is set and which read (ReadInt32, ReadString or ReadBool) takes its
 * value. In every case here, tags starting 0x1 go with ReadInt32, 0x6 with ReadString and 0x7 with
 * ReadBool. The caller supplies both ins and the reader; the methods return nothing and only write
 * fields of ins, so any field whose tag is absent keeps the value it had before.
 */
namespace cfg
{
public partial class DataConfig
{

    /// <summary>
    /// Reads a TalentPointDefine. Case order in the switch does not matter: Name's tag 0x60008 sits
    /// after Ability's 0x60013, and each tag matches only its own case. Example: a stream of
    /// 0x10000, 0x60008, then -1 sets ID and Name and leaves the other eighteen fields as they
    /// were.
    /// </summary>
    public static void Deserialize(TalentPointDefine ins, tabtoy.DataReader reader)
    {
        // This start value is never used. The loop condition assigns key before every pass through
        // the switch.
        int key = 0;
        // A return of -1 ends the record. Every other tag, known or not, goes through the switch
        // exactly once per ReadTag call.
        while( (key = reader.ReadTag()) != -1)
        {
            // A tag with no case matches nothing and no read follows it, so the next thing taken
            // from the reader is another ReadTag.
            switch(key)
            {
                case 0x10000: //ID
                // If a tag comes twice in one record, the later read overwrites the earlier one.
                // Only the last value is kept.
                ins.ID = reader.ReadInt32();
                break;
                case 0x10001: //PointID
                ins.PointID = reader.ReadInt32();
                break;
                case 0x10002: //Num
                ins.Num = reader.ReadInt32();
                break;
                case 0x10003: //Parent
                ins.Parent = reader.ReadInt32();
                break;
                case 0x10004: //TalentID
                ins.TalentID = reader.ReadInt32();
                break;
                case 0x60005: //Pos
                ins.Pos = reader.ReadString();
                break;
                case 0x10006: //Type
                ins.Type = reader.ReadInt32();
                break;
                case 0x10007: //Lv
                ins.Lv = reader.ReadInt32();
                break;
                case 0x10009: //ParentLvLimit
                ins.ParentLvLimit = reader.ReadInt32();
                break;
                case 0x1000a: //PlayerLvLimit
                ins.PlayerLvLimit = reader.ReadInt32();
                break;
                case 0x1000b: //LvUpSilver
                ins.LvUpSilver = reader.ReadInt32();
                break;
                case 0x1000c: //LvUpItem
                ins.LvUpItem = reader.ReadInt32();
                break;
                case 0x1000d: //LvUpItemCount
                ins.LvUpItemCount = reader.ReadInt32();
                break;
                case 0x60010: //Attribute1
                ins.Attribute1 = reader.ReadString();
                break;
                case 0x60011: //Attribute2
                ins.Attribute2 = reader.ReadString();
                break;
                case 0x60012: //Attribute3
                ins.Attribute3 = reader.ReadString();
                break;
                case 0x60013: //Ability
                ins.Ability = reader.ReadString();
                break;
                case 0x60008: //Name
                ins.Name = reader.ReadString();
                break;
                case 0x1000e: //ResetItem
                ins.ResetItem = reader.ReadInt32();
                break;
                case 0x1000f: //ResetItemCount
                ins.ResetItemCount = reader.ReadInt32();
                break;
            }
        }
    }
    /// <summary>
    /// Reads an EquipIdentifyDefine from four Int32 tags, 0x10000 to 0x10003. If the first ReadTag
    /// already returns -1, ins is left exactly as the caller passed it.
    /// </summary>
    public static void Deserialize(EquipIdentifyDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        // This is the same terminating loop as in every overload here. Nothing counts the fields,
        // so the reader's -1 is the only way out.
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x10001: //Qua
                ins.Qua = reader.ReadInt32();
                break;
                case 0x10002: //ItemTypeID
                ins.ItemTypeID = reader.ReadInt32();
                break;
                case 0x10003: //Count
                ins.Count = reader.ReadInt32();
                break;
            }
        }
    }
    /// <summary>
    /// Reads a TowerDefine. Remarks and Name are the two strings among the Int32 ids. ActorID1,
    /// ActorID2 and ActorID3 are separate fields, each set only when its own tag appears, so a
    /// record may fill any subset of them.
    /// </summary>
    public static void Deserialize(TowerDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x60001: //Remarks
                ins.Remarks = reader.ReadString();
                break;
                case 0x60002: //Name
                ins.Name = reader.ReadString();
                break;
                case 0x10003: //ActorID1
                ins.ActorID1 = reader.ReadInt32();
                break;
                case 0x10004: //ActorID2
                ins.ActorID2 = reader.ReadInt32();
                break;
                case 0x10005: //ActorID3
                ins.ActorID3 = reader.ReadInt32();
                break;
                case 0x10006: //RewardID
                ins.RewardID = reader.ReadInt32();
                break;
            }
        }
    }
    /// <summary>
    /// Reads a TowerBreakRewardDefine from three Int32 tags. Floor and Reward are stored as read;
    /// nothing here checks their range or sign.
    /// </summary>
    public static void Deserialize(TowerBreakRewardDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x10001: //Floor
                ins.Floor = reader.ReadInt32();
                break;
                case 0x10002: //Reward
                ins.Reward = reader.ReadInt32();
                break;
            }
        }
    }
    /// <summary>
    /// Reads a ZonesMovePointDefine. Pos is kept as the raw string ReadString returns, with no
    /// parsing or validation here. VisibleCond and MoveMapID are plain Int32 values.
    /// </summary>
    public static void Deserialize(ZonesMovePointDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x10001: //ZonesMapID
                ins.ZonesMapID = reader.ReadInt32();
                break;
                case 0x60002: //Name
                ins.Name = reader.ReadString();
                break;
                case 0x10003: //VisibleCond
                ins.VisibleCond = reader.ReadInt32();
                break;
                case 0x10004: //MoveMapID
                ins.MoveMapID = reader.ReadInt32();
                break;
                case 0x60005: //Pos
                ins.Pos = reader.ReadString();
                break;
            }
        }
    }
    /// <summary>
    /// Reads a GuideDefine. TriggerType, TriggerArgs, TriggerUI and TriggerID are each a single
    /// Int32 under their own tags. StepArgs and Desc arrive as whole strings and are stored
    /// unparsed.
    /// </summary>
    public static void Deserialize(GuideDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x60001: //Desc
                ins.Desc = reader.ReadString();
                break;
                case 0x10002: //TriggerType
                ins.TriggerType = reader.ReadInt32();
                break;
                case 0x10003: //TriggerArgs
                ins.TriggerArgs = reader.ReadInt32();
                break;
                case 0x10004: //TriggerUI
                ins.TriggerUI = reader.ReadInt32();
                break;
                case 0x10005: //TriggerID
                ins.TriggerID = reader.ReadInt32();
                break;
                case 0x60006: //StepArgs
                ins.StepArgs = reader.ReadString();
                break;
            }
        }
    }
    /// <summary>
    /// Reads a ComposeDefine, the widest record in this file, with tags 0x10000 to 0x1001c. Source
    /// slots 1 to 5 each come as a type id, a name and a count under their own tags. Example: a
    /// record that carries only slot 1 and slot 2 tags sets those six fields and leaves slots 3 to
    /// 5 as they were.
    /// </summary>
    public static void Deserialize(ComposeDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x10001: //TargetItemTypeID
                ins.TargetItemTypeID = reader.ReadInt32();
                break;
                case 0x60002: //ItemName
                ins.ItemName = reader.ReadString();
                break;
                case 0x10003: //TargetItemCount
                ins.TargetItemCount = reader.ReadInt32();
                break;
                case 0x10004: //TargetItemType
                ins.TargetItemType = reader.ReadInt32();
                break;
                case 0x10005: //GroupType
                ins.GroupType = reader.ReadInt32();
                break;
                case 0x10006: //GroupLv
                ins.GroupLv = reader.ReadInt32();
                break;
                case 0x10007: //Cost
                ins.Cost = reader.ReadInt32();
                break;
                case 0x10008: //Time
                ins.Time = reader.ReadInt32();
                break;
                case 0x60009: //Name
                ins.Name = reader.ReadString();
                break;
                case 0x6000a: //Desc
                ins.Desc = reader.ReadString();
                break;
                case 0x6000b: //Detail
                ins.Detail = reader.ReadString();
                break;
                // SrcEquipTypeID1 and EquipName come before the first item slot's three tags. Each
                // of these fields is set on its own, with no link between them in this code.
                case 0x1000c: //SrcEquipTypeID1
                ins.SrcEquipTypeID1 = reader.ReadInt32();
                break;
                case 0x6000d: //EquipName
                ins.EquipName = reader.ReadString();
                break;
                case 0x1000e: //SrcItemTypeID1
                ins.SrcItemTypeID1 = reader.ReadInt32();
                break;
                case 0x6000f: //ItemName1
                ins.ItemName1 = reader.ReadString();
                break;
                case 0x10010: //SrcItemCount1
                ins.SrcItemCount1 = reader.ReadInt32();
                break;
                case 0x10011: //SrcItemTypeID2
                ins.SrcItemTypeID2 = reader.ReadInt32();
                break;
                case 0x60012: //ItemName2
                ins.ItemName2 = reader.ReadString();
                break;
                case 0x10013: //SrcItemCount2
                ins.SrcItemCount2 = reader.ReadInt32();
                break;
                case 0x10014: //SrcItemTypeID3
                ins.SrcItemTypeID3 = reader.ReadInt32();
                break;
                case 0x60015: //ItemName3
                ins.ItemName3 = reader.ReadString();
                break;
                case 0x10016: //SrcItemCount3
                ins.SrcItemCount3 = reader.ReadInt32();
                break;
                // The slot 4 and slot 5 tags run on from 0x10017 to 0x1001c. Adding a slot means
                // new cases with tags no other case in this switch uses, because C# rejects
                // duplicate case labels.
                case 0x10017: //SrcItemTypeID4
                ins.SrcItemTypeID4 = reader.ReadInt32();
                break;
                case 0x60018: //ItemName4
                ins.ItemName4 = reader.ReadString();
                break;
                case 0x10019: //SrcItemCount4
                ins.SrcItemCount4 = reader.ReadInt32();
                break;
                case 0x1001a: //SrcItemTypeID5
                ins.SrcItemTypeID5 = reader.ReadInt32();
                break;
                case 0x6001b: //ItemName5
                ins.ItemName5 = reader.ReadString();
                break;
                case 0x1001c: //SrcItemCount5
                ins.SrcItemCount5 = reader.ReadInt32();
                break;
            }
        }
    }
    /// <summary>
    /// Reads a FurnitureDefine. Icon, Desc and Effects are strings stored as read. Dura and Qua are
    /// Int32, with no range check.
    /// </summary>
    public static void Deserialize(FurnitureDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x60001: //Name
                ins.Name = reader.ReadString();
                break;
                case 0x10002: //Type
                ins.Type = reader.ReadInt32();
                break;
                case 0x10003: //Qua
                ins.Qua = reader.ReadInt32();
                break;
                case 0x60004: //Desc
                ins.Desc = reader.ReadString();
                break;
                case 0x60005: //Icon
                ins.Icon = reader.ReadString();
                break;
                case 0x10006: //Dura
                ins.Dura = reader.ReadInt32();
                break;
                case 0x60007: //Effects
                ins.Effects = reader.ReadString();
                break;
            }
        }
    }
    /// <summary>
    /// Reads a HerbalGardenDefine. Example: a stream of 0x10000 with value 5, 0x10001 with value 2,
    /// then -1 sets ID to 5 and Lev to 2. ReduceTimePer and Grid are left untouched.
    /// </summary>
    public static void Deserialize(HerbalGardenDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        // ReduceTimePer is read as a whole Int32. Any scaling of it is not done here.
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x10001: //Lev
                ins.Lev = reader.ReadInt32();
                break;
                case 0x10002: //ReduceTimePer
                ins.ReduceTimePer = reader.ReadInt32();
                break;
                case 0x10003: //Grid
                ins.Grid = reader.ReadInt32();
                break;
            }
        }
    }
    /// <summary>
    /// Reads a HomelandDefine from ID, Lev and the single string Faciliys. That string is stored
    /// exactly as read.
    /// </summary>
    public static void Deserialize(HomelandDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x10001: //Lev
                ins.Lev = reader.ReadInt32();
                break;
                case 0x60002: //Faciliys
                ins.Faciliys = reader.ReadString();
                break;
            }
        }
    }
    /// <summary>
    /// Reads a HomelandLevDefine. Every field but Name is an Int32, and NeedHomelandLev and
    /// NeedSilver are stored without any check against other records.
    /// </summary>
    public static void Deserialize(HomelandLevDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x60001: //Name
                ins.Name = reader.ReadString();
                break;
                case 0x10002: //BuildType
                ins.BuildType = reader.ReadInt32();
                break;
                case 0x10003: //Lev
                ins.Lev = reader.ReadInt32();
                break;
                case 0x10004: //NeedHomelandLev
                ins.NeedHomelandLev = reader.ReadInt32();
                break;
                case 0x10005: //NeedSilver
                ins.NeedSilver = reader.ReadInt32();
                break;
            }
        }
    }
    /// <summary>
    /// Reads a SmelterDefine with the same four tags and fields as the HerbalGardenDefine overload,
    /// written out separately. Changing one leaves the other as it is.
    /// </summary>
    public static void Deserialize(SmelterDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x10001: //Lev
                ins.Lev = reader.ReadInt32();
                break;
                case 0x10002: //ReduceTimePer
                ins.ReduceTimePer = reader.ReadInt32();
                break;
                case 0x10003: //Grid
                ins.Grid = reader.ReadInt32();
                break;
            }
        }
    }
    /// <summary>
    /// Reads a TrainingRoomDefine. Furniture arrives as one string under tag 0x60002, while Exp,
    /// XiuWei and LingWu are each an Int32.
    /// </summary>
    public static void Deserialize(TrainingRoomDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x10001: //Lev
                ins.Lev = reader.ReadInt32();
                break;
                case 0x60002: //Furniture
                ins.Furniture = reader.ReadString();
                break;
                case 0x10003: //Exp
                ins.Exp = reader.ReadInt32();
                break;
                case 0x10004: //XiuWei
                ins.XiuWei = reader.ReadInt32();
                break;
                case 0x10005: //LingWu
                ins.LingWu = reader.ReadInt32();
                break;
            }
        }
    }
    /// <summary>
    /// Reads a FishPondDefine from twelve tags, 0x10000 to 0x1000b. Weight is an Int32 and pro a
    /// string; both are stored as read, and nothing here relates one to the other.
    /// </summary>
    public static void Deserialize(FishPondDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x60001: //Name
                ins.Name = reader.ReadString();
                break;
                case 0x10002: //Lev
                ins.Lev = reader.ReadInt32();
                break;
                case 0x10003: //Category
                ins.Category = reader.ReadInt32();
                break;
                case 0x10004: //Weight
                ins.Weight = reader.ReadInt32();
                break;
                case 0x60005: //pro
                ins.pro = reader.ReadString();
                break;
                case 0x10006: //ItemCategory
                ins.ItemCategory = reader.ReadInt32();
                break;
                case 0x10007: //ItemTypeID
                ins.ItemTypeID = reader.ReadInt32();
                break;
                case 0x60008: //ItemName
                ins.ItemName = reader.ReadString();
                break;
                case 0x10009: //ItemCount
                ins.ItemCount = reader.ReadInt32();
                break;
                // UseItemTypeID and UseItemCount are separate Int32 fields from ItemTypeID and
                // ItemCount. Each pair is filled from its own tags.
                case 0x1000a: //UseItemTypeID
                ins.UseItemTypeID = reader.ReadInt32();
                break;
                case 0x1000b: //UseItemCount
                ins.UseItemCount = reader.ReadInt32();
                break;
            }
        }
    }
    /// <summary>
    /// Reads a WantedDefine. It is the only overload in this file that adds to a field instead of
    /// assigning it; see RangeLev below.
    /// </summary>
    public static void Deserialize(WantedDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x10001: //WantedType
                ins.WantedType = reader.ReadInt32();
                break;
                case 0x10002: //RangeLev
                // Each 0x10002 tag appends one Int32, so a record with that tag three times yields
                // three entries in stream order. The list is never cleared here, so reading into
                // an instance that already holds entries adds to them.
                ins.RangeLev.Add(reader.ReadInt32());
                break;
                case 0x10003: //NpcID
                ins.NpcID = reader.ReadInt32();
                break;
                case 0x60004: //Desc
                ins.Desc = reader.ReadString();
                break;
                case 0x10005: //RewardID
                ins.RewardID = reader.ReadInt32();
                break;
            }
        }
    }
    /// <summary>
    /// Reads a ContestDefine. Millisecond, MyHP and EnemyHP are Int32 values stored as read. Item
    /// and Texture are strings.
    /// </summary>
    public static void Deserialize(ContestDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x60001: //Name
                ins.Name = reader.ReadString();
                break;
                case 0x60002: //Texture
                ins.Texture = reader.ReadString();
                break;
                case 0x10003: //ConditionID
                ins.ConditionID = reader.ReadInt32();
                break;
                case 0x10004: //MyHP
                ins.MyHP = reader.ReadInt32();
                break;
                case 0x10005: //EnemyHP
                ins.EnemyHP = reader.ReadInt32();
                break;
                case 0x10006: //LostRewardID
                ins.LostRewardID = reader.ReadInt32();
                break;
                case 0x10007: //WinRewardID
                ins.WinRewardID = reader.ReadInt32();
                break;
                case 0x60008: //Item
                ins.Item = reader.ReadString();
                break;
                case 0x10009: //Millisecond
                ins.Millisecond = reader.ReadInt32();
                break;
            }
        }
    }
    /// <summary>
    /// Reads an ExploreZoneDefine. RewardShow and Icon are strings kept unparsed, and ConditionID
    /// is a single Int32.
    /// </summary>
    public static void Deserialize(ExploreZoneDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x60001: //Name
                ins.Name = reader.ReadString();
                break;
                case 0x60002: //Icon
                ins.Icon = reader.ReadString();
                break;
                case 0x10003: //ConditionID
                ins.ConditionID = reader.ReadInt32();
                break;
                case 0x60004: //RewardShow
                ins.RewardShow = reader.ReadString();
                break;
            }
        }
    }
    /// <summary>
    /// Reads an ExploreZoneLevDefine. Lev, Category, EffectValue and CostDiamond are each one
    /// Int32; Desc is the only string.
    /// </summary>
    public static void Deserialize(ExploreZoneLevDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x60001: //Desc
                ins.Desc = reader.ReadString();
                break;
                case 0x10002: //Lev
                ins.Lev = reader.ReadInt32();
                break;
                case 0x10003: //Category
                ins.Category = reader.ReadInt32();
                break;
                case 0x10004: //EffectValue
                ins.EffectValue = reader.ReadInt32();
                break;
                case 0x10005: //CostDiamond
                ins.CostDiamond = reader.ReadInt32();
                break;
            }
        }
    }
    /// <summary>
    /// Reads an ExploreZoneEventDefine. DropType is an Int32 while DropValue is a string, and the
    /// two are stored independently. Weight is an Int32, while pro and EventText are strings.
    /// </summary>
    public static void Deserialize(ExploreZoneEventDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x60001: //Name
                ins.Name = reader.ReadString();
                break;
                case 0x10002: //ExploreZoneID
                ins.ExploreZoneID = reader.ReadInt32();
                break;
                case 0x60003: //EventText
                ins.EventText = reader.ReadString();
                break;
                case 0x10004: //Weight
                ins.Weight = reader.ReadInt32();
                break;
                case 0x60005: //pro
                ins.pro = reader.ReadString();
                break;
                case 0x10006: //DropType
                ins.DropType = reader.ReadInt32();
                break;
                case 0x60007: //DropValue
                ins.DropValue = reader.ReadString();
                break;
                case 0x60008: //ItemName
                ins.ItemName = reader.ReadString();
                break;
            }
        }
    }
    /// <summary>
    /// Reads a PublicPitDefine. MinLv and MaxLv are stored as read; nothing here compares them, so
    /// a record may hold MinLv above MaxLv. Icon and Pos are strings.
    /// </summary>
    public static void Deserialize(PublicPitDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x60001: //Remark
                ins.Remark = reader.ReadString();
                break;
                case 0x60002: //Name
                ins.Name = reader.ReadString();
                break;
                case 0x10003: //MinLv
                ins.MinLv = reader.ReadInt32();
                break;
                case 0x10004: //MaxLv
                ins.MaxLv = reader.ReadInt32();
                break;
                case 0x10005: //Type
                ins.Type = reader.ReadInt32();
                break;
                case 0x10006: //WorkSeconds
                ins.WorkSeconds = reader.ReadInt32();
                break;
                case 0x10007: //ItemID
                ins.ItemID = reader.ReadInt32();
                break;
                case 0x10008: //ItemCount
                ins.ItemCount = reader.ReadInt32();
                break;
                case 0x60009: //Icon
                ins.Icon = reader.ReadString();
                break;
                case 0x6000a: //Pos
                ins.Pos = reader.ReadString();
                break;
            }
        }
    }
    /// <summary>
    /// Reads an InspectConfigDefine. Apart from ID, all six fields are strings, tags 0x60001 to
    /// 0x60006.
    /// </summary>
    public static void Deserialize(InspectConfigDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x60001: //QuoteTable
                ins.QuoteTable = reader.ReadString();
                break;
                case 0x60002: //QuoteField
                ins.QuoteField = reader.ReadString();
                break;
                case 0x60003: //QuoteRemarks
                ins.QuoteRemarks = reader.ReadString();
                break;
                case 0x60004: //InspectTable
                ins.InspectTable = reader.ReadString();
                break;
                case 0x60005: //Field
                ins.Field = reader.ReadString();
                break;
                case 0x60006: //Remarks
                ins.Remarks = reader.ReadString();
                break;
            }
        }
    }
    /// <summary>
    /// Reads a LotteryDefine from nine tags. Weight and the item fields are Int32, except pro and
    /// ItemName, which are strings.
    /// </summary>
    public static void Deserialize(LotteryDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x10001: //LotteryType
                ins.LotteryType = reader.ReadInt32();
                break;
                case 0x10002: //RandomType
                ins.RandomType = reader.ReadInt32();
                break;
                case 0x10003: //Weight
                ins.Weight = reader.ReadInt32();
                break;
                case 0x60004: //pro
                ins.pro = reader.ReadString();
                break;
                case 0x10005: //ItemCategory
                ins.ItemCategory = reader.ReadInt32();
                break;
                case 0x10006: //ItemTypeID
                ins.ItemTypeID = reader.ReadInt32();
                break;
                case 0x60007: //ItemName
                ins.ItemName = reader.ReadString();
                break;
                case 0x10008: //ItemCount
                ins.ItemCount = reader.ReadInt32();
                break;
            }
        }
    }
    /// <summary>
    /// Reads a LoadingTipsDefine, the smallest record in this file: ID and the single string Tips.
    /// </summary>
    public static void Deserialize(LoadingTipsDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        // This loop still runs until -1, so any extra tags in a LoadingTips record are passed over
        // without a read.
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x60001: //Tips
                ins.Tips = reader.ReadString();
                break;
            }
        }
    }
    /// <summary>
    /// Reads a CreateRoleDefine. Reward is an Int32, while Remark, Head and Texture are strings
    /// stored as read.
    /// </summary>
    public static void Deserialize(CreateRoleDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x60001: //Remark
                ins.Remark = reader.ReadString();
                break;
                case 0x10002: //Reward
                ins.Reward = reader.ReadInt32();
                break;
                case 0x60003: //Head
                ins.Head = reader.ReadString();
                break;
                case 0x60004: //Texture
                ins.Texture = reader.ReadString();
                break;
            }
        }
    }
    /// <summary>
    /// Reads a DropItemDefine. Prob is an Int32 and jilv a string, each under its own tag, and no
    /// code here ties one to the other.
    /// </summary>
    public static void Deserialize(DropItemDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x10001: //ClassID
                ins.ClassID = reader.ReadInt32();
                break;
                case 0x60002: //ClassName
                ins.ClassName = reader.ReadString();
                break;
                case 0x10003: //ItemCategroy
                ins.ItemCategroy = reader.ReadInt32();
                break;
                case 0x10004: //ItemTypeID
                ins.ItemTypeID = reader.ReadInt32();
                break;
                case 0x60005: //ItemName
                ins.ItemName = reader.ReadString();
                break;
                case 0x10006: //Prob
                ins.Prob = reader.ReadInt32();
                break;
                case 0x60007: //jilv
                ins.jilv = reader.ReadString();
                break;
                case 0x10008: //DropCount
                ins.DropCount = reader.ReadInt32();
                break;
                // This is one of two ReadBool fields in this file; the other is Introduction's
                // Active. A missing tag leaves IsShow at whatever ins already held.
                case 0x70009: //IsShow
                ins.IsShow = reader.ReadBool();
                break;
            }
        }
    }
    /// <summary>
    /// Reads a DropItemCompensateDefine from four Int32 tags, 0x10000 to 0x10003. Each is stored as
    /// read.
    /// </summary>
    public static void Deserialize(DropItemCompensateDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x10001: //Category
                ins.Category = reader.ReadInt32();
                break;
                case 0x10002: //ItemType
                ins.ItemType = reader.ReadInt32();
                break;
                case 0x10003: //Count
                ins.Count = reader.ReadInt32();
                break;
            }
        }
    }
    /// <summary>
    /// Reads a ZonesStageStarRewardsDefine. ChapterID, StarCount and Reward are Int32 values with
    /// no checks.
    /// </summary>
    public static void Deserialize(ZonesStageStarRewardsDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x10001: //ChapterID
                ins.ChapterID = reader.ReadInt32();
                break;
                case 0x10002: //StarCount
                ins.StarCount = reader.ReadInt32();
                break;
                case 0x10003: //Reward
                ins.Reward = reader.ReadInt32();
                break;
            }
        }
    }
    /// <summary>
    /// Reads a NewGuideDefine from 21 tags, 0x10000 to 0x60014. Target, Target2, Offset, Size,
    /// DialogPos and OpenUIParam are strings kept unparsed. Shap, OpenUI and the Battle fields are
    /// Int32.
    /// </summary>
    public static void Deserialize(NewGuideDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x10001: //ParentID
                ins.ParentID = reader.ReadInt32();
                break;
                case 0x60002: //Mark
                ins.Mark = reader.ReadString();
                break;
                case 0x10003: //UIId
                ins.UIId = reader.ReadInt32();
                break;
                case 0x10004: //CurLv
                ins.CurLv = reader.ReadInt32();
                break;
                case 0x10005: //CurQuest
                ins.CurQuest = reader.ReadInt32();
                break;
                case 0x10006: //BattleType
                ins.BattleType = reader.ReadInt32();
                break;
                case 0x10007: //BattleParam
                ins.BattleParam = reader.ReadInt32();
                break;
                case 0x10008: //BattleTrigger
                ins.BattleTrigger = reader.ReadInt32();
                break;
                case 0x10009: //HandleType
                ins.HandleType = reader.ReadInt32();
                break;
                // Target and Target2 are two separate strings under 0x6000a and 0x6000b. Either
                // may be set without the other.
                case 0x6000a: //Target
                ins.Target = reader.ReadString();
                break;
                case 0x6000b: //Target2
                ins.Target2 = reader.ReadString();
                break;
                case 0x1000c: //Shap
                ins.Shap = reader.ReadInt32();
                break;
                case 0x6000d: //Offset
                ins.Offset = reader.ReadString();
                break;
                case 0x6000e: //Size
                ins.Size = reader.ReadString();
                break;
                case 0x1000f: //OpenUI
                ins.OpenUI = reader.ReadInt32();
                break;
                case 0x60010: //OpenUIParam
                ins.OpenUIParam = reader.ReadString();
                break;
                case 0x60011: //DialogPos
                ins.DialogPos = reader.ReadString();
                break;
                case 0x60012: //SpeakerName
                ins.SpeakerName = reader.ReadString();
                break;
                case 0x60013: //DialogStr
                ins.DialogStr = reader.ReadString();
                break;
                case 0x60014: //Portrait
                ins.Portrait = reader.ReadString();
                break;
            }
        }
    }
    /// <summary>
    /// Reads an IntroductionDefine. Active is read with ReadBool under tag 0x70004; if that tag is
    /// absent, Active keeps the instance's value.
    /// </summary>
    public static void Deserialize(IntroductionDefine ins, tabtoy.DataReader reader)
    {
        int key = 0;
        while( (key = reader.ReadTag()) != -1)
        {
            switch(key)
            {
                case 0x10000: //ID
                ins.ID = reader.ReadInt32();
                break;
                case 0x10001: //ViewID
                ins.ViewID = reader.ReadInt32();
                break;
                case 0x60002: //Mark
                ins.Mark = reader.ReadString();
                break;
                case 0x60003: //PicName
                ins.PicName = reader.ReadString();
                break;
                // This is the last case of the last overload here. A field added to
                // IntroductionDefine needs its own case here, with a tag unused in this switch.
                case 0x70004: //Active
                ins.Active = reader.ReadBool();
                break;
            }
        }
    }
}
}
