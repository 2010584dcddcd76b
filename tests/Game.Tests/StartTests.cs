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
    // One server stand-in for these tests, stopped when the test run ends.
    static readonly Lazy<Process> Server = new Lazy<Process>(() =>
    {
        var server = StartServer();
        AppDomain.CurrentDomain.ProcessExit += (s, e) => server.Kill();
        return server;
    });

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

    // The boot as the host starts it, up to the login screen with its notice closed.
    static void ToTheLoginScreen()
    {
        EngineHost.Reset();
        Assert.False(Server.Value.HasExited);
        GameHost.Start(TestGame.Root, Path.Combine(AppContext.BaseDirectory, "assets"));
        // The update view's Continue waits for the server list that LoginManager asks for once the assets are in.
        var serverInfo = typeof(LoginManager).GetField("serverInfo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        Assert.True(TestGame.Until(() => EngineHost.FindPath("UIGameUpdateView/button") != null && serverInfo.GetValue(GameMainManager.instance.LoginManager) != null), "the boot reaches the server list");
        EngineHost.Command("call UIGameUpdateViewCtr.OnClickContiueBtn");
        Assert.True(TestGame.Until(() => EngineHost.FindPath("UINoticeView/pool/target0") != null), "the login screen opens with the notice");
        EngineHost.Command("call UINoticeViewCtr.OnClickClose");
    }

    static void LogInAndPickTheServer(string account, string password)
    {
        EngineHost.Command("type _inputAccount " + account);
        EngineHost.Command("type _inputPassword " + password);
        EngineHost.Command("call UILogin.OnClickLoginBtn");
        Assert.True(TestGame.Until(() => EngineHost.FindPath("UILoginView/pool/target0") != null), "the game servers are listed");
        EngineHost.Command("call UILogin.OnClickServerItem UILoginView/pool/target0");
    }

    [Fact]
    public void ALoggedInPlayerReachesTheWorldMapWithTheirNameOnTheHud()
    {
        ToTheLoginScreen();
        EngineHost.Command("type _inputAccount test");
        EngineHost.Command("type _inputPassword wrong");
        EngineHost.Command("call UILogin.OnClickLoginBtn");
        Assert.True(TestGame.Until(() => EngineHost.FindPath("UITipsView") != null), "a wrong password shows its tip");
        Assert.Null(EngineHost.FindPath("UILoginView/pool/target0"));

        LogInAndPickTheServer("test", "test");
        Assert.True(TestGame.Until(() => TextAt("UIMainView/nameText") == "李青云"), EngineHost.Dump());
        Assert.True(UIManager.Instance.WindowIsOpen(UISettings.UIViewID.UIZonesWorldView));
    }

    [Fact]
    public void ANewAccountCreatesItsRoleAndEntersTheWorldMap()
    {
        ToTheLoginScreen();
        string account = "new" + Environment.ProcessId;
        EngineHost.Command("call UILogin.OnClickRegisterBtn");
        EngineHost.Command("type _rInputAccount " + account);
        EngineHost.Command("type _rInputPassword pw");
        EngineHost.Command("type _rInputCPassword pw");
        EngineHost.Command("call UILogin.OnClickPopupRegisterBtn");
        LogInAndPickTheServer(account, "pw");

        // The CreateRole scene holds the story; its end (a handler wired in the scene) opens the create-role screen.
        Assert.True(TestGame.Until(() => EngineHost.FindPath("CreateRole") != null), "a new player gets the CreateRole scene");
        EngineHost.Command("call CreateRoleDialog.OnStoryEnd");
        Assert.True(TestGame.Until(() => EngineHost.FindPath("UICreateRoleView") != null));
        EngineHost.Run(1f); // the screen's opening animation
        // A random name from config; the one the stand-in's player already has would be refused as taken.
        string name;
        do
        {
            EngineHost.Command("call CreateRoleUI.OnClickRandomBtn");
            name = EngineHost.FindPath("UICreateRoleView/InputField").GetComponent<InputField>().text;
            Assert.False(string.IsNullOrEmpty(name));
        } while (name == "李青云");
        EngineHost.Command("call CreateRoleUI.OnClickConfirmBtn");

        Assert.True(TestGame.Until(() => TextAt("UIMainView/nameText") == name), EngineHost.Dump());
        Assert.True(UIManager.Instance.WindowIsOpen(UISettings.UIViewID.UIZonesWorldView));
    }

    // An app older than the server's asks for the new one; the stand-in has no app to download, so the failed download offers it again.
    [Fact]
    public void AnOldAppIsAskedToUpdateAndAFailedDownloadOffersItAgain()
    {
        EngineHost.Reset();
        Assert.False(Server.Value.HasExited);
        // The update check reads the app's version when it is made: a fresh one for this version, and again for the tests after.
        var check = typeof(pellanix.Singleton<UpdateVersionManager>).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
        check.SetValue(null, null);
        Application.version = "0.9.0";
        try
        {
            GameHost.Start(TestGame.Root, Path.Combine(AppContext.BaseDirectory, "assets"));
            Assert.True(TestGame.Until(() => TextAt("UIGameUpdateView/alertText")?.Contains("app版本过低") == true), EngineHost.Dump());
            EngineHost.Command("call UIGameUpdateViewCtr.OnClickAlertBtn");
            Assert.True(TestGame.Until(() => TextAt("UIGameUpdateView/alertText") != null && !TextAt("UIGameUpdateView/alertText").Contains("app版本过低")), EngineHost.Dump());
            Assert.Equal("下载文件校验失败，重新下载", TextAt("UIGameUpdateView/alertText"));
        }
        finally { Application.version = "1.0.0"; check.SetValue(null, null); }
    }
}
