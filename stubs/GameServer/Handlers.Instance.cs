// Stand-in for the game's servers: the instance zones' side of the game server (a stage battle won: a challenge
// spent, its stars kept, its drop given); see GameSession.
using System;
using System.Linq;
using Pb;

namespace GameServer
{
    public partial class GameSession
    {
        /// <summary>A ZoneStage row won: one challenge of its type spent, the best stars kept, its drop given (the first
        /// drop the first time; each DropItem row of the class by its Prob in 10000), the stages pushed (20087).</summary>
        void PassStage(int stageId, int star, int wave)
        {
            var info = player.Get<GS2CStageInfoMsg>();
            var row = Config.Row("ZoneStage", stageId);
            var stage = info.InfoList.FirstOrDefault(x => x.StageID == stageId);
            int dropClass = Config.Int(row, stage == null ? "FirstDropClassID" : "DropClassID");
            if (stage == null) info.InfoList.Add(stage = new StageInfoMsg { StageID = stageId });
            stage.Wave = Math.Max(stage.Wave, wave);
            stage.Star = Math.Max(stage.Star, star);
            ChallengeStage(info, row, dropClass);
        }

        /// <summary>One challenge of the stage's type spent, the drop class given (each DropItem row by its Prob in
        /// 10000), the stages pushed (20087): a won battle's and a sweep's.</summary>
        void ChallengeStage(GS2CStageInfoMsg info, System.Text.Json.Nodes.JsonNode row, int dropClass)
        {
            if (Config.Int(row, "StageType") == 2) info.EliteStageCount--;
            else info.StageCount--;
            foreach (var drop in Config.Rows("DropItem").Where(d => Config.Int(d, "ClassID") == dropClass && random.Next(10000) < Config.Int(d, "Prob")))
            {
                if (Config.Int(drop, "ItemCategroy") == 2) AddEquip(Config.Int(drop, "ItemTypeID"));
                else AddItem(Config.Int(drop, "ItemTypeID"), Math.Max(1, Config.Int(drop, "DropCount")));
            }
            Send(info);
        }
    }
}
