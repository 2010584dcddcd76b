// Compiled once BattleManager is in the build (remove the #if then).
#if BATTLE_IN_BUILD
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
    const int StunBuffID = 4000002; // Buffs row: BuffTag 100 (Dizziness), TriggerTag 2, Duration 2000

    static BattleTests()
    {
        var reader = new tabtoy.DataReader(new MemoryStream(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "DataConfig.bytes"))));
        Assert.True(reader.ReadHeader());
        var config = new cfg.DataConfig();
        cfg.DataConfig.Deserialize(config, reader);
        typeof(cfg.DataConfig).Assembly.GetType("cfg.DataConfigInst").GetField("Cfg").SetValue(null, config);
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
        Run(true, 7);
        Assert.True(BattleManager.instance.TotalBattleTime < 180000, "one side falls before time runs out");

        if (UnityEngine.Object.FindObjectOfType<BattleScene>() == null) new GameObject("Battle").AddComponent<BattleScene>();
        var first = Run(false, 7);
        Assert.Contains(first, f => f.StartsWith("EntityDead"));
        Assert.StartsWith("BattleEnd", first[first.Count - 2]);
        Assert.Equal(first, Run(false, 7));
    }

    [Fact]
    public void AStunnedFighterNeitherActsNorCountsDownUntilTheStunEnds()
    {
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
}
#endif
