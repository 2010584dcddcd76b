/*
 * Holds one NPC row placed in a zone: its name, friend link, visibility and entry conditions, and
 * comma-separated lists of dialog groups, facilities and actors. Each list property parses its
 * text on first read and caches the result, so later edits to the text are not seen.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;
using Game.Data;
using LitJson;

namespace cfg
{
    [Serializable]
    public class ZonesNpcDefine
    {
        List<int> dialogGropList;
        List<NpcFacilityType> npcFacilitys;
        List<int> actors;

        public int ID;
        public string Name = string.Empty;
        public int FriendId;
        public string Desc = string.Empty;
        public int ZonesPlaceID;
        public string Icon = string.Empty;
        public string Dialogs = string.Empty;
        public int VisibleCond;
        public int EnterCond;
        public string Quests = string.Empty;
        public string Facilitys = string.Empty;
        public string ActorsID = string.Empty;
        public ZonesNpcDefine()
        {
        }

        public List<int> DialogGropList
        {
            get
            {
                if (dialogGropList == null)
                {
                    dialogGropList = new List<int>();
                    // An empty Dialogs gives an empty list. Otherwise every part must be an
                    // integer, because Split keeps empty parts and a stray comma makes int.Parse
                    // throw.
                    if (!string.IsNullOrEmpty(Dialogs))
                    {
                        var arry = Dialogs.Split(',');
                        for (int i = 0; i < arry.Length; i++)
                        {
                            dialogGropList.Add(int.Parse(arry[i]));
                        }
                    }
                }
                return dialogGropList;
            }
        }

        public List<NpcFacilityType> NpcFacilitys
        {
            get
            {
                if (npcFacilitys == null)
                {
                    npcFacilitys = new List<NpcFacilityType>();
                    if (!string.IsNullOrEmpty(Facilitys))
                    {
                        var arry = Facilitys.Split(',');                        
                        for (int i = 0; i < arry.Length; i++)
                        {
                            // Each integer is cast to NpcFacilityType without a range check, so a
                            // value with no named member is still added.
                            npcFacilitys.Add((NpcFacilityType)int.Parse(arry[i]));
                        }
                    }
                }
                return npcFacilitys;
            }
        }

        public List<int> Actors
        {
            get
            {
                if (actors == null)
                {
                    actors = new List<int>();
                    if (!string.IsNullOrEmpty(ActorsID))
                    {
                        // Parsed by the same rule as the dialog list; for example, "12,15" gives
                        // [12, 15].
                        var arry = ActorsID.Split(',');
                        for (int i = 0; i < arry.Length; i++)
                        {
                            actors.Add(int.Parse(arry[i]));
                        }
                    }
                }
                return actors;
            }
        }
    }
}
