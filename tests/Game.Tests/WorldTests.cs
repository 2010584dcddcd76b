using System.Linq;
using System;
using System.IO;
using Google.Protobuf;
using pellanix.ui;
using UnityEngine;
using Xunit;

/// <summary>The world: the map and its HUD as the player sees them after login.</summary>
[Collection("engine")]
public class WorldTests
{
    // The game after login: prefabs where the update step puts them, the config, the player-info and hero pushes.
    static IUIManager LoggedIn(params string[] views)
    {
        var net = TestGame.LoggedIn(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester" },
            views.Select(name => "prefabs/ui/" + name.ToLower()).Concat(new[] { "spriteatlas/icon_mapicons", "spriteatlas/icon_heads", "spriteatlas/icon_items" }).ToArray());
        var heroes = new Pb.GS2CHeroListMsg();
        heroes.HeroList.Add(new Pb.HeroInfoMsg { ID = 101, TypeID = 1, Lev = 1, Sex = 1 });
        Assert.True(net.GS2CHeroListMsg(heroes.ToByteArray()));
        return GameMainManager.instance.uiManager;
    }


    [Fact]
    public void WorldMapShowsZonesByConditionAndTheHudOpensItsScreen()
    {
        var ui = LoggedIn("UIZonesWorldView", "UIZonesTrackView", "UIMainView", "UIItemTipsView", "UITipsView", "UIQuestView");
        ui.OpenWindow(UISettings.UIViewID.UIZonesWorldView);
        EngineHost.Run(1f);
        string screen = EngineHost.Dump();
        Assert.Contains("nameText \"tester\"", screen);
        Assert.Contains("NameLabel \"江州\"", screen);
        Assert.DoesNotContain("云州", screen); // seen from level 10

        // The mistake: 江州 is entered from level 5; the tip says so and the world map stays.
        string tip = null;
        Action<string> onTip = s => tip = s;
        pellanix.events.EventDispatcher.instance.AddEventListener(EventEnum.SHOW_TIPS, onTip);
        var world = EngineHost.FindPath("UIZonesWorldView").GetComponent<UIZonesWorldViewCtr>();
        world.OnClickIconBtn(EngineHost.FindPath("UIZonesWorldView/pool/Item_2").GetComponent<UIZonesMapItem>());
        EngineHost.Run(0.5f);
        pellanix.events.EventDispatcher.instance.RemoveEventListener(EventEnum.SHOW_TIPS, onTip);
        Assert.Equal("等级达到5", tip);
        Assert.True(ui.WindowIsOpen(UISettings.UIViewID.UIZonesWorldView));

        EngineHost.Command("click QuestBtn");
        EngineHost.Run(1f);
        Assert.True(ui.WindowIsOpen(UISettings.UIViewID.UIQuestView));
        Assert.DoesNotContain("UIZonesWorldView", EngineHost.Dump());
    }

    [Fact]
    public void SceneShowsItsNpcsAndAUsedSceneItemHasNoActionLeft()
    {
        var ui = LoggedIn("UIZonesSceneView", "UIZonesNpcView");
        ui.OpenWindow(UISettings.UIViewID.UIZonesSceneView, GameMainManager.instance.config.GetZonesSceneByID(101));
        EngineHost.Run(1f);
        var scene = EngineHost.FindPath("UIZonesSceneView").GetComponent<UIZonesSceneViewCtr>();
        scene.OnClickNpcBtn(EngineHost.FindPath("NpcPool/Npc_1001").GetComponent<UIZonesNpcItem>());
        EngineHost.Run(1f);
        string screen = EngineHost.Dump();
        Assert.Contains("NameText \"王掌柜：\"", screen);
        Assert.Contains("Facility_SongLi", screen);

        // The mistake: the chest costs more silver than the player has; the tip says so and nothing is sent.
        string tip = null;
        Action<string> onTip = s => tip = s;
        pellanix.events.EventDispatcher.instance.AddEventListener(EventEnum.SHOW_TIPS, onTip);
        scene.OnClickNpcBtn(EngineHost.FindPath("NpcPool/Item_1002").GetComponent<UIZonesNpcItem>());
        EngineHost.Run(1f);
        EngineHost.FindPath("UIZonesNpcView").GetComponent<UIZonesNpcViewCtr>().OnCliclSelectBtn(EngineHost.FindPath("ZonesItem_1002").GetComponent<UIZonesDialogItem>());
        EngineHost.Run(0.5f);
        pellanix.events.EventDispatcher.instance.RemoveEventListener(EventEnum.SHOW_TIPS, onTip);
        Assert.Equal("银两不足99999", tip);

        // The well's use comes back (20082); its one use is spent, so it offers no action any more.
        Assert.True(NetReceiveMgr.getInstance().GS2CUseSceneItemRetMsgResponse(new Pb.GS2CUseSceneItemRetMsg { ZoneItemID = 1001, Count = 1 }.ToByteArray()));
        scene.OnClickNpcBtn(EngineHost.FindPath("NpcPool/Item_1001").GetComponent<UIZonesNpcItem>());
        EngineHost.Run(1f);
        screen = EngineHost.Dump();
        Assert.Contains("NameText \"古井：\"", screen);
        Assert.DoesNotContain("打水", screen);
    }

    [Fact]
    public void AnAcceptedQuestShowsInTheQuestScreenAndTheTracker()
    {
        var ui = LoggedIn("UIQuestView", "UIZonesTrackView");
        var net = NetReceiveMgr.getInstance();
        Assert.True(net.GS2CQuestInfoMsgResponse(new Pb.GS2CQuestInfoMsg().ToByteArray())); // at login: 1601 acceptable, asked for
        Assert.True(net.GS2CAcceptQuestMsgResponse(new Pb.GS2CAcceptQuestMsg { Info = new Pb.QuestInfoMsg { QuestID = 1601 } }.ToByteArray()));
        ui.OpenWindow(UISettings.UIViewID.UIZonesTrackView);
        EngineHost.Run(1f);
        Assert.Contains("NameLabel \"初入江湖<b> <color=#ff0000>（主线）</color></b>\"", EngineHost.Dump());
        ui.OpenWindow(UISettings.UIViewID.UIQuestView);
        EngineHost.Run(1f);
        string screen = EngineHost.Dump();
        Assert.Contains("\n    NameLabel \"初入江湖\"", screen); // the details, beside the list
        Assert.Contains("StateLabel \"<color=#372823>进行中</color>\"", screen);
        Assert.Contains("与<color=#06FF00>王掌柜</color>交谈。\\n\\n去镇口找王掌柜\"", screen);

        // The mistake: a quest the config does not have.
        string tip = null;
        Action<string> onTip = s => tip = s;
        pellanix.events.EventDispatcher.instance.AddEventListener(EventEnum.SHOW_TIPS, onTip);
        GameMainManager.instance.GameModel.AcceptQuest(9999);
        EngineHost.Run(0.5f);
        pellanix.events.EventDispatcher.instance.RemoveEventListener(EventEnum.SHOW_TIPS, onTip);
        Assert.Equal("任务id错误", tip);
    }
    // Sent requests as the client logs them, while the action runs.
    static string Sends(Action action)
    {
        var sent = new System.Text.StringBuilder();
        Application.LogCallback onLog = (text, trace, type) => { if (text.Contains("send msg")) sent.AppendLine(text); };
        Application.logMessageReceived += onLog;
        try { action(); }
        finally { Application.logMessageReceived -= onLog; }
        return sent.ToString();
    }

    static string TipOf(Action action)
    {
        string tip = null;
        Action<string> onTip = s => tip = s;
        pellanix.events.EventDispatcher.instance.AddEventListener(EventEnum.SHOW_TIPS, onTip);
        action();
        EngineHost.Run(0.5f);
        pellanix.events.EventDispatcher.instance.RemoveEventListener(EventEnum.SHOW_TIPS, onTip);
        return tip;
    }

    // The server's error as the game words it (ErrorCodeManager's text for the code).
    static string ErrorOf(Action action)
    {
        NetErrorEvent got = null;
        Action<NetErrorEvent> onError = e => got = e;
        pellanix.events.EventDispatcher.instance.AddEventListener(EventEnum.NET_ERROR, onError);
        action();
        EngineHost.Frame();
        pellanix.events.EventDispatcher.instance.RemoveEventListener(EventEnum.NET_ERROR, onError);
        return got?.ErrorStr;
    }

    [Fact]
    public void GoToLeadsToTheQuestsNpcWhoseTalkIsReportedAndTheQuestHandedIn()
    {
        var ui = LoggedIn("UIQuestView", "UIZonesMapView", "UIZonesSceneView", "UIZonesNpcView", "../component/customstage", "../component/customsaydialog");
        Directory.CreateDirectory(Path.Combine(Application.dataPath, "Resources/Prefabs")); // the dialog's flowchart ships in the player's Resources
        File.Copy(Path.Combine(AppContext.BaseDirectory, "assets/Resources/Prefabs/Flowchart"), Path.Combine(Application.dataPath, "Resources/Prefabs/Flowchart"), true);
        var net = NetReceiveMgr.getInstance();
        Assert.True(net.GS2CQuestInfoMsgResponse(new Pb.GS2CQuestInfoMsg().ToByteArray()));
        Assert.True(net.GS2CAcceptQuestMsgResponse(new Pb.GS2CAcceptQuestMsg { Info = new Pb.QuestInfoMsg { QuestID = 1601 } }.ToByteArray()));
        ui.OpenWindow(UISettings.UIViewID.UIQuestView);
        EngineHost.Run(1f);
        EngineHost.Command("call UIQuestViewCtr.OnClickGoToBtn");
        EngineHost.Run(1f);
        Assert.True(ui.WindowIsOpen(UISettings.UIViewID.UIZonesSceneView));
        EngineHost.Command("call UIZonesSceneViewCtr.OnClickNpcBtn NpcPool/Npc_1001");
        EngineHost.Run(1f);
        string sent = Sends(() =>
        {
            EngineHost.Command("call UIZonesNpcViewCtr.OnCliclSelectBtn UIZonesNpcView/ItemPool/Quest_1601");
            EngineHost.Run(1f);
            Assert.Contains("storyText \"客官初来乍到吧？镇口常有山贼，小心为上。\"", EngineHost.Dump());
            EngineHost.Command("call CustomSayDialog.OnClickJumpToNextCommand");
            EngineHost.Run(1f);
        });
        Assert.Contains("C2GSQuestNpcFinishedDialogMsg_ID\n data:{ \"NpcID\": 1001, \"DialogID\": 160101 }", sent);

        // The server's progress push (20107) meets the target: the quest is handed in (20105), and 20106 completes it.
        var met = new Pb.GS2CUpdateQuestInfoMsg { InfoList = { new Pb.QuestInfoMsg { QuestID = 1601, Param1 = 1001, Param2 = 160101 } } };
        sent = Sends(() => Assert.True(net.GS2CUpdateQuestInfoMsgResponse(met.ToByteArray())));
        Assert.Contains("C2GSDisposeQuestMsg_ID\n data:{ \"QuestID\": 1601 }", sent);
        Assert.True(net.GS2CDisposeQuestRetMsgResponse(new Pb.GS2CDisposeQuestRetMsg { QuestID = 1601 }.ToByteArray()));
        ui.OpenWindow(UISettings.UIViewID.UIQuestView);
        EngineHost.Run(1f);
        Assert.Contains("StateLabel \"<color=#372823>已完成</color>\"", EngineHost.Dump());

        // The mistake: handing it in again; the server says it is handed in already.
        Assert.Equal("任务已交", ErrorOf(() => net.GS2CDisposeQuestRetMsgResponse(new Pb.GS2CDisposeQuestRetMsg { QuestID = 1601, ErrorCode = 2351 }.ToByteArray())));
    }
}
