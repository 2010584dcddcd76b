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

    // The game after login: the hero at level 1, the homeland and its buildings at level 1, seeds, bait, herbs and ore in the bag.
    static NetReceiveMgr LoggedIn(params string[] views)
    {
        var net = TestGame.LoggedIn(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester", Silver = 5000, Diamond = 100, ServerTime = Now },
            views.Append("UITipsView").Select(name => "prefabs/ui/" + name.ToLower()).Concat(new[] { "spriteatlas/icon_items", "spriteatlas/icon_mapicons", "spriteatlas/icon_equips" }).ToArray());
        GameMainManager.instance.Init(new GameObject("mono").AddComponent<Tips>()); // its tip listener, as GameStarter does
        net.GS2CHeroListMsg(new Pb.GS2CHeroListMsg { HeroList = { new Pb.HeroInfoMsg { ID = 101, TypeID = 1, Lev = 1, Sex = 1 } } }.ToByteArray());
        net.GS2CItemPackageMsg(new Pb.GS2CItemPackageMsg { ItemList = { new Pb.ItemInfoMsg { ID = 121, TypeID = 140001, Count = 5 }, new Pb.ItemInfoMsg { ID = 122, TypeID = 140004, Count = 10 },
            new Pb.ItemInfoMsg { ID = 123, TypeID = 140002, Count = 4 }, new Pb.ItemInfoMsg { ID = 104, TypeID = 100012, Count = 5 } } }.ToByteArray());
        net.GS2CHomelandInfoMsgResponse(new Pb.GS2CHomelandInfoMsg { Lev = 1 }.ToByteArray());
        return net;
    }

    static string Call(string command)
    {
        Assert.Equal("", EngineHost.Command(command));
        EngineHost.Run(1f);
        return EngineHost.Dump();
    }

    // The requests a command sends, as the game logs them.
    static string Sends(string command) => TestGame.Sends(() => Call(command));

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
        Call("toggle UIGardenPlanView/pool/target0");
        Assert.Contains("C2GSFarmingHerbalMsg_ID\n data:{ \"ComposeID\": 140001, \"Pos\": 1, \"ItemID\": 121, \"ItemCount\": 1 }", Sends("call UIGardenPlanViewCtr.OnClickPlanBtn"));

        // The server's answer to planting 灵草 in cell 1 (20170 -> 20171) half a minute on: it grows for a minute,
        // and the device is asked to say when it is done.
        GameMainManager.instance.gameInfo.Timestamp = Now + 30;
        net.GS2CFarmingHerbalRetMsgResponse(new Pb.GS2CFarmingHerbalRetMsg { Info = new Pb.ComposeInfoMsg { ID = 140, Pos = 1, ComposeID = 140001, StartTime = Now + 30 } }.ToByteArray());
        EngineHost.Run(1f);
        Assert.Equal(("江湖侠客行: 灵草种植已经结束", 60), com.qy.unitylib.LocalNotification.Scheduled[(int)Now + 30]);
        var cell = EngineHost.FindPath("UIDrugGardenView/pool/target1").GetComponent<CountDownIcon>();
        Assert.Equal(Game.Data.CountDownItem.State.CountDown, cell.GetData().ItemState);

        // A minute on, all is harvested (20174 -> 20175) and the cell is free again.
        GameMainManager.instance.gameInfo.Timestamp = Now + 90;
        net.GS2CAcquireFarmingRewardRetMsgResponse(new Pb.GS2CAcquireFarmingRewardRetMsg { IDList = { 140 } }.ToByteArray());
        EngineHost.Run(1f);
        Assert.Equal(Game.Data.CountDownItem.State.Free, cell.GetData().ItemState);

        // The smelter's plan screen: 玄铁 from 2 铁矿 in cell 0 (20176 -> 20177; Pos 0 is not written).
        net.GS2CSmelterInfoMsgResponse(new Pb.GS2CSmelterInfoMsg { Lev = 1, GridCount = 2 }.ToByteArray());
        Call("call UIDrugGardenViewCtr.OnClickClose");
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIDrugGardenView, HomeBuildingType.Refine);
        EngineHost.Run(1f);
        Assert.Contains("timeText \"打铁耗时：", Call("call UIDrugGardenViewCtr.OnClickSelectItem UIDrugGardenView/pool/target0"));
        Call("toggle UIGardenPlanView/pool/target0");
        Assert.Contains("C2GSSmeltingMsg_ID\n data:{ \"ComposeID\": 140002, \"ItemList\": [ { \"ItemID\": 104, \"Count\": 2 } ] }", Sends("call UIGardenPlanViewCtr.OnClickPlanBtn"));
        net.GS2CSmeltingRetMsgResponse(new Pb.GS2CSmeltingRetMsg { Info = new Pb.ComposeInfoMsg { ID = 141, Pos = 0, ComposeID = 140002, StartTime = Now } }.ToByteArray());
        EngineHost.Run(1f);
        cell = EngineHost.FindPath("UIDrugGardenView/pool/target0").GetComponent<CountDownIcon>();
        Assert.Equal(Game.Data.CountDownItem.State.CountDown, cell.GetData().ItemState);
    }

    [Fact]
    public void FishingTenTimesTakesTheBaitAndTooLittleBaitShowsATip()
    {
        var net = LoggedIn("UIFishPondView");
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIFishPondView);
        EngineHost.Run(1f);
        Assert.Contains("nameText \"寒潭\"", EngineHost.Dump());
        // The mistake: ten casts in 寒潭 take 50 bait.
        Assert.Contains("\"鱼饵不足\"", Call("call UIFishPondViewCtr.OnClickTenBtn 2"));

        // The server's answer to ten casts in 浅塘 (20190 -> 20191): the bait taken, ten fish.
        net.GS2CDelItemMsg(new Pb.GS2CDelItemMsg { ItemID = 122, Count = 10 }.ToByteArray());
        net.GS2CFishingRetMsgResponse(new Pb.GS2CFishingRetMsg { Category = 1, Count = 10, FishPondIDList = { Enumerable.Repeat(1, 10) } }.ToByteArray());
        EngineHost.Run(1f);
        Assert.Contains("tipsText \"鱼饵 x0\"", EngineHost.Dump());
    }

    [Fact]
    public void BedPlacedInThePracticeRoomRaisesItsExpRate()
    {
        var net = LoggedIn("UIPracticeRoomView", "UIPracticeFurnitureView");
        net.GS2CFurnitureInfoMsgResponse(new Pb.GS2CFurnitureInfoMsg { InfoList = { new Pb.FurnitureInfoMsg { ID = 120, TypeID = 150001, Dura = 600 } } }.ToByteArray());
        net.GS2CTrainingRoomInfoMsgResponse(new Pb.GS2CTrainingRoomInfoMsg { Lev = 1, ExpCache = 120 }.ToByteArray());
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIPracticeRoomView);
        EngineHost.Run(1f);
        Assert.Contains("profitText \"经验：600/小时\"", EngineHost.Dump());
        Assert.Contains("durableText \"耐久度：600\"", Call("call UIPracticeRoomViewCtr.OnClickFurniture UIPracticeRoomView/pool/target0"));
        Call("call UIPracticeFurnitureViewCtr.OnClickUseBtn UIPracticeFurnitureView/pool/target0/target0"); // back to the room
        Assert.False(GameMainManager.instance.uiManager.WindowIsOpen(UISettings.UIViewID.UIPracticeFurnitureView));
        Assert.True(GameMainManager.instance.uiManager.WindowIsOpen(UISettings.UIViewID.UIPracticeRoomView));

        // The server's answer to placing the bed (20197 -> 20198): the room pushed with it; its exp +5 a minute.
        net.GS2CTrainingRoomInfoMsgResponse(new Pb.GS2CTrainingRoomInfoMsg { Lev = 1, BedID = 120, StartTraingTime = Now, ExpCache = 120 }.ToByteArray());
        net.GS2CPutFurnitureRetMsgResponse(new Pb.GS2CPutFurnitureRetMsg { ID = 120 }.ToByteArray());
        EngineHost.Run(1f);
        string screen = EngineHost.Dump();
        Assert.Contains("nameText \"木床\"", screen);
        Assert.Contains("profitText \"经验：900/小时\"", screen);
        Assert.Contains("numText \"120\"", screen);
    }

    [Fact]
    public void FinishedAdventureShowsItsLogAndBagAndTooFewDiamondsForAnUpgradeShowATip()
    {
        var net = LoggedIn("UIAdventureView", "UIAdventureLogView", "UIAdventureBagView", "UIAdventureLvUpView");
        // Pushed at login (20213): 落云关 began ten minutes ago, one event a minute from seed 12345.
        var zone = new Pb.GS2CExploreZoneInfoMsg { ExploreTimeLev = 1, ExploreIntervalLev = 1, ExploreDiamondLev = 1, ExploreZoneID = 1, RandomSeed = 12345, StartExploreTime = Now - 600 };
        net.GS2CExploreZoneInfoMsgResponse(zone.ToByteArray());
        var ui = GameMainManager.instance.uiManager;
        ui.OpenWindow(UISettings.UIViewID.UIAdventureView); // a running or finished adventure opens its log instead
        EngineHost.Run(1f);
        string screen = EngineHost.Dump();
        Assert.Contains("timeText \"已完成\"", screen);
        Assert.Contains(">>2 山中采得<color=#47E55A>灵草 x1</color>", screen);
        Assert.True(RedDotTools.HasRedDotInQiYu()); // the finished adventure's red dot
        screen = Call("call UIAdventureLogViewCtr.OnClickBagBtn");
        Assert.Contains("_text \"6\"", screen);
        Assert.Contains("_text \"80\"", screen);

        // Collecting (20218): the server pushes the adventure over (20213) and answers 20219; the zones show again.
        Call("call UIAdventureBagViewCtr.OnClickGetBtn");
        zone.ExploreZoneID = 0;
        zone.StartExploreTime = 0;
        net.GS2CExploreZoneInfoMsgResponse(zone.ToByteArray());
        net.GS2CAcquireExploreZoneRewardRetMsgResponse(new Pb.GS2CAcquireExploreZoneRewardRetMsg().ToByteArray());
        ui.OpenWindow(UISettings.UIViewID.UIAdventureView);
        EngineHost.Run(1f);
        Assert.Contains("text \"落云关\"", EngineHost.Dump());

        // The mistake: a better drop rate costs 500 diamonds; the player has 100.
        Call("call UIAdventureViewCtr.OnClickLvUpBtn");
        Assert.Contains("\"元宝不足\"", Call("call UIAdventureLvUpViewCtr.OnClickLvUpBtn UIAdventureLvUpView/pool/target2"));
    }

    [Fact]
    public void PharmacyMakesAPillAndRisesALevel()
    {
        var net = LoggedIn("UIPharmacyView", "UIHomeLvUpView");
        net.GS2CAlchemyRoomInfoMsgResponse(new Pb.GS2CAlchemyRoomInfoMsg { Lev = 1 }.ToByteArray());
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIPharmacyView);
        EngineHost.Run(1f);
        Assert.Contains("text \"<color=#EDDAAD>回气丹</color>\"", EngineHost.Dump()); // 4 灵草 in the bag, 2 needed
        string screen = Call("toggle UIPharmacyView/scrollView/Viewport/Content/itemTemplate0");
        Assert.Contains("nameText \"回气丹\"", screen);
        Assert.Contains("_text \"<color=#ffffff>4/2</color>\"", screen);
        Assert.Contains("C2GSUseAlchemyMsg_ID\n data:{ \"ComposeID\": 140003, \"ItemList\": [ { \"ItemID\": 123, \"Count\": 2 } ] }", Sends("call UIPharmacyViewCtr.OnClickMakeBtnHandle"));
        // The server's answer (20185): the 灵草 taken, the pill given.
        net.GS2CDelItemMsg(new Pb.GS2CDelItemMsg { ItemID = 123, Count = 2 }.ToByteArray());
        net.GS2CAddItemMsg(new Pb.GS2CAddItemMsg { Info = { new Pb.ItemInfoMsg { ID = 124, TypeID = 140006, Count = 1 } } }.ToByteArray());
        net.GS2CUseAlchemyRetMsgResponse(new Pb.GS2CUseAlchemyRetMsg { ComposeID = 140003 }.ToByteArray());
        EngineHost.Run(1f);
        Assert.Contains("_text \"<color=#ffffff>2/2</color>\"", EngineHost.Dump());

        Assert.Contains("title \"可制作丹药\"", Call("call UIPharmacyViewCtr.OnClickLvUpBtnHandle"));
        // The server's answer to 20165 for the pharmacy (20166).
        net.GS2CHomeFactoryUpLevRetMsgResponse(new Pb.GS2CHomeFactoryUpLevRetMsg { BuildType = 5, Lev = 2 }.ToByteArray());
        EngineHost.Run(1f);
        Assert.Contains("titleText \"草药房 Lv.2\"", EngineHost.Dump());
    }

    [Fact]
    public void WorkshopMakesASwordAndTooLittleOreForAnotherShowsATip()
    {
        var net = LoggedIn("UIWorkshopView");
        net.GS2CItemFactoryInfoMsgResponse(new Pb.GS2CItemFactoryInfoMsg { Lev = 1 }.ToByteArray());
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIWorkshopView);
        EngineHost.Run(1f);
        Assert.Contains("text \"床\"", Call("call UIWorkshopViewCtr.OnSelectedFurniture true"));
        Call("call UIWorkshopViewCtr.OnExpandClassify UIWorkshopView/scrollView/Viewport/Content/classifyTemplate0");
        // The open first group's entry counts in the content's height: header 40, spacing 10, entry 100.
        Assert.Equal(150f, ((RectTransform)EngineHost.FindPath("UIWorkshopView/scrollView/Viewport/Content").transform).sizeDelta.y);
        Assert.Contains("nameText \"木床\"", Call("toggle UIWorkshopView/scrollView/Viewport/Content/classifyTemplate0/itemTemplate0"));
        Call("call UIWorkshopViewCtr.OnSelectedEquip true"); // the bed's pooled toggle is set off for the weapons
        Call("call UIWorkshopViewCtr.OnExpandClassify UIWorkshopView/scrollView/Viewport/Content/classifyTemplate0");
        Assert.Contains("_text \"<color=#ffffff>5/3</color>\"", Call("toggle UIWorkshopView/scrollView/Viewport/Content/classifyTemplate0/itemTemplate0"));
        Assert.Contains("C2GSMakingItemMsg_ID\n data:{ \"ComposeID\": 140005, \"ItemList\": [ { \"ItemID\": 104, \"Count\": 3 } ] }", Sends("call UIWorkshopViewCtr.OnClickMakeBtnHandle"));
        // The server's answer (20188), after it took the 铁矿.
        net.GS2CDelItemMsg(new Pb.GS2CDelItemMsg { ItemID = 104, Count = 3 }.ToByteArray());
        net.GS2CMakingItemRetMsgResponse(new Pb.GS2CMakingItemRetMsg { ComposeID = 140005 }.ToByteArray());
        EngineHost.Run(1f);
        Assert.Contains("_text \"<color=#ff0000>2/3</color>\"", EngineHost.Dump());
        // The mistake: another sword takes 3 铁矿; 2 are left.
        Assert.Contains("\"材料不足\"", Call("call UIWorkshopViewCtr.OnClickMakeBtnHandle"));
    }
}
