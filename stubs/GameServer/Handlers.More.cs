// Stand-in for the game's servers: more of the game server's request handlers (talent, tower, arena, wanted,
// contest, adventure, public pit); see GameSession.
using System;
using System.Linq;
using Pb;

namespace GameServer
{
    public partial class GameSession
    {
        static void RegisterMore()
        {
            // ------------------------------------------------------------ talent
            On<C2GSActiveTalentPointMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CActiveTalentPointRetMsg>(m);
                var points = s.player.Get<GS2CTalentPointMsg>().PointList;
                if (points.Any(x => x.PointID == m.PointID)) r.ErrorCode = 509;
                else if ((r.ErrorCode = s.PayTalentPoint(m.PointID)) == 0)
                {
                    var p = new TalentPointMsg { PointID = m.PointID, Lev = 1 };
                    points.Add(p);
                    s.Send(new GS2CTalentPointMsg { PointList = { p } });
                }
                s.Send(r);
            });
            On<C2GSUplevTalentPointMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CUplevTalentPointRetMsg>(m);
                var p = s.TalentPointBelow(m.PointID); // the request names the next level's row
                if (p == null) r.ErrorCode = NotExist;
                else if ((r.ErrorCode = s.PayTalentPoint(m.PointID)) == 0) { p.PointID = m.PointID; p.Lev++; s.Send(new GS2CTalentPointMsg { PointList = { p } }); }
                s.Send(r);
            });
            On<C2GSForgetTalentPointMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CForgetTalentPointRetMsg>(m);
                var points = s.player.Get<GS2CTalentPointMsg>().PointList;
                var tree = points.Where(x => Config.Int(Config.Row("TalentPoint", x.PointID), "TalentID") == m.TalentID).ToList();
                var cost = tree.Select(x => Config.Row("TalentPoint", x.PointID)).GroupBy(x => Config.Int(x, "ResetItem")).Where(g => g.Key != 0).ToDictionary(g => g.Key, g => g.Sum(x => Config.Int(x, "ResetItemCount")));
                if (tree.Count == 0) r.ErrorCode = NotExist;
                else if (cost.Any(c => s.player.Items.Where(x => x.TypeID == c.Key).Sum(x => x.Count) < c.Value)) r.ErrorCode = ItemNotEnough;
                else
                {
                    foreach (var c in cost) s.TakeItemType(c.Key, c.Value);
                    foreach (var p in tree) points.Remove(p);
                }
                s.Send(r);
            });

            // ------------------------------------------------------------ tower
            On<C2GSAcquireTowerBreakRewardMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CAcquireTowerBreakRewardMsg>(m);
                var tower = s.player.Get<GS2CTowerInfoMsg>();
                var row = Config.Row("TowerBreakReward", m.BreakRewardID);
                if (Config.Int(row, "Floor") > tower.MaxPassedFloor) r.ErrorCode = 509;
                else if (tower.AcquiredBreakRewardIDList.Contains(m.BreakRewardID)) r.ErrorCode = 2362; // 已经完成事件 (RewardTaken's text is the arena's rank reward)
                else { tower.AcquiredBreakRewardIDList.Add(m.BreakRewardID); s.GiveReward(Config.Int(row, "Reward")); }
                s.Send(r);
            });
            On<C2GSDirectEnterTowerFloorMsg>((s, m) =>
            {
                var tower = s.player.Get<GS2CTowerInfoMsg>();
                int floor = tower.MaxPassedFloor - tower.MaxPassedFloor % 10; // the highest tenth floor passed, fought again
                if (floor <= tower.CurFloor) { s.Send(new GS2CDirectEnterTowerFloorRetMsg { ErrorCode = 509 }); return; }
                tower.CurFloor = floor - 1;
                s.Send(new GS2CDirectEnterTowerFloorRetMsg { CurFloor = floor });
            });

            // ------------------------------------------------------------ arena
            On<C2GSReqArenaInfoMsg>((s, m) => s.Send(s.player.Get<GS2CReqArenaInfoRetMsg>()));
            On<C2GSReqArenaRankInfoMsg>((s, m) =>
            {
                var r = new GS2CArenaRankInfoMsg();
                var info = s.player.Get<GS2CReqArenaInfoRetMsg>();
                foreach (var p in s.world.Players)
                {
                    var a = p.Get<GS2CReqArenaInfoRetMsg>();
                    if (a.Rank > 0 && a.Rank > m.StartRank - m.Count && a.Rank <= m.StartRank) // the Count ranks up to StartRank: those a rank may challenge (0: none held)
                        r.PlayerInfoList.Add(new ArenaPlayerInfoMsg { Rank = a.Rank, Name = p.Info.Name, Lev = p.Heroes.FirstOrDefault()?.Lev ?? 1, Head = p.Info.Head });
                }
                s.AddArenaRobots(r.PlayerInfoList, m.StartRank, m.Count);
                s.Send(r);
            });
            On<C2GSSetSkillGroupMsg>((s, m) =>
            {
                // The client's SkillSettingGroupType: 1 arena, 2 public pit (kept as its last answer, shown with the pit), 3 tower.
                var list = m.GroupType == 3 ? s.player.Get<GS2CTowerInfoMsg>().SkillList : m.GroupType == 2 ? s.player.Get<GS2CSetSkillGroupRetMsg>().InfoList : s.player.Get<GS2CReqArenaInfoRetMsg>().SkillList;
                list.Clear();
                list.Add(m.InfoList);
                s.Send(Protocol.Echo<GS2CSetSkillGroupRetMsg>(m));
            });
            On<C2GSReqArenaChallengeMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CReqArenaChallengeMsg>(m);
                var target = s.world.Players.FirstOrDefault(p => p != s.player && p.Get<GS2CReqArenaInfoRetMsg>().Rank == m.TargetRank);
                var info = s.player.Get<GS2CReqArenaInfoRetMsg>();
                if (info.RemainChallengeCount <= 0) r.ErrorCode = NotEnough;
                else if (target == null && Config.Row("ArenaRobot", m.TargetRank) == null) r.ErrorCode = 2371;
                else
                {
                    info.RemainChallengeCount--;
                    r.ChallengeID = s.world.NewId();
                    if (target != null) r.TargetHeroInfo = target.Heroes.First().Clone(); // none: the client fights the rank's robot
                    s.arenaChallenges[r.ChallengeID] = m.TargetRank;
                }
                s.Send(r);
            });
            On<C2GSAcquireArenaDailyRewardMsg>((s, m) =>
            {
                var info = s.player.Get<GS2CReqArenaInfoRetMsg>();
                var r = new GS2CAcquireArenaDailyRewardRetMsg();
                if (DateTimeOffset.FromUnixTimeSeconds(info.AcquireDailyRewardTime).UtcDateTime.Date == DateTime.UtcNow.Date) r.ErrorCode = RewardTaken;
                else
                {
                    info.AcquireDailyRewardTime = Now;
                    var row = Config.Rows("ArenaReward").FirstOrDefault(x => Config.Int(x, "RewardType") == 2 && InRange(Config.Str(x, "Rank"), info.Rank));
                    s.GiveReward(Config.Int(row, "RewardID"));
                }
                s.Send(r);
            });
            On<C2GSAcquireArenaRankRewardMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CAcquireArenaRankRewardRetMsg>(m);
                r.ErrorCode = s.TakeOnce(s.player.Get<GS2CReqArenaInfoRetMsg>().AcquiredRankRewardIDList, m.ArenaRewardID, "ArenaReward");
                s.Send(r);
            });

            // ------------------------------------------------------------ wanted missions, contest
            On<C2GSRefreshWantedMsg>((s, m) =>
            {
                var w = s.player.Get<GS2CWantedInfoMsg>();
                if (w.RemainRefreshCount <= 0) return;
                w.RemainRefreshCount--;
                var rows = Config.Rows("Wanted").Where(x => Config.Int(x, "WantedType") == m.WantedType || m.WantedType == 0).ToList();
                foreach (var old in w.InfoList.Where(x => x.Status == 0).ToList()) w.InfoList.Remove(old);
                foreach (var row in rows.OrderBy(_ => random.Next()).Take(3))
                    w.InfoList.Add(new WantedInfoMsg { WantedID = Config.Int(row, "ID"), WantedType = Config.Int(row, "WantedType"), Status = 2 });
                s.Send(w);
            });
            On<C2GSAcceptWantedMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CAcceptWantedRetMsg>(m);
                var w = s.player.Get<GS2CWantedInfoMsg>().InfoList.FirstOrDefault(x => x.WantedID == m.WantedID);
                // Status is the client's QuestState: 2 acceptable, 3 accepted (to capture), 4 captured (to claim).
                if (w == null) r.ErrorCode = 2355;
                else if (w.Status != 2) r.ErrorCode = QuestAccepted;
                else w.Status = 3;
                s.Send(r);
            });
            On<C2GSAcquireWantedRewardMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CAcquireWantedRewardRetMsg>(m);
                var list = s.player.Get<GS2CWantedInfoMsg>().InfoList;
                var w = list.FirstOrDefault(x => x.WantedID == m.WantedID);
                if (w == null) r.ErrorCode = 2355;
                else if (w.Status != 4) r.ErrorCode = NotEnough;
                else { list.Remove(w); s.GiveReward(Config.Int(Config.Row("Wanted", w.WantedID), "RewardID")); }
                s.Send(r);
            });
            On<C2GSFinishContestMsg>((s, m) =>
            {
                // A contest costs one token (Global.ContestItemID) and gives the row's win or loss reward.
                var r = Protocol.Echo<GS2CFinishContestRetMsg>(m);
                var row = Config.Row("Contest", m.ContestID);
                int token = Config.Int(Config.Rows("Global")[0], "ContestItemID");
                if (row == null) r.ErrorCode = NotExist;
                else if ((r.ErrorCode = s.TakeItemType(token, 1)) == 0)
                {
                    s.GiveReward(Config.Int(row, m.IsPlayerWin ? "WinRewardID" : "LostRewardID"));
                    var c = s.player.Get<GS2CUpdateContestCountMsg>();
                    c.RemainContestCount = s.player.Items.Where(x => x.TypeID == token).Sum(x => x.Count);
                    s.Send(c);
                }
                s.Send(r);
            });

            // ------------------------------------------------------------ adventure, public pit
            On<C2GSExploreZoneMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CExploreZoneRetMsg>(m);
                var z = s.player.Get<GS2CExploreZoneInfoMsg>();
                if (z.ExploreZoneID != 0) r.ErrorCode = 509;
                else { z.ExploreZoneID = m.ExploreZoneID; z.StartExploreTime = Now; r.RandomSeed = z.RandomSeed = random.Next(1, int.MaxValue); s.Send(z); }
                s.Send(r);
            });
            On<C2GSAcquireExploreZoneRewardMsg>((s, m) =>
            {
                var z = s.player.Get<GS2CExploreZoneInfoMsg>();
                var r = new GS2CAcquireExploreZoneRewardRetMsg { ErrorCode = z.ExploreZoneID == 0 ? NoData : s.GiveAdventure(z) };
                if (r.ErrorCode == 0) { z.ExploreZoneID = 0; z.StartExploreTime = 0; s.Send(z); }
                s.Send(r);
            });
            On<C2GSExploreZoneUpLevMsg>((s, m) =>
            {
                var z = s.player.Get<GS2CExploreZoneInfoMsg>();
                var r = Protocol.Echo<GS2CExploreZoneUpLevRetMsg>(m);
                int lev = m.Category == 1 ? z.ExploreTimeLev : m.Category == 2 ? z.ExploreIntervalLev : z.ExploreDiamondLev;
                var row = Config.Rows("ExploreZoneLev").FirstOrDefault(x => Config.Int(x, "Category") == m.Category && Config.Int(x, "Lev") == lev + 1);
                r.ErrorCode = row == null ? NotExist : s.Spend(0, Config.Int(row, "CostDiamond"));
                if (r.ErrorCode == 0)
                {
                    switch (m.Category)
                    {
                        case 1: z.ExploreTimeLev++; break;
                        case 2: z.ExploreIntervalLev++; break;
                        case 3: z.ExploreDiamondLev++; break;
                    }
                    s.Send(z);
                }
                s.Send(r);
            });
            On<C2GSStartMiningMsg>((s, m) =>
            {
                var pit = s.player.Get<GS2CPublicPitMsg>();
                pit.PitID = m.PitID;
                pit.StartTime = Now;
                s.Send(pit);
                s.Send(new GS2CStartMiningRetMsg { PitID = m.PitID });
            });
            On<C2GSStopMiningMsg>((s, m) =>
            {
                var pit = s.player.Get<GS2CPublicPitMsg>();
                var r = new GS2CStopMiningRetMsg { ErrorCode = pit.PitID == 0 ? NoData : 0 };
                pit.PitID = 0;
                pit.StartTime = 0;
                if (r.ErrorCode == 0) s.Send(pit);
                s.Send(r);
            });
            On<C2GSReqPitInfoMsg>((s, m) => s.Send(s.PitInfo()));
            On<C2GSPKPitHeroMsg>((s, m) =>
            {
                var occupant = s.world.Players.FirstOrDefault(p => p != s.player && p.Get<GS2CPublicPitMsg>().PitID == m.PitID);
                if (occupant == null) { s.Send(new GS2CPKPitHeroRetMsg { PitID = m.PitID, ErrorCode = NoData }); return; }
                s.Send(new GS2CPKPitHeroRetMsg { PitID = m.PitID, Info = occupant.Heroes.First().Clone() });
            });
            On<C2GSReqPitLogMsg>((s, m) => s.Send(s.player.Get<GS2CReqPitLogRetMsg>()));
        }
    }
}
