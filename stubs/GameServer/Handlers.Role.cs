// Stand-in for the game's servers: the character's steps (a manual learnt, martial arts and inner arts costs); see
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
                hero.ExerciseList.Add(m.Exercise = new ExerciseInfoMsg { ID = world.NewId(), TypeID = pet, Lev = 1, HeroID = hero.ID });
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
    }
}
