// Stand-in for the game's servers: the homeland's request handlers (building levels, herb garden and smelter,
// pharmacy and workshop, fish pond, practice room and its furniture); see GameSession.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Google.Protobuf;
using Pb;

namespace GameServer
{
    public partial class GameSession
    {
        const int Busy = 509;

        static void RegisterHome()
        {
            // ------------------------------------------------------------ building levels (HomelandLev rows)
            On<C2GSHomeFactoryUpLevMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CHomeFactoryUpLevRetMsg>(m);
                var building = s.Building(m.BuildType);
                var lev = building?.Descriptor.FindFieldByName("Lev").Accessor;
                int next = lev == null ? 0 : (int)lev.GetValue(building) + 1;
                var row = Config.Rows("HomelandLev").FirstOrDefault(x => Config.Int(x, "BuildType") == m.BuildType && Config.Int(x, "Lev") == next);
                if (row == null) r.ErrorCode = ConfigError;
                else if (Config.Int(row, "NeedHomelandLev") > s.player.Get<GS2CHomelandInfoMsg>().Lev) r.ErrorCode = NotEnough;
                else r.ErrorCode = s.Spend(Config.Int(row, "NeedSilver"), 0);
                if (r.ErrorCode == 0) lev.SetValue(building, r.Lev = next);
                s.Send(r);
            });

            // ------------------------------------------------------------ herb garden (20170..20175) and smelter (20176..20181)
            On<C2GSFarmingHerbalMsg>((s, m) =>
            {
                var g = s.player.Get<GS2CHerbalGardenInfoMsg>();
                s.Send(new GS2CFarmingHerbalRetMsg { ErrorCode = s.Plant(g.InfoList, Cells("HerbalGarden", g.Lev, g.BuyGridCount), m.ComposeID, m.Pos, out var info), Info = info });
            });
            On<C2GSSmeltingMsg>((s, m) =>
            {
                var g = s.player.Get<GS2CSmelterInfoMsg>();
                s.Send(new GS2CSmeltingRetMsg { ErrorCode = s.Plant(g.InfoList, Cells("Smelter", g.Lev, g.BuyGridCount), m.ComposeID, m.Pos, out var info), Info = info });
            });
            On<C2GSAcquireFarmingRewardMsg>((s, m) =>
            {
                var g = s.player.Get<GS2CHerbalGardenInfoMsg>();
                s.Send(new GS2CAcquireFarmingRewardRetMsg { IDList = { s.Harvest(g.InfoList, Config.Row("HerbalGarden", g.Lev), m.IDList) } });
            });
            On<C2GSAcquireSmeltingRewardMsg>((s, m) =>
            {
                var g = s.player.Get<GS2CSmelterInfoMsg>();
                s.Send(new GS2CAcquireSmeltingRewardRetMsg { IDList = { s.Harvest(g.InfoList, Config.Row("Smelter", g.Lev), m.IDList) } });
            });
            On<C2GSOpenHerbalGardenGridMsg>((s, m) =>
            {
                var g = s.player.Get<GS2CHerbalGardenInfoMsg>();
                var r = new GS2COpenHerbalGardenGridRetMsg { ErrorCode = g.BuyGridCount >= 4 ? Busy : s.Spend(0, Config.Int(Config.Rows("Global").FirstOrDefault(), "OpenGradenGridDiamond")) };
                if (r.ErrorCode == 0) g.GridCount = Cells("HerbalGarden", g.Lev, ++g.BuyGridCount);
                r.GridCount = g.GridCount;
                r.BuyGridCount = g.BuyGridCount;
                s.Send(r);
            });
            On<C2GSOpenSmelterGridMsg>((s, m) =>
            {
                var g = s.player.Get<GS2CSmelterInfoMsg>();
                var r = new GS2COpenSmelterGridMsg { ErrorCode = g.BuyGridCount >= 4 ? Busy : s.Spend(0, Config.Int(Config.Rows("Global").FirstOrDefault(), "OpenSmelterGridDiamond")) };
                if (r.ErrorCode == 0) g.GridCount = Cells("Smelter", g.Lev, ++g.BuyGridCount);
                r.GridCount = g.GridCount;
                r.BuyGridCount = g.BuyGridCount;
                s.Send(r);
            });

            // ------------------------------------------------------------ pharmacy and workshop
            On<C2GSUseAlchemyMsg>((s, m) => s.Send(new GS2CUseAlchemyRetMsg { ComposeID = m.ComposeID, ErrorCode = s.Make(m.ComposeID) }));
            On<C2GSMakingItemMsg>((s, m) => s.Send(new GS2CMakingItemRetMsg { ComposeID = m.ComposeID, ErrorCode = s.Make(m.ComposeID) }));

            // ------------------------------------------------------------ fish pond: the bait taken, a FishPond row of the category drawn by weight each time
            On<C2GSFishingMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CFishingRetMsg>(m);
                var rows = Config.Rows("FishPond").Where(x => Config.Int(x, "Category") == m.Category).ToList();
                if (rows.Count == 0 || m.Count <= 0) r.ErrorCode = ConfigError;
                else r.ErrorCode = s.TakeItemType(Config.Int(rows[0], "UseItemTypeID"), Config.Int(rows[0], "UseItemCount") * m.Count);
                for (int n = 0; r.ErrorCode == 0 && n < m.Count; n++)
                {
                    int w = random.Next(Math.Max(1, rows.Sum(x => Config.Int(x, "Weight"))));
                    r.FishPondIDList.Add(Config.Int(rows.FirstOrDefault(x => (w -= Config.Int(x, "Weight")) < 0) ?? rows[0], "ID"));
                }
                foreach (var g in r.FishPondIDList.Select(id => Config.Row("FishPond", id)).Where(x => Config.Int(x, "ItemTypeID") > 0).GroupBy(x => Config.Int(x, "ItemTypeID")))
                    s.AddItem(g.Key, g.Sum(x => Config.Int(x, "ItemCount")));
                s.Send(r);
            });

            // ------------------------------------------------------------ practice room: furniture in its slot by type (bed, desk, relic, chair)
            // A minute's yield: the level row's rate, raised by the placed pieces' Effects "kind:valueType:value" (kind 1 exp,
            // 2 xiuwei, 3 lingwu; valueType 1 a number, 3 per ten thousand), as the room's screen counts it.
            On<C2GSAcquireTraingRewardMsg>((s, m) =>
            {
                var t = s.player.Get<GS2CTrainingRoomInfoMsg>();
                var row = Config.Row("TrainingRoom", t.Lev);
                long minutes = t.StartTraingTime > 0 ? Math.Min(Now - t.StartTraingTime, 7 * 24 * 3600) / 60 : 0;
                var effects = s.player.Get<GS2CFurnitureInfoMsg>().InfoList.Where(f => new[] { t.BedID, t.DeskID, t.RelicID, t.ChairID }.Contains(f.ID))
                    .SelectMany(f => Config.Str(Config.Row("Furniture", f.TypeID), "Effects").Split(',', StringSplitOptions.RemoveEmptyEntries)).Select(e => e.Split(':').Select(int.Parse).ToArray()).ToList();
                int Rate(string field, int kind) => (int)Math.Floor(Config.Int(row, field) * (1 + effects.Where(e => e[0] == kind && e[1] == 3).Sum(e => e[2]) / 10000f) + effects.Where(e => e[0] == kind && e[1] == 1).Sum(e => e[2]));
                var r = new GS2CAcquireTraingRewardRetMsg
                {
                    Exp = t.ExpCache + (int)(Rate("Exp", 1) * minutes),
                    XiuWei = t.XiuWeiCache + (int)(Rate("XiuWei", 2) * minutes),
                    LingWu = t.LingWuCache + (int)(Rate("LingWu", 3) * minutes),
                };
                if (r.Exp + r.XiuWei + r.LingWu == 0) r.ErrorCode = NoData;
                else
                {
                    t.ExpCache = t.XiuWeiCache = t.LingWuCache = 0;
                    if (t.StartTraingTime > 0) t.StartTraingTime = Now;
                    s.player.Info.XiuWei += r.XiuWei;
                    s.player.Info.LingWu += r.LingWu;
                    s.PushMoney(0);
                    if (r.Exp > 0) s.AddExp(s.player.Heroes.First(), r.Exp);
                    s.Send(t);
                }
                s.Send(r);
            });
            On<C2GSPutFurnitureMsg>((s, m) =>
            {
                var f = s.player.Get<GS2CFurnitureInfoMsg>().InfoList.FirstOrDefault(x => x.ID == m.ID);
                var r = Protocol.Echo<GS2CPutFurnitureRetMsg>(m);
                if (f == null) r.ErrorCode = NotExist;
                else
                {
                    var t = s.player.Get<GS2CTrainingRoomInfoMsg>();
                    if (!Config.Str(Config.Row("TrainingRoom", t.Lev), "Furniture").Split(',').Contains(Config.Int(Config.Row("Furniture", f.TypeID), "Type").ToString())) r.ErrorCode = Busy;
                    else
                    {
                        Slot(f.TypeID).SetValue(t, f.ID);
                        if (t.StartTraingTime == 0) t.StartTraingTime = Now;
                        s.Send(t);
                    }
                }
                s.Send(r);
            });
            On<C2GSMoveFurnitureMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CMoveFurnitureRetMsg>(m);
                r.ErrorCode = s.TakeOff(m.ID) ? 0 : NotExist;
                s.Send(r);
            });
            On<C2GSDelFurnitureMsg>((s, m) =>
            {
                var list = s.player.Get<GS2CFurnitureInfoMsg>().InfoList;
                var f = list.FirstOrDefault(x => x.ID == m.ID);
                if (f != null) { s.TakeOff(f.ID); list.Remove(f); }
                s.Send(new GS2CDelFurnitureMsg { ID = m.ID, ErrorCode = f == null ? NotExist : 0 });
            });
        }

        /// <summary>The state message of a building type (HomeBuildingType), which holds its Lev.</summary>
        IMessage Building(int type) => type switch
        {
            1 => player.Get<GS2CHomelandInfoMsg>(), 2 => player.Get<GS2CTrainingRoomInfoMsg>(), 3 => player.Get<GS2CFishPondInfoMsg>(),
            4 => player.Get<GS2CSmelterInfoMsg>(), 5 => player.Get<GS2CAlchemyRoomInfoMsg>(), 6 => player.Get<GS2CItemFactoryInfoMsg>(),
            7 => player.Get<GS2CHerbalGardenInfoMsg>(), _ => null,
        };

        /// <summary>Open cells of a garden or smelter: its level row's Grid and the bought ones.</summary>
        static int Cells(string table, int lev, int bought) => Config.Int(Config.Row(table, lev), "Grid") + bought;

        /// <summary>Takes a Compose row's materials (by type) and its silver cost, or gives the error.</summary>
        int TakeMaterials(JsonNode row)
        {
            if (row == null) return ConfigError;
            var src = Enumerable.Range(1, 5).Select(i => (type: Config.Int(row, "SrcItemTypeID" + i), count: Config.Int(row, "SrcItemCount" + i))).Where(x => x.type > 0).ToList();
            if (src.Any(x => player.Items.Where(i => i.TypeID == x.type).Sum(i => i.Count) < x.count)) return ItemNotEnough;
            int error = Spend(Config.Int(row, "Cost"), 0);
            if (error == 0) foreach (var (type, count) in src) TakeItemType(type, count);
            return error;
        }

        /// <summary>Starts a Compose row in a free open cell of a garden or smelter.</summary>
        int Plant(IList<ComposeInfoMsg> cells, int open, int composeId, int pos, out ComposeInfoMsg info)
        {
            info = null;
            if (pos < 0 || pos >= open || cells.Any(c => c.Pos == pos)) return Busy;
            int error = TakeMaterials(Config.Row("Compose", composeId));
            if (error != 0) return error;
            info = new ComposeInfoMsg { ID = world.NewId(), Pos = pos, ComposeID = composeId, StartTime = Now };
            cells.Add(info);
            return 0;
        }

        /// <summary>Gives the products of the asked cells that are done (the level row's ReduceTimePer shortens the
        /// row's Time) and frees them; returns their ids.</summary>
        List<int> Harvest(IList<ComposeInfoMsg> cells, JsonNode level, IEnumerable<int> ids)
        {
            var done = new List<int>();
            foreach (var c in cells.Where(c => ids.Contains(c.ID)).ToList())
            {
                var row = Config.Row("Compose", c.ComposeID);
                if (Now < c.StartTime + (long)(Config.Int(row, "Time") * (1 - Config.Int(level, "ReduceTimePer") / 10000f))) continue;
                cells.Remove(c);
                AddItem(Config.Int(row, "TargetItemTypeID"), Config.Int(row, "TargetItemCount"));
                done.Add(c.ID);
            }
            return done;
        }

        /// <summary>Makes a Compose row at once (pharmacy, workshop): its product is an item, an equipment piece or furniture.</summary>
        int Make(int composeId)
        {
            var row = Config.Row("Compose", composeId);
            int error = TakeMaterials(row);
            if (error != 0) return error;
            int type = Config.Int(row, "TargetItemTypeID"), count = Config.Int(row, "TargetItemCount");
            switch (Config.Int(row, "TargetItemType"))
            {
                case 2: for (int n = 0; n < count; n++) AddEquip(type); break;
                case 3:
                    var push = new GS2CFurnitureInfoMsg();
                    for (int n = 0; n < count; n++)
                        push.InfoList.Add(new FurnitureInfoMsg { ID = world.NewId(), TypeID = type, Dura = Config.Int(Config.Row("Furniture", type), "Dura") });
                    player.Get<GS2CFurnitureInfoMsg>().InfoList.Add(push.InfoList);
                    Send(push);
                    break;
                default: AddItem(type, count); break;
            }
            return 0;
        }

        /// <summary>The practice room's slot field for a furniture type (Furniture row Type 1..4).</summary>
        static Google.Protobuf.Reflection.IFieldAccessor Slot(int furnitureTypeId)
        {
            string[] slots = { "BedID", "DeskID", "RelicID", "ChairID" };
            int type = Math.Clamp(Config.Int(Config.Row("Furniture", furnitureTypeId), "Type"), 1, 4);
            return GS2CTrainingRoomInfoMsg.Descriptor.FindFieldByName(slots[type - 1]).Accessor;
        }

        /// <summary>Takes a furniture piece out of its practice room slot and pushes the room; false when it was in none.</summary>
        bool TakeOff(int id)
        {
            var t = player.Get<GS2CTrainingRoomInfoMsg>();
            var slot = new[] { "BedID", "DeskID", "RelicID", "ChairID" }.Select(n => GS2CTrainingRoomInfoMsg.Descriptor.FindFieldByName(n).Accessor).FirstOrDefault(a => (int)a.GetValue(t) == id);
            if (slot == null) return false;
            slot.SetValue(t, 0);
            Send(t);
            return true;
        }

        /// <summary>The events of a finished adventure, drawn as the client draws them from the seed (RandomGenerator;
        /// one event per ExploreZoneLev interval, by the zone's ExploreZoneEvent weights), and their drops given:
        /// 1 silver, 2 diamonds, 3 items. An adventure still running gives the error.</summary>
        int GiveAdventure(GS2CExploreZoneInfoMsg z)
        {
            int Effect(int category, int lev) => Config.Int(Config.Rows("ExploreZoneLev").FirstOrDefault(x => Config.Int(x, "Category") == category && Config.Int(x, "Lev") == lev), "EffectValue");
            int time = Effect(1, z.ExploreTimeLev), span = Math.Max(1, Effect(2, z.ExploreIntervalLev));
            if (Now - z.StartExploreTime < time) return Busy;
            float drop = Effect(3, z.ExploreDiamondLev) / 10000f;
            var events = Config.Rows("ExploreZoneEvent").Where(e => Config.Int(e, "ExploreZoneID") == z.ExploreZoneID)
                .Select(e => (row: e, weight: Config.Int(e, "DropType") == 2 ? (int)Math.Floor(Config.Int(e, "Weight") * drop) : Config.Int(e, "Weight"))).ToList();
            var rng = RandomGenerator.GetInstance();
            rng.SetSeed(z.RandomSeed);
            for (int n = time / span; n > 0; n--)
            {
                int w = rng.Range(1, events.Sum(e => e.weight)), max = 0;
                var e = events.First(x => (max += x.weight) >= w).row;
                string value = Config.Str(e, "DropValue");
                switch (Config.Int(e, "DropType"))
                {
                    case 1: player.Info.Silver += int.Parse(value); PushMoney(0); break;
                    case 2: player.Info.Diamond += int.Parse(value); PushMoney(0); break;
                    case 3: foreach (var (type, count) in Config.Pairs(value)) AddItem(type, count); break;
                }
            }
            return 0;
        }
    }
}
