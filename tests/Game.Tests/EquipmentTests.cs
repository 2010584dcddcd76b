using System;
using System.IO;
using Google.Protobuf;
using pellanix.ui;
using UnityEngine;
using Xunit;

/// <summary>The equipment screen: a piece from the bag put on through the info screen, its slot strengthened by
/// the reply to 20021; past the last EquipLevRate row the tip says so.</summary>
[Collection("engine")]
public class EquipmentTests
{
    const int Sword = 200001; // Equip row: 青锋剑, a weapon (slot 1)
    const int Blade = 200002; // Equip row: 玄铁刀, blue, two stages (力道 5, 10), two random attributes

    [Fact]
    public void APieceEquippedFromTheBagIsStrengthenedUpToTheLastRow()
    {
        var info = new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester", Silver = 500 };
        info.EquipPosList.Add(new Pb.EquipPosMsg { Pos = 1, Lev = 1 });
        var net = TestGame.LoggedIn(info, "prefabs/ui/uiequipmentview", "prefabs/ui/uiequipmentinfoview", "spriteatlas/icon_equips", "spriteatlas/icon_items");
        var heroes = new Pb.GS2CHeroListMsg();
        heroes.HeroList.Add(new Pb.HeroInfoMsg { ID = 11, TypeID = 1, Lev = 1, Sex = 1 });
        net.GS2CHeroListMsg(heroes.ToByteArray());
        var pack = new Pb.GS2CItemPackageMsg();
        pack.ItemList.Add(new Pb.ItemInfoMsg { ID = 31, TypeID = 100012, Count = 9 });
        net.GS2CItemPackageMsg(pack.ToByteArray());
        var equips = new Pb.GS2CEquipPackageMsg();
        equips.EquipList.Add(new Pb.EquipInfoMsg { ID = 41, TypeID = Sword, Qua = 2, Dura = 800 });
        net.GS2CEquipPackageMsg(equips.ToByteArray());
        var ui = GameMainManager.instance.uiManager;
        ui.OpenWindow(UISettings.UIViewID.UIEquipmentView);
        EngineHost.Run(0.5f);

        var view = EngineHost.FindPath("UIEquipmentView").GetComponent<UIEquipmentViewCtr>();
        view.OnClickEquip(EngineHost.FindPath("Content/itemTemplate0/Cell").GetComponent<ItemCell>());
        EngineHost.Run(0.5f);
        Assert.Contains("Labels3 \"耐久：80\"", EngineHost.Dump());
        EngineHost.FindPath("UIEquipmentInfoView").GetComponent<UIEquipmentInfoViewCtr>().OnClickEquipEquipmentBtn();
        net.GS2CEquipEquipRetMsg(new Pb.GS2CEquipEquipRetMsg { HeroID = 11, LoadEquipID = 41 }.ToByteArray());
        EngineHost.Run(0.5f);
        view.OnSelectEquipedChange(1);
        view.OnStrengthenTabChange(true);
        Assert.Contains("NameText \"青锋剑  +1\"", EngineHost.Dump());

        view.OnClickStrengthenBtn();
        net.GS2CEquipUpLevRetMsg(new Pb.GS2CEquipUpLevRetMsg { EquipPos = 1, EquipLev = 2 }.ToByteArray());
        EngineHost.Run(0.5f);
        Assert.Contains("NameText \"青锋剑  +2\"", EngineHost.Dump());

        string tip = null;
        pellanix.events.EventDispatcher.instance.AddEventListener<string>(EventEnum.SHOW_TIPS, s => tip = s);
        view.OnClickStrengthenBtn();
        EngineHost.Frame();
        Assert.Equal("已强化到最大等级", tip);
    }

    /// <summary>The blade from the bag opened on the info screen, for a hero of level 40 (all tabs open).</summary>
    static NetReceiveMgr OpenBlade(int silver, out UIEquipmentInfoViewCtr info, params Pb.EquipRandAttrMsg[] attrs)
    {
        var net = TestGame.LoggedIn(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester", Silver = silver },
            "prefabs/ui/uiequipmentview", "prefabs/ui/uiequipmentinfoview", "spriteatlas/icon_equips", "spriteatlas/icon_items");
        var heroes = new Pb.GS2CHeroListMsg();
        heroes.HeroList.Add(new Pb.HeroInfoMsg { ID = 11, TypeID = 1, Lev = 40, Sex = 1 });
        net.GS2CHeroListMsg(heroes.ToByteArray());
        var pack = new Pb.GS2CItemPackageMsg();
        pack.ItemList.Add(new Pb.ItemInfoMsg { ID = 31, TypeID = 100012, Count = 9 });
        pack.ItemList.Add(new Pb.ItemInfoMsg { ID = 32, TypeID = 100201, Count = 1 });
        net.GS2CItemPackageMsg(pack.ToByteArray());
        var equips = new Pb.GS2CEquipPackageMsg();
        equips.EquipList.Add(new Pb.EquipInfoMsg { ID = 42, TypeID = Blade, Qua = 3, Dura = 1000, AttrList = { attrs } });
        net.GS2CEquipPackageMsg(equips.ToByteArray());
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIEquipmentView);
        EngineHost.Run(0.5f);
        EngineHost.FindPath("UIEquipmentView").GetComponent<UIEquipmentViewCtr>().OnClickEquip(EngineHost.FindPath("Content/itemTemplate0/Cell").GetComponent<ItemCell>());
        EngineHost.Run(0.5f);
        info = EngineHost.FindPath("UIEquipmentInfoView").GetComponent<UIEquipmentInfoViewCtr>();
        return net;
    }

    static Func<string> Tip()
    {
        string tip = null;
        pellanix.events.EventDispatcher.instance.AddEventListener<string>(EventEnum.SHOW_TIPS, s => tip = s);
        return () => { EngineHost.Frame(); return tip; };
    }

    [Fact]
    public void AStageUpShowsTheNextStageAndItsCostUntilTheSilverRunsOut()
    {
        var net = OpenBlade(300, out var info);
        info.OnChangePanel(2);
        string screen = EngineHost.Dump();
        Assert.Contains("NextAttrText \"5<color=#14A309FF>  +5</color>\"", screen);
        Assert.Contains("_text \"200\"", screen); // EquipStageCost 1: 200 silver, 2 铁矿

        info.OnClickStageUpBtn();
        net.GS2CEquipUpStageRetMsg(new Pb.GS2CEquipUpStageRetMsg { EquipID = 42, StageLev = 1 }.ToByteArray());
        EngineHost.Run(0.5f);
        screen = EngineHost.Dump();
        Assert.Contains("CurStageText \"1星\"", screen);
        Assert.Contains("NextAttrText \"15<color=#14A309FF>  +10</color>\"", screen);

        var tip = Tip();
        info.OnClickStageUpBtn(); // stage 2 costs 400 silver
        Assert.Equal("银两不足", tip());
    }
}
