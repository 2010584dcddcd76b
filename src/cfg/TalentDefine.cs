/*
 * Holds one talent node: its tree position, parent link and point count, plus up to three
 * attribute strings combined into an AttributeList, which is cached.
 */
using System;
using SimpleJSON;
using Game.Data;
using LitJson;

namespace cfg
{
    [Serializable]
    public class TalentDefine
    {
        AttributeList attributeList;

        public int ID;
        public string Name = string.Empty;
        public string Pos = string.Empty;
        public int Parent;
        public int PointCount;
        public string Attribute1 = string.Empty;
        public string Attribute2 = string.Empty;
        public string Attribute3 = string.Empty;

        public TalentDefine()
        {

        }

        public AttributeList GetAttribute()
        {
            if (attributeList == null)
            {
                attributeList = new AttributeList();
                // Unlike the gest phase rows, all three attribute strings are passed on even when
                // empty.
                attributeList.AddValue(ConfigTools.ResolutionAttribute(Attribute1));
                attributeList.AddValue(ConfigTools.ResolutionAttribute(Attribute2));
                attributeList.AddValue(ConfigTools.ResolutionAttribute(Attribute3));
            }
            return attributeList;
        }

        public UnityEngine.Vector2Int GetPos()
        {
            // Parsed on every call, not cached. Pos must hold at least two comma-separated
            // integers after ToDBC; for example, "3,4" gives (3, 4).
            string pos = Pos.ToDBC();
            string[] s = pos.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            return new UnityEngine.Vector2Int(int.Parse(s[0]), int.Parse(s[1]));
        }
    }
}
