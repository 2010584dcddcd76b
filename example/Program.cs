// Starts the game on the engine stand-in: GAME_SERVER_URL points it at the server stand-in; typed commands on stdin.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        string here = AppContext.BaseDirectory;
        string root = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "game-client");
        GameHost.Start(root, Path.GetFullPath(Path.Combine(here, "../../../../assets")));
        EngineHost.RunConsole(Console.In, Console.Out);
    }
}
