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
    /// <summary>
    /// Where the update-check and notice requests go: their fixed hosts below are replaced by this base,
    /// read at start from the environment variable GAME_SERVER_URL (default http://127.0.0.1:8900), so
    /// nothing ever contacts the fixed hosts.
    /// </summary>
    public static readonly string gameServerUrl = (System.Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "http://127.0.0.1:8900").TrimEnd('/');
    private static readonly string checkUrl = OnGameServer("http://update.example/GetVersionFileURL");
    private static readonly string noticeUrl = OnGameServer("http://10.10.10.119:8901/GetNotice");

    private static string OnGameServer(string url)
    {
        return gameServerUrl + new System.Uri(url).AbsolutePath;
    }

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
