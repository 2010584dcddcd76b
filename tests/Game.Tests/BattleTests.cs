using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using ET;
using Google.Protobuf;

/// <summary>The engine stand-in's state is shared, and a played battle is long: the "engine" tests run alone, after the others.</summary>
[CollectionDefinition("engine", DisableParallelization = true)]
public class EngineCollection { }

[Collection("engine")]
public class BattleTests
{
    const int StunBuffID = 4000002; // Buffs row: BuffTag 100 (Dizziness), TriggerTag 2, Duration 2000

    static BattleTests()
    {
        TestGame.LoadConfig();
    }

    // As the story's EnterBattleCommand builds it: one fighter a side, from the Actors rows.
    static BattleBaseData Data(bool quick)
    {
        var config = GameMainManager.instance.config;
        var data = new BattleBaseData { BattleType = BattleType.Contest, QuickMode = quick };
        data.FriendsList.Add(new BattleHeroData(Game.Data.HeroData.Create(1, config.GetActorsByID(1001))));
        data.EnemyList.Add(new BattleHeroData(Game.Data.HeroData.Create(2, config.GetActorsByID(2001))));
        return data;
    }

    // GoToBattle sets the data and mode; the GS2CStartBattleMsg handler then runs the battle from the server's seed.
    static List<string> Run(bool quick, int seed)
    {
        var bm = BattleManager.instance;
        bm.SetOriginData(Data(quick));
        bm.SetBattleMode(quick);
        bm.BattleRun(bm.OriginBattleBaseData, 1, 0, seed);
        var frames = BattleRenderFrameManager.GetInstance().BattleFrameQueue().Select(f => f.FrameType + " " + f).ToList();
        BattleRenderFrameManager.GetInstance().BattleProcessEnd();
        frames.Add(bm.WinWave + " waves won in " + bm.TotalBattleTime + " ms");
        return frames;
    }

    [Fact]
    public void ABattleFromConfigRowsEndsWithAWinnerAndRepeatsFromItsSeed()
    {
        EngineHost.Reset();
        Run(true, 7);
        Assert.True(BattleManager.instance.TotalBattleTime < 180000, "one side falls before time runs out");

        var scene = new GameObject("Battle").AddComponent<BattleScene>();
        var first = Run(false, 7);
        Assert.Contains(first, f => f.StartsWith("EntityDead"));
        // The last fall ends the battle; clearing the fighters' buffs then records their empty buff lists, which the
        // playback never reaches (it stops at BattleEnd).
        int end = first.FindIndex(f => f.StartsWith("BattleEnd"));
        Assert.StartsWith("EntityDead", first[end - 1]);
        Assert.All(first.Skip(end + 1).SkipLast(1), f => Assert.StartsWith("UpdateBuff", f));
        scene.gameObject.SetActive(true); // as PlayBattle shows it after each run; BattleManager finds only an active scene
        Assert.Equal(first, Run(false, 7));

        // A hero whose first gest stands on its second layer (the Gest rows hold one layer passive) fights as well.
        var data = Data(true);
        data.FriendsList[0].GestList[0] = new Gest(1, 10000, 1, 2, 1);
        BattleManager.instance.SetOriginData(data);
        BattleManager.instance.BattleRun(data, 1, 0, 7);
        BattleRenderFrameManager.GetInstance().BattleProcessEnd();
        Assert.True(BattleManager.instance.TotalBattleTime < 180000, "one side falls before time runs out");
    }

    [Fact]
    public void AStunnedFighterNeitherActsNorCountsDownUntilTheStunEnds()
    {
        EngineHost.Reset();
        var e = new BattleEntity(Data(true).FriendsList[0], BattleEntityType.Self);
        e.ExtraSys.BattleProcessPrepare();
        e.GestSys.BattleProcessPrepare();
        e.BuffSys.BattleProcessPrepare();
        e.GSSys.BattleProcessPrepare();
        e.BuffSys.AddBuff(e, StunBuffID);

        RuntimeSkill skill = e.GestSys.CurSkill();
        int cd = skill.Tempcd;
        Assert.False(BattleManager.instance.TryUseSkill(e, skill));
        e.GestSys.UpdateCD(500);
        Assert.Equal(cd, skill.Tempcd);

        e.BuffSys.UpdateCD(2000);
        Assert.False(BattleManager.CheckEntityDizziness(e));
        Assert.True(BattleManager.instance.TryUseSkill(e, skill));
        e.GestSys.UpdateCD(500);
        Assert.Equal(cd - 500, skill.Tempcd);
    }

    // A Buffs row that answers its holder's move (ZhaoShiTriggerBuff: move tag, target 2 = the other side, buff) stuns the holder's opponent.
    [Fact]
    public void AMoveTriggeredBuffStunsTheHoldersOpponent()
    {
        EngineHost.Reset();
        var bm = BattleManager.instance;
        bm.SetOriginData(Data(true));
        bm.SetBattleMode(true);
        BattleRenderFrameManager.GetInstance().InitMode(true);
        BattleRecordManager.GetInstance().InitRecord();
        typeof(BattleManager).GetMethod("initBattle", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(bm, new object[] { bm.OriginBattleBaseData, 1, 0, 7 });
        BattleEntity self = bm.QueryOppEntity(BattleEntityType.Opp)[0], opp = bm.QueryOppEntity(BattleEntityType.Self)[0];
        RuntimeSkill skill = self.GestSys.CurSkill();
        var row = new cfg.BuffsDefine { ID = 4000099, BuffTag = (int)BuffTag.ZhaoShiTriggerBuff, Duration = 10000, Args = { (int)skill.SK.ZhaoshiTag, (int)TarType.Oppsite, StunBuffID } };
        var byID = (Dictionary<int, cfg.BuffsDefine>)typeof(cfg.DataConfig).GetField("_BuffsByID", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(GameMainManager.instance.config);
        byID[row.ID] = row;
        try
        {
            self.BuffSys.AddBuff(self, row.ID);
            bm.UseSkill(self, skill);
            Assert.True(BattleManager.CheckEntityDizziness(opp));
            Assert.False(BattleManager.CheckEntityDizziness(self));
        }
        finally
        {
            self.BuffSys.BattleProcessEnd();
            opp.BuffSys.BattleProcessEnd();
            byID.Remove(row.ID);
        }
    }

    // The Battle scene as a prefab text: both panels' skill and exercise slots; each HudSlider sits on a Slider with a "num" label;
    // the monster's effect layer fades (CanvasGroup).
    static readonly string Prefab = "root BattleScene\nmonsterPanel/EffCompt CanvasGroup\nchild TimeBar/BattleTime Text\n" + string.Concat(new[] { "heroPanel", "monsterPanel" }.Select(p =>
        p + "/SkillItems 6\n" + p + "/ExItems 4\n" + string.Concat(new[] { "QXSld1", "QXSld2", "HDSld", "ZQSld" }.Select(s =>
            "child " + p + "/" + s + "/num Text\n" + p + "/" + s + " Slider\n"))));

    // The scene as the host holds it: the prefab, the HUD's pools (set on the pool component in the editor) and the art it loads.
    static void BattleSceneContent()
    {
        var prefab = EngineHost.ReadPrefab("BattleScene", Prefab);
        prefab.GetComponent<BattleScene>().hudController.poolInfo = new[] { "dmg_normal_text DmgNormalText", "dmg_jump_text DmgJumpText", "buffTip_hud BuffTipItem", "statusTip_hud StatusTipItem" }
            .Select(l => l.Split(' ')).Select(l => new LanlaFen.Utils.PoolInfo { poolName = l[0], poolSize = 2, prefab = EngineHost.ReadPrefab(l[0], "root " + l[1]) }).ToArray();
        UnityEngine.Object.Instantiate(prefab).name = "BattleScene";
        foreach (var art in new[] { "sprites/roles/hero_1", "sprites/roles/enemy_1", "sprites/battle/bg_battle_zhulin", "spriteatlas/icon_skills", "spriteatlas/battle_damagefont", "prefabs/effects/eff_dead" })
        {
            string file = Path.Combine(FilePathTools.localRootPath, art);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, art.Contains("effects") ? "root BattleEffect" : ""); // a bundle of one asset: a prefab, or a placeholder
        }
    }

    [Fact]
    public void TheBattleSceneShowsTheRecordedFramesAndSendsTheResult()
    {
        EngineHost.Reset();
        EngineHost.Scenes["Loading"] = () => { };
        EngineHost.Scenes["Battle"] = BattleSceneContent;
        var thrown = new List<string>();
        bool sent = false;
        Application.LogCallback onLog = (text, trace, type) =>
        {
            if (type == LogType.Exception) thrown.Add(text);
            sent |= text.Contains("send msg:C2GSVerifyBattleMsg_ID");
        };
        Application.logMessageReceived += onLog;
        try
        {
            var bm = BattleManager.instance;
            bm.SetOriginData(Data(false));
            bm.SetBattleMode(false);
            NetReceiveMgr.getInstance().GS2CStartBattleMsgResponse(new Pb.GS2CStartBattleMsg { BattleID = 1, RandSeed = 7 }.ToByteArray());

            // The first blow as simulated: 13 damage to the bandit, on his bar, in the log and as a number over him.
            Assert.True(EngineHost.RunUntil(() => EngineHost.Dump().Contains("\"387/400\""), 10f, 0.1f));
            string screen = EngineHost.Dump();
            Assert.Contains("受到<color=#FF0000>13</color>伤害", screen);
            Assert.True(EngineHost.RunUntil(() => EngineHost.Dump().Contains("\"-13\""), 1f, 0.1f));

            // The fall plays its effect (the bandit's panel fades out), then BattleEnd sends the result (20064); with no connection the send just fails.
            int endTick = BattleRenderFrameManager.GetInstance().BattleFrameQueue().Last().FrameTick;
            var bandit = EngineHost.FindPath("BattleScene/monsterPanel/EffCompt").GetComponent<CanvasGroup>();
            float banditAtTheEnd = -1;
            Assert.True(EngineHost.RunUntil(() => { if (sent) banditAtTheEnd = bandit.alpha; return sent; }, 60f, 0.1f));
            Assert.Equal(0f, banditAtTheEnd);
            // Frames due on the same tick all play on it, so the end comes a tick (10 ms, the fall's pause) after the last frame's time, not later.
            var playTime = typeof(BattleScene).GetField("tempCD", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            Assert.InRange((int)playTime.GetValue(UnityEngine.Object.FindObjectOfType<BattleScene>()) - endTick, 0, 10);
            Assert.Equal(1, bm.WinWave);
            Assert.Empty(thrown);
        }
        finally
        {
            Application.logMessageReceived -= onLog;
            BattleRenderFrameManager.GetInstance().BattleProcessEnd();
        }
    }
}

[Collection("engine")]
public class BattleJobTests
{
    // A duel (切磋) from the NPC screen: the NPC's Actors row is the enemy, the player's hero the friend, and start is sent.
    // Checked mistake: a verify the server does not know (no started battle) comes back as 2301 with its tip.
    [Fact]
    public void ADuelFromTheNpcScreenSendsStartAndAnUnknownVerifyShowsItsTip()
    {
        EngineHost.Reset();
        var config = TestGame.LoadConfig();
        string path = FilePathTools.GetUIPath("UIZonesNpcView");
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.Copy(Path.Combine(AppContext.BaseDirectory, "assets/prefabs/ui/uizonesnpcview"), path, true);
        LocalDatasManager.Account = new AccountData { account = "tester", password = "secret" };
        var net = NetReceiveMgr.getInstance();
        net.GS2CPlayerInfoMsg(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester" }.ToByteArray());
        GameMainManager.instance.userData.AddHero(Game.Data.HeroData.Create(1, config.GetActorsByID(1001)));
        string sent = null;
        Application.LogCallback onLog = (text, trace, type) => { if (text.Contains("send msg : C2GSStartBattleMsg")) sent = text; };
        Application.logMessageReceived += onLog;
        try
        {
            GameMainManager.instance.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UIZonesNpcView, false, null, config.ZonesNpc.Find(n => n.ID == 1010101));
            EngineHost.Run(0.1f);
            Assert.Contains("NameText \"切磋\"", EngineHost.Dump());
            EngineHost.Command("call UIZonesNpcViewCtr.OnCliclSelectBtn UIZonesNpcView/ItemPool/Facility_QieCuo");
            Assert.Contains("\"BattleType\": 2, \"NpcID\": 1010101", sent);
            var data = BattleManager.instance.OriginBattleBaseData;
            Assert.Equal("山贼", data.EnemyList[0].Name);
            Assert.Equal("bg_battle_zhulin", data.BackGroundName);
        }
        finally { Application.logMessageReceived -= onLog; }

        NetErrorEvent got = null;
        pellanix.events.EventDispatcher.instance.AddEventListener<NetErrorEvent>(EventEnum.NET_ERROR, e => got = e);
        net.GS2CVeritifyBattleRetMsgResponse(new Pb.GS2CVeritifyBattleRetMsg { BattleID = 99, ErrorCode = 2301 }.ToByteArray());
        EngineHost.Frame();
        Assert.Equal("关卡流程错误", got.ErrorStr);
    }

    // Tower: the first floor cleared in quick mode (start 20062 -> 20063, verify 20064 -> 20065 with push 20161 before it): the
    // result shows the win and the floor's reward amounts, and Back leaves the tower showing floor 2 with the HP left.
    // Checked mistake: with no HP left a floor is refused with the view's own tip.
    [Fact]
    public void TowerQuickClearShowsTheWinWithItsRewardsAndBackLeavesTheTowerOnTheNextFloor()
    {
        var net = TestGame.LoggedIn(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester" }, new[] { "uitowerview", "uibattleresultview", "uitipsview" }.Select(v => "prefabs/ui/" + v).Concat(new[] { "icon_heads", "icon_items", "icon_skills" }.Select(a => "spriteatlas/" + a)).ToArray());
        GameMainManager.instance.Init(new GameObject("mono").AddComponent<Tips>());
        net.GS2CHeroListMsg(new Pb.GS2CHeroListMsg { HeroList = { new Pb.HeroInfoMsg { ID = 101, TypeID = 1, Lev = 1, Sex = 1, LiDao = 10, NeiJin = 10, GenGu = 10, ShenFa = 10, GestList = { new Pb.GestInfo { ID = 102, TypeID = 10000, GestLv = 1, GestLayer = 1, Pos = 1, HeroID = 101 } } } } }.ToByteArray());
        net.GS2CTowerInfoMsgResponse(new Pb.GS2CTowerInfoMsg { MaxPassedFloor = 10, RemainQiXue = 10000, RemainZhenQi = 10000 }.ToByteArray());
        GameMainManager.instance.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UITowerView);
        EngineHost.Run(0.5f);
        Assert.Contains("jumpBtnText \"挑战10层\"", EngineHost.Dump());
        // The floor's fight as the tower's skill screen starts it (quick mode): the floor's bandit against the hero at the tower's HP.
        var config = GameMainManager.instance.config;
        var data = new BattleBaseData { BattleType = BattleType.ClimbTowner, Floor = 1, QuickMode = true };
        data.FriendsList.Add(new BattleHeroData(GameMainManager.instance.userData.defaultHero) { CurrHp = 10000, CurrMp = 10000 });
        data.EnemyList.Add(new BattleHeroData(Game.Data.HeroData.Create(config.GetActorsByID(config.GetTowerByID(1).ActorID1))));
        GameMainManager.instance.GoToBattle(data);

        net.GS2CStartBattleMsgResponse(new Pb.GS2CStartBattleMsg { BattleID = 1, RandSeed = 7 }.ToByteArray());
        net.GS2CTowerChallengeMgResponse(new Pb.GS2CTowerChallengeMg { MaxPassedFloor = 10, CurFloor = 1, RemainQiXue = 7500, RemainZhenQi = 10000 }.ToByteArray());
        net.GS2CVeritifyBattleRetMsgResponse(new Pb.GS2CVeritifyBattleRetMsg { BattleID = 1, AtkerWin = true }.ToByteArray());
        EngineHost.Run(2f);
        var result = UnityEngine.Object.FindObjectOfType<UIBattleResultView>();
        Assert.Same(result.Icons[1], result.WinIcon.sprite);
        string screen = EngineHost.Dump();
        Assert.Contains("YinYuan \"200\"", screen);
        Assert.Contains("Exp \"30\"", screen);

        EngineHost.Command("click ReturnBtn");
        EngineHost.Run(1f);
        screen = EngineHost.Dump();
        Assert.DoesNotContain("UIBattleResultView", screen);
        Assert.Contains("text \"第2层\"\n        tipsText \"可挑战\"", screen);
        Assert.Contains("<b>75%</b>", screen);

        net.GS2CTowerChallengeMgResponse(new Pb.GS2CTowerChallengeMg { MaxPassedFloor = 10, CurFloor = 1 }.ToByteArray());
        EngineHost.Command("click UITowerView/pool/target3/btn");
        Assert.True(EngineHost.RunUntil(() => EngineHost.Dump().Contains("\"气血不足\"")));

        // A lost fight shows the loss's four advice buttons.
        GameMainManager.instance.GoToBattle(data);
        net.GS2CStartBattleMsgResponse(new Pb.GS2CStartBattleMsg { BattleID = 2, RandSeed = 7 }.ToByteArray());
        net.GS2CVeritifyBattleRetMsgResponse(new Pb.GS2CVeritifyBattleRetMsg { BattleID = 2, AtkerWin = false }.ToByteArray());
        EngineHost.Run(2f);
        Assert.Contains("LosePanel\n", EngineHost.Dump());
    }

    // Arena: info (20130) and the ranks above (20128) fill the screen; a challenge's reply (20137) starts the battle with the
    // rank's robot (ArenaRobot row). Checked mistake: with no challenges left the model refuses with its tip.
    [Fact]
    public void ArenaShowsTheRankAndTargetsAndAChallengeStartsTheRobotsBattle()
    {
        var net = TestGame.LoggedIn(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester" }, "prefabs/ui/uiarenaview", "prefabs/ui/uiarenarankingview", "prefabs/ui/uitipsview", "spriteatlas/icon_heads");
        GameMainManager.instance.Init(new GameObject("mono").AddComponent<Tips>());
        net.GS2CHeroListMsg(new Pb.GS2CHeroListMsg { HeroList = { new Pb.HeroInfoMsg { ID = 101, TypeID = 1, Lev = 1, Sex = 1 } } }.ToByteArray());
        var ui = GameMainManager.instance.uiManager;
        ui.OpenWindow(pellanix.ui.UISettings.UIViewID.UIArenaView);
        EngineHost.Run(1f); // the view listens once shown
        net.GS2CReqArenaInfoRetMsgResponse(new Pb.GS2CReqArenaInfoRetMsg { Rank = 25, RemainChallengeCount = 1 }.ToByteArray());
        net.GS2CArenaRankInfoMsgResponse(new Pb.GS2CArenaRankInfoMsg { PlayerInfoList = { new Pb.ArenaPlayerInfoMsg { Rank = 22, Name = "山贼", Lev = 1 }, new Pb.ArenaPlayerInfoMsg { Rank = 25, Name = "tester", Lev = 1 } } }.ToByteArray());
        EngineHost.Run(0.1f);
        string screen = EngineHost.Dump();
        Assert.Contains("myRankText \"25\"", screen);
        Assert.Contains("countText \"剩余挑战次数：1\"", screen);
        Assert.Contains("nameText \"山贼\"\n      rankText \"22\"", screen);
        Assert.DoesNotContain("rankText \"25\"", screen);

        net.GS2CReqArenaChallengeMsgResponse(new Pb.GS2CReqArenaChallengeMsg { TargetRank = 22, ChallengeID = 5 }.ToByteArray());
        var data = BattleManager.instance.OriginBattleBaseData;
        Assert.Equal(BattleType.Arena, data.BattleType);
        Assert.Equal(5, data.ArenaID);
        Assert.Equal("山贼", data.EnemyList[0].Name);

        net.GS2CReqArenaInfoRetMsgResponse(new Pb.GS2CReqArenaInfoRetMsg { Rank = 25 }.ToByteArray());
        EngineHost.Command("call UIArenaViewCtr.OnClickAttackBtn targets0");
        Assert.True(EngineHost.RunUntil(() => EngineHost.Dump().Contains("\"今日擂台挑战次数用尽\"")));

        // The ranking list (20128, the top 100): the first three ranks show their badge, the rows below them are listed.
        EngineHost.Command("call UIArenaViewCtr.OnClickArenaRankBtn");
        EngineHost.Run(1f);
        net.GS2CArenaRankInfoMsgResponse(new Pb.GS2CArenaRankInfoMsg { PlayerInfoList = { Enumerable.Range(1, 100).Select(r => new Pb.ArenaPlayerInfoMsg { Rank = r, Name = "排名" + r, Lev = r }) } }.ToByteArray());
        EngineHost.Run(0.1f);
        Assert.Matches("nameText \"排名2\"\n *lvText \"2级\"", EngineHost.Dump());
    }

    // Public pit: pit info (20227) shows the occupant on his pit; the attack's reply (20229) starts the battle against his hero;
    // the win's push (20220) puts the player on the pit. Checked mistake: once on a pit, another attack is refused with its tip.
    [Fact]
    public void PublicPitShowsTheOccupantAndAnAttackStartsTheBattleAgainstHisHero()
    {
        var net = TestGame.LoggedIn(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester" }, "prefabs/ui/uipublicpitview", "prefabs/ui/uitipsview", "spriteatlas/icon_heads", "spriteatlas/icon_mapicons");
        GameMainManager.instance.Init(new GameObject("mono").AddComponent<Tips>());
        net.GS2CHeroListMsg(new Pb.GS2CHeroListMsg { HeroList = { new Pb.HeroInfoMsg { ID = 101, TypeID = 1, Lev = 1, Sex = 1 } } }.ToByteArray());
        GameMainManager.instance.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UIPublicPitView);
        EngineHost.Run(1f);
        net.GS2CReqPitInfoRetMsgResponse(new Pb.GS2CReqPitInfoRetMsg { InfoList = { new Pb.PitInfoMsg { PitID = 2, Lev = 40, PlayerName = "铁匠", HeadIcon = "hero_1" } } }.ToByteArray());
        EngineHost.Run(0.1f);
        Assert.Contains("pitNameText \"深矿洞\"\n        playerNameText \"铁匠\"", EngineHost.Dump());

        net.GS2CPKPitHeroRetMsgResponse(new Pb.GS2CPKPitHeroRetMsg { PitID = 2, Info = new Pb.HeroInfoMsg { ID = 901, TypeID = 1, Lev = 40, Name = "铁匠" } }.ToByteArray());
        var data = BattleManager.instance.OriginBattleBaseData;
        Assert.Equal(BattleType.PublicPit, data.BattleType);
        Assert.Equal(2, data.PitID);
        Assert.Equal("铁匠", data.EnemyList[0].Name);

        net.GS2CPublicPitMsgResponse(new Pb.GS2CPublicPitMsg { PitID = 2, StartTime = 1 }.ToByteArray());
        Assert.Equal("tester", GameMainManager.instance.gameInfo.PublicPitInfo.GetPitData(2).Player.Name);
        GameMainManager.instance.GameModel.AttackPitPlayer(1);
        Assert.True(EngineHost.RunUntil(() => EngineHost.Dump().Contains("\"挂机尚未结束\"")));
    }

    // Contest: the screen lists the config's contest (the manual its pieces make, the tokens held); choosing it shows the gest
    // and the pieces a win or a loss gives; the plate won round by round sends finish (20211); the reply (20212, with the items and
    // 20210 pushed before it) shows the new pieces and tokens. Checked mistake: with no token left the target screen shows its tip.
    [Fact]
    public void ContestWonOnThePlateSendsFinishAndTheScreenShowsThePiecesWon()
    {
        var net = TestGame.LoggedIn(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester" }, new[] { "uicontestview", "uicontesttargetview", "uicontestbattleview", "uitipsview" }.Select(v => "prefabs/ui/" + v).Concat(new[] { "spriteatlas/icon_skills", "sprites/roles/hero_1", "sprites/roles/enemy_1" }).ToArray());
        GameMainManager.instance.Init(new GameObject("mono").AddComponent<Tips>());
        net.GS2CHeroListMsg(new Pb.GS2CHeroListMsg { HeroList = { new Pb.HeroInfoMsg { ID = 101, TypeID = 1, Lev = 1, Sex = 1 } } }.ToByteArray());
        net.GS2CItemPackageMsg(new Pb.GS2CItemPackageMsg { ItemList = { new Pb.ItemInfoMsg { ID = 170, TypeID = 170001, Count = 1 } } }.ToByteArray());
        GameMainManager.instance.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UIContestView);
        EngineHost.Run(0.5f);
        Assert.Contains("curCountText \"拥有：0\"\n        nameText \"<color=#47E55A>狂风刀法秘籍</color>\"\n    lpCountText \"1\"", EngineHost.Dump());
        EngineHost.Command("call UIContestViewCtr.OnClickItem UIContestView/pool/target0");
        EngineHost.Run(0.5f);
        Assert.Contains("winRewardCountText \"3\"\n    lostRewardCountText \"1\"", EngineHost.Dump());

        string sent = null;
        Application.LogCallback onLog = (text, trace, type) => { if (text.Contains("send msg:C2GSFinishContestMsg")) sent = text; };
        Application.logMessageReceived += onLog;
        try
        {
            EngineHost.Command("call UIContestTargetViewCtr.OnClickContestBtn");
            EngineHost.Run(1f);
            var plate = UnityEngine.Object.FindObjectOfType<UIContestRotatePlate>();
            var ready = plate.GetComponent<CanvasGroup>();
            for (int round = 0; round < 3; round++) // each round the ball just before the enemy's wins
            {
                Assert.True(EngineHost.RunUntil(() => ready.blocksRaycasts));
                if (round == 1) { EngineHost.Run(1.5f); Assert.True(ready.blocksRaycasts); } // 1.5 s of its 5 s: the first round's countdown ends nothing
                plate.OnClick((Array.IndexOf(plate.ballSprites, plate.ball.sprite) + 3) % 4);
            }
            Assert.True(EngineHost.RunUntil(() => sent != null));
            Assert.Contains("\"ContestID\": 170001, \"IsPlayerWin\": true", sent);
        }
        finally { Application.logMessageReceived -= onLog; }
        net.GS2CDelItemMsg(new Pb.GS2CDelItemMsg { ItemID = 170, Count = 1 }.ToByteArray());
        net.GS2CAddItemMsg(new Pb.GS2CAddItemMsg { Info = { new Pb.ItemInfoMsg { ID = 171, TypeID = 170002, Count = 3 } } }.ToByteArray());
        net.GS2CUpdateContestCountMsgResponse(new Pb.GS2CUpdateContestCountMsg().ToByteArray());
        net.GS2CFinishContestRetMsgResponse(new Pb.GS2CFinishContestRetMsg { ContestID = 170001, IsPlayerWin = true }.ToByteArray());
        EngineHost.Run(3f);
        string screen = EngineHost.Dump();
        Assert.DoesNotContain("UIContestBattleView", screen);
        Assert.Contains("curCountText \"拥有：3\"", screen);
        Assert.Contains("lpCountText \"0\"", screen);

        EngineHost.Command("call UIContestViewCtr.OnClickItem UIContestView/pool/target0");
        EngineHost.Run(0.5f);
        EngineHost.Command("call UIContestTargetViewCtr.OnClickContestBtn");
        Assert.True(EngineHost.RunUntil(() => EngineHost.Dump().Contains("\"比武令不足\"")));
    }

    // The test screens: a dialog found by its id shows its text (an id that is no number says so); an actor picked as
    // the enemy shows its attributes and is the one the player's hero fights.
    [Fact]
    public void TestScreensFindADialogByItsIdAndFightThePickedActor()
    {
        var net = TestGame.LoggedIn(new Pb.GS2CPlayerInfoMsg { ID = 7, Name = "tester" }, "prefabs/ui/uitestdialogview", "prefabs/ui/uitestbattleview");
        net.GS2CHeroListMsg(new Pb.GS2CHeroListMsg { HeroList = { new Pb.HeroInfoMsg { ID = 101, TypeID = 1, Lev = 1, Sex = 1 } } }.ToByteArray());
        var ui = GameMainManager.instance.uiManager;
        ui.OpenWindow(pellanix.ui.UISettings.UIViewID.UITestDialogView);
        EngineHost.Run(0.5f);
        EngineHost.Command("type input 10x");
        EngineHost.Command("call UITestDialogViewCtr.OnClickSearchBtn");
        Assert.Contains("desTest \"id错误\"", EngineHost.Dump());
        EngineHost.Command("type input 101");
        EngineHost.Command("call UITestDialogViewCtr.OnClickSearchBtn");
        Assert.Contains("desTest \"王掌柜: 客官，最近镇口不太平。", EngineHost.Dump());

        ui.OpenWindow(pellanix.ui.UISettings.UIViewID.UITestBattleView);
        EngineHost.Run(0.5f);
        var actor = GameMainManager.instance.config.Actors[1]; // the list's entry 2: entry 0 is the player's hero
        EngineHost.Command("call UITestBattleViewCtr.OnEnemyValueChangeHandle 2");
        Assert.NotEqual(EngineHost.FindPath("UITestBattleView/friendText").GetComponent<UnityEngine.UI.Text>().text,
            EngineHost.FindPath("UITestBattleView/enemyText").GetComponent<UnityEngine.UI.Text>().text);
        EngineHost.Command("call UITestBattleViewCtr.OnClickGoToBattle");
        Assert.Equal(actor.Name, BattleManager.instance.OriginBattleBaseData.EnemyList[0].Name);
    }
}
