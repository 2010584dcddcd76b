/*
 * Fills config record objects from a tabtoy.DataReader stream through one static Deserialize
 * overload per record type, chosen at compile time by the static type of the first argument. Each
 * overload loops on ReadTag until it returns -1 and matches every tag against values built as
 * (type code << 16) + field index. The type code fixes the read call: 1 goes with ReadInt32, 6
 * with ReadString and 7 with ReadBool. Each matched tag sets one member of the caller-created
 * instance, so tags may come in any order and members whose tags never appear keep their prior
 * values.
 */
namespace cfg { 
public partial class DataConfig  {
      /// <summary>
      /// Reads one SkillTemplatesDefine record into ins. Field index 0 is the int ID, while indexes
      /// 1 to 3 are strings, so their tags differ in the high half too: ID matches 65536, which is
      /// (1&lt;&lt;16)+0, and Name matches 393217, which is (6&lt;&lt;16)+1. Two members are lists
      /// that grow by one element per matching tag. All other members are overwritten, so when a
      /// tag repeats, a scalar member keeps only the last value read. A null ins throws only once
      /// some tag matches a case; a stream with no matching tags leaves it untouched.
      /// </summary>
      public static void Deserialize(SkillTemplatesDefine ins, tabtoy.DataReader reader) {
            // The -1 here is only a starting value; the loop condition assigns the real tag before
            // any case is tested.
            int fieldNumber=-1;
            // ReadTag returning -1 ends this record; any other value, including one that no case
            // knows, keeps the loop running.
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    // Upper 16 bits hold the type code and lower 16 bits the field index: 6<<16 is
                    // 393216, plus 1 gives 393217, the string tag for Name.
                    case (6<<16)+1:
                         ins.Name = reader.ReadString();
                        break;
                    case (6<<16)+2:
                         ins.Desc = reader.ReadString();
                        break;
                    case (6<<16)+3:
                         ins.Icon = reader.ReadString();
                        break;
                    // The ID case sits after the string cases, but a switch matches exact values,
                    // so the order in which cases are listed has no effect on which member a tag
                    // sets.
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (1<<16)+4:
                         ins.CD = reader.ReadInt32();
                        break;
                    case (1<<16)+5:
                         ins.ZhaoShiType = reader.ReadInt32();
                        break;
                    case (1<<16)+6:
                         ins.CostZQ = reader.ReadInt32();
                        break;
                    case (1<<16)+7:
                         ins.CostZQIncr = reader.ReadInt32();
                        break;
                    // Type code 7 marks a bool column: (7<<16)+8 is 458760, and the value is read
                    // with ReadBool rather than ReadInt32.
                    case (7<<16)+8:
                         ins.SureMingZhong = reader.ReadBool();
                        break;
                    case (7<<16)+9:
                         ins.SureBaoJi = reader.ReadBool();
                        break;
                    case (7<<16)+10:
                         ins.SkipHuDun = reader.ReadBool();
                        break;
                    case (1<<16)+11:
                         ins.IgnoreHuJiaPer = reader.ReadInt32();
                        break;
                    case (1<<16)+12:
                         ins.BatterPer = reader.ReadInt32();
                        break;
                    case (1<<16)+13:
                         ins.BatterCount = reader.ReadInt32();
                        break;
                    // BatterArgs is appended to, not assigned. Three tags of 65550, which is
                    // (1<<16)+14, in a row add three ints in arrival order. The list must already
                    // exist on ins, because Add on a null reference throws NullReferenceException.
                    // Nothing clears the list first, so a second Deserialize call on the same
                    // instance keeps the earlier elements and adds the new ones after them.
                    case (1<<16)+14:
                         ins.BatterArgs.Add(reader.ReadInt32());
                        break;
                    case (1<<16)+15:
                         ins.ImmDeadPer = reader.ReadInt32();
                        break;
                    // AbList follows the same append rule as BatterArgs. Each tag of 65552, which
                    // is (1<<16)+16, adds one int, and an existing list is extended rather than
                    // replaced.
                    case (1<<16)+16:
                         ins.AbList.Add(reader.ReadInt32());
                        break;
                    case (1<<16)+17:
                         ins.SelfEffectID = reader.ReadInt32();
                        break;
                    case (1<<16)+18:
                         ins.TargetEffectID = reader.ReadInt32();
                        break;
                    // A tag with no case, for example one whose type code is not 1, 6 or 7, or
                    // whose index this record does not use, leaves ins unchanged, and the loop
                    // moves on to the next ReadTag call. No Read call is made for such a tag in
                    // this method.
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads a GestLayerCostDefine record made only of int columns, indexes 0 to 3, so the tags
      /// it accepts run from 65536 to 65539. A tag such as (6&lt;&lt;16)+1 lands in default,
      /// because no string column is declared here.
      /// </summary>
      public static void Deserialize(GestLayerCostDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (1<<16)+1:
                         ins.Layer = reader.ReadInt32();
                        break;
                    case (1<<16)+2:
                         ins.CostGanWuDan = reader.ReadInt32();
                        break;
                    case (1<<16)+3:
                         ins.CostMiJi = reader.ReadInt32();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads an ExerciseDefine record. It mixes int and string columns and has one list column,
      /// DefaultAbility. The string columns, including the five whose names end in TIDList, are
      /// stored exactly as read. Nothing in this method splits or converts them, so any parsing of
      /// their contents must happen wherever these members are consumed.
      /// </summary>
      public static void Deserialize(ExerciseDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (6<<16)+1:
                         ins.Name = reader.ReadString();
                        break;
                    case (6<<16)+2:
                         ins.Desc = reader.ReadString();
                        break;
                    case (6<<16)+3:
                         ins.Icon = reader.ReadString();
                        break;
                    case (1<<16)+4:
                         ins.Quality = reader.ReadInt32();
                        break;
                    case (1<<16)+5:
                         ins.ExerciseItemID = reader.ReadInt32();
                        break;
                    // AttrList carries type code 6, so its tag is (6<<16)+6, 393222, and it is
                    // read as one whole string even though its neighbours at indexes 5 and 7 are
                    // ints.
                    case (6<<16)+6:
                         ins.AttrList = reader.ReadString();
                        break;
                    case (1<<16)+7:
                         ins.ZhaoShiType = reader.ReadInt32();
                        break;
                    case (1<<16)+8:
                         ins.AddQiHaiID = reader.ReadInt32();
                        break;
                    // DefaultAbility grows by one int per tag 65545, which is (1<<16)+9. The list
                    // must be non-null on ins before the call, and earlier contents are kept.
                    case (1<<16)+9:
                         ins.DefaultAbility.Add(reader.ReadInt32());
                        break;
                    case (6<<16)+10:
                         ins.DefaultAblityDesc = reader.ReadString();
                        break;
                    // Each of these five members holds a single string. A repeated tag replaces
                    // the earlier string instead of adding to it, unlike the list member handled
                    // just above.
                    case (6<<16)+11:
                         ins.RenJie_TIDList = reader.ReadString();
                        break;
                    case (6<<16)+12:
                         ins.HuangJie_TIDList = reader.ReadString();
                        break;
                    case (6<<16)+13:
                         ins.XuanJie_TIDList = reader.ReadString();
                        break;
                    case (6<<16)+14:
                         ins.DiJie_TIDList = reader.ReadString();
                        break;
                    case (6<<16)+15:
                         ins.TianJie_TIDList = reader.ReadString();
                        break;
                    // ID is matched last among the cases, at 65536, yet a tag for it is handled
                    // the same wherever it appears in the stream.
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads a GestUpLevDefine record of four int columns. ID, Lev, Silver and LingWu take tags
      /// 65536 to 65539 in order. Any other tag is ignored by the switch.
      /// </summary>
      public static void Deserialize(GestUpLevDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (1<<16)+1:
                         ins.Lev = reader.ReadInt32();
                        break;
                    case (1<<16)+2:
                         ins.Silver = reader.ReadInt32();
                        break;
                    case (1<<16)+3:
                         ins.LingWu = reader.ReadInt32();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads an ExerciseLayerCostDefine record of six int columns at indexes 0 to 5, which are
      /// tags 65536 to 65541. CostItem1 and CostItemCount1 are separate members filled by separate
      /// tags, so a stream may set one without the other.
      /// </summary>
      public static void Deserialize(ExerciseLayerCostDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (1<<16)+1:
                         ins.Layer = reader.ReadInt32();
                        break;
                    case (1<<16)+2:
                         ins.Ceng = reader.ReadInt32();
                        break;
                    case (1<<16)+3:
                         ins.CostItem1 = reader.ReadInt32();
                        break;
                    case (1<<16)+4:
                         ins.CostItemCount1 = reader.ReadInt32();
                        break;
                    case (1<<16)+5:
                         ins.CostExerciseCount = reader.ReadInt32();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads an ExerciseLevCostDefine record of four int columns, with the same tag range as the
      /// GestUpLevDefine overload, 65536 to 65539. Only the member names at indexes 2 and 3 differ.
      /// </summary>
      public static void Deserialize(ExerciseLevCostDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (1<<16)+1:
                         ins.Lev = reader.ReadInt32();
                        break;
                    case (1<<16)+2:
                         ins.CostSilver = reader.ReadInt32();
                        break;
                    case (1<<16)+3:
                         ins.CostXiuWei = reader.ReadInt32();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads a ZonesSceneDefine record: two ints, three strings, two ints, then Pos as a string.
      /// Pos is stored as the raw string read from the stream; no coordinate parsing happens here.
      /// </summary>
      public static void Deserialize(ZonesSceneDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (1<<16)+1:
                         ins.ZonesMapID = reader.ReadInt32();
                        break;
                    case (6<<16)+2:
                         ins.Name = reader.ReadString();
                        break;
                    case (6<<16)+3:
                         ins.Desc = reader.ReadString();
                        break;
                    case (6<<16)+4:
                         ins.Icon = reader.ReadString();
                        break;
                    case (1<<16)+5:
                         ins.VisibleCond = reader.ReadInt32();
                        break;
                    case (1<<16)+6:
                         ins.EnterCond = reader.ReadInt32();
                        break;
                    // Pos uses tag (6<<16)+7, which is 393223. An int written at index 7 would
                    // arrive as 65543 and fall through to default.
                    case (6<<16)+7:
                         ins.Pos = reader.ReadString();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads a ZonesPlaceDefine record. The layout matches ZonesSceneDefine up to index 5, except
      /// that index 1 is ZonesSceneID rather than ZonesMapID. Index 6 is the string BattleBg, and
      /// there is no Icon or Pos column.
      /// </summary>
      public static void Deserialize(ZonesPlaceDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (1<<16)+1:
                         ins.ZonesSceneID = reader.ReadInt32();
                        break;
                    case (6<<16)+2:
                         ins.Name = reader.ReadString();
                        break;
                    case (6<<16)+3:
                         ins.Desc = reader.ReadString();
                        break;
                    case (1<<16)+4:
                         ins.VisibleCond = reader.ReadInt32();
                        break;
                    case (1<<16)+5:
                         ins.EnterCond = reader.ReadInt32();
                        break;
                    case (6<<16)+6:
                         ins.BattleBg = reader.ReadString();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads a ZonesNpcDefine record with twelve columns at indexes 0 to 11. The last four,
      /// Dialogs, Quests, Facilitys and ActorsID, are kept as single strings. Any list-like content
      /// inside them is not split here.
      /// </summary>
      public static void Deserialize(ZonesNpcDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (1<<16)+1:
                         ins.FriendId = reader.ReadInt32();
                        break;
                    case (1<<16)+2:
                         ins.ZonesPlaceID = reader.ReadInt32();
                        break;
                    case (6<<16)+3:
                         ins.Name = reader.ReadString();
                        break;
                    case (6<<16)+4:
                         ins.Desc = reader.ReadString();
                        break;
                    case (6<<16)+5:
                         ins.Icon = reader.ReadString();
                        break;
                    case (1<<16)+6:
                         ins.VisibleCond = reader.ReadInt32();
                        break;
                    case (1<<16)+7:
                         ins.EnterCond = reader.ReadInt32();
                        break;
                    case (6<<16)+8:
                         ins.Dialogs = reader.ReadString();
                        break;
                    case (6<<16)+9:
                         ins.Quests = reader.ReadString();
                        break;
                    case (6<<16)+10:
                         ins.Facilitys = reader.ReadString();
                        break;
                    // ActorsID is read with ReadString because its tag carries type code 6:
                    // (6<<16)+11 is 393227. The ID ending of the name does not make it an int
                    // here.
                    case (6<<16)+11:
                         ins.ActorsID = reader.ReadString();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads a ZonesMapDefine record. It has three leading ints (ID, Type, Parent), three
      /// strings, two condition ints, then Pos, Masks and BGName as strings at indexes 8 to 10.
      /// </summary>
      public static void Deserialize(ZonesMapDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (1<<16)+1:
                         ins.Type = reader.ReadInt32();
                        break;
                    case (1<<16)+2:
                         ins.Parent = reader.ReadInt32();
                        break;
                    case (6<<16)+3:
                         ins.Name = reader.ReadString();
                        break;
                    case (6<<16)+4:
                         ins.Desc = reader.ReadString();
                        break;
                    case (6<<16)+5:
                         ins.Icon = reader.ReadString();
                        break;
                    case (1<<16)+6:
                         ins.VisibleCond = reader.ReadInt32();
                        break;
                    case (1<<16)+7:
                         ins.EnterCond = reader.ReadInt32();
                        break;
                    case (6<<16)+8:
                         ins.Pos = reader.ReadString();
                        break;
                    case (6<<16)+9:
                         ins.Masks = reader.ReadString();
                        break;
                    case (6<<16)+10:
                         ins.BGName = reader.ReadString();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads a ZonesItemDefine record with thirteen columns at indexes 0 to 12. Its types are
      /// int, string and one bool. CostItem is a string at (6&lt;&lt;16)+7, while CostSilver is an
      /// int at (1&lt;&lt;16)+8, so the two costs are read with different calls.
      /// </summary>
      public static void Deserialize(ZonesItemDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (1<<16)+1:
                         ins.ZonesPlaceID = reader.ReadInt32();
                        break;
                    case (6<<16)+2:
                         ins.Name = reader.ReadString();
                        break;
                    case (6<<16)+3:
                         ins.Desc = reader.ReadString();
                        break;
                    case (6<<16)+4:
                         ins.Icon = reader.ReadString();
                        break;
                    case (1<<16)+5:
                         ins.VisibleCond = reader.ReadInt32();
                        break;
                    case (1<<16)+6:
                         ins.UseCond = reader.ReadInt32();
                        break;
                    case (6<<16)+7:
                         ins.CostItem = reader.ReadString();
                        break;
                    case (1<<16)+8:
                         ins.CostSilver = reader.ReadInt32();
                        break;
                    case (6<<16)+9:
                         ins.ActionName = reader.ReadString();
                        break;
                    case (1<<16)+10:
                         ins.MaxActionNum = reader.ReadInt32();
                        break;
                    case (1<<16)+11:
                         ins.Reward = reader.ReadInt32();
                        break;
                    // Die is the only bool in this record; its tag is (7<<16)+12, which is 458764.
                    case (7<<16)+12:
                         ins.Die = reader.ReadBool();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads a RewardDefine record with sixteen columns at indexes 0 to 15. The Remarks case at
      /// index 1 is listed before ID at index 0, which has no effect on matching. Items and Equips
      /// are strings, and every other member is an int read with ReadInt32.
      /// </summary>
      public static void Deserialize(RewardDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (6<<16)+1:
                         ins.Remarks = reader.ReadString();
                        break;
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (1<<16)+2:
                         ins.Exp = reader.ReadInt32();
                        break;
                    case (1<<16)+3:
                         ins.Silver = reader.ReadInt32();
                        break;
                    case (1<<16)+4:
                         ins.Gold = reader.ReadInt32();
                        break;
                    case (1<<16)+5:
                         ins.XiuWei = reader.ReadInt32();
                        break;
                    case (1<<16)+6:
                         ins.LingWu = reader.ReadInt32();
                        break;
                    case (1<<16)+7:
                         ins.Contribution = reader.ReadInt32();
                        break;
                    case (6<<16)+8:
                         ins.Items = reader.ReadString();
                        break;
                    case (6<<16)+9:
                         ins.Equips = reader.ReadString();
                        break;
                    case (1<<16)+10:
                         ins.LiDao = reader.ReadInt32();
                        break;
                    case (1<<16)+11:
                         ins.NeiJin = reader.ReadInt32();
                        break;
                    case (1<<16)+12:
                         ins.GenGu = reader.ReadInt32();
                        break;
                    case (1<<16)+13:
                         ins.ShenFa = reader.ReadInt32();
                        break;
                    case (1<<16)+14:
                         ins.LearnGest = reader.ReadInt32();
                        break;
                    case (1<<16)+15:
                         ins.LearnExercise = reader.ReadInt32();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads a DialogGroupDefine record. Label, Branch, Dialog and BackGround are strings.
      /// VisibleCond, EnterCond and QuestID are ints. Once is a bool at (7&lt;&lt;16)+6, which is
      /// 458758.
      /// </summary>
      public static void Deserialize(DialogGroupDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (6<<16)+1:
                         ins.Label = reader.ReadString();
                        break;
                    case (1<<16)+2:
                         ins.VisibleCond = reader.ReadInt32();
                        break;
                    case (1<<16)+3:
                         ins.EnterCond = reader.ReadInt32();
                        break;
                    case (6<<16)+4:
                         ins.Branch = reader.ReadString();
                        break;
                    case (1<<16)+5:
                         ins.QuestID = reader.ReadInt32();
                        break;
                    case (7<<16)+6:
                         ins.Once = reader.ReadBool();
                        break;
                    case (6<<16)+7:
                         ins.Dialog = reader.ReadString();
                        break;
                    case (6<<16)+8:
                         ins.BackGround = reader.ReadString();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads a ConditionDefine record with twelve columns. The cases run in index order 1, 0, 3,
      /// 2, 4 to 7, 10, 11, 8, 9. Each tag value is distinct, so every tag still maps to exactly
      /// one member. Level (65539) and TimeRanges (393218) are at neighbouring indexes but differ
      /// in type code.
      /// </summary>
      public static void Deserialize(ConditionDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (6<<16)+1:
                         ins.Desc = reader.ReadString();
                        break;
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (1<<16)+3:
                         ins.Level = reader.ReadInt32();
                        break;
                    case (6<<16)+2:
                         ins.TimeRanges = reader.ReadString();
                        break;
                    case (6<<16)+4:
                         ins.ClearInstanceStages = reader.ReadString();
                        break;
                    case (6<<16)+5:
                         ins.ClearQuests = reader.ReadString();
                        break;
                    case (6<<16)+6:
                         ins.GestPhases = reader.ReadString();
                        break;
                    case (6<<16)+7:
                         ins.UseItems = reader.ReadString();
                        break;
                    // Silver and Gold are at indexes 10 and 11, tags 65546 and 65547. Reputation
                    // and OvercomeNPCs at indexes 8 and 9 are strings, tags 393224 and 393225.
                    case (1<<16)+10:
                         ins.Silver = reader.ReadInt32();
                        break;
                    case (1<<16)+11:
                         ins.Gold = reader.ReadInt32();
                        break;
                    case (6<<16)+8:
                         ins.Reputation = reader.ReadString();
                        break;
                    case (6<<16)+9:
                         ins.OvercomeNPCs = reader.ReadString();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads a BattleEffectsDefine record. Desc is at index 1, ID at 0, two prefab name strings
      /// at 2 and 3, and Duration is an int at (1&lt;&lt;16)+4, which is 65540.
      /// </summary>
      public static void Deserialize(BattleEffectsDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (6<<16)+1:
                         ins.Desc = reader.ReadString();
                        break;
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (6<<16)+2:
                         ins.PrefabName1 = reader.ReadString();
                        break;
                    case (6<<16)+3:
                         ins.PrefabName2 = reader.ReadString();
                        break;
                    case (1<<16)+4:
                         ins.Duration = reader.ReadInt32();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads an InstanceZonesDefine record. It accepts exactly the same eight tags, with the same
      /// member names, as the ZonesSceneDefine overload, so a stream written for one layout fills
      /// the same members on the other.
      /// </summary>
      public static void Deserialize(InstanceZonesDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (1<<16)+1:
                         ins.ZonesMapID = reader.ReadInt32();
                        break;
                    case (6<<16)+2:
                         ins.Name = reader.ReadString();
                        break;
                    case (6<<16)+3:
                         ins.Desc = reader.ReadString();
                        break;
                    case (6<<16)+4:
                         ins.Icon = reader.ReadString();
                        break;
                    case (1<<16)+5:
                         ins.VisibleCond = reader.ReadInt32();
                        break;
                    case (1<<16)+6:
                         ins.EnterCond = reader.ReadInt32();
                        break;
                    case (6<<16)+7:
                         ins.Pos = reader.ReadString();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads a ZoneStageDefine record of eleven columns. Name at index 4 and BattleBg at index 10
      /// are strings. ChapterID, InstanceZoneID, StageType, the two story ids, ActorID and both
      /// drop class ids are ints read with ReadInt32.
      /// </summary>
      public static void Deserialize(ZoneStageDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (1<<16)+1:
                         ins.ChapterID = reader.ReadInt32();
                        break;
                    case (1<<16)+2:
                         ins.InstanceZoneID = reader.ReadInt32();
                        break;
                    case (1<<16)+3:
                         ins.StageType = reader.ReadInt32();
                        break;
                    case (6<<16)+4:
                         ins.Name = reader.ReadString();
                        break;
                    case (1<<16)+5:
                         ins.StartStory = reader.ReadInt32();
                        break;
                    case (1<<16)+6:
                         ins.VictoryStory = reader.ReadInt32();
                        break;
                    case (1<<16)+7:
                         ins.ActorID = reader.ReadInt32();
                        break;
                    case (1<<16)+8:
                         ins.DropClassID = reader.ReadInt32();
                        break;
                    case (1<<16)+9:
                         ins.FirstDropClassID = reader.ReadInt32();
                        break;
                    case (6<<16)+10:
                         ins.BattleBg = reader.ReadString();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads a ResourcePointDefine record. Its first eight tags match the ZonesSceneDefine
      /// layout. After those come Boss, BossReward and Rate as ints at indexes 8 to 10 (65544 to
      /// 65546), and BattleBg as a string at (6&lt;&lt;16)+11, which is 393227.
      /// </summary>
      public static void Deserialize(ResourcePointDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (1<<16)+1:
                         ins.ZonesMapID = reader.ReadInt32();
                        break;
                    case (6<<16)+2:
                         ins.Name = reader.ReadString();
                        break;
                    case (6<<16)+3:
                         ins.Desc = reader.ReadString();
                        break;
                    case (6<<16)+4:
                         ins.Icon = reader.ReadString();
                        break;
                    case (1<<16)+5:
                         ins.VisibleCond = reader.ReadInt32();
                        break;
                    case (1<<16)+6:
                         ins.EnterCond = reader.ReadInt32();
                        break;
                    case (6<<16)+7:
                         ins.Pos = reader.ReadString();
                        break;
                    case (1<<16)+8:
                         ins.Boss = reader.ReadInt32();
                        break;
                    case (1<<16)+9:
                         ins.BossReward = reader.ReadInt32();
                        break;
                    case (1<<16)+10:
                         ins.Rate = reader.ReadInt32();
                        break;
                    case (6<<16)+11:
                         ins.BattleBg = reader.ReadString();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads a ResourcePointProduceDefine record. Name and ActionName are strings at indexes 2
      /// and 3. Time, RewardID and LvLimit are ints at indexes 4 to 6, tags 65540 to 65542.
      /// </summary>
      public static void Deserialize(ResourcePointProduceDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (1<<16)+1:
                         ins.ResourcePointID = reader.ReadInt32();
                        break;
                    case (6<<16)+2:
                         ins.Name = reader.ReadString();
                        break;
                    case (6<<16)+3:
                         ins.ActionName = reader.ReadString();
                        break;
                    case (1<<16)+4:
                         ins.Time = reader.ReadInt32();
                        break;
                    case (1<<16)+5:
                         ins.RewardID = reader.ReadInt32();
                        break;
                    case (1<<16)+6:
                         ins.LvLimit = reader.ReadInt32();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads a QuestDefine record with thirteen columns. IsBranch is a bool at (7&lt;&lt;16)+4,
      /// which is 458756. TargetPar is a string at (6&lt;&lt;16)+9, which is 393225. The member
      /// VisableCond keeps that spelling, so code reading this record must use that exact name.
      /// </summary>
      public static void Deserialize(QuestDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (6<<16)+1:
                         ins.Name = reader.ReadString();
                        break;
                    case (1<<16)+2:
                         ins.QuestType = reader.ReadInt32();
                        break;
                    case (1<<16)+3:
                         ins.ParentQuest = reader.ReadInt32();
                        break;
                    case (7<<16)+4:
                         ins.IsBranch = reader.ReadBool();
                        break;
                    case (6<<16)+5:
                         ins.Desc = reader.ReadString();
                        break;
                    case (1<<16)+6:
                         ins.VisableCond = reader.ReadInt32();
                        break;
                    case (1<<16)+7:
                         ins.AcceptCond = reader.ReadInt32();
                        break;
                    case (1<<16)+8:
                         ins.TargetType = reader.ReadInt32();
                        break;
                    case (6<<16)+9:
                         ins.TargetPar = reader.ReadString();
                        break;
                    case (1<<16)+10:
                         ins.DeliveredDialog = reader.ReadInt32();
                        break;
                    case (1<<16)+11:
                         ins.DeliveredStory = reader.ReadInt32();
                        break;
                    case (1<<16)+12:
                         ins.Reward = reader.ReadInt32();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads a StoryDefine record: ID is an int at 65536, and StoryScene and Remarks are strings
      /// at 393217 and 393218.
      /// </summary>
      public static void Deserialize(StoryDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (6<<16)+1:
                         ins.StoryScene = reader.ReadString();
                        break;
                    case (6<<16)+2:
                         ins.Remarks = reader.ReadString();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads a FriendDefine record. Name is the single string, at index 1, and indexes 0 and 2 to
      /// 46 are ints. LikeItemN sits at index 2N and AddFavorValueN at 2N+1, and FavorRewardN at
      /// 11+N. The seven event groups take four indexes each, starting at 19+4(N-1). For example,
      /// EventReward5 is 19+16+3 = 38, which is tag 65574.
      /// </summary>
      public static void Deserialize(FriendDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (6<<16)+1:
                         ins.Name = reader.ReadString();
                        break;
                    // Pairs start here: LikeItem1 at index 2 and AddFavorValue1 at index 3, up to
                    // LikeItem5 at 10 and AddFavorValue5 at 11.
                    case (1<<16)+2:
                         ins.LikeItem1 = reader.ReadInt32();
                        break;
                    case (1<<16)+3:
                         ins.AddFavorValue1 = reader.ReadInt32();
                        break;
                    case (1<<16)+4:
                         ins.LikeItem2 = reader.ReadInt32();
                        break;
                    case (1<<16)+5:
                         ins.AddFavorValue2 = reader.ReadInt32();
                        break;
                    case (1<<16)+6:
                         ins.LikeItem3 = reader.ReadInt32();
                        break;
                    case (1<<16)+7:
                         ins.AddFavorValue3 = reader.ReadInt32();
                        break;
                    case (1<<16)+8:
                         ins.LikeItem4 = reader.ReadInt32();
                        break;
                    case (1<<16)+9:
                         ins.AddFavorValue4 = reader.ReadInt32();
                        break;
                    case (1<<16)+10:
                         ins.LikeItem5 = reader.ReadInt32();
                        break;
                    case (1<<16)+11:
                         ins.AddFavorValue5 = reader.ReadInt32();
                        break;
                    case (1<<16)+12:
                         ins.FavorReward1 = reader.ReadInt32();
                        break;
                    case (1<<16)+13:
                         ins.FavorReward2 = reader.ReadInt32();
                        break;
                    case (1<<16)+14:
                         ins.FavorReward3 = reader.ReadInt32();
                        break;
                    case (1<<16)+15:
                         ins.FavorReward4 = reader.ReadInt32();
                        break;
                    case (1<<16)+16:
                         ins.FavorReward5 = reader.ReadInt32();
                        break;
                    case (1<<16)+17:
                         ins.FavorReward6 = reader.ReadInt32();
                        break;
                    case (1<<16)+18:
                         ins.FavorReward7 = reader.ReadInt32();
                        break;
                    // Event groups start here in the order Type, Value, Pos, Reward; EventType1 is
                    // at index 19, tag 65555, and EventType7 is at 43, tag 65579.
                    case (1<<16)+19:
                         ins.EventType1 = reader.ReadInt32();
                        break;
                    case (1<<16)+20:
                         ins.EventValue1 = reader.ReadInt32();
                        break;
                    case (1<<16)+21:
                         ins.EventPos1 = reader.ReadInt32();
                        break;
                    case (1<<16)+22:
                         ins.EventReward1 = reader.ReadInt32();
                        break;
                    case (1<<16)+23:
                         ins.EventType2 = reader.ReadInt32();
                        break;
                    case (1<<16)+24:
                         ins.EventValue2 = reader.ReadInt32();
                        break;
                    case (1<<16)+25:
                         ins.EventPos2 = reader.ReadInt32();
                        break;
                    case (1<<16)+26:
                         ins.EventReward2 = reader.ReadInt32();
                        break;
                    case (1<<16)+27:
                         ins.EventType3 = reader.ReadInt32();
                        break;
                    case (1<<16)+28:
                         ins.EventValue3 = reader.ReadInt32();
                        break;
                    case (1<<16)+29:
                         ins.EventPos3 = reader.ReadInt32();
                        break;
                    case (1<<16)+30:
                         ins.EventReward3 = reader.ReadInt32();
                        break;
                    case (1<<16)+31:
                         ins.EventType4 = reader.ReadInt32();
                        break;
                    case (1<<16)+32:
                         ins.EventValue4 = reader.ReadInt32();
                        break;
                    case (1<<16)+33:
                         ins.EventPos4 = reader.ReadInt32();
                        break;
                    case (1<<16)+34:
                         ins.EventReward4 = reader.ReadInt32();
                        break;
                    case (1<<16)+35:
                         ins.EventType5 = reader.ReadInt32();
                        break;
                    case (1<<16)+36:
                         ins.EventValue5 = reader.ReadInt32();
                        break;
                    case (1<<16)+37:
                         ins.EventPos5 = reader.ReadInt32();
                        break;
                    case (1<<16)+38:
                         ins.EventReward5 = reader.ReadInt32();
                        break;
                    case (1<<16)+39:
                         ins.EventType6 = reader.ReadInt32();
                        break;
                    case (1<<16)+40:
                         ins.EventValue6 = reader.ReadInt32();
                        break;
                    case (1<<16)+41:
                         ins.EventPos6 = reader.ReadInt32();
                        break;
                    case (1<<16)+42:
                         ins.EventReward6 = reader.ReadInt32();
                        break;
                    case (1<<16)+43:
                         ins.EventType7 = reader.ReadInt32();
                        break;
                    case (1<<16)+44:
                         ins.EventValue7 = reader.ReadInt32();
                        break;
                    case (1<<16)+45:
                         ins.EventPos7 = reader.ReadInt32();
                        break;
                    case (1<<16)+46:
                         ins.EventReward7 = reader.ReadInt32();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads a FriendLvDefine record. ID, Lev and Favor are ints at indexes 0, 1 and 3, and Name
      /// is a string at (6&lt;&lt;16)+2, which is 393218.
      /// </summary>
      public static void Deserialize(FriendLvDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (1<<16)+1:
                         ins.Lev = reader.ReadInt32();
                        break;
                    case (6<<16)+2:
                         ins.Name = reader.ReadString();
                        break;
                    case (1<<16)+3:
                         ins.Favor = reader.ReadInt32();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads an NpcShopDefine record. The int columns are at indexes 0 to 4 and 6 to 10. Index 5
      /// is the string Remarks, listed last among the cases, so an int sent at index 5 (65541)
      /// would match nothing and be ignored.
      /// </summary>
      public static void Deserialize(NpcShopDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (1<<16)+1:
                         ins.Category = reader.ReadInt32();
                        break;
                    case (1<<16)+2:
                         ins.NpcID = reader.ReadInt32();
                        break;
                    case (1<<16)+3:
                         ins.ItemType = reader.ReadInt32();
                        break;
                    case (1<<16)+4:
                         ins.ItemID = reader.ReadInt32();
                        break;
                    case (1<<16)+6:
                         ins.Count = reader.ReadInt32();
                        break;
                    case (1<<16)+7:
                         ins.FavorLv = reader.ReadInt32();
                        break;
                    case (1<<16)+8:
                         ins.PriceType = reader.ReadInt32();
                        break;
                    case (1<<16)+9:
                         ins.Price = reader.ReadInt32();
                        break;
                    case (1<<16)+10:
                         ins.CountLimit = reader.ReadInt32();
                        break;
                    case (6<<16)+5:
                         ins.Remarks = reader.ReadString();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads an ArenaRewardDefine record. Rank is a string here, tag (6&lt;&lt;16)+1, which is
      /// 393217, while RewardType and RewardID are ints at 65538 and 65539.
      /// </summary>
      public static void Deserialize(ArenaRewardDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (6<<16)+1:
                         ins.Rank = reader.ReadString();
                        break;
                    case (1<<16)+2:
                         ins.RewardType = reader.ReadInt32();
                        break;
                    case (1<<16)+3:
                         ins.RewardID = reader.ReadInt32();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads an ArenaRobotDefine record. Here Rank is an int at (1&lt;&lt;16)+1, which is 65537,
      /// so the ArenaRewardDefine and ArenaRobotDefine overloads accept different tags for members
      /// with the same name.
      /// </summary>
      public static void Deserialize(ArenaRobotDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (1<<16)+1:
                         ins.Rank = reader.ReadInt32();
                        break;
                    case (1<<16)+2:
                         ins.ActorID = reader.ReadInt32();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads a ZonesExploreDefine record. StoryName (index 2) and Desc (index 4) are strings.
      /// ExploreValue, listed after Desc, is the int at index 3, tag 65539. QuestID and Reward are
      /// ints at indexes 5 and 6.
      /// </summary>
      public static void Deserialize(ZonesExploreDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (1<<16)+1:
                         ins.ZonesMapID = reader.ReadInt32();
                        break;
                    case (6<<16)+2:
                         ins.StoryName = reader.ReadString();
                        break;
                    case (6<<16)+4:
                         ins.Desc = reader.ReadString();
                        break;
                    case (1<<16)+3:
                         ins.ExploreValue = reader.ReadInt32();
                        break;
                    case (1<<16)+5:
                         ins.QuestID = reader.ReadInt32();
                        break;
                    case (1<<16)+6:
                         ins.Reward = reader.ReadInt32();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads a ZonesExploreRewardsDefine record of four int columns: ID, ZonesMapID, ExploreValue
      /// and Reward at tags 65536 to 65539.
      /// </summary>
      public static void Deserialize(ZonesExploreRewardsDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (1<<16)+1:
                         ins.ZonesMapID = reader.ReadInt32();
                        break;
                    case (1<<16)+2:
                         ins.ExploreValue = reader.ReadInt32();
                        break;
                    case (1<<16)+3:
                         ins.Reward = reader.ReadInt32();
                        break;
                    default: break;
                }
            }
      }//Deserialize

      /// <summary>
      /// Reads a TalentDefine record. ID, Parent and PointCount are ints at indexes 0, 2 and 3.
      /// Name, Pos and Attribute1 to Attribute3 are strings at 1 and 4 to 7, so Attribute3 matches
      /// (6&lt;&lt;16)+7, which is 393223, and each attribute text is stored unparsed.
      /// </summary>
      public static void Deserialize(TalentDefine ins, tabtoy.DataReader reader) {
            int fieldNumber=-1;
            while((fieldNumber = reader.ReadTag()) != -1){
                switch(fieldNumber) {
                    case (6<<16)+1:
                         ins.Name = reader.ReadString();
                        break;
                    case (1<<16)+0:
                         ins.ID = reader.ReadInt32();
                        break;
                    case (1<<16)+2:
                         ins.Parent = reader.ReadInt32();
                        break;
                    case (1<<16)+3:
                         ins.PointCount = reader.ReadInt32();
                        break;
                    case (6<<16)+4:
                         ins.Pos = reader.ReadString();
                        break;
                    case (6<<16)+5:
                         ins.Attribute1 = reader.ReadString();
                        break;
                    case (6<<16)+6:
                         ins.Attribute2 = reader.ReadString();
                        break;
                    case (6<<16)+7:
                         ins.Attribute3 = reader.ReadString();
                        break;
                    default: break;
                }
            }
      }//Deserialize

}//end of DataConfig
}// end of namespace cfg
