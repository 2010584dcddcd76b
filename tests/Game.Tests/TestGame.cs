using System;
using Google.Protobuf;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

/// <summary>The game's folders for the whole test run (FilePathTools reads them once), and the config
/// loaded the way the program loads it.</summary>
public static class TestGame
{
    public static readonly string Root = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
    public static int HttpPort, GatePort;

    [ModuleInitializer]
    internal static void Paths()
    {
        EngineHost.SetPaths(Root);
        // The server stand-in's ports for this run: GameSetting reads the address once, at its first use.
        HttpPort = FreePort();
        GatePort = FreePort();
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + HttpPort);
    }

    static int FreePort()
    {
        var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        l.Start();
        int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>Runs frames until the condition holds, for up to the given seconds of real time (the
    /// network and HTTP work on their own threads).</summary>
    public static bool Until(Func<bool> condition, double seconds = 20)
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        while (!condition())
        {
            if (clock.Elapsed.TotalSeconds > seconds) return false;
            EngineHost.Frame();
            System.Threading.Thread.Sleep(2);
        }
        return true;
    }

    /// <summary>The game after login, as a screen's test starts it: the engine reset, the asset files named (paths
    /// under assets/) where the update step leaves them, the config loaded, the account kept and the player pushed.</summary>
    public static NetReceiveMgr LoggedIn(Pb.GS2CPlayerInfoMsg player, params string[] assets)
    {
        EngineHost.Reset();
        foreach (var asset in assets)
        {
            string path = Path.Combine(FilePathTools.localRootPath, asset);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.Copy(Path.Combine(AppContext.BaseDirectory, "assets", asset), path, true);
        }
        LoadConfig();
        LocalDatasManager.Account = new AccountData { account = "tester", password = "secret" };
        var net = NetReceiveMgr.getInstance();
        Assert.True(net.GS2CPlayerInfoMsg(player.ToByteArray()));
        return net;
    }

    /// <summary>Puts the exported DataConfig.bytes where the update step leaves it and loads it through
    /// DataConfigInst.LoadConfigData (AssetsManager, the bundle loader), as GameStarter does.</summary>
    public static cfg.DataConfig LoadConfig()
    {
        string path = FilePathTools.GetConfigPath("DataConfig");
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.Copy(Path.Combine(AppContext.BaseDirectory, "DataConfig.bytes"), path, true);
        bool done = false;
        cfg.DataConfigInst.GetInstance().LoadConfigData(() => done = true);
        Assert.True(EngineHost.RunUntil(() => done));
        return GameMainManager.instance.config;
    }

    /// <summary>The requests the client sends while the action runs, as it logs them.</summary>
    public static string Sends(Action action)
    {
        var sent = new System.Text.StringBuilder();
        Application.LogCallback onLog = (text, trace, type) => { if (text.Contains("send msg")) sent.AppendLine(text); };
        Application.logMessageReceived += onLog;
        try { action(); }
        finally { Application.logMessageReceived -= onLog; }
        return sent.ToString();
    }

    /// <summary>The last tip (SHOW_TIPS) the game shows for the action, in half a second of frames.</summary>
    public static string TipOf(Action action)
    {
        string tip = null;
        Action<string> onTip = s => tip = s;
        pellanix.events.EventDispatcher.instance.AddEventListener(EventEnum.SHOW_TIPS, onTip);
        action();
        EngineHost.Run(0.5f);
        pellanix.events.EventDispatcher.instance.RemoveEventListener(EventEnum.SHOW_TIPS, onTip);
        return tip;
    }
}
