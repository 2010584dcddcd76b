/*
 * Thin static wrappers around one shared System.Random, plus weighted picks from a map of keys to
 * weights. GetRandomID draws one key, with a chance that grows with its weight. GetRandomIDList
 * draws several keys without repeats by removing each chosen key from the caller's dictionary.
 */
using System;
using System.Collections.Generic;

public static class RandomHelper
{
    static readonly System.Random s_Random = new System.Random();
    public static int GetRandom()
    {
        return s_Random.Next();
    }
    public static int GetRandom(int maxValue)
    {
        return s_Random.Next(maxValue);
    }
    public static int GetRandom(int minValue, int maxValue)
    {
        return s_Random.Next(minValue, maxValue);
    }
    public static double GetRandomDouble()
    {
        return s_Random.NextDouble();
    }
    public static void GetRandomBytes(byte[] buffer)
    {
        s_Random.NextBytes(buffer);
    }

    //按比例获取随机数
    public static int GetRandomID(Dictionary<int, int> mapData)
    {
        int nTotal = 0;
        foreach (var item in mapData)
        {
            nTotal += item.Value;
        }

        if (nTotal <= 0)
        {
            // int.MaxValue means no pick: the map is empty or its weights sum to zero or less.
            return int.MaxValue;
        }

        int nProp = s_Random.Next(0, nTotal);

        foreach (var item in mapData)
        {
            nProp -= item.Value;
            if (nProp < 0)
            {
                return item.Key;
            }
        }
        return int.MaxValue;
    }

    //按比例获取随机数 防重复的
    public static List<int> GetRandomIDList(Dictionary<int,int> mapData,int nNum)
    {
        // When fewer keys exist than were requested, all keys are returned and the dictionary is
        // left untouched.
        if (mapData.Count < nNum)
            return new List<int>(mapData.Keys);

        int nTotal = 0;
        foreach (var item in mapData)
        {
            nTotal += item.Value;
        }
        List<int> vecKey = new List<int>();

        for (int i = 0; i < nNum; ++i)
        {
            // Stops early once no weight is left, so the list can hold fewer than nNum keys.
            if (nTotal <= 0)
            {
                break;
            }

            int nProp = s_Random.Next(0, nTotal);

            foreach (var item in mapData)
            {
                nProp -= item.Value;
                if (nProp < 0)
                {
                    vecKey.Add(item.Key);
                    // The chosen key's weight is taken off the total so that the next draw spans
                    // only the keys still in the map.
                    nTotal -= item.Value;
                    mapData.Remove(item.Key);
                    // Leaving the foreach right after Remove keeps the dictionary from being
                    // enumerated after it has changed.
                    break;
                }
            }
        }
        return vecKey;
    }
}
