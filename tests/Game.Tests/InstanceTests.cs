using System;
using System.Linq;
using Google.Protobuf;
using pellanix.ui;
using UnityEngine;
using Xunit;

/// <summary>Instance zones: 黑风寨 on 青州's map, its stages' preview and battle, the sweep and the chapter's star chests.</summary>
[Collection("engine")]
public class InstanceTests
{
    // A typed command, a second of frames, and what the client sent and tipped meanwhile.
    static string Call(string command, string watch = "send msg")
    {
        var seen = new System.Text.StringBuilder();
        Application.LogCallback onLog = (text, trace, type) => { if (text.Contains(watch)) seen.AppendLine(text); };
        Application.logMessageReceived += onLog;
        try { Assert.Equal("", EngineHost.Command(command)); EngineHost.Run(1f); }
        finally { Application.logMessageReceived -= onLog; }
        return seen.ToString();
    }

    // Fight 寨门 (start 20062), its win pushed (20087: three stars, a challenge spent; the first drop's tickets), sweep it
    // (20159 -> 20160, a ticket taken), take the chapter's 3-star chest (20090 -> 20091, push 20089).
    // Checked mistake: 山道, not yet passed, cannot be swept; the game's tip says so and nothing is sent.
    [Fact]
    public void AStageWonWithThreeStarsIsSweptAndItsChapterChestTaken()
    {
        var net = TestGame.LoggedIn(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester", Silver = 5000 },
            new[] { "UIZonesMapView", "UIZonesTrackView", "UIMainView", "UIInstanceZonesView", "UIInstanceStarRewardView" }.Select(v => "prefabs/ui/" + v.ToLower())
            .Concat(new[] { "spriteatlas/icon_mapicons", "spriteatlas/icon_items", "spriteatlas/icon_skills" }).ToArray());
        net.GS2CHeroListMsg(new Pb.GS2CHeroListMsg { HeroList = { new Pb.HeroInfoMsg { ID = 101, TypeID = 1, Lev = 1, Sex = 1 } } }.ToByteArray());
        net.GS2CStageInfoMsgResponse(new Pb.GS2CStageInfoMsg { StageCount = 10, EliteStageCount = 3 }.ToByteArray()); // at login
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIZonesMapView, GameMainManager.instance.config.GetZonesMapByID(1));
        EngineHost.Run(1f);
        Call("call UIZonesMapViewCtr.OnClickIconBtn UIZonesMapView/Pool/Item_Instance_1601");
        string screen = EngineHost.Dump();
        Assert.Contains("NameLabel \"黑风寨\"", screen);
        Assert.Contains("Label \"寨门\"", screen);
        Assert.Contains("_nameText \"<color=#47E55A>扫荡令</color>\"", screen); // the first drop
        Assert.Contains("\"StageID\": 160101, \"BattleType\": 1", Call("call UIInstanceZonesViewCtr.OnClickBattleBtn"));
        Assert.Equal("山贼", BattleManager.instance.OriginBattleBaseData.EnemyList[0].Name);

        net.GS2CAddItemMsg(new Pb.GS2CAddItemMsg { Info = { new Pb.ItemInfoMsg { ID = 301, TypeID = 160001, Count = 2 } } }.ToByteArray());
        net.GS2CStageInfoMsgResponse(new Pb.GS2CStageInfoMsg { InfoList = { new Pb.StageInfoMsg { StageID = 160101, Wave = 1, Star = 3 } }, StageCount = 9, EliteStageCount = 3 }.ToByteArray());
        Call("click UIInstanceZonesView/CommonToggle"); // off and on: the list again, as the screen shows it back from the battle
        Call("click UIInstanceZonesView/CommonToggle");
        screen = EngineHost.Dump();
        Assert.Contains("StarLabel \"3\"", screen);
        Assert.Contains("剩余挑战次数：<color=#ffffff>9</color>", screen);
        var view = EngineHost.FindPath("UIInstanceZonesView").GetComponent<UIInstanceZonesViewCtr>();
        Assert.True(view.RedDot.activeSelf); // the 3-star chest can be taken

        Assert.Contains("只有三星通关的关卡可以扫荡", Call("call UIInstanceZonesViewCtr.OnClickClearBtn", "[GameModel]")); // 山道 is selected: open, not passed
        Call("call UIInstanceZonesViewCtr.OnSelectedCheckPoint UIInstanceZonesView/CommonPool/target0");
        Assert.Contains("\"ChallengeType\": 1, \"Param1\": 160101", Call("call UIInstanceZonesViewCtr.OnClickClearBtn"));
        net.GS2CDelItemMsg(new Pb.GS2CDelItemMsg { ItemID = 301, Count = 1 }.ToByteArray());
        net.GS2CQuickChallengeRetMsgResponse(new Pb.GS2CQuickChallengeRetMsg { ChallengeType = 1, Param1 = 160101 }.ToByteArray());
        EngineHost.Run(0.5f);
        Assert.Contains("QuickTicketLabel \"1\"", EngineHost.Dump());

        Call("call UIInstanceZonesViewCtr.OnClickStarRewardBtn");
        Assert.Contains("\"StageStartRewardID\": 160101", Call("call UIInstanceStarRewardViewCtr.OnClickGetRewardBtn UIInstanceStarRewardView/grid/scrollRect/Viewport/Content/itemTemplate0"));
        net.GS2CAcquireStarRewardRetMsgResponse(new Pb.GS2CAcquireStarRewardRetMsg { StageStartRewardID = 160101 }.ToByteArray());
        net.GS2CReqStageStarRewardMsgResponse(new Pb.GS2CReqStageStarRewardMsg { StarRewardIDList = { 160101 } }.ToByteArray());
        EngineHost.Run(0.5f);
        screen = EngineHost.Dump();
        Assert.Matches("titleText \"3\"\\s+itembtn \\[Button disabled\\]\\s+receivedImg", screen);
        Assert.Contains("progressTest \"3/6\"", screen);
        Assert.False(view.RedDot.activeSelf);
    }
}
