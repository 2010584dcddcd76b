/*
 * Exercises the character screens against a logged-in game with one hero and one item. Each test
 * opens a window through uiManager and runs engine frames until it is open. It then triggers a
 * control with EngineHost.Command or a click, feeds the server's replies straight into
 * NetReceiveMgr's handlers and reads the refreshed tree from EngineHost.Dump. A refused action is
 * checked by waiting for its tip text to appear in the dump; for this each test loads UITipsView,
 * and LoggedIn adds the Tips listener.
 */
using System.Linq;
using System;
using System.IO;
using Google.Protobuf;
using pellanix.ui;
using UnityEngine;
using Xunit;

/// <summary>The character screens: the role sheet of the pushed hero, and exp items raising its level.</summary>
[Collection("engine")]
public class RoleTests
{
    /// <summary>
    /// Maps each view name to its lowercase prefab path, so "UIRoleView" becomes
    /// "prefabs/ui/uiroleview", and adds the item and skill atlases.
    /// </summary>
    static NetReceiveMgr LoggedIn(params string[] views)
    {
        var net = TestGame.LoggedIn(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester" },
            views.Select(name => "prefabs/ui/" + name.ToLower()).Append("spriteatlas/icon_items").Append("spriteatlas/icon_skills").ToArray());
        GameMainManager.instance.Init(new GameObject("mono").AddComponent<Tips>()); // its tip listener, as GameStarter does
        // Each test starts from this hero: ID 101 of type 1 at level 1 with 10 力道 pushed, realm
        // type 1 at level 1 and realm type 2 at level 10.
        net.GS2CHeroListMsg(new Pb.GS2CHeroListMsg { HeroList = { new Pb.HeroInfoMsg { ID = 101, TypeID = 1, Lev = 1, Sex = 1, LiDao = 10, GestPhaseList = { new Pb.GestPhaseMsg { ID = 108, GestType = 1, Lev = 1 }, new Pb.GestPhaseMsg { ID = 109, GestType = 2, Lev = 10 } } } } }.ToByteArray());
        // The bag holds one item 106 of type 130001, listed on the exp screen as 小还丹.
        net.GS2CItemPackageMsg(new Pb.GS2CItemPackageMsg { ItemList = { new Pb.ItemInfoMsg { ID = 106, TypeID = 130001, Count = 1 } } }.ToByteArray());
        return net;
    }


    [Fact]
    public void ExpItemRaisesTheLevelOnTheRoleSheetAndTooFewItemsShowATip()
    {
        var net = LoggedIn("UIRoleView", "UIUseExpItemView", "UITipsView", "UIGetItemsView");
        var ui = GameMainManager.instance.uiManager;
        ui.OpenWindow(UISettings.UIViewID.UIRoleView);
        // RunUntil advances frames until the window reports open; the exp window is opened on top
        // of the role sheet, whose labels the dump still shows.
        Assert.True(EngineHost.RunUntil(() => ui.WindowIsOpen(UISettings.UIViewID.UIRoleView)));
        ui.OpenWindow(UISettings.UIViewID.UIUseExpItemWindow);
        Assert.True(EngineHost.RunUntil(() => ui.WindowIsOpen(UISettings.UIViewID.UIUseExpItemWindow)));
        EngineHost.Run(1f);
        string screen = EngineHost.Dump();
        Assert.Contains("nameLabel \"tester  1级\"", screen);
        Assert.Contains("力道:  </color><color=#875032ff>25<", screen); // 10 pushed, 10 of the hero row, 5 of 刀法 realm level 1
        Assert.Contains("itemNames0 \"小还丹\"", screen);

        // The server's answer to using one 小还丹 (20060 -> 20061): the item taken, the hero pushed at level 2.
        net.GS2CDelItemMsg(new Pb.GS2CDelItemMsg { ItemID = 106, Count = 1 }.ToByteArray());
        // The use reply comes last, after the item removal and the hero update, so by then the
        // model already holds level 2 and no item 106.
        net.GS2CUpdateHeroInfoMsgResponse(new Pb.GS2CUpdateHeroInfoMsg { HeroID = 101, Lev = 2, Exp = 50, LiDao = 10 }.ToByteArray());
        net.GS2CUseItemRetMsg(new Pb.GS2CUseItemRetMsg { ItemID = 106, Count = 1, HeroID = 101 }.ToByteArray());
        EngineHost.Run(0.1f);
        screen = EngineHost.Dump();
        // One hero push refreshes both windows: the role sheet's name and the exp window's level
        // and exp labels.
        Assert.Contains("nameLabel \"tester  2级\"", screen);
        Assert.Contains("lvLabel \"等级2\"", screen);
        Assert.Contains("expLabel \"50/600\"", screen);

        // The bag's only 小还丹 was removed above, so using the first item again is refused on the
        // client with the 物品不足 tip.
        Assert.Equal("", EngineHost.Command("call UIUseExpItemViewCtr.OnClickUseBtn 0"));
        Assert.True(EngineHost.RunUntil(() => EngineHost.Dump().Contains("\"物品不足\"")));
    }

    [Fact]
    public void RealmLevelRisesFromTheRoleSheetAndTooLittleLingWuShowsATip()
    {
        var net = LoggedIn("UIRoleView", "UIGestPhaseLvUpView", "UITipsView");
        var ui = GameMainManager.instance.uiManager;
        ui.OpenWindow(UISettings.UIViewID.UIRoleView);
        Assert.True(EngineHost.RunUntil(() => ui.WindowIsOpen(UISettings.UIViewID.UIRoleView)));
        // The argument is the realm's GestType; type 1 stands at level 1, so the level-up window
        // opens, whereas the break test passes 2 and gets the break window.
        Assert.Equal("", EngineHost.Command("call UIRoleViewCtr.OnClickAddJingJie 1"));
        Assert.True(EngineHost.RunUntil(() => ui.WindowIsOpen(UISettings.UIViewID.UIGestPhaseLvUpWindow)));
        EngineHost.Run(1f);
        Assert.Contains("nextNameLabel \"刀法2级\"", EngineHost.Dump());

        // The refusal is checked only by its tip text showing up; nothing is pushed before it.
        Assert.Equal("", EngineHost.Command("call UIGestPhaseLvUpViewCtr.OnClickLvUpBtn 10")); // no 领悟 at all
        Assert.True(EngineHost.RunUntil(() => EngineHost.Dump().Contains("\"领悟点不足\"")));

        // The server's answer to 20048: 刀法 at level 2 (20049).
        net.GS2CUpGestPhaseLevRetMsg(new Pb.GS2CUpGestPhaseLevRetMsg { HeroID = 101, GestType = 1, GestPhaseLev = 2, GestPhaseExp = 0 }.ToByteArray());
        EngineHost.Run(0.1f);
        string screen = EngineHost.Dump();
        Assert.Contains("nameLabel \"刀法2级\"", screen);
        Assert.Contains("nextNameLabel \"刀法3级\"", screen);
        Assert.Contains("curentAttrLabelList0", screen);
        // 刀法 at level 3, its last row: no next level, so no attribute row is left showing.
        net.GS2CUpGestPhaseLevRetMsg(new Pb.GS2CUpGestPhaseLevRetMsg { HeroID = 101, GestType = 1, GestPhaseLev = 3, GestPhaseExp = 0 }.ToByteArray());
        EngineHost.Run(0.1f);
        screen = EngineHost.Dump();
        Assert.Contains("nameLabel \"刀法3级\"", screen);
        Assert.DoesNotContain("curentAttrLabelList0", screen);
    }

    [Fact]
    public void MarrowWashingRaisesABaseStatAndBelowLevelTwentyOneShowsATip()
    {
        var net = LoggedIn("UIRoleView", "UITipsView");
        var ui = GameMainManager.instance.uiManager;
        ui.OpenWindow(UISettings.UIViewID.UIRoleView);
        Assert.True(EngineHost.RunUntil(() => ui.WindowIsOpen(UISettings.UIViewID.UIRoleView)));
        EngineHost.Run(1f);
        // At hero level 1 no wash is open yet, so clicking the first wash item gives the max-count
        // tip.
        Assert.Equal("", EngineHost.Command("call UIRoleViewCtr.OnClickXiSuiBtn UIRoleView/xisuiPanel/xisuiItems0"));
        Assert.True(EngineHost.RunUntil(() => EngineHost.Dump().Contains("\"洗髓次数到达当前最大等级\"")));

        // At level 21 one wash of 力道 is open; the server's answer to 20038 (20039): 力道 washed to +3.
        net.GS2CUpdateHeroInfoMsgResponse(new Pb.GS2CUpdateHeroInfoMsg { HeroID = 101, Lev = 21, LiDao = 10 }.ToByteArray());
        net.GS2CReqPlayerXiSuiRetMsg(new Pb.GS2CReqPlayerXiSuiRetMsg { HeroID = 101, XiSuiType = 10002, XiSuiValue = 3, XiSuiCount = 1 }.ToByteArray());
        EngineHost.Run(0.1f);
        string screen = EngineHost.Dump();
        Assert.Contains("力道:  </color><color=#875032ff>68<", screen); // 25, 3 washed, 2 a level for 20 levels (the Hero row's LiDaoIncr)
        // The count reads the pushed XiSuiCount 1 against the single wash open at level 21.
        Assert.Contains("xisuiCountLabel \"洗髓次数: 1/1\"", screen);

        // The old role sheet's HeroInfo (NetDataMgr's copy): 10 of the Hero row each, 力道 washed once (HeroXiSui row 1: +3), then 内劲 (row 2).
        NetDataMgr.getInstance().setMsgData(MsgDef.GS2CHeroListMsg_ID, new Pb.GS2CHeroListMsg { HeroList = { new Pb.HeroInfoMsg { ID = 101, TypeID = 1, Lev = 1, LiDaoXiSuiCount = 1 } } });
        // GetHero is called once, and the same HeroInfo is read again after the second message, so
        // its stats follow NetDataMgr's stored messages: 力道 10 + 3 = 13 from one wash, then 内劲 10
        // + 3 = 13 after the wash of type 10003.
        HeroInfo hero = HeroMgr.getInstance().GetHero(1);
        Assert.Equal((13, 10), (hero.LiDao, hero.NeiJing));
        NetDataMgr.getInstance().setMsgData(MsgDef.GS2CReqPlayerXiSuiRetMsg_ID, new Pb.GS2CReqPlayerXiSuiRetMsg { HeroID = 101, XiSuiType = 10003, XiSuiCount = 1 });
        Assert.Equal((13, 13), (hero.LiDao, hero.NeiJing));
    }

    [Fact]
    public void RealmBreaksAtLevelTenAndWithoutThePillShowsATip()
    {
        var net = LoggedIn("UIRoleView", "UIGestPhaseBreakView", "UITipsView");
        var ui = GameMainManager.instance.uiManager;
        ui.OpenWindow(UISettings.UIViewID.UIRoleView);
        Assert.True(EngineHost.RunUntil(() => ui.WindowIsOpen(UISettings.UIViewID.UIRoleView)));
        Assert.Equal("", EngineHost.Command("call UIRoleViewCtr.OnClickAddJingJie 2")); // 剑法 at level 10: its break
        Assert.True(EngineHost.RunUntil(() => ui.WindowIsOpen(UISettings.UIViewID.UIGestPhaseBreakWindow)));
        EngineHost.Run(1f);
        // titleNextLabel shows the title the break leads to; after the break reply the same text
        // is on the role sheet's titleLabel.
        Assert.Contains("titleNextLabel \"登堂入室\"", EngineHost.Dump());

        Assert.Equal("", EngineHost.Command("call UIGestPhaseBreakViewCtr.OnClickBreakUpBtn")); // no 破境丹
        Assert.True(EngineHost.RunUntil(() => EngineHost.Dump().Contains("\"境界突破所需物品不足\"")));

        // The server's answer to 20050: 剑法 broken once (20051).
        net.GS2CUpGestPhaseRetMsg(new Pb.GS2CUpGestPhaseRetMsg { GestType = 2, BreakCount = 1 }.ToByteArray());
        EngineHost.Run(0.1f);
        // The break reply closes the window by itself; the test makes no close call.
        Assert.False(ui.WindowIsOpen(UISettings.UIViewID.UIGestPhaseBreakWindow));
        Assert.Contains("titleLabel \"登堂入室\"", EngineHost.Dump());
    }

    [Fact]
    public void MartialArtLearntFromAManualGoesToASlotAndLevelsPastTheHeroShowATip()
    {
        var net = LoggedIn("UIGestView", "UIGestLvUpView", "UITipsView");
        // Item 115 of type 140101 is the manual the gest list offers, shown under the name 狂风刀法.
        net.GS2CAddItemMsg(new Pb.GS2CAddItemMsg { Info = { new Pb.ItemInfoMsg { ID = 115, TypeID = 140101, Count = 1 } } }.ToByteArray());
        var ui = GameMainManager.instance.uiManager;
        ui.OpenWindow(UISettings.UIViewID.UIGestView);
        Assert.True(EngineHost.RunUntil(() => ui.WindowIsOpen(UISettings.UIViewID.UIGestView)));
        EngineHost.Run(0.1f);
        Assert.Contains("nameLabel \"狂风刀法\"", EngineHost.Dump()); // to learn from its manual
        // The 剑法 filter hides the 刀法 manual, and the 刀法 toggle is switched back before the replies
        // arrive.
        Assert.Equal("", EngineHost.Command("toggle UIGestView/filter/jianFa"));
        Assert.DoesNotContain("狂风刀法", EngineHost.Dump());
        Assert.Equal("", EngineHost.Command("toggle UIGestView/filter/daoFa"));

        // The server's answers: the manual read (20060 -> 20083, the gest learnt), the gest put in slot 2 (20045 -> 20046).
        net.GS2CUpdateHeroSkillMsgResponse(new Pb.GS2CUpdateHeroSkillMsg { HeroID = 101, Gest = new Pb.GestInfo { ID = 201, TypeID = 20001, GestLv = 1, HeroID = 101 } }.ToByteArray());
        net.GS2CGestReplaceRetMsgResponse(new Pb.GS2CGestReplaceRetMsg { HeroID = 101, GestID = 201, Pos = 2 }.ToByteArray());
        EngineHost.Run(0.1f);
        string screen = EngineHost.Dump();
        // Slot 1 shows Gest_10000, which no push here supplies, and the learnt gest 20001 sits in
        // slot 2 where the replace reply put it; the newlines and spaces match the dump's nesting.
        Assert.Contains("slots\n      1\n        Gest_10000", screen);
        Assert.Contains("2\n        Gest_20001 <UIGestCell>\n          levelLabel \"1/1\"", screen);

        Assert.Equal("", EngineHost.Command("click UIGestView/slots/2/Gest_20001"));
        Assert.True(EngineHost.RunUntil(() => ui.WindowIsOpen(UISettings.UIViewID.UIGestLvUpView)));
        EngineHost.Run(0.1f);
        Assert.Equal("", EngineHost.Command("call UIGestLvUpViewCtr.OnClickLvUpBtn")); // the hero is level 1
        Assert.True(EngineHost.RunUntil(() => EngineHost.Dump().Contains("\"武功已达上限\"")));
        // The hero is raised to level 2 before the gest's level-2 reply, and the description then
        // shows the level-2 effect text.
        net.GS2CUpdateHeroInfoMsgResponse(new Pb.GS2CUpdateHeroInfoMsg { HeroID = 101, Lev = 2, LiDao = 10 }.ToByteArray());
        net.GS2CGestLvUpRetMsgResponse(new Pb.GS2CGestLvUpRetMsg { HeroID = 101, GestID = 201, GestLv = 2 }.ToByteArray()); // 20041 -> 20042
        EngineHost.Run(0.1f);
        Assert.Contains("curSkillDescLabel \"<color=#372823><当前等级>\\n</color><color=#591e00>造成105%外功伤害</color>\"", EngineHost.Dump());
    }

    [Fact]
    public void TalentPointLitLevelledAndResetBelowLevelFiftyTheScreenShowsATip()
    {
        var net = LoggedIn("UITalentView", "UITipsView");
        var ui = GameMainManager.instance.uiManager;
        ui.OpenWindow(UISettings.UIViewID.UITalentView);
        // At hero level 1, opening the talent window shows the level-50 tip, so the test waits on
        // that text and not on the window.
        Assert.True(EngineHost.RunUntil(() => EngineHost.Dump().Contains("\"经脉50级开放\"")));

        net.GS2CUpdateHeroInfoMsgResponse(new Pb.GS2CUpdateHeroInfoMsg { HeroID = 101, Lev = 50, LiDao = 10 }.ToByteArray());
        // Opened again after the level-50 push, the window now opens.
        ui.OpenWindow(UISettings.UIViewID.UITalentView);
        Assert.True(EngineHost.RunUntil(() => ui.WindowIsOpen(UISettings.UIViewID.UITalentView)));
        EngineHost.Run(0.1f);
        Assert.Contains("nameText \"承浆\"", EngineHost.Dump()); // 任脉's toggle on, its first point's in the side panel

        // The server's answers: 承浆 lit (20147 -> 20148, push 20154), then raised (20149 -> 20150, push 20154), then the tree reset (20151 -> 20152).
        net.GS2CActiveTalentPointRetMsgResponse(new Pb.GS2CActiveTalentPointRetMsg { PointID = 1101 }.ToByteArray());
        net.GS2CTalentPointMsgResponse(new Pb.GS2CTalentPointMsg { PointList = { new Pb.TalentPointMsg { PointID = 1101, Lev = 1 } } }.ToByteArray());
        EngineHost.Run(0.1f);
        Assert.Contains("lvText \"1/2\"", EngineHost.Dump());
        Assert.Contains("curAttriText \"力道 +5\\n\"", EngineHost.Dump()); // the side panel follows its point's toggle
        // Contains searches the whole dump, so "2/2" may come from point 1102's cell rather than
        // 承浆's.
        net.GS2CTalentPointMsgResponse(new Pb.GS2CTalentPointMsg { PointList = { new Pb.TalentPointMsg { PointID = 1102, Lev = 2 } } }.ToByteArray());
        net.GS2CUplevTalentPointRetMsgResponse(new Pb.GS2CUplevTalentPointRetMsg { PointID = 1102 }.ToByteArray());
        EngineHost.Run(0.1f);
        Assert.Contains("lvText \"2/2\"", EngineHost.Dump());
        // The forget reply names a talent tree, not a point, and the level text falls back to 0/2.
        net.GS2CForgetTalentPointRetMsgResponse(new Pb.GS2CForgetTalentPointRetMsg { TalentID = 1 }.ToByteArray());
        EngineHost.Run(0.1f);
        Assert.Contains("lvText \"0/2\"", EngineHost.Dump());
        // Turning on the first big point's toggle moves the side panel to its point, 廉泉.
        Assert.Equal("", EngineHost.Command("toggle UITalentView/bigPointPool/target0/toggle"));
        Assert.Contains("nameText \"廉泉\"", EngineHost.Dump());
    }

    [Fact]
    public void TowerLoadoutSavedShowsOnReopeningAndWithoutHealthTheBattleShowsATip()
    {
        var net = LoggedIn("UITowerSkillSettingView", "UITipsView");
        net.GS2CUpdateHeroSkillMsgResponse(new Pb.GS2CUpdateHeroSkillMsg { HeroID = 101, Gest = new Pb.GestInfo { ID = 201, TypeID = 20001, GestLv = 1, HeroID = 101 } }.ToByteArray());
        // RemainQiXue 0 is the pushed tower health that makes the battle button refuse below.
        net.GS2CTowerInfoMsgResponse(new Pb.GS2CTowerInfoMsg { CurFloor = 1, RemainQiXue = 0 }.ToByteArray());
        var ui = GameMainManager.instance.uiManager;
        ui.OpenWindow(UISettings.UIViewID.UITowerSkillSettingView);
        Assert.True(EngineHost.RunUntil(() => ui.WindowIsOpen(UISettings.UIViewID.UITowerSkillSettingView)));
        EngineHost.Run(0.1f);
        // Picking the first gest in the list puts the learnt 狂风刀法 into the loadout before the
        // battle attempt.
        Assert.Equal("", EngineHost.Command("call UISkillsSettingPanel.OnClickGestListItem UITowerSkillSettingView/panel/gestGrid/scrollRect/Viewport/Content/itemTemplate0"));
        Assert.Equal("", EngineHost.Command("call UITowerSkillSettingViewCtr.OnClickBattleBtn")); // the tower's health is 0 (pushed)
        Assert.True(EngineHost.RunUntil(() => EngineHost.Dump().Contains("\"气血不足\"")));

        // The server's answer to saving the tower's loadout (20132 -> 20133): 狂风刀法 in its first slot.
        net.GS2CSetSkillGroupRetMsgResponse(new Pb.GS2CSetSkillGroupRetMsg { GroupType = 3, InfoList = { new Pb.PlayerSkillMsg { Pos = 1, SkillType = 1, SKillID = 201, SkillTypeID = 20001 } } }.ToByteArray());
        // Closing and reopening rebuilds the cells from the model the save reply updated, not from
        // the click made earlier.
        ui.CloseWindow(UISettings.UIViewID.UITowerSkillSettingView);
        EngineHost.Run(0.5f);
        ui.OpenWindow(UISettings.UIViewID.UITowerSkillSettingView);
        EngineHost.Run(0.5f);
        Assert.Contains("lvText \"1级\"\n        nameText \"狂风刀法\"\n      selectedGestCells1", EngineHost.Dump());
    }

    [Fact]
    public void InnerArtGoesToASlotGainsQiLevelAndLayerAndPastTheHeroShowsATip()
    {
        var net = LoggedIn("UIPetView", "UITipsView");
        // Inner art 301 of type 30001 is pushed at level 1, layer 1, ceng 1 for hero 101, who is
        // also at level 1.
        net.GS2CUpdateHeroSkillMsgResponse(new Pb.GS2CUpdateHeroSkillMsg { HeroID = 101, Exercise = new Pb.ExerciseInfoMsg { ID = 301, TypeID = 30001, Lev = 1, Layer = 1, Ceng = 1, HeroID = 101 } }.ToByteArray());
        var ui = GameMainManager.instance.uiManager;
        ui.OpenWindow(UISettings.UIViewID.UIPetView);
        Assert.True(EngineHost.RunUntil(() => ui.WindowIsOpen(UISettings.UIViewID.UIPetView)));
        EngineHost.Run(0.1f);
        Assert.Equal("", EngineHost.Command("call UIPetViewCtr.OnClickLvUpBtn")); // the hero is level 1 too
        Assert.True(EngineHost.RunUntil(() => EngineHost.Dump().Contains("\"内功等级不能大于角色等级\"")));

        // The server's answers: 吐纳术 to slot 2 (20073 -> 20074), Qi added (20071 -> 20072), a level (20067 -> 20068), a layer (20069 -> 20070).
        net.GS2CExerciseReplaceRetMsgResponse(new Pb.GS2CExerciseReplaceRetMsg { HeroID = 101, ExerciseID = 301, Pos = 2 }.ToByteArray());
        net.GS2CUpdateExerciseQiHaiMsgResponse(new Pb.GS2CUpdateExerciseQiHaiMsg { HeroID = 101, ExerciseID = 301, QiHai = 100 }.ToByteArray());
        net.GS2CExerciseUpLevRetMsgResponse(new Pb.GS2CExerciseUpLevRetMsg { HeroID = 101, ExerciseID = 301, Lev = 2 }.ToByteArray());
        net.GS2CExerciseUpLayerRetMsgResponse(new Pb.GS2CExerciseUpLayerRetMsg { HeroID = 101, ExerciseID = 301, Layer = 1, Ceng = 2 }.ToByteArray());
        EngineHost.Run(0.1f);
        string screen = EngineHost.Dump();
        Assert.Contains("2\n        equipedCells1 <ItemCell>\n          _BGImg\n          _iconImg\n          _text \"\"\n          _nameText \"吐纳术\"", screen);
        Assert.Contains("qiHaiLabel \"10/100\"", screen);
        Assert.Contains("lvLabel \"等级：2\"", screen);
        Assert.Contains("LayerNameLabel \"<内功特效>  人阶：2重\"", screen);
        Assert.Equal("", EngineHost.Command("toggle UIPetView/tabs/lvUpTab")); // the level-up tab: its panel for the base one
        screen = EngineHost.Dump();
        // The level-up panel lists the condition for the next level in red while the hero is still
        // at level 1.
        Assert.Contains("LvUpLimitLabel \"<升级条件><color=#ff0000>主角等级达到3级</color>\"", screen);
        Assert.DoesNotContain("qiHaiLabel", screen);
    }
}
