/*
 * Serializable config row for a public pit; GetPos parses Pos as "x:y" and negates y, so "120:45"
 * gives (120, -45).
 */
using UnityEngine;
using System;

namespace cfg
{
    [Serializable]
    public class PublicPitDefine
    {
        public int ID;
        public int MinLv;
        public int MaxLv;
        public int Type;
        public string Remark = string.Empty;
        public int WorkSeconds;
        public int ItemID;
        public int ItemCount;
        public string Name = string.Empty;
        public string Icon = string.Empty;
        public string Pos = string.Empty;

        private Vector2 _iconPos;

        public Vector2 GetPos()
        {
            // Vector2.zero marks the cache as empty, so a position that parses to (0, 0) is parsed
            // again on every call.
            if (_iconPos == Vector2.zero)
            {
                var strArr = Pos.Split(':');
                _iconPos = new Vector2(int.Parse(strArr[0]), int.Parse(strArr[1]) * -1);
            }
            return _iconPos;
        }
    }
}
