using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

/// <summary>The game's folders for the whole test run (FilePathTools reads them once), and the config
/// loaded the way the program loads it.</summary>
public static class TestGame
{
    [ModuleInitializer]
    internal static void Paths()
    {
        EngineHost.SetPaths(Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId));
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
}
