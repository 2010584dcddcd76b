/*
 * Holds one arena reward row and turns its Rank text into an integer rank span on first use,
 * caching it in a Vector2Int.
 */
using System;
using SimpleJSON;
using Game.Data;
using LitJson;

namespace cfg
{
    [Serializable]
    public class ArenaRewardDefine
    {
        UnityEngine.Vector2Int range;

        public int ID;
        public string Rank = string.Empty;
        public int RewardType;
        public int RewardID;

        public ArenaRewardDefine()
        {
        }

        public UnityEngine.Vector2Int GetRange()
        {
            // The zero vector means "not yet parsed", so a Rank that parses to 0,0 is parsed again
            // on every call.
            if (range == UnityEngine.Vector2Int.zero)
            {
                string rank = Rank.ToDBC();
                string[] s = rank.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                range = new UnityEngine.Vector2Int(int.Parse(s[0]), int.Parse(s[1]));
            }
            return range;
        }
    }
}
