/*
 * Holds one tower row with up to three actor ids and a reward id. GetActorIDs gathers the non-zero
 * actor ids once and caches them.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;
using Game.Data;
using LitJson;

namespace cfg
{
    [Serializable]
    public class TowerDefine
    {
        List<int> actors;
        public int ID;
        public string Remarks = string.Empty;
        public string Name = string.Empty;
        public int ActorID1;
        public int ActorID2;
        public int ActorID3;
        public int RewardID;

        public TowerDefine()
        {

        }

        public List<int> GetActorIDs()
        {
            if (actors == null) 
            {
                actors = new List<int>();
                // Zero marks an empty slot, and the order of slots 1 to 3 is kept, so ActorID1 = 0
                // and ActorID2 = 7 give [7].
                if (ActorID1 != 0)
                {
                    actors.Add(ActorID1);
                }
                if (ActorID2 != 0)
                {
                    actors.Add(ActorID2);
                }
                if (ActorID3 != 0)
                {
                    actors.Add(ActorID3);
                }            
            }
            return actors;            
        }
    }
}
