using System;
using System.IO;
using Google.Protobuf;
using UnityEngine;
using Xunit;

/// <summary>Messages from the game server, decoded by NetReceiveMgr's own handlers, as the screens then read the model.</summary>
[Collection("engine")]
public class ModelTests
{
    const int Ore = 100012; // Item row: 铁矿

    // The game as it stands after login: the config loaded and the player-info push received.
    static NetReceiveMgr LoggedIn()
    {
        return TestGame.LoggedIn(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester", Silver = 50 });
    }

    [Fact]
    public void ItemPushesChangeTheBagCount()
    {
        var net = LoggedIn();
        var add = new Pb.GS2CAddItemMsg();
        add.Info.Add(new Pb.ItemInfoMsg { ID = 31, TypeID = Ore, Count = 3 });
        Assert.True(net.GS2CAddItemMsg(add.ToByteArray()));
        Assert.Equal(3, GameMainManager.instance.userData.GetItemByTypeID(Ore).Count);

        add.Info[0].Count = 5; // the push carries the new total
        net.GS2CAddItemMsg(add.ToByteArray());
        Assert.Equal(5, GameMainManager.instance.userData.GetItemByTypeID(Ore).Count);

        net.GS2CDelItemMsg(new Pb.GS2CDelItemMsg { ItemID = 31, Count = 2 }.ToByteArray());
        Assert.Equal(3, GameMainManager.instance.userData.GetItemByTypeID(Ore).Count);
        Assert.Equal(50, GameMainManager.instance.userData.Silver);
    }

    [Fact]
    public void AnErrorCodeInAReplyRaisesTheNetErrorEvent()
    {
        var net = LoggedIn();
        NetErrorEvent got = null;
        pellanix.events.EventDispatcher.instance.AddEventListener<NetErrorEvent>(EventEnum.NET_ERROR, e => got = e);
        Assert.True(net.GS2CUseItemRetMsg(new Pb.GS2CUseItemRetMsg { ItemID = 31, ErrorCode = 1008 }.ToByteArray()));
        EngineHost.Frame();
        Assert.Equal(1008, got.ErrorCode);
        Assert.Equal("银两不够", got.ErrorStr);
    }
}
