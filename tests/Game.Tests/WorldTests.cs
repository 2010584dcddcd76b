/*
 * Drives the world screens after a faked login. Each test copies the named view prefabs and three
 * icon atlases and receives the player and hero pushes. It then opens a screen, acts through
 * engine commands or direct calls on view controllers, and checks the dumped screen text, the
 * messages sent, or the game info. Server replies are fed as serialized protobuf messages to
 * NetReceiveMgr handlers, each asserted to return true. Each test also checks one refused action,
 * seen either as a client tip or as the text for a server error code. Steps are ordered so a push
 * is received before the screen reading it is opened or run again.
 */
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
        // Each view name becomes an asset path under prefabs/ui, e.g. "UIZonesWorldView" gives
        // "prefabs/ui/uizonesworldview"; names beginning with ../ climb out of that folder to
        // other asset folders.
        var net = TestGame.LoggedIn(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester" },
            views.Select(name => "prefabs/ui/" + name.ToLower()).Concat(new[] { "spriteatlas/icon_mapicons", "spriteatlas/icon_heads", "spriteatlas/icon_items" }).ToArray());
        var heroes = new Pb.GS2CHeroListMsg();
        heroes.HeroList.Add(new Pb.HeroInfoMsg { ID = 101, TypeID = 1, Lev = 1, Sex = 1 });
        // One level-1 hero is pushed; the test stops at once if the hero-list handler reports it
        // unhandled.
        Assert.True(net.GS2CHeroListMsg(heroes.ToByteArray()));
        return GameMainManager.instance.uiManager;
    }


    [Fact]
    public void WorldMapShowsZonesByConditionAndTheHudOpensItsScreen()
    {
        // Every screen this test opens, or reaches from the HUD or the tracker, needs its prefab
        // listed here.
        var ui = LoggedIn("UIZonesWorldView", "UIZonesTrackView", "UIMainView", "UIItemTipsView", "UITipsView", "UIQuestView");
        ui.OpenWindow(UISettings.UIViewID.UIZonesWorldView);
        EngineHost.Run(1f);
        string screen = EngineHost.Dump();
        Assert.Contains("nameText \"tester\"", screen);
        Assert.Contains("NameLabel \"江州\"", screen);
        Assert.DoesNotContain("云州", screen); // seen from level 10
        // No quest is accepted yet: the tracker's quest list is empty, and its content has no height rather than a negative one.
        Assert.Equal(0f, EngineHost.FindPath("UIZonesTrackView/QuestScrollView").GetComponent<UnityEngine.UI.ScrollRect>().content.sizeDelta.y);

        // The mistake: 江州 is entered from level 5; the tip says so and the world map stays.
        var world = EngineHost.FindPath("UIZonesWorldView").GetComponent<UIZonesWorldViewCtr>();
        // Item_2 is the pooled map item for the zone that needs level 5, and no pushed data raises
        // the player to it, so the click gives the level tip instead of leaving the world map.
        Assert.Equal("等级达到5", TestGame.TipOf(() => world.OnClickIconBtn(EngineHost.FindPath("UIZonesWorldView/pool/Item_2").GetComponent<UIZonesMapItem>())));
        Assert.True(ui.WindowIsOpen(UISettings.UIViewID.UIZonesWorldView));

        // The HUD button is clicked by name, the way a tap reaches it; the quest screen then
        // replaces the world map, which drops out of the dump.
        EngineHost.Command("click QuestBtn");
        EngineHost.Run(1f);
        Assert.True(ui.WindowIsOpen(UISettings.UIViewID.UIQuestView));
        Assert.DoesNotContain("UIZonesWorldView", EngineHost.Dump());
    }

    [Fact]
    public void SceneShowsItsNpcsAndAUsedSceneItemHasNoActionLeft()
    {
        var ui = LoggedIn("UIZonesSceneView", "UIZonesNpcView");
        // The scene record with id 101 is taken from the config and passed as the window data the
        // scene view lays out its NPC pool from.
        ui.OpenWindow(UISettings.UIViewID.UIZonesSceneView, GameMainManager.instance.config.GetZonesSceneByID(101));
        EngineHost.Run(1f);
        var scene = EngineHost.FindPath("UIZonesSceneView").GetComponent<UIZonesSceneViewCtr>();
        // Clicking the NPC opens the NPC dialog view, whose entries include the gift facility
        // checked below.
        scene.OnClickNpcBtn(EngineHost.FindPath("NpcPool/Npc_1001").GetComponent<UIZonesNpcItem>());
        EngineHost.Run(1f);
        string screen = EngineHost.Dump();
        Assert.Contains("NameText \"王掌柜：\"", screen);
        Assert.Contains("Facility_SongLi", screen);

        // The mistake: the chest costs more silver than the player has; the tip says so and nothing is sent.
        Assert.Equal("银两不足99999", TestGame.TipOf(() =>
        {
            // The chest is opened like an NPC and its dialog option chosen; no silver is pushed in
            // this test, so the cost check fails on that choice.
            scene.OnClickNpcBtn(EngineHost.FindPath("NpcPool/Item_1002").GetComponent<UIZonesNpcItem>());
            EngineHost.Run(1f);
            EngineHost.FindPath("UIZonesNpcView").GetComponent<UIZonesNpcViewCtr>().OnCliclSelectBtn(EngineHost.FindPath("ZonesItem_1002").GetComponent<UIZonesDialogItem>());
        }));

        // The well's use comes back (20082); its one use is spent, so it offers no action any more.
        Assert.True(NetReceiveMgr.getInstance().GS2CUseSceneItemRetMsgResponse(new Pb.GS2CUseSceneItemRetMsg { ZoneItemID = 1001, Count = 1 }.ToByteArray()));
        // The well is clicked again after the use reply so its dialog is rebuilt from the spent
        // count.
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
        // The quest info push comes before the accept push, in login order; both only change game
        // state, so nothing is sent here.
        Assert.True(net.GS2CQuestInfoMsgResponse(new Pb.GS2CQuestInfoMsg().ToByteArray())); // at login: 1601 acceptable, asked for
        Assert.True(net.GS2CAcceptQuestMsgResponse(new Pb.GS2CAcceptQuestMsg { Info = new Pb.QuestInfoMsg { QuestID = 1601 } }.ToByteArray()));
        ui.OpenWindow(UISettings.UIViewID.UIZonesTrackView);
        EngineHost.Run(1f);
        // The tracker adds the main-line tag in rich text after the quest name, while the quest
        // screen's detail label below holds the bare name.
        Assert.Contains("NameLabel \"初入江湖<b> <color=#ff0000>（主线）</color></b>\"", EngineHost.Dump());
        ui.OpenWindow(UISettings.UIViewID.UIQuestView);
        EngineHost.Run(1f);
        string screen = EngineHost.Dump();
        // The leading newline and four spaces fix the indentation depth in the dump, so this
        // matches the detail label and not a list entry with the same name.
        Assert.Contains("\n    NameLabel \"初入江湖\"", screen); // the details, beside the list
        Assert.Contains("StateLabel \"<color=#372823>进行中</color>\"", screen);
        // Newlines in the description appear escaped in the dump, so the assert looks for a
        // literal backslash-n pair between the target line and the hint.
        Assert.Contains("与<color=#06FF00>王掌柜</color>交谈。\\n\\n去镇口找王掌柜\"", screen);

        // The mistake: a quest the config does not have.
        Assert.Equal("任务id错误", TestGame.TipOf(() => GameMainManager.instance.GameModel.AcceptQuest(9999)));
    }
    // The server's error as the game words it (ErrorCodeManager's text for the code).
    static string ErrorOf(Action action)
    {
        // Listens for NET_ERROR only while the action and one engine frame run, then unsubscribes;
        // returns null if no error event was raised in that time.
        NetErrorEvent got = null;
        // The lambda is held in a variable so the same delegate instance can be handed to
        // RemoveEventListener.
        Action<NetErrorEvent> onError = e => got = e;
        pellanix.events.EventDispatcher.instance.AddEventListener(EventEnum.NET_ERROR, onError);
        action();
        // A frame is run before unsubscribing so an error dispatched during that frame still
        // reaches the handler.
        EngineHost.Frame();
        pellanix.events.EventDispatcher.instance.RemoveEventListener(EventEnum.NET_ERROR, onError);
        return got?.ErrorStr;
    }

    [Fact]
    public void GoToLeadsToTheQuestsNpcWhoseTalkIsReportedAndTheQuestHandedIn()
    {
        // The two ../component names resolve outside prefabs/ui, e.g.
        // "prefabs/ui/../component/customstage", to the dialog stage and say-dialog prefabs.
        var ui = LoggedIn("UIQuestView", "UIZonesMapView", "UIZonesSceneView", "UIZonesNpcView", "../component/customstage", "../component/customsaydialog");
        Directory.CreateDirectory(Path.Combine(Application.dataPath, "Resources/Prefabs")); // the dialog's flowchart ships in the player's Resources
        // Overwrite is true because another test copies the same Flowchart file to the same place.
        File.Copy(Path.Combine(AppContext.BaseDirectory, "assets/Resources/Prefabs/Flowchart"), Path.Combine(Application.dataPath, "Resources/Prefabs/Flowchart"), true);
        var net = NetReceiveMgr.getInstance();
        Assert.True(net.GS2CQuestInfoMsgResponse(new Pb.GS2CQuestInfoMsg().ToByteArray()));
        Assert.True(net.GS2CAcceptQuestMsgResponse(new Pb.GS2CAcceptQuestMsg { Info = new Pb.QuestInfoMsg { QuestID = 1601 } }.ToByteArray()));
        ui.OpenWindow(UISettings.UIViewID.UIQuestView);
        EngineHost.Run(1f);
        // A "call Type.Method" command invokes the controller method directly; the go-to button
        // leads from the quest screen to the scene that holds the quest's NPC.
        EngineHost.Command("call UIQuestViewCtr.OnClickGoToBtn");
        EngineHost.Run(1f);
        Assert.True(ui.WindowIsOpen(UISettings.UIViewID.UIZonesSceneView));
        // A path argument passes the component found at that path, here NPC 1001 in the scene's
        // pool.
        EngineHost.Command("call UIZonesSceneViewCtr.OnClickNpcBtn NpcPool/Npc_1001");
        EngineHost.Run(1f);
        // Sends collects the text of every message sent while the block runs; the dialog is shown
        // and advanced inside it so the talk report falls within the capture.
        string sent = TestGame.Sends(() =>
        {
            EngineHost.Command("call UIZonesNpcViewCtr.OnCliclSelectBtn UIZonesNpcView/ItemPool/Quest_1601");
            EngineHost.Run(1f);
            Assert.Contains("storyText \"客官初来乍到吧？镇口常有山贼，小心为上。\"", EngineHost.Dump());
            EngineHost.Command("call CustomSayDialog.OnClickJumpToNextCommand");
            EngineHost.Run(1f);
        });
        // NpcID 1001 and DialogID 160101 are the same numbers the progress push below carries as
        // Param1 and Param2.
        Assert.Contains("C2GSQuestNpcFinishedDialogMsg_ID\n data:{ \"NpcID\": 1001, \"DialogID\": 160101 }", sent);

        // The server's progress push (20107) meets the target: the quest is handed in (20105), and 20106 completes it.
        var met = new Pb.GS2CUpdateQuestInfoMsg { InfoList = { new Pb.QuestInfoMsg { QuestID = 1601, Param1 = 1001, Param2 = 160101 } } };
        // The push alone triggers the hand-in, so the capture wraps the handler call and no UI
        // action is needed.
        sent = TestGame.Sends(() => Assert.True(net.GS2CUpdateQuestInfoMsgResponse(met.ToByteArray())));
        Assert.Contains("C2GSDisposeQuestMsg_ID\n data:{ \"QuestID\": 1601 }", sent);
        Assert.True(net.GS2CDisposeQuestRetMsgResponse(new Pb.GS2CDisposeQuestRetMsg { QuestID = 1601 }.ToByteArray()));
        // The quest screen is opened again after the dispose reply so its state label is rebuilt
        // as completed.
        ui.OpenWindow(UISettings.UIViewID.UIQuestView);
        EngineHost.Run(1f);
        Assert.Contains("StateLabel \"<color=#372823>已完成</color>\"", EngineHost.Dump());

        // The mistake: handing it in again; the server says it is handed in already.
        Assert.Equal("任务已交", ErrorOf(() => net.GS2CDisposeQuestRetMsgResponse(new Pb.GS2CDisposeQuestRetMsg { QuestID = 1601, ErrorCode = 2351 }.ToByteArray())));
    }
    [Fact]
    public void TheNpcShopSellsAChosenQuantityAndCountsDownItsLimit()
    {
        var ui = LoggedIn("UIZonesNpcView", "UINpcShopView");
        var net = NetReceiveMgr.getInstance();
        // The shop's limit starts at 3 remaining.
        Assert.True(net.GS2CNpcShopInfoMsgResponse(new Pb.GS2CNpcShopInfoMsg { InfoList = { new Pb.NpcShopInfoMsg { NpcShopID = 1, RemainCount = 3 } } }.ToByteArray())); // asked for at login
        ui.OpenWindow(UISettings.UIViewID.UIZonesNpcView, GameMainManager.instance.config.ZonesNpc.Find(n => n.ID == 1001));
        EngineHost.Run(1f);
        EngineHost.Command("call UIZonesNpcViewCtr.OnCliclSelectBtn UIZonesNpcView/ItemPool/Facility_JiaoYi");
        EngineHost.Run(1f);
        // The entry is toggled on and its value-change handler is then called by hand with True;
        // one add then raises the counter from 1 to 2.
        EngineHost.Command("toggle Shop_1");
        EngineHost.Command("call UINpcShopViewCtr.OnToggleChangeValue True");
        EngineHost.Command("call CounterControler.OnClickAdd");
        EngineHost.Run(0.5f);
        string screen = EngineHost.Dump();
        Assert.Contains("goodsNameText \"小还丹 x1\"", screen);
        Assert.Contains("numText \"2\"", screen);
        // The leading newline and indentation pin this to the detail panel's price label.
        Assert.Contains("\n    priceText \"200\"", screen);

        // The mistake: 200 silver wanted, none had; the tip says so.
        Assert.Equal("银两不足", TestGame.TipOf(() => EngineHost.Command("call UINpcShopViewCtr.OnClickBuyBtn")));
        // 500 silver covers the 200 wanted, so the same buy click now sends.
        Assert.True(net.GS2CUpdateMoneyMsgResponse(new Pb.GS2CUpdateMoneyMsg { Silver = 500 }.ToByteArray()));
        string sent = TestGame.Sends(() => EngineHost.Command("call UINpcShopViewCtr.OnClickBuyBtn"));
        // Count 2 is the counter's value after the single add.
        Assert.Contains("C2GSBuyNpcShopItemMsg_ID\n data:{ \"NpcShopID\": 1, \"Count\": 2 }", sent);
        // The server's count push and reply: one left of the limit.
        Assert.True(net.GS2CNpcShopInfoMsgResponse(new Pb.GS2CNpcShopInfoMsg { InfoList = { new Pb.NpcShopInfoMsg { NpcShopID = 1, RemainCount = 1 } } }.ToByteArray()));
        Assert.True(net.GS2CBuyNpcShopItemMsgResponse(new Pb.GS2CBuyNpcShopItemMsg { NpcShopID = 1, Count = 2 }.ToByteArray()));
        EngineHost.Run(0.5f);
        // The remaining limit of 1 from the count push is shown.
        Assert.Contains("_text \"1\"", EngineHost.Dump());
        EngineHost.Command("call CounterControler.OnClickAdd"); // one left: the counter goes no higher
        // The counter reads 1 after the add, since no more than the one remaining can be chosen.
        Assert.Contains("numText \"1\"", EngineHost.Dump());
    }
    [Fact]
    public void GiftsRaiseAnNpcsFavourWhoseEventAndLevelGiftAreTaken()
    {
        var ui = LoggedIn("UIZonesNpcView", "UINpcFavorView", "../component/customstage", "../component/customsaydialog");
        Directory.CreateDirectory(Path.Combine(Application.dataPath, "Resources/Prefabs"));
        File.Copy(Path.Combine(AppContext.BaseDirectory, "assets/Resources/Prefabs/Flowchart"), Path.Combine(Application.dataPath, "Resources/Prefabs/Flowchart"), true);
        var net = NetReceiveMgr.getInstance();
        // Five of item type 100012 go into the bag under item id 104; the gift message below names
        // the id 104, not the type.
        Assert.True(net.GS2CItemPackageMsg(new Pb.GS2CItemPackageMsg { ItemList = { new Pb.ItemInfoMsg { ID = 104, TypeID = 100012, Count = 5 } } }.ToByteArray()));
        ui.OpenWindow(UISettings.UIViewID.UIZonesNpcView, GameMainManager.instance.config.ZonesNpc.Find(n => n.ID == 1001));
        EngineHost.Run(1f);
        EngineHost.Command("call UIZonesNpcViewCtr.OnCliclSelectBtn UIZonesNpcView/ItemPool/Facility_SongLi");
        EngineHost.Run(1f);
        Assert.Contains("lvText \"交情等级：1\"", EngineHost.Dump());
        string sent = TestGame.Sends(() =>
        {
            // Two clicks on the first liked item raise the gift count to 2, which the message
            // carries.
            EngineHost.Command("call UINpcFavorViewCtr.OnClickLikeItem favorItemPool/target0");
            EngineHost.Command("call UINpcFavorViewCtr.OnClickLikeItem favorItemPool/target0");
            EngineHost.Command("call UINpcFavorViewCtr.OnClickGivingGigtBtn");
        });
        Assert.Contains("C2GSPresentGiftMsg_ID\n data:{ \"FriendID\": 1, \"ItemID\": 104, \"Count\": 2 }", sent);
        // 60 favour (20115): the event at 40 is open and must be taken before more gifts.
        Assert.True(net.GS2CNPCFriendInfoMsgResponse(new Pb.GS2CNPCFriendInfoMsg { InfoList = { new Pb.NPCFriendInfoMsg { FriendID = 1, Lev = 1, Favor = 60 } } }.ToByteArray()));
        EngineHost.Run(0.5f);
        Assert.Contains("sliderText \"60/100\"", EngineHost.Dump());
        // Favour 60 is past the untaken event at 40, so a further gift is refused with this tip
        // and not sent.
        Assert.Equal("请先击败敌人再继续送礼", TestGame.TipOf(() =>
        {
            EngineHost.Command("call UINpcFavorViewCtr.OnClickLikeItem favorItemPool/target0");
            EngineHost.Command("call UINpcFavorViewCtr.OnClickGivingGigtBtn");
        }));
        // The first event in favorEventPool goes out as EventIdx 1; the event push after it lists
        // index 1 as done.
        sent = TestGame.Sends(() => EngineHost.Command("call UINpcFavorViewCtr.OnClickEventBtn favorEventPool/target0"));
        Assert.Contains("C2GSFinishFriendEventMsg_ID\n data:{ \"FriendID\": 1, \"EventIdx\": 1 }", sent);
        Assert.True(net.GS2CFriendEventInfoMsgResponse(new Pb.GS2CFriendEventInfoMsg { InfoList = { new Pb.FriendEventInfoMsg { FriendID = 1, EventIdxList = { 1 } } } }.ToByteArray()));

        // Level 2 (20115): its gift is taken (20119 -> 20120).
        Assert.True(net.GS2CNPCFriendInfoMsgResponse(new Pb.GS2CNPCFriendInfoMsg { InfoList = { new Pb.NPCFriendInfoMsg { FriendID = 1, Lev = 2, Favor = 20 } } }.ToByteArray()));
        EngineHost.Run(0.5f);
        Assert.Contains("lvText \"交情等级：2\"", EngineHost.Dump());
        // The first row of titleRewardPool is the level-2 gift, sent with Lev 2.
        sent = TestGame.Sends(() => EngineHost.Command("call UINpcFavorViewCtr.OnClickGetLvRewardBtn titleRewardPool/target0"));
        Assert.Contains("C2GSGetFriendGiftMsg_ID\n data:{ \"FriendID\": 1, \"Lev\": 2 }", sent);
        Assert.True(net.GS2CGetFriendGiftRetMsgResponse(new Pb.GS2CGetFriendGiftRetMsg { FriendID = 1, Lev = 2 }.ToByteArray()));
        // The state is read from game info, not the screen, after the gift reply.
        Assert.Equal(RewardState.Received, GameMainManager.instance.gameInfo.GetNpcFavorInfo(1).GetRewardInfo(2).State);
    }
    [Fact]
    public void AHandedInQuestsExploreChestAndTheZonesProgressChestAreTaken()
    {
        var ui = LoggedIn("UIZonesMapView", "UIZonesExploreView", "UIAlertView");
        var net = NetReceiveMgr.getInstance();
        // Quest 1601 is pushed as finished, which opens its explore entry for claiming.
        Assert.True(net.GS2CQuestInfoMsgResponse(new Pb.GS2CQuestInfoMsg { FinishedQuestIDList = { 1601 } }.ToByteArray()));
        ui.OpenWindow(UISettings.UIViewID.UIZonesMapView, GameMainManager.instance.config.GetZonesMapByID(1));
        EngineHost.Run(1f);
        // No explore reward is counted yet, so progress reads 0%.
        Assert.Contains("sliderValueText \"0%\"", EngineHost.Dump());
        EngineHost.Command("call UIZonesMapExplorePanel.OnClickBoxBtn");
        EngineHost.Run(1f);
        Assert.Contains("nameText \"初入江湖\"", EngineHost.Dump());
        EngineHost.Command("call UIZonesExploreViewCtr.OnClickItemRewardBox UIZonesExploreView/gride/scrollRect/Viewport/Content/itemTemplate1"); // 山贼之患 (quest 1602 open) sorts first
        EngineHost.Run(0.5f);
        // The chest click opens a confirm alert, and the claim is sent only on its OK, so the
        // capture wraps that click.
        string sent = TestGame.Sends(() => EngineHost.Command("call UIAlertViewCtr.OnClickOKBtn"));
        Assert.Contains("C2GSAcquireExploreRewardMsg_ID\n data:{ \"ExploreID\": 101 }", sent);
        // The push (20146) counts the item: 50 of 100 explored, the progress chest at 50 opens.
        Assert.True(net.GS2CExploreRewardInfoMsgResponse(new Pb.GS2CExploreRewardInfoMsg { ExploreRewardIDList = { 101 } }.ToByteArray()));
        Assert.True(net.GS2CAcquireExploreRewardRetMsgResponse(new Pb.GS2CAcquireExploreRewardRetMsg().ToByteArray()));
        EngineHost.Run(0.5f);
        // 50 of 100 explored gives the slider value 0.5.
        Assert.Contains("slider [Slider 0.5]", EngineHost.Dump());
        EngineHost.Command("call UIZonesExploreViewCtr.OnClickRewardBox UIZonesExploreView/pool/target0");
        EngineHost.Run(0.5f);
        // As with the item chest, the progress chest's claim is sent on the alert's OK.
        sent = TestGame.Sends(() => EngineHost.Command("call UIAlertViewCtr.OnClickOKBtn"));
        Assert.Contains("C2GSAcquireExploreProgRewardMsg_ID\n data:{ \"ScoreID\": 1 }", sent);

        // The mistake: the chest again, after the push that marks it taken.
        Assert.True(net.GS2CExploreRewardInfoMsgResponse(new Pb.GS2CExploreRewardInfoMsg { ExploreRewardIDList = { 101 }, ProgIDList = { 1 } }.ToByteArray()));
        // The method is called directly; the tip comes from the state the push just set, not from
        // a server reply.
        Assert.Equal("奖励已领取", TestGame.TipOf(() => GameMainManager.instance.GameModel.ReceiveExploreProgressReward(1, 1)));
    }
    [Fact]
    public void AWantedMissionIsAcceptedCapturedAndClaimed()
    {
        var ui = LoggedIn("UIWantedMissionView", "UIZonesNpcView");
        var net = NetReceiveMgr.getInstance();
        // The message is kept so its status can be changed and pushed again further down.
        var wanted = new Pb.GS2CWantedInfoMsg { RemainRefreshCount = 3, InfoList = { new Pb.WantedInfoMsg { WantedID = 1, WantedType = 1, Status = 2 } } };
        Assert.True(net.GS2CWantedInfosMsgResponse(wanted.ToByteArray())); // pushed at login
        ui.OpenWindow(UISettings.UIViewID.UIWantedMissionView);
        EngineHost.Run(1f);
        Assert.Contains("Desc \"捉拿镇口作乱的山贼\"", EngineHost.Dump());
        string sent = TestGame.Sends(() => EngineHost.Command("click UIWantedMissionView/Item_1/ActivePanel/ReceiptBtn"));
        Assert.Contains("C2GSAcceptWantedMsg_ID\n data:{ \"WantedID\": 1 }", sent);
        Assert.True(net.GS2CAcceptWantedRetMsgResponse(new Pb.GS2CAcceptWantedRetMsg { WantedID = 1 }.ToByteArray()));
        EngineHost.Run(0.5f);
        // Accepting swaps the receipt button for the Done marker on the same item.
        Assert.NotNull(EngineHost.FindPath("UIWantedMissionView/Item_1/ActivePanel/Done")); // accepted: to capture
        Assert.Null(EngineHost.FindPath("UIWantedMissionView/Item_1/ActivePanel/ReceiptBtn"));

        // The accepted mission's NPC offers the capture (a battle).
        ui.OpenWindow(UISettings.UIViewID.UIZonesNpcView, GameMainManager.instance.config.ZonesNpc.Find(n => n.ID == 1010101));
        EngineHost.Run(0.5f);
        Assert.Contains("NameText \"抓捕\"", EngineHost.Dump());

        // The mistake: claiming before the capture; the server refuses.
        Assert.Equal("资源不足", ErrorOf(() => net.GS2CAcquireWantedRewardRetMsgResponse(new Pb.GS2CAcquireWantedRewardRetMsg { WantedID = 1, ErrorCode = 507 }.ToByteArray())));
        wanted.InfoList[0].Status = 4; // captured (20205)
        // The whole message is pushed again with only the status changed.
        Assert.True(net.GS2CWantedInfosMsgResponse(wanted.ToByteArray()));
        ui.OpenWindow(UISettings.UIViewID.UIWantedMissionView);
        EngineHost.Run(0.5f);
        sent = TestGame.Sends(() => EngineHost.Command("click UIWantedMissionView/Item_1/ActivePanel/RewardBtn"));
        Assert.Contains("C2GSAcquireWantedRewardMsg_ID\n data:{ \"WantedID\": 1 }", sent);
        Assert.True(net.GS2CAcquireWantedRewardRetMsgResponse(new Pb.GS2CAcquireWantedRewardRetMsg { WantedID = 1 }.ToByteArray()));
        // After the claim reply the mission is gone from the wanted data, so QueryData returns
        // null.
        Assert.Null(GameMainManager.instance.gameInfo.wantedeInfoData.QueryData(1));
    }
    [Fact]
    public void AResourcePointIsGatheredAndFinishedAtOnceForDiamonds()
    {
        var ui = LoggedIn("UIZonesMapView", "UIResourcePointView", "UIResourcePointStateView", "UIAlertView");
        var net = NetReceiveMgr.getInstance();
        ui.OpenWindow(UISettings.UIViewID.UIZonesMapView, GameMainManager.instance.config.GetZonesMapByID(1));
        EngineHost.Run(1f);
        // Item_ResPoint_1 is resource point 1's icon on the map; with no gathering running, it
        // opens the point view.
        EngineHost.Command("call UIZonesMapViewCtr.OnClickIconBtn Item_ResPoint_1");
        EngineHost.Run(1f);
        Assert.Contains("ActionNameLabel \"伐竹\"", EngineHost.Dump());
        string sent = TestGame.Sends(() => EngineHost.Command("call UIResourcePointViewCtr.OnClickStartBtn UIResourcePointView/pool/target0"));
        // The first produce row of point 1 is sent as ProduceID 101.
        Assert.Contains("C2GSReqGatherResourceMsg_ID\n data:{ \"ResourcePointID\": 1, \"ProduceID\": 101 }", sent);
        Assert.True(net.GS2CReqGatherResourceRetMsgResponse(new Pb.GS2CReqGatherResourceRetMsg { ResourcePointID = 1, ProduceID = 101 }.ToByteArray()));
        // Gathering: the point opens its state screen, an hour to go.
        EngineHost.Command("call UIZonesMapViewCtr.OnClickIconBtn Item_ResPoint_1");
        EngineHost.Run(1f);
        // Only the prefix is checked because seconds pass during the one-second Run, so the
        // remaining time falls just under 60 minutes.
        Assert.Contains("SliderLabel \"59分5", EngineHost.Dump());

        // The mistake: 20 diamonds to finish now, none had.
        EngineHost.Command("call UIResourcePointStateViewCtr.OnClickFinishBtn");
        EngineHost.Run(0.5f);
        Assert.Equal("元宝不足", TestGame.TipOf(() => EngineHost.Command("call UIAlertViewCtr.OnClickOKBtn")));
        // 50 diamonds cover the 20 needed.
        Assert.True(net.GS2CUpdateMoneyMsgResponse(new Pb.GS2CUpdateMoneyMsg { Diamond = 50 }.ToByteArray()));
        EngineHost.Command("call UIResourcePointStateViewCtr.OnClickFinishBtn");
        EngineHost.Run(0.5f);
        sent = TestGame.Sends(() => EngineHost.Command("call UIAlertViewCtr.OnClickOKBtn"));
        Assert.Contains("C2GSQuickFinishGatherResourceMsg_ID\n data:{ \"ResourcePointID\": 1 }", sent);
        Assert.True(net.GS2CQuickFinishGatherResourceRetMsgResponse(new Pb.GS2CQuickFinishGatherResourceRetMsg { ResourcePointID = 1 }.ToByteArray()));
        // The gather push ends the gathering: the state view closes and the point has no state
        // left.
        Assert.True(net.GS2CGatherResourceMsgResponse(new Pb.GS2CGatherResourceMsg { ResourcePointID = 1, ProduceID = 101 }.ToByteArray()));
        EngineHost.Run(0.5f);
        Assert.False(ui.WindowIsOpen(UISettings.UIViewID.UIResourcePointStateView));
        Assert.Null(GameMainManager.instance.gameInfo.GetResourcePointState(1));
        // Its boss takes the point (push 20098): the point offers the fight instead of gathering.
        Assert.True(net.GS2CLookResourceBossRetMsgResponse(new Pb.GS2CLookResourceBossRetMsg { InfoList = { new Pb.ResourceBossMsg { ResourcePointID = 1, HaveBoss = true } } }.ToByteArray()));
        EngineHost.Command("call UIZonesMapViewCtr.OnClickIconBtn Item_ResPoint_1");
        EngineHost.Run(0.5f);
        Assert.Contains("ContentLabel \"当前的竹林被山贼占领了不能继续采集资源，要抢回来吗？\"", EngineHost.Dump());
        // Instead of the point view, an alert asks whether to take the point back.
        Assert.False(ui.WindowIsOpen(UISettings.UIViewID.UIResourcePointView));
    }

    [Fact]
    public void AnInstanceStagePassedWithThreeStarsIsSweptAndItsChapterStarsRewarded()
    {
        // This path climbs from prefabs/ui to the skill icon atlas.
        var ui = LoggedIn("UIZonesMapView", "UIInstanceZonesView", "UIInstanceStarRewardView", "../../spriteatlas/icon_skills");
        var net = NetReceiveMgr.getInstance();
        // Stage 10101 is passed with three stars; the message is kept so its count can be lowered
        // for the later push.
        var stages = new Pb.GS2CStageInfoMsg { StageCount = 10, EliteStageCount = 3, InfoList = { new Pb.StageInfoMsg { StageID = 10101, Star = 3 } } };
        Assert.True(net.GS2CStageInfoMsgResponse(stages.ToByteArray())); // asked for at login
        ui.OpenWindow(UISettings.UIViewID.UIZonesMapView, GameMainManager.instance.config.GetZonesMapByID(1));
        EngineHost.Run(1f);
        EngineHost.Command("call UIZonesMapViewCtr.OnClickIconBtn Item_Instance_1");
        EngineHost.Run(1f);
        // Selecting the common tab lists its stages.
        EngineHost.Command("call UIInstanceZonesViewCtr.OnCommonTabValueChange True");
        EngineHost.Run(0.5f);
        Assert.Contains("Label \"聚义厅\"", EngineHost.Dump()); // the stages, the open one previewed with its drops
        Assert.Contains("_nameText \"<color=#47E55A>铁矿</color>\"", EngineHost.Dump());

        // The mistake: 聚义厅 is not passed with three stars; it cannot be swept.
        Assert.Equal("只有三星通关的关卡可以扫荡", TestGame.TipOf(() => GameMainManager.instance.GameModel.ClearBattle(ET.ClearBattleType.EliteInstance, 10102)));
        // target0 is stage 10101, the three-star one, so the sweep goes out for it.
        EngineHost.Command("call UIInstanceZonesViewCtr.OnSelectedCheckPoint UIInstanceZonesView/CommonPool/target0");
        string sent = TestGame.Sends(() => EngineHost.Command("call UIInstanceZonesViewCtr.OnClickClearBtn"));
        Assert.Contains("C2GSQuickChallengeMsg_ID\n data:{ \"ChallengeType\": 1, \"Param1\": 10101 }", sent);
        stages.StageCount = 9; // the sweep's count push (20087) and reply
        Assert.True(net.GS2CStageInfoMsgResponse(stages.ToByteArray()));
        Assert.True(net.GS2CQuickChallengeRetMsgResponse(new Pb.GS2CQuickChallengeRetMsg { ChallengeType = 1, Param1 = 10101 }.ToByteArray()));
        // Common follows the stage count of the latest push, 10 then 9.
        Assert.Equal(9, GameMainManager.instance.gameInfo.StageInfo.Common);

        // Three stars in chapter 1: its star reward is taken (20090 -> 20091, push 20089).
        EngineHost.Command("call UIInstanceZonesViewCtr.OnClickStarRewardBtn");
        EngineHost.Run(1f);
        sent = TestGame.Sends(() => EngineHost.Command("call UIInstanceStarRewardViewCtr.OnClickGetRewardBtn UIInstanceStarRewardView/grid/scrollRect/Viewport/Content/itemTemplate0"));
        Assert.Contains("C2GSAcquireStarRewardMsg_ID\n data:{ \"StageStartRewardID\": 1 }", sent);
        Assert.True(net.GS2CReqStageStarRewardMsgResponse(new Pb.GS2CReqStageStarRewardMsg { StarRewardIDList = { 1 } }.ToByteArray()));
        Assert.True(net.GS2CAcquireStarRewardRetMsgResponse(new Pb.GS2CAcquireStarRewardRetMsg { StageStartRewardID = 1 }.ToByteArray()));
        EngineHost.Run(0.5f);
        // Once the reward is claimed, the first row's receive button is gone.
        Assert.Null(EngineHost.FindPath("itemTemplate0/receivebtn"));
    }
}
