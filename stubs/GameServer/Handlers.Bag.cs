// Stand-in for the game's servers: the bag area's request handlers (the lottery of WorshipView); see GameSession.
using System.Linq;
using Pb;

namespace GameServer
{
    public partial class GameSession
    {
        static void RegisterBag()
        {
            // A draw of a tier (Rank 1-3): paid with the tier's item when one is named (Global WorshipRankNCostItemArgs:
            // type, count), else with silver (tier 1) or diamonds; one weighted pick of each RandomType group of the
            // tier's Lottery rows, given and listed in the reply.
            On<C2GSDrawLotteryMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CDrawLotteryRetMsg>(m);
                var global = Config.Rows("Global").FirstOrDefault();
                var args = global?["WorshipRank" + m.Rank + "CostItemArgs"]?.AsArray();
                var rows = Config.Rows("Lottery").Where(x => Config.Int(x, "LotteryType") == m.Rank).ToList();
                int cost = Config.Int(global, "WorshipRank" + m.Rank + "Cost");
                if (rows.Count == 0) r.ErrorCode = ConfigError;
                else if (m.ItemID == 0) r.ErrorCode = m.Rank == 1 ? s.Spend(cost, 0) : s.Spend(0, cost);
                else if (args == null || s.player.Items.FirstOrDefault(x => x.ID == m.ItemID)?.TypeID != (int)args[0]) r.ErrorCode = ItemNotExist;
                else r.ErrorCode = s.TakeItem(m.ItemID, (int)args[1]);
                if (r.ErrorCode == 0)
                    foreach (var group in rows.GroupBy(x => Config.Int(x, "RandomType")))
                    {
                        int roll = random.Next(group.Sum(x => Config.Int(x, "Weight")));
                        var row = group.First(x => (roll -= Config.Int(x, "Weight")) < 0);
                        var info = new GS2CDrawLotteryRetMsg.Types.ItemInfo { Category = Config.Int(row, "ItemCategory"), TypeID = Config.Int(row, "ItemTypeID"), Count = Config.Int(row, "ItemCount") };
                        if (info.Category == 2) for (int i = 0; i < info.Count; i++) s.AddEquip(info.TypeID);
                        else s.AddItem(info.TypeID, info.Count);
                        r.InfoList.Add(info);
                    }
                s.Send(r);
            });
        }
    }
}
