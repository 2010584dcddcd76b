using System;
using System.Diagnostics;
using System.IO;
using pellanix.ui;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The start as a player meets it: the example host's boot against the server stand-in, login, the world map.</summary>
[Collection("engine")]
public class StartTests
{
    static Process StartServer()
    {
        // The server stand-in sits beside the tests' build: stubs/GameServer/bin/<configuration>/net10.0.
        var here = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd('/'));
        string repo = here.Parent.Parent.Parent.Parent.Parent.FullName;
        string dll = Path.Combine(repo, "stubs", "GameServer", "bin", here.Parent.Name, here.Name, "GameServer.dll");
        var server = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --http {TestGame.HttpPort} --gate {TestGame.GatePort}")
        { RedirectStandardOutput = true, RedirectStandardError = true });
        server.OutputDataReceived += (s, e) => { };
        server.BeginOutputReadLine();
        server.BeginErrorReadLine();
        var clock = Stopwatch.StartNew();
        while (clock.Elapsed.TotalSeconds < 20)
        {
            try { new System.Net.Sockets.TcpClient("127.0.0.1", TestGame.HttpPort).Dispose(); break; }
            catch (System.Net.Sockets.SocketException) { System.Threading.Thread.Sleep(50); }
        }
        return server;
    }

    static string TextAt(string path) => EngineHost.FindPath(path)?.GetComponent<Text>()?.text;

    [Fact]
    public void ALoggedInPlayerReachesTheWorldMapWithTheirNameOnTheHud()
    {
        EngineHost.Reset();
        using var server = StartServer();
        try
        {
            GameHost.Start(TestGame.Root, Path.Combine(AppContext.BaseDirectory, "assets"));
            // The update view's Continue waits for the server list that LoginManager asks for once the assets are in.
            var serverInfo = typeof(LoginManager).GetField("serverInfo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            Assert.True(TestGame.Until(() => serverInfo.GetValue(GameMainManager.instance.LoginManager) != null), "the boot reaches the server list");
            EngineHost.Command("call UIGameUpdateViewCtr.OnClickContiueBtn");
            Assert.True(TestGame.Until(() => EngineHost.FindPath("UINoticeView/pool/target0") != null), "the login screen opens with the notice");
            EngineHost.Command("call UINoticeViewCtr.OnClickClose");

            EngineHost.Command("type _inputAccount test");
            EngineHost.Command("type _inputPassword wrong");
            EngineHost.Command("call UILogin.OnClickLoginBtn");
            Assert.True(TestGame.Until(() => EngineHost.FindPath("UITipsView") != null), "a wrong password shows its tip");
            Assert.Null(EngineHost.FindPath("UILoginView/pool/target0"));

            EngineHost.Command("type _inputPassword test");
            EngineHost.Command("call UILogin.OnClickLoginBtn");
            Assert.True(TestGame.Until(() => EngineHost.FindPath("UILoginView/pool/target0") != null), "the game servers are listed");
            EngineHost.Command("call UILogin.OnClickServerItem UILoginView/pool/target0");

            Assert.True(TestGame.Until(() => TextAt("UIMainView/nameText") == "李青云"), EngineHost.Dump());
            Assert.True(UIManager.Instance.WindowIsOpen(UISettings.UIViewID.UIZonesWorldView));
        }
        finally
        {
            server.Kill();
        }
    }
}
