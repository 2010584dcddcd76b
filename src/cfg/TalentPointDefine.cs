/*
 * Holds one talent point row: its position and parent, level requirements, level-up and reset
 * costs, and three attribute strings combined on first use into an AttributeList, which is cached.
 * GetPos reads the point's grid position from the Pos text.
 */
using System;
using SimpleJSON;
using Game.Data;
using LitJson;

namespace cfg
{
    [Serializable]
    public class TalentPointDefine
    {
        AttributeList attributeList;

        public int ID;
        public int PointID;
        public string Pos = string.Empty;
        public string Name = string.Empty;
        public int Num;
        public int Parent;
        public int TalentID;
        public int Type;
        public int Lv;
        public int ParentLvLimit;
        public int PlayerLvLimit;
        public int LvUpSilver;
        public int LvUpItem;
        public int LvUpItemCount;
        public int ResetItem;
        public int ResetItemCount;
        public string Attribute1 = string.Empty;
        public string Attribute2 = string.Empty;
        public string Attribute3 = string.Empty;
        public string Ability = string.Empty;

        public TalentPointDefine()
        {

        }

        public AttributeList GetAttribute()
        {
            if (attributeList == null)
            {
                attributeList = new AttributeList();
                // All three strings go through ConfigTools.ResolutionAttribute and AddValue
                // whether empty or not, and the list is built only once.
                attributeList.AddValue(ConfigTools.ResolutionAttribute(Attribute1));
                attributeList.AddValue(ConfigTools.ResolutionAttribute(Attribute2));
                attributeList.AddValue(ConfigTools.ResolutionAttribute(Attribute3));
            }
            return attributeList;
        }

        public UnityEngine.Vector2Int GetPos()
        {
            // Not cached, so Pos is split and parsed on every call. Fewer than two entries, or
            // text that is not an integer, makes it throw.
            string pos = Pos.ToDBC();
            string[] s = pos.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            return new UnityEngine.Vector2Int(int.Parse(s[0]), int.Parse(s[1]));
        }
    }
}
