using System;
using System.Linq;
using Google.Protobuf;
using pellanix.ui;
using UnityEngine;
using Xunit;

/// <summary>Instance zones: a stage's battle from the instance screen (the sweep and the chapter stars: WorldTests).</summary>
[Collection("engine")]
public class InstanceTests
{
    // A typed command, a second of frames, and what the client sent meanwhile.
    static string Call(string command) => TestGame.Sends(() => { Assert.Equal("", EngineHost.Command(command)); EngineHost.Run(1f); });

    // Fight 聚义厅 from the instance screen opened on 青州's map: start (20062) for the stage with the 山贼 as enemy; the win
    // pushed (20087: three stars, a challenge spent) shows when the screen lists the stages again.
    [Fact]
    public void AStageFoughtFromTheInstanceScreenShowsItsStarsAfterTheWin()
    {
        var net = TestGame.LoggedIn(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester", Silver = 5000 },
            new[] { "UIZonesMapView", "UIZonesTrackView", "UIMainView", "UIInstanceZonesView" }.Select(v => "prefabs/ui/" + v.ToLower())
            .Concat(new[] { "spriteatlas/icon_mapicons", "spriteatlas/icon_items", "spriteatlas/icon_skills" }).ToArray());
        net.GS2CHeroListMsg(new Pb.GS2CHeroListMsg { HeroList = { new Pb.HeroInfoMsg { ID = 101, TypeID = 1, Lev = 1, Sex = 1 } } }.ToByteArray());
        var stages = new Pb.GS2CStageInfoMsg { StageCount = 10, EliteStageCount = 3, InfoList = { new Pb.StageInfoMsg { StageID = 10101, Star = 3 } } };
        net.GS2CStageInfoMsgResponse(stages.ToByteArray()); // at login
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIZonesMapView, GameMainManager.instance.config.GetZonesMapByID(1));
        EngineHost.Run(1f);
        Call("call UIZonesMapViewCtr.OnClickIconBtn UIZonesMapView/Pool/Item_Instance_1");
        Assert.Matches("Toggle \\[Toggle on\\]\\s+Label \"聚义厅\"", EngineHost.Dump()); // the open stage is picked
        Assert.Contains("\"StageID\": 10102, \"BattleType\": 1", Call("call UIInstanceZonesViewCtr.OnClickBattleBtn"));
        Assert.Equal("山贼", BattleManager.instance.OriginBattleBaseData.EnemyList[0].Name);

        stages.InfoList.Add(new Pb.StageInfoMsg { StageID = 10102, Wave = 1, Star = 3 });
        stages.StageCount = 9;
        net.GS2CStageInfoMsgResponse(stages.ToByteArray());
        Call("click UIInstanceZonesView/CommonToggle"); // off and on: the list again, as the screen shows it back from the battle
        Call("click UIInstanceZonesView/CommonToggle");
        string screen = EngineHost.Dump();
        Assert.Contains("StarLabel \"6\"", screen);
        Assert.Contains("剩余挑战次数：<color=#ffffff>9</color>", screen);
    }
}
