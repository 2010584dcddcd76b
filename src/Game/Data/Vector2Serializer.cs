/*
 * Wraps a Vector2Int as two public int fields for JSON serialisation and converts both ways
 * through Create and GetVector. The empty constructor leaves both fields at 0.
 */
using UnityEngine;

namespace Game.Data
{
    /// <summary>
    /// 用于Json序列化
    /// </summary>
    [System.Serializable]
    public class Vector2Serializer
    {
        public int x;
        public int y;
        

        public Vector2Serializer()
        {
        }

        public Vector2Serializer(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public Vector2Int GetVector()
        {
            return new Vector2Int(x,y);
        }

        public static Vector2Serializer Create(Vector2Int v2)
        {
            var v = new Vector2Serializer(v2.x, v2.y);
            return v;
        }
    }

}
