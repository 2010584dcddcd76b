using System;
using System.IO;
using Google.Protobuf;
using pellanix.ui;
using UnityEngine;
using Xunit;

/// <summary>The HUD's resources bar follows the money push (20084).</summary>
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

        net.GS2CUpdateMoneyMsgResponse(new Pb.GS2CUpdateMoneyMsg { Silver = 4990, Diamond = 100 }.ToByteArray());
        EngineHost.Run(0.5f);
        string screen = EngineHost.Dump();
        Assert.Contains("SilverText \"4990\"", screen);
        Assert.Contains("GoldText \"100\"", screen);
    }
}
