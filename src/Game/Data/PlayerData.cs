/*
 * Describes another player as shown by the arena and pit screens. Each Create overload fills the
 * name, level and head from its server message. UpdateSkills rebuilds the gest and pet lists from
 * the message's skill entries.
 */
using System.Collections.Generic;
using Pb;

namespace Game.Data
{
    public class PlayerData
    {
        public int ID;

        public string Name;
        public int Level;
        public int ArenaRank;
        public string Head="tx_hero01_l";

        public PlayerData()
        {
        }


        public List<GestData> GestInfo=new List<GestData>();
        public List<PetData> PetInfo=new List<PetData>();

        /// <summary>
        /// Neither factory sets ID, so it stays 0.
        /// </summary>
        public static  PlayerData Create(ArenaPlayerInfoMsg msg)
        {
            PlayerData data=new PlayerData();
            data.Name = msg.Name;
            data.Level = msg.Lev;
            data.ArenaRank = msg.Rank;
            // An empty head from the arena message keeps the default. The PitInfoMsg overload
            // copies HeadIcon without this check.
            if (!string.IsNullOrEmpty(msg.Head))
            {
                data.Head = msg.Head;
            }

            return data;
        }

        public static PlayerData Create(PitInfoMsg msg)
        {
            PlayerData data=new PlayerData();

            data.Name = msg.PlayerName;
            data.Level = msg.Lev;
            data.Head = msg.HeadIcon;
            data.UpdateSkills(msg.SkillList);
            
            return data;
        }

        public void UpdateSkills(IList<PlayerSkillMsg> skills)
        {
            // New lists replace the old ones, so lists handed out earlier are not changed.
            // SkillType 1 adds a gest and 2 adds a pet; other types are dropped. Only the type ID
            // and position come from the message, and the other arguments are fixed values.
            GestInfo=new List<GestData>();
            PetInfo=new List<PetData>();
            
            foreach (PlayerSkillMsg skillMsg in skills)
            {
                if (skillMsg.SkillType == 1)
                {
                    GestInfo.Add(GestData.Create(1000,skillMsg.SkillTypeID,1,1,skillMsg.Pos));
                }
                else if (skillMsg.SkillType == 2)
                {
                    PetInfo.Add(PetData.Create(1000,skillMsg.SkillTypeID,1,1,1,skillMsg.Pos));
                }
            }
        }
    }
}
