// Stand-in for the game's servers: the game server's handlers for the world (quests' NPC dialogs, favour, shops,
// exploring, wanted missions, resource points, instance zones); see GameSession.
using System;
using System.Collections.Generic;
using System.Linq;
using Pb;

namespace GameServer
{
    public partial class GameSession
    {
        /// <summary>The seconds a gathering has left, counted from its start.</summary>
        int GatherLeft(GatherResourceInfoMsg g) => (int)Math.Max(0, g.RemainSecs - (Now - player.GatherStarted.GetValueOrDefault(g.ResourcePointID, Now)));

        static void RegisterWorld()
        {
            // ------------------------------------------------------------ quests
            // A dialog quest's talk is over: its target (npc:dialog:story) is met, the progress is pushed (20107).
            On<C2GSQuestNpcFinishedDialogMsg>((s, m) =>
            {
                var r = new GS2CUpdateQuestInfoMsg();
                foreach (var quest in s.player.Get<GS2CQuestInfoMsg>().QuestList)
                {
                    var row = Config.Row("Quest", quest.QuestID);
                    var par = Config.Str(row, "TargetPar").Split(':').Select(x => int.TryParse(x, out int v) ? v : 0).Concat(new int[3]).ToArray();
                    if (Config.Int(row, "TargetType") != 1 || par[0] != m.NpcID || par[1] != m.DialogID) continue;
                    quest.Param1 = par[0];
                    quest.Param2 = par[1];
                    quest.Param3 = par[2];
                    r.InfoList.Add(quest.Clone());
                }
                if (r.InfoList.Count > 0) s.Send(r);
            });

            // ------------------------------------------------------------ map exploring
            // An explore item's chest once its quest is handed in; a progress chest once the zone's taken items reach it.
            On<C2GSAcquireExploreRewardMsg>((s, m) =>
            {
                var got = s.player.Get<GS2CExploreRewardInfoMsg>();
                var row = Config.Row("ZonesExplore", m.ExploreID);
                var r = new GS2CAcquireExploreRewardRetMsg();
                if (row == null) r.ErrorCode = ConfigError;
                else if (!s.player.Get<GS2CQuestInfoMsg>().FinishedQuestIDList.Contains(Config.Int(row, "QuestID"))) r.ErrorCode = NotEnough;
                else r.ErrorCode = s.TakeOnce(got.ExploreRewardIDList, m.ExploreID, "ZonesExplore", "Reward");
                if (r.ErrorCode == 0) s.Send(got);
                s.Send(r);
            });
            On<C2GSAcquireExploreProgRewardMsg>((s, m) =>
            {
                var got = s.player.Get<GS2CExploreRewardInfoMsg>();
                var row = Config.Row("ZonesExploreRewards", m.ScoreID);
                int explored = Config.Rows("ZonesExplore").Where(x => Config.Int(x, "ZonesMapID") == Config.Int(row, "ZonesMapID") && got.ExploreRewardIDList.Contains(Config.Int(x, "ID"))).Sum(x => Config.Int(x, "ExploreValue"));
                var r = new GS2CAcquireExploreProgRewardRetMsg();
                if (row == null) r.ErrorCode = ConfigError;
                else if (explored < Config.Int(row, "ExploreValue")) r.ErrorCode = NotEnough;
                else r.ErrorCode = s.TakeOnce(got.ProgIDList, m.ScoreID, "ZonesExploreRewards", "Reward");
                if (r.ErrorCode == 0) s.Send(got);
                s.Send(r);
            });

            // ------------------------------------------------------------ instance zones
            // A sweep of a stage passed with three stars: a challenge spent, its drops given, the stage info pushed (20087).
            On<C2GSQuickChallengeMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CQuickChallengeRetMsg>(m);
                var info = s.player.Get<GS2CStageInfoMsg>();
                var stage = info.InfoList.FirstOrDefault(x => x.StageID == m.Param1);
                var row = Config.Row("ZoneStage", m.Param1);
                bool elite = Config.Int(row, "StageType") == 2;
                if (row == null) r.ErrorCode = ConfigError;
                else if (stage == null || stage.Star < 3) r.ErrorCode = StageFlowError;
                else if ((elite ? info.EliteStageCount : info.StageCount) <= 0) r.ErrorCode = NotEnough;
                else s.ChallengeStage(info, row, Config.Int(row, "DropClassID"));
                s.Send(r);
            });
        }
    }
}
