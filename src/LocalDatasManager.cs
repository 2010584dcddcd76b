/*
 * Typed static accessors over LocalDataUtils, each property reading and writing one fixed key.
 * Getters for the map position and both state dictionaries return defaults when nothing is stored,
 * while Account returns what GetData gives, which LoginManager checks for null. Clear delegates to
 * LocalDataUtils.Clear.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.Data;

public class LocalDatasManager
{
    const string ACCOUNT_DATA = "ACCOUNT_DATA";
    const string WORLDMAP_POS = "WORLDMAP_POS";
    const string GUIDE_STATE = "GUIDE_STATE";
    const string INTRODUCTION_STATE = "INTRODUCTION_STATE";
    public static AccountData Account
    {
        get
        {
            return GetData<AccountData>(ACCOUNT_DATA);
        }
        set
        {
            SaveData(ACCOUNT_DATA, value);
        }
    }

    public static Vector2Int WorldMapPos
    {
        get
        {
            // The position is stored as a Vector2Serializer, not a Vector2Int; with nothing stored
            // the result is (0,0).
            var tmp = GetData<Vector2Serializer>(WORLDMAP_POS);
            return tmp?.GetVector() ?? new Vector2Int(0,0);
        }
        set
        {
            SaveData(WORLDMAP_POS, new Vector2Serializer(value.x, value.y));
        }
    }

    public static Dictionary<string, string> GuideState
    {
        get
        {
            // The fallback dictionary is not saved, so edits to it persist only after assigning it
            // back through the setter.
            return GetData<Dictionary<string, string>>(GUIDE_STATE) ?? new Dictionary<string, string>();
        }
        set
        {
            SaveData(GUIDE_STATE, value);
        }
    }

    public static Dictionary<string, string> IntroductionState
    {
        get
        {
            return GetData<Dictionary<string, string>>(INTRODUCTION_STATE) ?? new Dictionary<string, string>();
        }
        set
        {
            SaveData(INTRODUCTION_STATE, value);
        }
    }

    public static void Clear()
    {
        LocalDataUtils.Clear();
    }

    static T GetData<T>(string name)
    {
        return LocalDataUtils.GetData<T>(name);
    }

    static void SaveData(string name, object obj)
    {
        LocalDataUtils.SaveData(name, obj);
    }
}
