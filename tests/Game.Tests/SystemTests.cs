using System;
using System.IO;
using System.Linq;
using Google.Protobuf;
using pellanix.ui;
using UnityEngine;
using Xunit;

/// <summary>The game's own services after login: mail, session events, analytics, the guide; each through its screen and NetReceiveMgr's handlers.</summary>
[Collection("engine")]
public class SystemTests
{
    // The screens' files (under assets/) where the update step puts them, the config, the main manager's events and the player-info push.
    static NetReceiveMgr LoggedIn(params string[] files)
    {
        // TestGame.LoggedIn resets the engine, copies the named files, loads the config and pushes
        // this player.
        var net = TestGame.LoggedIn(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester", Silver = 50 }, files);
        // The main manager is initialised after that reset and push, on a fresh GameObject
        // carrying a Loom.
        GameMainManager.instance.Init(new GameObject("GameStarter").AddComponent<Loom>());
        return net;
    }

    // The server stand-in the start tests run (started on first use).
    static void StartTestsServer() => ((Lazy<System.Diagnostics.Process>)typeof(StartTests).GetField("Server", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Value.Refresh();

    /// <summary>
    /// Mail 105 goes from state 1 to 2 when opened and to 3 when its appendix is taken; mail 106
    /// carries silver and no appendix item.
    /// </summary>
    [Fact]
    public void MailIsReadItsAttachmentsTakenAndItIsDeleted()
    {
        var net = LoggedIn("prefabs/ui/uimailview", "prefabs/ui/uitipsview", "prefabs/ui/uialertview", "spriteatlas/icon_items");
        var mail = new Pb.GS2CMailMsg.Types.MailInfo { ID = 105, Title = "欢迎", Content = "欢迎来到江湖。", Sliver = 100, State = 1 };
        // One appendix item, so mail 105 holds both silver and an item to claim.
        mail.AppendixList.Add(new Pb.GS2CMailMsg.Types.MailAppendix { ItemType = 100011, Count = 2, ItemCategory = 1 });
        // Mail 106 has 50 silver and no appendix list entry; claim-all below must still include
        // it.
        var silverOnly = new Pb.GS2CMailMsg.Types.MailInfo { ID = 106, Title = "俸禄", Sliver = 50, State = 1 };
        Assert.True(net.GS2CMailMsgResponse(new Pb.GS2CMailMsg { InfoList = { mail, silverOnly } }.ToByteArray()));
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIMailView);
        EngineHost.Run(0.1f);
        Assert.Contains("Title \"欢迎\"", EngineHost.Dump());

        // An empty reply from Command is the success case; the first list item is mail 105, and
        // clicking it shows its body.
        Assert.Equal("", EngineHost.Command("click LeftScroll/Viewport/Content/prefab"));
        string screen = EngineHost.Dump();
        Assert.Contains("Info \"欢迎来到江湖。\"", screen);
        Assert.Contains("_text \"100\"", screen);
        // Opening the mail moved its state from 1 to 2.
        Assert.Equal(2, MailManager.GetInstance().QueryMailInfo(105).State);

        // The appendix reply lists 105 alone; its state becomes 3 and 106 stays unclaimed.
        net.GS2CReqMailAppendixMsgResponse(new Pb.GS2CReqMailAppendixMsg { MailIDList = { 105 } }.ToByteArray());
        EngineHost.Run(0.1f);
        Assert.Equal(3, MailManager.GetInstance().QueryMailInfo(105).State);
        Assert.Contains("RemoveBtn [Button]", EngineHost.Dump());
        // Claim-all takes a mail that carries silver alone, and not the one already taken.
        Assert.Contains("\"MailIDList\": [ 106 ]", TestGame.Sends(() => EngineHost.Command("click UIMailView/GetAllBtn")));

        // Deleting a mail the server no longer has: its tip shows and the mail stays.
        net.GS2CDelMailRetMsgResponse(new Pb.GS2CDelMailRetMsg { MailID = 105, ErrorCode = 2386 }.ToByteArray());
        // Half a second of frames lets the tip view open with its text.
        EngineHost.Run(0.5f);
        Assert.Contains("\"没有找到数据\"", EngineHost.Dump());
        // The same reply without an ErrorCode removes 105 from MailManager and from the list.
        net.GS2CDelMailRetMsgResponse(new Pb.GS2CDelMailRetMsg { MailID = 105 }.ToByteArray());
        EngineHost.Run(0.1f);
        Assert.Null(MailManager.GetInstance().QueryMailInfo(105));
        Assert.DoesNotContain("Title \"欢迎\"", EngineHost.Dump());
    }

    /// <summary>
    /// A kick-out push, though its message is empty, opens the alert view.
    /// </summary>
    [Fact]
    public void AKickOutShowsItsAlertWithOneButton()
    {
        var net = LoggedIn("prefabs/ui/uialertview");
        Assert.True(net.GS2CKickoutMsgResponse(new Pb.GS2CKickoutMsg().ToByteArray()));
        EngineHost.Run(0.5f);
        string screen = EngineHost.Dump();
        Assert.Contains("ContentLabel \"你的账号在其他客户端登录，你被迫下线！\"", screen);
        Assert.Contains("OkBtnLabel \"确认\"", screen);
        Assert.DoesNotContain("CancelBtnLabel", screen);
    }

    /// <summary>
    /// TalkingDataGA here keeps each call as text in its Calls list, so the test checks the calls'
    /// formatted arguments.
    /// </summary>
    [Fact]
    public void TheGamesAnalyticsCallsReachTalkingData()
    {
        lock (TalkingDataGA.Calls) TalkingDataGA.Calls.Clear();
        var net = LoggedIn();
        var hero = new Pb.HeroInfoMsg { ID = 101, TypeID = 1, Name = "李青云", Qua = 1, Lev = 1, Exp = 310 }; // no exp item to show (its row is not in the config)
        Assert.True(net.GS2CHeroListMsg(new Pb.GS2CHeroListMsg { HeroList = { hero } }.ToByteArray()));
        // The update push takes hero 101 from level 1 to 2, which gives SetLevel(2).
        net.GS2CUpdateHeroInfoMsgResponse(new Pb.GS2CUpdateHeroInfoMsg { HeroID = 101, Lev = 2, Exp = 10 }.ToByteArray());
        MailManager.GetInstance().AddMailInfo(new Pb.GS2CMailMsg.Types.MailInfo { ID = 106, Sender = "系统", Title = "补偿", Diamond = 20, State = 1 });
        // A successful appendix reply for mail 106 (20 diamonds, sender 系统, title 补偿) gives
        // OnReward(20, Mail_系统_补偿): the amount, then Mail, sender and title joined by underscores.
        net.GS2CReqMailAppendixMsgResponse(new Pb.GS2CReqMailAppendixMsg { MailIDList = { 106 } }.ToByteArray());
        // A reply that failed gives no reward.
        MailManager.GetInstance().AddMailInfo(new Pb.GS2CMailMsg.Types.MailInfo { ID = 107, Sender = "系统", Title = "又一封", Diamond = 5, State = 1 });
        // The ErrorCode marks this reply for mail 107 as failed, so no OnReward(5, ...) may
        // appear.
        net.GS2CReqMailAppendixMsgResponse(new Pb.GS2CReqMailAppendixMsg { MailIDList = { 107 }, ErrorCode = 2386 }.ToByteArray());
        // MailManager is emptied so these two mails are not left in the shared singleton.
        MailManager.GetInstance().ClearMailInfo();

        string[] calls;
        lock (TalkingDataGA.Calls) calls = TalkingDataGA.Calls.ToArray();
        // Each expected call must equal an element of the array exactly, not merely appear within
        // one.
        foreach (var call in new[] { "OnStart(YOUR_ANALYTICS_APP_ID, Self)", "SetAccount(7)", "SetAccountName(tester)", "SetAccountType(REGISTERED)", "SetLevel(2)", "OnReward(20, Mail_系统_补偿)" })
            Assert.Contains(call, calls);
        Assert.DoesNotContain("OnReward(5, Mail_系统_又一封)", calls);
    }

    /// <summary>
    /// The guide stored under key 2 fires when the role screen opens; a tap advances it and the
    /// quit button ends it, saving "3".
    /// </summary>
    [Fact]
    public void AConfigGuideFiresOnItsScreenWaitsForTheTapIsSkippedAndKeptAndAScreenShowsItsIntroOnce()
    {
        var net = LoggedIn("prefabs/ui/uiroleview", "prefabs/ui/uiguideview", "prefabs/ui/uimailview", "prefabs/ui/uiintroductionview", "spriteatlas/icon_items", "spriteatlas/icon_heads");
        net.GS2CHeroListMsg(new Pb.GS2CHeroListMsg { HeroList = { new Pb.HeroInfoMsg { ID = 101, TypeID = 1, Lev = 1, Sex = 1 } } }.ToByteArray());
        // Both local state maps start empty, so the guide has not run and no screen's intro has
        // been seen.
        LocalDatasManager.GuideState = new System.Collections.Generic.Dictionary<string, string>();
        LocalDatasManager.IntroductionState = new System.Collections.Generic.Dictionary<string, string>();
        var ui = GameMainManager.instance.uiManager;
        // The guide manager is set up after the maps are replaced and before the role screen
        // opens.
        pellanix.GuideManager.instance.Init();
        ui.OpenWindow(UISettings.UIViewID.UIRoleView);
        Assert.True(EngineHost.RunUntil(() => ui.WindowIsOpen(UISettings.UIViewID.UIGuideView)));
        EngineHost.Run(0.1f);
        Assert.Contains("dialogText \"这里可以查看你的属性。\"", EngineHost.Dump());

        // The tap moves on to the next step (a tap on the 洗髓 tab); the skip ends the guide and keeps it ended.
        Assert.Equal("", EngineHost.Command("call UIGuideViewCtr.OnClickUI"));
        EngineHost.Run(0.1f);
        Assert.Contains("dialogText \"点这里洗髓，提升资质。\"", EngineHost.Dump());
        Assert.Equal("", EngineHost.Command("call UIGuideViewCtr.OnClickQuitBtn"));
        EngineHost.Run(1f);
        Assert.False(ui.WindowIsOpen(UISettings.UIViewID.UIGuideView));
        Assert.Equal("3", LocalDatasManager.GuideState["2"]);

        // A screen opened the first time shows its intro pages, the next time not.
        ui.OpenWindow(UISettings.UIViewID.UIMailView);
        Assert.True(EngineHost.RunUntil(() => ui.WindowIsOpen(UISettings.UIViewID.UIIntroductionView)));
        ui.CloseWindow(UISettings.UIViewID.UIIntroductionView);
        ui.CloseWindow(UISettings.UIViewID.UIMailView);
        EngineHost.Run(1f);
        // After both are closed, the second opening passes a second of frames with no intro view.
        ui.OpenWindow(UISettings.UIViewID.UIMailView);
        EngineHost.Run(1f);
        Assert.False(ui.WindowIsOpen(UISettings.UIViewID.UIIntroductionView));
    }

    [Fact]
    public void AnNpcDialogShowsItsLinesAndChoicesAChoiceAcceptsItsBranchQuestAndTheEndIsSent()
    {
        var net = LoggedIn("prefabs/ui/uizonesnpcview", "prefabs/component/customsaydialog", "prefabs/component/customstage", "spriteatlas/icon_heads", "sprites/roles/hero_1");
        string flowchart = Path.Combine(AppContext.BaseDirectory, "assets/Resources/Prefabs/Flowchart"), inPlayer = Path.Combine(Application.dataPath, "Resources/Prefabs/Flowchart");
        Directory.CreateDirectory(Path.GetDirectoryName(inPlayer)); // the Flowchart prefab ships in the player's Resources (there already when the host's start pointed dataPath at assets/)
        // When dataPath already points at the tests' assets both paths are one file, and copying
        // it onto itself is skipped.
        if (Path.GetFullPath(flowchart) != Path.GetFullPath(inPlayer)) File.Copy(flowchart, inPlayer, true);
        net.GS2CHeroListMsg(new Pb.GS2CHeroListMsg { HeroList = { new Pb.HeroInfoMsg { ID = 101, TypeID = 1, Lev = 1, Sex = 1 } } }.ToByteArray());
        // 1603 handed in, its dialog's choice not made: the dialog that login plays again.
        net.GS2CQuestInfoMsgResponse(new Pb.GS2CQuestInfoMsg { FinishedQuestIDList = { 1601, 1603 } }.ToByteArray());
        Assert.Equal(101, GameMainManager.instance.gameInfo.DialogInfo.GetUnSelectedDialog().id);
        // A line that gives only a portrait (hero_1, a file in the roles folder) is its last speaker's, as the conversation plays it.
        var cast = new Fungus.CustomConversationManager().ParseCharacter("Sam: hi\nAnn: yo\nSam: ok\nhero_1: hm");
        // Sam speaks first and third; hero_1 follows Sam's line, so its portrait joins Sam's and
        // Ann gets none.
        Assert.Equal(new[] { "hero_1" }, cast.Single(c => c.Name == "Sam").Portraits);
        Assert.Empty(cast.Single(c => c.Name == "Ann").Portraits);
        var sent = new System.Collections.Generic.List<string>();
        // Every log line with send msg: counts as a sent request; the handler is removed in
        // finally.
        Application.LogCallback onLog = (text, trace, type) => { if (text.Contains("send msg:")) sent.Add(text); };
        Application.logMessageReceived += onLog;
        try
        {
            GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIZonesNpcView, GameMainManager.instance.config.GetZonesNpcByID(1001));
            EngineHost.Run(1f);
            Assert.Equal("", EngineHost.Command("call UIZonesNpcViewCtr.OnCliclSelectBtn Dialog_101"));
            EngineHost.Run(0.5f);
            Assert.Contains("storyText \"客官，最近镇口不太平。\"", EngineHost.Dump());
            // Each click on the say dialog moves one line on; the third shows the two-option menu.
            EngineHost.Command("click customsaydialog(Clone)");
            EngineHost.Run(0.1f);
            Assert.Contains("storyText \"出了什么事？\"", EngineHost.Dump());
            EngineHost.Command("click customsaydialog(Clone)");
            EngineHost.Run(0.1f);
            EngineHost.Command("click customsaydialog(Clone)");
            EngineHost.Run(0.5f);
            string screen = EngineHost.Dump();
            Assert.Contains("Option0 [Button]\n    Text \"愿意相助\"", screen);
            Assert.Contains("Text \"与我无关\"", screen);

            // The choice accepts its branch quest (20103 -> 20104); the dialog's end is sent (20076 -> 20077) and the one-time dialog is gone.
            Assert.Equal("", EngineHost.Command("click MenuDialog/Option0"));
            EngineHost.Run(0.1f);
            Assert.Contains(sent, x => x.Contains("C2GSAcceptQuestMsg_ID") && x.Contains("1602"));
            // The server's acceptance of 1602 clears the pending choice, so no unselected dialog
            // remains.
            net.GS2CAcceptQuestMsgResponse(new Pb.GS2CAcceptQuestMsg { Info = new Pb.QuestInfoMsg { QuestID = 1602 } }.ToByteArray());
            Assert.Null(GameMainManager.instance.gameInfo.DialogInfo.GetUnSelectedDialog());
            EngineHost.Run(0.5f);
            Assert.Contains("storyText \"多谢少侠！山贼就在镇口。\"", EngineHost.Dump());
            EngineHost.Command("click customsaydialog(Clone)");
            EngineHost.Run(1f);
            Assert.Contains(sent, x => x.Contains("C2GSNpcDialogFinishedMsg_ID") && x.Contains("\"NpcID\": 1001, \"DialogGroupMask\": \"1\""));
        }
        finally { Application.logMessageReceived -= onLog; }
        net.GS2CNpcDialogFinishedRetMsgResponse(new Pb.GS2CNpcDialogFinishedRetMsg { NpcID = 1001, DialogGroupMask = 1 }.ToByteArray());
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIZonesNpcView, GameMainManager.instance.config.GetZonesNpcByID(1001));
        EngineHost.Run(1f);
        Assert.DoesNotContain("Dialog_101", EngineHost.Dump());
    }

    [Fact]
    public void AQuestsStoryScenePlaysAndThenItsBattleStarts()
    {
        var net = TestGame.LoggedIn(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester" }, "prefabs/ui/uizonesnpcview", "scenes/story1", "sprites/story/bg_story_cwdh"); // the NPC screen, the story scene, the loading screen's art
        // The manifest is written only when missing, with a line for the story scene.
        if (!File.Exists(FilePathTools.manifestPath)) File.WriteAllText(FilePathTools.manifestPath, "scenes/story1:\n"); // as the update step leaves it
        GameHost.Scenes();
        net.GS2CHeroListMsg(new Pb.GS2CHeroListMsg { HeroList = { new Pb.HeroInfoMsg { ID = 101, TypeID = 1, Lev = 1, Sex = 1 } } }.ToByteArray());
        net.GS2CQuestInfoMsgResponse(new Pb.GS2CQuestInfoMsg { QuestList = { new Pb.QuestInfoMsg { QuestID = 1602 } } }.ToByteArray());
        var log = new System.Collections.Generic.List<string>();
        // Every log line is kept so the scene load, story end and battle request can be ordered.
        Application.LogCallback onLog = (text, trace, type) => log.Add(text);
        Application.logMessageReceived += onLog;
        try
        {
            GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIZonesNpcView, GameMainManager.instance.config.GetZonesNpcByID(1010101));
            EngineHost.Run(0.5f);
            // 清剿山贼 (target 1010101:0:1): its story's scene plays, its flowchart ends, then the quest's battle is asked for.
            Assert.Equal("", EngineHost.Command("call UIZonesNpcViewCtr.OnCliclSelectBtn UIZonesNpcView/ItemPool/Quest_1602"));
            // Frames run until the battle request is logged; if it never is, the whole log is the
            // failure message.
            Assert.True(EngineHost.RunUntil(() => log.Exists(x => x.Contains("send msg:C2GSStartBattleMsg_ID"))), string.Join("\n", log));
        }
        finally { Application.logMessageReceived -= onLog; }
        // loaded matches part of a line, ended only a whole line; both stay -1 when not found.
        int loaded = log.FindIndex(x => x.Contains("加载场景 Story1 完成")), ended = log.IndexOf("剧情结束结束");
        // InRange with bounds 0 and ended fails when loaded is -1 or comes after ended, and also
        // when ended is -1.
        Assert.InRange(loaded, 0, ended);
        Assert.True(ended < log.FindIndex(x => x.Contains("send msg:C2GSStartBattleMsg_ID")));
        Assert.Equal(1602, BattleManager.instance.OriginBattleBaseData.quest.ID);
    }

    [Fact]
    public void ANoticeFromTheNoticeRequestShowsItsContent()
    {
        StartTestsServer();
        LoggedIn("prefabs/ui/uinoticeview");
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UINoticeView);
        Assert.True(TestGame.Until(() => EngineHost.FindPath("UINoticeView/pool/target0") != null));
        string screen = EngineHost.Dump();
        // The first notice item is a toggle switched on, with its title one level down in the
        // dump.
        Assert.Contains("target0 [Toggle on] <UINoticeItem>\n        titleText \"开服公告\"", screen);
        Assert.Contains("contentText \"测试服开放。\"", screen);
    }

    [Fact]
    public void TheDebugConsoleOpensOnACornerTapAndTheLogGoesToTheLogFile()
    {
        EngineHost.Reset();
        var tools = new GameObject("GameStarter").AddComponent<pellanix.debug.DebugTools>();
        // One error, one exception and one warning; the console lists the first two and leaves the
        // warning out.
        Debug.LogError("背包数据缺失");
        Debug.LogException(new InvalidOperationException("存档读取失败"));
        Debug.LogWarning("a warning is left out");
        EngineHost.Frame();
        Assert.DoesNotContain("[GUI Button Back]", EngineHost.Dump());
        EngineHost.Command("tap 20 30");
        EngineHost.Frame();
        string screen = EngineHost.Dump();
        Assert.Contains("[GUI Button Back]", screen);
        Assert.Contains("Error 背包数据缺失", screen);
        Assert.Contains("存档读取失败", screen);
        Assert.DoesNotContain("a warning", screen);
        EngineHost.Command("gui Back");
        EngineHost.Run(0.1f);
        Assert.DoesNotContain("[GUI Button Back]", EngineHost.Dump());
        // An empty console input ends the host at once; the log file is read only after that.
        EngineHost.RunConsole(new StringReader(""), TextWriter.Null); // the host ends, as on quit: the scene's objects are destroyed
        Assert.Contains("Error 背包数据缺失", File.ReadAllText(FilePathTools.tmpPath + "/log.txt"));
        Assert.Contains("存档读取失败", File.ReadAllText(FilePathTools.tmpPath + "/log.txt"));
    }

    [Fact]
    public void TheRetryAfterADroppedConnectionLogsInAgainWithTheNewKey()
    {
        StartTestsServer();
        LoggedIn().registerMsg(); // on this run's network manager, as GameStarter does
        var login = GameMainManager.instance.LoginManager;
        GameSetting.serverPath = "http://127.0.0.1:" + TestGame.HttpPort + "/serverlist"; // as the version check sets it
        login.Init();
        // serverInfo is private, so reflection reads it to see when Init has fetched the server
        // list.
        var serverInfo = typeof(LoginManager).GetField("serverInfo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        Assert.True(TestGame.Until(() => serverInfo.GetValue(login) != null));
        var keys = new System.Collections.Generic.List<string>();
        // loggedIn counts login replies logged without an ErrorCode, that is, successful
        // game-server logins.
        int loggedIn = 0;
        Application.LogCallback onLog = (text, trace, type) =>
        {
            // keys keep each login request's logged text from data: onward, so the two requests
            // can be compared.
            if (text.Contains("send msg:C2GSLoginMsg_ID")) keys.Add(text.Substring(text.IndexOf("data:")));
            if (text.Contains("receive msg:GS2CLoginRetMsg_ID") && !text.Contains("ErrorCode")) loggedIn++;
        };
        Application.logMessageReceived += onLog;
        try
        {
            login.ConnectAccountServer();
            // Account is cleared first so the wait below only passes once this login has set it.
            LocalDatasManager.Account = null;
            login.LoginAccountServer("test", "test");
            Assert.True(TestGame.Until(() => LocalDatasManager.Account?.account == "test"));
            login.ConnectGameServer(login.GetServerInfo().gameList[0]);
            login.LoginGameServer();
            Assert.True(TestGame.Until(() => loggedIn == 1));
            TalnoTor.net.NetworkManager.GetInstance().CloseSocket(); // the connection drops; the alert's 重试 calls:
            login.ReConnectGameServer();
            // The retry must log in a second time; the keys are printed if it does not.
            Assert.True(TestGame.Until(() => loggedIn == 2), string.Join("\n", keys));
            // The retry's login request differs from the first, as it carries the new key.
            Assert.NotEqual(keys[0], keys[1]);
        }
        finally { Application.logMessageReceived -= onLog; TalnoTor.net.NetworkManager.GetInstance().CloseSocket(); }
    }
}
