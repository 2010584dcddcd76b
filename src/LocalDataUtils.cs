/*
 * Saves objects in PlayerPrefs as JSON under a key and reads them back as a requested type. Saving
 * null deletes the key.
 */
using UnityEngine;
using LitJson;

public class LocalDataUtils
{

	
    public static T GetData<T>(string name)
    {
        string data = PlayerPrefs.GetString(name);
        T ss = JsonMapper.ToObject<T>(data);
        return ss;
    }

    public static void SaveData(string name, object obj)
    {
        if (obj == null)
        {
            PlayerPrefs.DeleteKey(name);
            return;
        }

        string jsonStr = JsonMapper.ToJson(obj);
        PlayerPrefs.SetString(name, jsonStr);
    }

    /// <summary>
    /// Deletes every PlayerPrefs key, not only keys written here.
    /// </summary>
    public static void Clear()
    {
        Debug.Log("本地缓存已清理...");
        PlayerPrefs.DeleteAll();
    }
}
