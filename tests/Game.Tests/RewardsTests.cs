/*
 * Logs in with only the named prefabs and atlases loaded, pushes server messages straight into
 * NetReceiveMgr's handlers and advances the engine with EngineHost.Run. The UI tree is then read
 * back through EngineHost.Dump, and each test asserts on exact label names and quoted values in
 * that dump.
 */
using System;
using System.IO;
using Google.Protobuf;
using pellanix.ui;
using UnityEngine;
using Xunit;

/// <summary>The HUD's resources bar follows the money push (20084); money gained shows on the get-items screen; a
/// lottery draw turns up its reward cards.</summary>
[Collection("engine")]
public class RewardsTests
{
    [Fact]
    public void TheResourcesBarFollowsTheMoneyPush()
    {
        var net = TestGame.LoggedIn(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester", Silver = 5000, Diamond = 100 },
            "prefabs/ui/uimainview", "prefabs/ui/uiitemtipsview");
        var heroes = new Pb.GS2CHeroListMsg();
        heroes.HeroList.Add(new Pb.HeroInfoMsg { ID = 11, TypeID = 1, Lev = 1, Sex = 1 });
        net.GS2CHeroListMsg(heroes.ToByteArray());
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIMainView);
        EngineHost.Run(0.5f);
        Assert.Contains("SilverText \"5000\"", EngineHost.Dump());

        // The money push carries totals, not changes: silver goes from 5000 to 4990 and the label
        // shows 4990.
        net.GS2CUpdateMoneyMsgResponse(new Pb.GS2CUpdateMoneyMsg { Silver = 4990, Diamond = 100 }.ToByteArray());
        EngineHost.Run(0.5f);
        string screen = EngineHost.Dump();
        Assert.Contains("SilverText \"4990\"", screen);
        Assert.Contains("GoldText \"100\"", screen);
    }

    [Fact]
    public void MoneyGainedShowsOnTheGetItemsScreen()
    {
        var net = TestGame.LoggedIn(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester", Silver = 50, Diamond = 5 },
            "prefabs/ui/uigetitemsview", "spriteatlas/icon_items");
        // With 50 silver and 5 diamonds at login, this push to 150 and 15 opens the get-items
        // screen with no call from the test, and its silver cell shows the gain, 150 − 50 = 100,
        // rather than the new total.
        net.GS2CUpdateMoneyMsgResponse(new Pb.GS2CUpdateMoneyMsg { Silver = 150, Diamond = 15 }.ToByteArray());
        EngineHost.Run(1.5f);
        string screen = EngineHost.Dump();
        Assert.Contains("UIGetItemsView", screen);
        // The embedded newline and eight spaces match the dump's nesting, so the count and the
        // name must come from the same cell.
        Assert.Contains("_text \"100\"\n        _nameText \"<color=#DBDBDB>银两</color>\"", screen);
        Assert.Contains("_nameText \"<color=#00EBFF>金钱</color>\"", screen);
    }

    [Fact]
    public void ADrawOfTheSecondTierTurnsUpItsRewardsAndTheThirdWantsMoreDiamonds()
    {
        var net = TestGame.LoggedIn(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester", Diamond = 30 },
            "prefabs/ui/uiworshipview", "spriteatlas/icon_items", "spriteatlas/icon_equips");
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIWorshipView);
        EngineHost.Run(0.5f);
        var view = EngineHost.FindPath("UIWorshipView").GetComponent<WorshipView>();
        Assert.Contains("Count2 \"20\"", EngineHost.Dump()); // Global WorshipRank2Cost: 20 diamonds (no 檀香 in the bag)

        // The button is invoked directly and the server's answer is built by hand below it.
        view.Btn2.onClick.Invoke();
        var reply = new Pb.GS2CDrawLotteryRetMsg { Rank = 2 };
        reply.InfoList.Add(new Pb.GS2CDrawLotteryRetMsg.Types.ItemInfo { Category = 1, TypeID = 100102, Count = 1 });
        reply.InfoList.Add(new Pb.GS2CDrawLotteryRetMsg.Types.ItemInfo { Category = 2, TypeID = 200002, Count = 1 });
        // The money push comes before the draw reply and leaves 30 − 20 = 10 diamonds, which is
        // what the third tier's check at the end relies on.
        net.GS2CUpdateMoneyMsgResponse(new Pb.GS2CUpdateMoneyMsg { Diamond = 10 }.ToByteArray());
        net.GS2CDrawLotteryRetMsgResponse(reply.ToByteArray());
        EngineHost.Run(4f); // the chest's fall (2.1 s), the panel, the cards' turn
        string screen = EngineHost.Dump();
        Assert.Contains("Name \"精铁x1\"", screen);
        Assert.Contains("Name \"玄铁刀x1\"", screen);
        Assert.Contains("GetBtn [Button]", screen);

        // TipOf runs the click and returns the tip text it raised; with 10 diamonds left the third
        // tier is refused on the client.
        Assert.Equal("元宝不足", TestGame.TipOf(() => view.Btn3.onClick.Invoke()));
    }
}
