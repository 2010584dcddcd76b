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
        const int ArenaBattle = 5, TowerBattle = 6;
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
            }
        }
    }
}
