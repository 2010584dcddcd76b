/*
 * Holds the build switches and release channel, and builds the update-check and notice request
 * addresses from fixed bases.
 */
using UnityEngine;

public class GameSetting
{
    /// <summary>
    /// The request address is formed as base/version/channel number. For example, version 1.2.0
    /// with OutSideTest gives ".../1.2.0/3".
    /// </summary>
    public static string CheckVersionUrl
    {
        get {
            return string.Format("{0}/{1}/{2}", checkUrl, UnityEngine.Application.version, (int)channelID);
        }
    }
    public static string NoticeUrl
    {
        get {
            return string.Format("{0}/{1}", noticeUrl, (int)channelID);
        }
    }

    public static string serverPath = "http://";
    private const string checkUrl = "http://update.example/GetVersionFileURL";
    private const string noticeUrl = "http://10.10.10.119:8901/GetNotice";

    public static readonly bool isUseAssetBundle = true;

    public enum Channel
    {
        OutsideIOS = 1,
        InsideTest = 2,
        OutSideTest = 3,
    }

    public const Channel channelID = Channel.OutSideTest;
    public const string channelName = "外部测试";
    public static readonly bool   isUseLocalAssetBundle = false;
}
