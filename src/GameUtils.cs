/*
 * Small helpers used across the client: bit masks, timestamps (seconds since 1970, read in local
 * time), time and money texts, half-width text, MD5 of a file, layers, and positions of UI objects
 * relative to one another.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Game.Data;
using UnityEngine;

public static class GameUtils
{
    /// <summary>
    /// The mask of one bit, counted from 1: GetBitMask(3) is 4.
    /// </summary>
    public static long GetBitMask(int bit)
    {
        return 1L << (bit - 1);
    }

    /// <summary>
    /// 1 if the bit (counted from 1) is set in mask, else 0.
    /// </summary>
    public static int GetValueByBit(long mask, int bit)
    {
        return (int)((mask >> (bit - 1)) & 1L);
    }

    public static DateTime TimestampToDateTime(long timestamp)
    {
        return DateTimeOffset.FromUnixTimeSeconds(timestamp).LocalDateTime;
    }

    public static long DateTimeToTimestamp(DateTime time)
    {
        return new DateTimeOffset(time).ToUnixTimeSeconds();
    }

    public static IItemCellData CreateItemData(GoodsType type, int typeID, int count)
    {
        switch (type)
        {
            case GoodsType.Props:
                return new PropsData(typeID, count);
            case GoodsType.Equipment:
                return new EquipData(typeID);
            case GoodsType.Furniture:
                return new FurnitureData(typeID);
        }
        return null;
    }

    /// <summary>
    /// In words, from the largest unit that is not zero: "1天2小时", "5分30秒", "0秒".
    /// </summary>
    public static string ToTimeStr(TimeSpan span)
    {
        StringBuilder sb = new StringBuilder();
        if (span.Days > 0) sb.Append(span.Days).Append("天");
        if (sb.Length > 0 || span.Hours > 0) sb.Append(span.Hours).Append("小时");
        if (sb.Length > 0 || span.Minutes > 0) sb.Append(span.Minutes).Append("分");
        sb.Append(span.Seconds).Append("秒");
        return sb.ToString();
    }

    /// <summary>
    /// As a clock: "01:05:09" (hours over 24 stay in the hours).
    /// </summary>
    public static string ToTimeNumStr(TimeSpan span)
    {
        return string.Format("{0:D2}:{1:D2}:{2:D2}", (int)span.TotalHours, span.Minutes, span.Seconds);
    }

    /// <summary>
    /// Short money text: 9999 stays, 12345 is "1.2万", 123456789 is "1.2亿".
    /// </summary>
    public static string GetShortMoneyStr(long money)
    {
        if (money >= 100000000)
        {
            return (Math.Floor(money / 10000000d) / 10).ToString("0.#") + "亿";
        }
        if (money >= 10000)
        {
            return (Math.Floor(money / 1000d) / 10).ToString("0.#") + "万";
        }
        return money.ToString();
    }

    /// <summary>
    /// A money amount with thousands separators: 1234567 is "1,234,567".
    /// </summary>
    public static string GetCurrencyString(long money)
    {
        return money.ToString("#,0");
    }

    /// <summary>
    /// Full-width characters to half-width: "１２，３" is "12,3".
    /// </summary>
    public static string ToDBC(this string input)
    {
        char[] c = input.ToCharArray();
        for (int i = 0; i < c.Length; i++)
        {
            if (c[i] == 12288)
            {
                c[i] = (char)32;
            }
            else if (c[i] > 65280 && c[i] < 65375)
            {
                c[i] = (char)(c[i] - 65248);
            }
        }
        return new string(c);
    }

    /// <summary>
    /// The file's MD5 in hex, or an empty string when there is no such file.
    /// </summary>
    public static string BuildMD5(string path)
    {
        if (!File.Exists(path))
        {
            return string.Empty;
        }
        using (var md5 = MD5.Create())
        using (var stream = File.OpenRead(path))
        {
            return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLower();
        }
    }

    /// <summary>
    /// Puts the object and all its children on the layer.
    /// </summary>
    public static void setLayer(GameObject go, int layer)
    {
        go.layer = layer;
        foreach (Transform child in go.transform)
        {
            setLayer(child.gameObject, layer);
        }
    }

    public static GameObject CreateGameObject(Transform parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        return go;
    }

    public static Vector2 GetSize(RectTransform rt)
    {
        return rt.rect.size;
    }

    /// <summary>
    /// Where the target's pivot falls in parent's local space, as seen through the camera.
    /// </summary>
    public static Vector2 GetAnchoredPosInCamera(Camera camera, RectTransform target, RectTransform parent)
    {
        Vector2 screenPos = RectTransformUtility.WorldToScreenPoint(camera, target.position);
        Vector2 localPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(parent, screenPos, camera, out localPos);
        return localPos;
    }

    /// <summary>
    /// The target's rectangle in the local space of relativeTo.
    /// </summary>
    public static Rect GetTargetRect(RectTransform target, RectTransform relativeTo)
    {
        Vector3[] corners = new Vector3[4];
        target.GetWorldCorners(corners);
        Vector2 min = relativeTo.InverseTransformPoint(corners[0]);
        Vector2 max = relativeTo.InverseTransformPoint(corners[2]);
        return Rect.MinMaxRect(min.x, min.y, max.x, max.y);
    }
}
