// Stand-in for the game's servers: the character's steps (a manual learnt, martial and inner arts costs, talent points); see
// GameSession and Handlers.cs.
using System.Linq;
using System.Text.Json.Nodes;
using Pb;

namespace GameServer
{
    public partial class GameSession
    {
        /// <summary>A Reward row's LearnGest/LearnExercise: the hero learns it (level 1) and the client is told (20083).</summary>
        void GiveSkills(JsonNode reward, HeroInfoMsg hero)
        {
            int gest = Config.Int(reward, "LearnGest"), pet = Config.Int(reward, "LearnExercise");
            if (hero == null || gest + pet == 0) return;
            var m = new GS2CUpdateHeroSkillMsg { HeroID = hero.ID };
            if (gest != 0 && hero.GestList.All(g => g.TypeID != gest))
                hero.GestList.Add(m.Gest = new GestInfo { ID = world.NewId(), TypeID = gest, GestLv = 1, HeroID = hero.ID });
            if (pet != 0 && hero.ExerciseList.All(e => e.TypeID != pet))
                hero.ExerciseList.Add(m.Exercise = new ExerciseInfoMsg { ID = world.NewId(), TypeID = pet, Lev = 1, Layer = 1, Ceng = 1, HeroID = hero.ID });
            Send(m);
        }

        /// <summary>A gest's next level (GestUpLev row: silver and 领悟), up to the hero's level.</summary>
        int GestLvUp(HeroInfoMsg hero, GestInfo g)
        {
            var row = Config.Rows("GestUpLev").FirstOrDefault(x => Config.Int(x, "Lev") == g.GestLv + 1);
            if (row == null || g.GestLv >= hero.Lev) return 509;
            if (player.Info.Silver < Config.Int(row, "Silver")) return NotEnoughSilver;
            if (player.Info.LingWu < Config.Int(row, "LingWu")) return NotEnough;
            player.Info.Silver -= Config.Int(row, "Silver");
            player.Info.LingWu -= Config.Int(row, "LingWu");
            PushMoney(0);
            g.GestLv++;
            return 0;
        }

        /// <summary>A gest's next layer (GestLayerCost row: 感悟丹 110701 and the gest's manual), one per ten levels.</summary>
        int GestLayerUp(GestInfo g)
        {
            var row = Config.Rows("GestLayerCost").FirstOrDefault(x => Config.Int(x, "Layer") == g.GestLayer + 1);
            int manual = Config.Int(Config.Row("Gest", g.TypeID), "Miji");
            if (row == null || g.GestLv / 10 <= g.GestLayer) return 509;
            if (player.Items.Where(x => x.TypeID == 110701).Sum(x => x.Count) < Config.Int(row, "CostGanWuDan")
                || player.Items.Where(x => x.TypeID == manual).Sum(x => x.Count) < Config.Int(row, "CostMiJi")) return ItemNotEnough;
            TakeItemType(110701, Config.Int(row, "CostGanWuDan"));
            TakeItemType(manual, Config.Int(row, "CostMiJi"));
            g.GestLayer++;
            return 0;
        }
    
        /// <summary>A talent point's level row (TalentPoint): the hero's level, then its silver and items are taken.</summary>
        int PayTalentPoint(int rowId)
        {
            var row = Config.Row("TalentPoint", rowId);
            if (row == null) return ConfigError;
            if ((player.Heroes.FirstOrDefault()?.Lev ?? 0) < Config.Int(row, "PlayerLvLimit")) return 509;
            if (player.Items.Where(x => x.TypeID == Config.Int(row, "LvUpItem")).Sum(x => x.Count) < Config.Int(row, "LvUpItemCount")) return ItemNotEnough;
            int error = Spend(Config.Int(row, "LvUpSilver"), 0);
            if (error == 0) TakeItemType(Config.Int(row, "LvUpItem"), Config.Int(row, "LvUpItemCount"));
            return error;
        }

        /// <summary>The player's lit point one level below the given level row of it.</summary>
        TalentPointMsg TalentPointBelow(int rowId)
        {
            var row = Config.Row("TalentPoint", rowId);
            return player.Get<GS2CTalentPointMsg>().PointList.FirstOrDefault(x => Config.Row("TalentPoint", x.PointID) is JsonNode had
                && Config.Int(had, "PointID") == Config.Int(row, "PointID") && Config.Int(had, "Lv") + 1 == Config.Int(row, "Lv"));
        }
    
        /// <summary>An inner art's next level (ExerciseLevCost row: silver and 修为), below the hero's level.</summary>
        int PetLvUp(HeroInfoMsg hero, ExerciseInfoMsg p)
        {
            var row = Config.Row("ExerciseLevCost", p.Lev + 1);
            if (row == null || p.Lev >= hero.Lev) return 509;
            if (player.Info.XiuWei < Config.Int(row, "CostXiuWei")) return NotEnough;
            int error = Spend(Config.Int(row, "CostSilver"), 0);
            if (error != 0) return error;
            player.Info.XiuWei -= Config.Int(row, "CostXiuWei");
            PushMoney(0);
            p.Lev++;
            return 0;
        }

        /// <summary>An inner art's next layer (Ceng; five to a rank, Layer): the ExerciseLayerCost row the client reads
        /// (rank and layer as one index, plus three) takes its item and the art's manual.</summary>
        int PetLayerUp(ExerciseInfoMsg p)
        {
            var row = Config.Row("ExerciseLayerCost", (p.Layer - 1) * 5 + p.Ceng + 2);
            int manual = Config.Int(Config.Row("Exercise", p.TypeID), "ExerciseItemID");
            if (row == null) return 509;
            if (player.Items.Where(x => x.TypeID == Config.Int(row, "CostItem1")).Sum(x => x.Count) < Config.Int(row, "CostItemCount1")
                || player.Items.Where(x => x.TypeID == manual).Sum(x => x.Count) < Config.Int(row, "CostExerciseCount")) return ItemNotEnough;
            TakeItemType(Config.Int(row, "CostItem1"), Config.Int(row, "CostItemCount1"));
            TakeItemType(manual, Config.Int(row, "CostExerciseCount"));
            if (p.Ceng < 5) p.Ceng++;
            else { p.Layer++; p.Ceng = 1; }
            return 0;
        }
    }
}
