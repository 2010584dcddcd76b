// Stand-in for the game's servers: the game server's handlers for the world (quests' NPC dialogs, favour, shops,
// exploring, wanted missions, resource points, instance zones); see GameSession.
using System;
using System.Linq;
using Pb;

namespace GameServer
{
    public partial class GameSession
    {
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
        }
    }
}
