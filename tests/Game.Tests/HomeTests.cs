using System;
using System.Linq;
using Google.Protobuf;
using pellanix.ui;
using UnityEngine;
using Xunit;

/// <summary>The homeland: its buildings' screens from the homeland screen, with the pushes of login and the
/// server's answers to their requests.</summary>
[Collection("engine")]
public class HomeTests
{
    const long Now = 1800000000;

    // The game after login: the hero at level 1, the homeland and its buildings at level 1, seeds and bait in the bag.
    static NetReceiveMgr LoggedIn(params string[] views)
    {
        var net = TestGame.LoggedIn(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester", Silver = 5000, Diamond = 100, ServerTime = Now },
            views.Append("UITipsView").Select(name => "prefabs/ui/" + name.ToLower()).Append("spriteatlas/icon_items").ToArray());
        GameMainManager.instance.Init(new GameObject("mono").AddComponent<Tips>()); // its tip listener, as GameStarter does
        net.GS2CHeroListMsg(new Pb.GS2CHeroListMsg { HeroList = { new Pb.HeroInfoMsg { ID = 101, TypeID = 1, Lev = 1, Sex = 1 } } }.ToByteArray());
        net.GS2CItemPackageMsg(new Pb.GS2CItemPackageMsg { ItemList = { new Pb.ItemInfoMsg { ID = 121, TypeID = 140001, Count = 5 }, new Pb.ItemInfoMsg { ID = 122, TypeID = 140004, Count = 10 } } }.ToByteArray());
        net.GS2CHomelandInfoMsgResponse(new Pb.GS2CHomelandInfoMsg { Lev = 1 }.ToByteArray());
        return net;
    }

    static string Call(string command)
    {
        Assert.Equal("", EngineHost.Command(command));
        EngineHost.Run(1f);
        return EngineHost.Dump();
    }

    [Fact]
    public void GardenUpgradeShowsTheNewLevelAndTheHomeCannotPassTheRoleLevel()
    {
        var net = LoggedIn("UIHomeLandView", "UIHomeLvUpView", "UIDrugGardenView");
        net.GS2CHerbalGardenInfoMsgResponse(new Pb.GS2CHerbalGardenInfoMsg { Lev = 1, GridCount = 2 }.ToByteArray());
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIHomeLandView);
        EngineHost.Run(1f);
        Call("call UIHomeLandViewCtr.OnClickLabel 7");
        string screen = Call("call UIDrugGardenViewCtr.OnClickLvUpBtn");
        Assert.Contains("unlockTexts2 \"3\"", screen);
        Assert.Contains("costText \"500\"", screen);

        // The server's answer to 20165: the garden at level 2 (20166) with a third open cell.
        net.GS2CHomeFactoryUpLevRetMsgResponse(new Pb.GS2CHomeFactoryUpLevRetMsg { BuildType = 7, Lev = 2 }.ToByteArray());
        EngineHost.Run(1f);
        screen = EngineHost.Dump();
        Assert.Contains("titleText \"药圃 Lv.2\"", screen);
        Assert.Contains("target0 \"药圃升级到2级\"", screen);
        Assert.Equal(3, GameMainManager.instance.gameInfo.HomeLandInfo.GetBuilding(HomeBuildingType.DrugGarden).UnLockPlace);

        // The mistake: the homeland at level 1 cannot rise above the hero's level 1.
        Call("call UIHomeLvUpViewCtr.OnClickClose");
        Call("call UIHomeLandViewCtr.OnClickLabel 1");
        Assert.Contains("\"家园等级不能大于角色等级\"", Call("call UIHomeLvUpViewCtr.OnClickLvUpBtn"));
    }

    [Fact]
    public void PlantedHerbCountsDownWithItsNotificationAndIsHarvested()
    {
        var net = LoggedIn("UIDrugGardenView", "UIGardenPlanView");
        net.GS2CHerbalGardenInfoMsgResponse(new Pb.GS2CHerbalGardenInfoMsg { Lev = 1, GridCount = 2 }.ToByteArray());
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIDrugGardenView, HomeBuildingType.DrugGarden);
        EngineHost.Run(1f);
        string screen = Call("call UIDrugGardenViewCtr.OnClickSelectItem UIDrugGardenView/pool/target1");
        Assert.Contains("costText \"消耗：灵草种子 x1\"", screen);
        // The mistake: no seed chosen.
        Assert.Contains("\"请选择要种植的种子\"", Call("call UIGardenPlanViewCtr.OnClickPlanBtn"));

        // The server's answer to planting 灵草 in cell 1 (20170 -> 20171): it grows for a minute, and the device
        // is asked to say when it is done.
        net.GS2CFarmingHerbalRetMsgResponse(new Pb.GS2CFarmingHerbalRetMsg { Info = new Pb.ComposeInfoMsg { ID = 140, Pos = 1, ComposeID = 140001, StartTime = Now } }.ToByteArray());
        Call("call UIGardenPlanViewCtr.OnClickClose");
        Assert.Equal(("江湖侠客行: 灵草种植已经结束", 60), com.qy.unitylib.LocalNotification.Scheduled[(int)Now]);
        var cell = EngineHost.FindPath("UIDrugGardenView/pool/target1").GetComponent<CountDownIcon>();
        Assert.Equal(Game.Data.CountDownItem.State.CountDown, cell.GetData().ItemState);

        // A minute on, all is harvested (20174 -> 20175) and the cell is free again.
        GameMainManager.instance.gameInfo.Timestamp = Now + 60;
        net.GS2CAcquireFarmingRewardRetMsgResponse(new Pb.GS2CAcquireFarmingRewardRetMsg { IDList = { 140 } }.ToByteArray());
        EngineHost.Run(1f);
        Assert.Equal(Game.Data.CountDownItem.State.Free, cell.GetData().ItemState);
    }
}
