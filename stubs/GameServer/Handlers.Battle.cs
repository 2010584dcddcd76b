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
        const int TowerBattle = 6;
        readonly Dictionary<int, C2GSStartBattleMsg> modeBattles = new Dictionary<int, C2GSStartBattleMsg>(); // battle id -> its start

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
            }
        }
    }
}
