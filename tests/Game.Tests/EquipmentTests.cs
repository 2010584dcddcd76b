/*
 * Drives the equipment screens in a logged-in game. Each test pushes hero, bag and equipment
 * packets through NetReceiveMgr, opens the screen and calls the controllers' click handlers. Each
 * click is followed by the server's reply packet, fed in by hand, and by EngineHost.Run before the
 * tree from EngineHost.Dump is checked. OpenBlade sets up the shared blade case; each test chooses
 * the player's silver and the blade's random attributes so that one action is affordable and the
 * last click fails on its cost.
 */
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
        // Slot 1 starts at level 1, which is the +1 shown once the sword is in it.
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
        // The sword is the only piece, so it fills the bag grid's first cell; clicking it opens
        // the info screen.
        view.OnClickEquip(EngineHost.FindPath("Content/itemTemplate0/Cell").GetComponent<ItemCell>());
        EngineHost.Run(0.5f);
        // Dura 800 is shown as 80.
        Assert.Contains("Labels3 \"耐久：80\"", EngineHost.Dump());
        EngineHost.FindPath("UIEquipmentInfoView").GetComponent<UIEquipmentInfoViewCtr>().OnClickEquipEquipmentBtn();
        // The reply to the equip click puts piece 41 on hero 11.
        net.GS2CEquipEquipRetMsg(new Pb.GS2CEquipEquipRetMsg { HeroID = 11, LoadEquipID = 41 }.ToByteArray());
        EngineHost.Run(0.5f);
        // Slot 1 is the weapon slot the sword went into.
        view.OnSelectEquipedChange(1);
        view.OnStrengthenTabChange(true);
        Assert.Contains("NameText \"青锋剑  +1\"", EngineHost.Dump());

        view.OnClickStrengthenBtn();
        // Slot 1 goes from level 1 to 2, the last EquipLevRate row, so the name reads +2 and the
        // next strengthen has no row to use.
        net.GS2CEquipUpLevRetMsg(new Pb.GS2CEquipUpLevRetMsg { EquipPos = 1, EquipLev = 2 }.ToByteArray());
        EngineHost.Run(0.5f);
        Assert.Contains("NameText \"青锋剑  +2\"", EngineHost.Dump());
        Assert.DoesNotContain("_text \"500/100\"", EngineHost.Dump()); // no row past +2: no cost left from +1's

        Assert.Equal("已强化到最大等级", TestGame.TipOf(() => view.OnClickStrengthenBtn()));
    }

    /// <summary>The blade from the bag opened on the info screen, for a hero of level 40 (all tabs open).</summary>
    static NetReceiveMgr OpenBlade(int silver, out UIEquipmentInfoViewCtr info, params Pb.EquipRandAttrMsg[] attrs)
    {
        // Silver is the only money set here; each caller picks it so that one action is affordable
        // and the next is not.
        var net = TestGame.LoggedIn(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester", Silver = silver },
            "prefabs/ui/uiequipmentview", "prefabs/ui/uiequipmentinfoview", "spriteatlas/icon_equips", "spriteatlas/icon_items");
        var heroes = new Pb.GS2CHeroListMsg();
        heroes.HeroList.Add(new Pb.HeroInfoMsg { ID = 11, TypeID = 1, Lev = 40, Sex = 1 });
        net.GS2CHeroListMsg(heroes.ToByteArray());
        var pack = new Pb.GS2CItemPackageMsg();
        pack.ItemList.Add(new Pb.ItemInfoMsg { ID = 31, TypeID = 100012, Count = 9 });
        // One 鉴定符 (type 100201), so a single identify uses them all up.
        pack.ItemList.Add(new Pb.ItemInfoMsg { ID = 32, TypeID = 100201, Count = 1 });
        net.GS2CItemPackageMsg(pack.ToByteArray());
        var equips = new Pb.GS2CEquipPackageMsg();
        // With no attrs passed, the blade has no random attributes, and both of its slots show as
        // unidentified.
        equips.EquipList.Add(new Pb.EquipInfoMsg { ID = 42, TypeID = Blade, Qua = 3, Dura = 1000, AttrList = { attrs } });
        net.GS2CEquipPackageMsg(equips.ToByteArray());
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIEquipmentView);
        EngineHost.Run(0.5f);
        // The blade is the only piece, so it is the first cell.
        EngineHost.FindPath("UIEquipmentView").GetComponent<UIEquipmentViewCtr>().OnClickEquip(EngineHost.FindPath("Content/itemTemplate0/Cell").GetComponent<ItemCell>());
        EngineHost.Run(0.5f);
        info = EngineHost.FindPath("UIEquipmentInfoView").GetComponent<UIEquipmentInfoViewCtr>();
        return net;
    }

    [Fact]
    public void AStageUpShowsTheNextStageAndItsCostUntilTheSilverRunsOut()
    {
        var net = OpenBlade(300, out var info);
        // Panel 2 shows the stage-up page with the next stage and its cost.
        info.OnChangePanel(2);
        string screen = EngineHost.Dump();
        // At stage 0 the next stage adds 5 力道, so it shows 5 with +5.
        Assert.Contains("NextAttrText \"5<color=#14A309FF>  +5</color>\"", screen);
        Assert.Contains("_text \"200\"", screen); // EquipStageCost 1: 200 silver, 2 铁矿

        info.OnClickStageUpBtn();
        net.GS2CEquipUpStageRetMsg(new Pb.GS2CEquipUpStageRetMsg { EquipID = 42, StageLev = 1 }.ToByteArray());
        EngineHost.Run(0.5f);
        screen = EngineHost.Dump();
        Assert.Contains("CurStageText \"1星\"", screen);
        // Stage 2 adds 10 more: 5 + 10 = 15.
        Assert.Contains("NextAttrText \"15<color=#14A309FF>  +10</color>\"", screen);

        // 300 silver covered stage 1's 200 but falls short of stage 2's 400; no money update was
        // pushed, so the check still uses 300.
        Assert.Equal("银两不足", TestGame.TipOf(() => info.OnClickStageUpBtn())); // stage 2 costs 400 silver
    }

    [Fact]
    public void IdentifyingShowsTheNewAttributeUntilTheTalismansRunOut()
    {
        var net = OpenBlade(0, out var info);
        Assert.Contains("HideAttrText \"<color=#64554b>未鉴定</color>\\n<color=#64554b>未鉴定</color>\"", EngineHost.Dump());

        info.OnClickIdentifyBtn();
        // The server's answer to 20027: the 鉴定符 taken, then the reply 20028 with the attribute at position 1.
        net.GS2CDelItemMsg(new Pb.GS2CDelItemMsg { ItemID = 32, Count = 1 }.ToByteArray());
        // Type 10002 with value 9 at position 1 shows as 力道 +9 on the first line; position 2 stays
        // unidentified.
        var attr = new Pb.EquipRandAttrMsg { AttrType = 10002, ValueType = 1, AttrValue = 9, AttrPos = 1 };
        net.GS2CIdentifyEquipRetMsg(new Pb.GS2CIdentifyEquipRetMsg { EquipID = 42, AttrInfo = attr }.ToByteArray());
        EngineHost.Run(0.5f);
        Assert.Contains("HideAttrText \"力道 <color='#14A309FF'>+9</color>\\n<color=#64554b>未鉴定</color>\"", EngineHost.Dump());

        // The delete message took the only 鉴定符, so the count is now zero.
        Assert.Equal("鉴定符不足", TestGame.TipOf(() => info.OnClickIdentifyBtn()));
    }

    [Fact]
    public void ARerollKeepsTheLockedAttributeAndIsAcceptedUntilTheSilverRunsOut()
    {
        // 200 silver pays for exactly one reroll with one lock.
        var net = OpenBlade(200, out var info, new Pb.EquipRandAttrMsg { AttrType = 10004, ValueType = 1, AttrValue = 4, AttrPos = 1 },
            new Pb.EquipRandAttrMsg { AttrType = 10002, ValueType = 1, AttrValue = 9, AttrPos = 2 });
        info.OnChangePanel(1);
        // Ticking the first attribute locks it; OnSelectValueChanged then recomputes the cost
        // shown.
        info.RandomPanel.CurAttrItems[0].Toggle.isOn = true;
        info.RandomPanel.OnSelectValueChanged();
        Assert.Contains("_text \"200\"", EngineHost.Dump()); // EquipRandomAttrCost 2 (one lock): 200 silver

        info.OnClickRandomAttrBtn();
        var rolled = new Pb.GS2CRandGetEquipAttrMsg { EquipID = 42 };
        // The roll keeps the locked 10004 at position 1 and brings 10005 at 7 into position 2,
        // shown as 身法 +7.
        rolled.AttrList.Add(new Pb.EquipRandAttrMsg { AttrType = 10004, ValueType = 1, AttrValue = 4, AttrPos = 1 });
        rolled.AttrList.Add(new Pb.EquipRandAttrMsg { AttrType = 10005, ValueType = 1, AttrValue = 7, AttrPos = 2 });
        net.GS2CRandGetEquipAttrMsg(rolled.ToByteArray());
        EngineHost.Run(0.5f);
        Assert.Contains("Label \"身法<color=#14A309FF>  +7</color>\"", EngineHost.Dump());

        info.OnClickReplaceRandomAttrBtn();
        // Silver drops to 0 before the replace reply, so the next reroll is refused.
        net.GS2CUpdateMoneyMsgResponse(new Pb.GS2CUpdateMoneyMsg { Silver = 0 }.ToByteArray());
        net.GS2CReplaceRandattrRetMsg(new Pb.GS2CReplaceRandattrRetMsg { EquipID = 42, AttrList = { rolled.AttrList } }.ToByteArray());
        EngineHost.Run(0.5f);
        // The accepted roll is now stored: position 2 holds 身法.
        Assert.Equal(PropTag.ShenFa, GameMainManager.instance.userData.GetEquipInAll(42).GetRandomAttr(2).Attribute.Type);
        Assert.Contains("ReplaceBtn [Button disabled]", EngineHost.Dump());

        Assert.Equal("银两不足", TestGame.TipOf(() => info.OnClickRandomAttrBtn()));
    }

    [Fact]
    public void TheFilterKeepsTheChosenQualityAndShowsItWhenOpenedAgain()
    {
        var net = TestGame.LoggedIn(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester" },
            "prefabs/ui/uiequipmentview", "prefabs/ui/uiequipmentfilterview", "spriteatlas/icon_equips");
        var heroes = new Pb.GS2CHeroListMsg();
        heroes.HeroList.Add(new Pb.HeroInfoMsg { ID = 11, TypeID = 1, Lev = 1, Sex = 1 });
        net.GS2CHeroListMsg(heroes.ToByteArray());
        var equips = new Pb.GS2CEquipPackageMsg();
        equips.EquipList.Add(new Pb.EquipInfoMsg { ID = 41, TypeID = Sword, Qua = 2, Dura = 1000 });
        // Two qualities: the green sword (Qua 2) and the blade (Qua 3), so a filter on green drops
        // the blade.
        equips.EquipList.Add(new Pb.EquipInfoMsg { ID = 42, TypeID = Blade, Qua = 3, Dura = 1000 });
        net.GS2CEquipPackageMsg(equips.ToByteArray());
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIEquipmentView);
        EngineHost.Run(0.5f);
        var view = EngineHost.FindPath("UIEquipmentView").GetComponent<UIEquipmentViewCtr>();
        Assert.Contains("玄铁刀", EngineHost.Dump());

        view.OnClickFilterBtn();
        EngineHost.Run(0.5f);
        var filter = EngineHost.FindPath("UIEquipmentFilterView").GetComponent<UIEquipmentFilterViewCtr>();
        filter.QuaToggles[1].isOn = true; // green
        filter.OnClickOkBtn();
        EngineHost.Run(0.5f);
        string screen = EngineHost.Dump();
        // #47E55A is the green name colour.
        Assert.Contains("_nameText \"<color=#47E55A>青锋剑</color>\"", screen);
        Assert.DoesNotContain("玄铁刀", screen);

        view.OnClickFilterBtn();
        EngineHost.Run(0.5f);
        Assert.Contains("QuaToggles1 [Toggle on]", EngineHost.Dump());
    }

    [Fact]
    public void ABrokenDownBladeLeavesBothGridsAndAGreenPieceCannotBeBrokenDown()
    {
        var net = TestGame.LoggedIn(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester" },
            "prefabs/ui/uiequipmentview", "prefabs/ui/uidecomposeview", "spriteatlas/icon_equips", "spriteatlas/icon_items");
        var heroes = new Pb.GS2CHeroListMsg();
        heroes.HeroList.Add(new Pb.HeroInfoMsg { ID = 11, TypeID = 1, Lev = 30, Sex = 1 });
        net.GS2CHeroListMsg(heroes.ToByteArray());
        var equips = new Pb.GS2CEquipPackageMsg();
        equips.EquipList.Add(new Pb.EquipInfoMsg { ID = 41, TypeID = Sword, Qua = 2, Dura = 1000 });
        equips.EquipList.Add(new Pb.EquipInfoMsg { ID = 42, TypeID = Blade, Qua = 3, Dura = 1000 });
        net.GS2CEquipPackageMsg(equips.ToByteArray());
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIEquipmentView);
        EngineHost.Run(0.5f);
        // The RongLian tab opens the decompose view.
        EngineHost.FindPath("UIEquipmentView").GetComponent<UIEquipmentViewCtr>().OnRongLianTabChange(true);
        EngineHost.Run(0.5f);

        var view = EngineHost.FindPath("UIDecomposeView").GetComponent<UIDecomposeViewCtr>();
        // Template 0 is the sword and template 1 the blade, in the order they were pushed.
        var blade = EngineHost.FindPath("UIDecomposeView/Gride/scrollRect/Viewport/Content/itemTemplate1").GetComponent<UIDecomposeItem>();
        blade.IsSelected = true;
        // OnSelecteValueChange is passed the item just selected, so the view shows its yield.
        view.OnSelecteValueChange(blade);
        Assert.Contains("_nameText \"<color=#00EBFF>精铁</color>\"", EngineHost.Dump()); // EquipDecom: blue gives 精铁

        view.OnClickDecomposeBtn();
        // The server's answer to 20033: the piece taken, the 精铁 given, then the reply 20034.
        net.GS2CDelEquipMsg(new Pb.GS2CDelEquipMsg { EquipID = 42 }.ToByteArray());
        net.GS2CDecomEquipRetMsg(new Pb.GS2CDecomEquipRetMsg { EquipID = 42 }.ToByteArray());
        EngineHost.Run(0.5f);
        Assert.Null(EngineHost.FindPath("Content/itemTemplate1")); // in neither grid
        // The sword is still listed with its green name.
        Assert.Contains("_nameText \"<color=#47E55A>青锋剑</color>\"", EngineHost.Dump());

        var sword = EngineHost.FindPath("UIDecomposeView/Gride/scrollRect/Viewport/Content/itemTemplate0").GetComponent<UIDecomposeItem>();
        sword.IsSelected = true;
        view.OnSelecteValueChange(sword);
        // Only the sword is left to select; as a green piece it is refused with a tip.
        Assert.Equal("装备不能分解", TestGame.TipOf(() => view.OnClickDecomposeBtn()));
    }
}
