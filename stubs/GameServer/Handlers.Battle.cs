// Stand-in for the game's servers: the battle modes' side of the game server (what a tower, arena or pit battle's
// verify changes); see GameSession.
using System;
using System.Collections.Generic;
using System.Linq;
using Pb;

namespace GameServer
{
    public partial class GameSession
    {
        const int ResourcePointBoss = 3, ArenaBattle = 5, TowerBattle = 6, WantedBattle = 7, PitBattle = 8;
        readonly Dictionary<int, C2GSStartBattleMsg> modeBattles = new Dictionary<int, C2GSStartBattleMsg>(); // battle id -> its start
        readonly Dictionary<int, int> arenaChallenges = new Dictionary<int, int>();                        // challenge id -> target rank

        /// <summary>The arena's robots (ArenaRobot rows: a rank held by an Actors row) among the Count ranks up to StartRank, where no player is.</summary>
        void AddArenaRobots(IList<ArenaPlayerInfoMsg> list, int start, int count)
        {
            foreach (var row in Config.Rows("ArenaRobot"))
            {
                int rank = Config.Int(row, "Rank");
                if (rank <= start - count || rank > start || list.Any(x => x.Rank == rank)) continue;
                var actor = Config.Row("Actors", Config.Int(row, "ActorID"));
                list.Add(new ArenaPlayerInfoMsg { Rank = rank, Name = Config.Str(actor, "Name"), Lev = Math.Max(1, Config.Int(actor, "Lev")), Head = Config.Str(actor, "Icon") });
            }
        }

        /// <summary>The pits players occupy (the player's own among them): who, at what level, with which loadout (20227).</summary>
        GS2CReqPitInfoRetMsg PitInfo()
        {
            var r = new GS2CReqPitInfoRetMsg();
            foreach (var p in world.Players.Where(p => p.Get<GS2CPublicPitMsg>().PitID != 0))
                r.InfoList.Add(new PitInfoMsg { PitID = p.Get<GS2CPublicPitMsg>().PitID, Lev = p.Heroes.FirstOrDefault()?.Lev ?? 1, PlayerName = p.Info.Name, HeadIcon = p.Info.Head, SkillList = { p.Get<GS2CSetSkillGroupRetMsg>().InfoList } });
            return r;
        }

        /// <summary>A rank range "FROM,TO" (ArenaReward.Rank) holds the rank.</summary>
        static bool InRange(string range, int rank)
        {
            var p = range.Split(',');
            return p.Length == 2 && int.Parse(p[0]) <= rank && rank <= int.Parse(p[1]);
        }

        static void RegisterBattle()
        {
        }

        /// <summary>A verified battle of a mode: its state moves on (the tower's floor, HP and MP left) and is pushed.</summary>
        void EndModeBattle(C2GSStartBattleMsg start, C2GSVerifyBattleMsg m)
        {
            switch (start.BattleType)
            {
                case TowerBattle:
                    var tower = player.Get<GS2CTowerInfoMsg>();
                    tower.RemainQiXue = m.RemainQiXuePer;
                    tower.RemainZhenQi = m.RemainZhenQiPer;
                    if (m.AtkerWin)
                    {
                        tower.CurFloor = start.Floor; // the server counts floors from 0: the next floor
                        tower.MaxPassedFloor = Math.Max(tower.MaxPassedFloor, start.Floor);
                        GiveReward(Config.Int(Config.Row("Tower", start.Floor), "RewardID"));
                    }
                    Send(new GS2CTowerChallengeMg { MaxPassedFloor = tower.MaxPassedFloor, CurFloor = tower.CurFloor, RemainQiXue = tower.RemainQiXue, RemainZhenQi = tower.RemainZhenQi });
                    break;
                case PitBattle:
                    // A win drives the occupant out and takes the pit (pushed, 20220); the log keeps the fight either way.
                    var occupant = world.Players.FirstOrDefault(p => p != player && p.Get<GS2CPublicPitMsg>().PitID == start.PitID);
                    var logs = player.Get<GS2CReqPitLogRetMsg>().LogList;
                    string pitName = Config.Str(Config.Row("PublicPit", start.PitID), "Name");
                    logs.Add(new GS2CReqPitLogRetMsg.Types.PitLog { ID = logs.Count + 1, Log = (m.AtkerWin ? "你击败了" : "你败给了") + (occupant?.Info.Name ?? "") + "，" + (m.AtkerWin ? "占领了" : "未能占领") + pitName });
                    if (!m.AtkerWin || occupant == null) break;
                    occupant.Get<GS2CPublicPitMsg>().PitID = 0;
                    var pit = player.Get<GS2CPublicPitMsg>();
                    pit.PitID = start.PitID;
                    pit.StartTime = Now;
                    Send(pit);
                    break;
                case ArenaBattle:
                    // A win over a better rank takes it; the loser (a player, or the robot) gets the winner's; both see the history.
                    var arena = player.Get<GS2CReqArenaInfoRetMsg>();
                    if (!arenaChallenges.Remove(start.ChallengeID, out int target)) break;
                    var other = world.Players.FirstOrDefault(p => p != player && p.Get<GS2CReqArenaInfoRetMsg>().Rank == target);
                    string otherName = other?.Info.Name ?? Config.Str(Config.Row("Actors", Config.Int(Config.Row("ArenaRobot", target), "ActorID")), "Name");
                    var history = new ChallengeHistoryMsg { AtkerName = player.Info.Name, DeferName = otherName, OldRank = arena.Rank, NewRank = arena.Rank };
                    if (m.AtkerWin && target < arena.Rank)
                    {
                        if (other != null) other.Get<GS2CReqArenaInfoRetMsg>().Rank = arena.Rank;
                        history.NewRank = arena.Rank = target;
                    }
                    var histories = player.Get<GS2CArenaChallengeHistoryMsg>();
                    histories.InfoList.Add(history);
                    Send(new GS2CArenaChallengeHistoryMsg { InfoList = { history } });
                    break;
                case ResourcePointBoss:
                    // Beating the boss takes the point back with its reward.
                    if (!m.AtkerWin) break;
                    GiveReward(Config.Int(Config.Row("ResourcePoint", start.ResourcePointID), "BossReward"));
                    Send(new GS2CLookResourceBossRetMsg { InfoList = { new ResourceBossMsg { ResourcePointID = start.ResourcePointID, HaveBoss = false } } });
                    break;
                case WantedBattle:
                    // A won capture makes the accepted mission claimable (the client's QuestState 4), pushed (20205).
                    var wanted = player.Get<GS2CWantedInfoMsg>();
                    var mission = wanted.InfoList.FirstOrDefault(x => x.WantedID == start.WantedID && x.Status == 3);
                    if (!m.AtkerWin || mission == null) break;
                    mission.Status = 4;
                    Send(wanted);
                    break;
            }
        }
    }
}
