using System;
using System.IO;
using Google.Protobuf;
using pellanix.ui;
using UnityEngine;
using Xunit;

/// <summary>The bag screen: items from the package push, a selected item's config text, combining through the
/// confirm screen and the server's pushes; discarding an item the config keeps gives the tip.</summary>
[Collection("engine")]
public class BagTests
{
    const int Piece = 100101, Iron = 100102; // Item rows: 精铁碎片 (five combine, Compose 100101) and 精铁

    [Fact]
    public void CombiningAllPiecesShowsTheNewItemAndAKeptItemCannotBeDiscarded()
    {
        var net = TestGame.LoggedIn(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester", Silver = 50 },
            "prefabs/ui/uipackageview", "prefabs/ui/uiitemconfirmview", "spriteatlas/icon_items");
        var pack = new Pb.GS2CItemPackageMsg();
        pack.ItemList.Add(new Pb.ItemInfoMsg { ID = 31, TypeID = Piece, Count = 12 });
        Assert.True(net.GS2CItemPackageMsg(pack.ToByteArray()));
        var ui = GameMainManager.instance.uiManager;
        ui.OpenWindow(UISettings.UIViewID.UIPackageView);
        EngineHost.Run(0.5f);

        var bag = EngineHost.FindPath("UIPackageView").GetComponent<UIPackageViewCtr>();
        var cell = EngineHost.FindPath("Props_" + Piece).GetComponent<UIPackageItemCell>();
        cell.toggle.isOn = true;
        bag.OnSelectedItem(cell);
        string screen = EngineHost.Dump();
        Assert.Contains("DescText \"五片可合成一块精铁\"", screen);
        Assert.Contains("Buttons3 [Button disabled]", screen); // IsCanDiscard false

        bag.OnClickActionBtn();
        EngineHost.Run(0.5f);
        Assert.Contains("TitleText \"请选择合成次数\"", EngineHost.Dump());
        EngineHost.FindPath("UIItemConfirmView").GetComponent<UIItemConfirmViewCtr>().OnClickComposeAllItemBtn();
        // The server's answer to 20058: the pieces taken, the new item pushed, then the reply 20059.
        net.GS2CDelItemMsg(new Pb.GS2CDelItemMsg { ItemID = 31, Count = 10 }.ToByteArray());
        var add = new Pb.GS2CAddItemMsg();
        add.Info.Add(new Pb.ItemInfoMsg { ID = 32, TypeID = Iron, Count = 1 });
        net.GS2CAddItemMsg(add.ToByteArray());
        net.GS2CCompoundItemRetMsg(new Pb.GS2CCompoundItemRetMsg { ComposeID = 100101 }.ToByteArray());
        EngineHost.Run(0.5f);
        screen = EngineHost.Dump();
        Assert.Contains("_nameText \"<color=#00EBFF>精铁</color>\"", screen);
        Assert.Equal(2, GameMainManager.instance.userData.GetItemByTypeID(Piece).Count);
        bag.OnClickActionBtn(); // two pieces left: fewer than one combine
        EngineHost.Run(0.5f);
        Assert.Equal("物品数量错误", TestGame.TipOf(() => EngineHost.FindPath("UIItemConfirmView").GetComponent<UIItemConfirmViewCtr>().OnClickComposeAllItemBtn()));

        Assert.Equal("物品不可丢弃", TestGame.TipOf(() =>
        {
            bag.OnClickThrowUpBtn();
            EngineHost.Run(0.5f);
            EngineHost.FindPath("UIItemConfirmView").GetComponent<UIItemConfirmViewCtr>().OnClickThrowUpBtn();
        }));
    }
}
