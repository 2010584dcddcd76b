// Stand-in for the game's servers: the game server's request handlers, one entry of the table each (see
// GameSession). Pushes of the changed state go out before the reply.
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
        readonly Dictionary<int, int> battles = new Dictionary<int, int>();               // battle id -> stage id
        readonly Dictionary<int, List<EquipRandAttrMsg>> rolled = new Dictionary<int, List<EquipRandAttrMsg>>();

        /// <summary>The attribute of a position drawn from the equipment row's RandAttrValue_N ("type:value type:top"): a value from 1 to the top.</summary>
        static EquipRandAttrMsg RandomAttr(int typeId, int pos)
        {
            var a = Config.Str(Config.Row("Equip", typeId), "RandAttrValue_" + pos).Split(':').Select(x => int.TryParse(x, out int v) ? v : 0).Concat(new int[3]).ToArray();
            return new EquipRandAttrMsg { AttrType = a[0], ValueType = a[1], AttrValue = random.Next(1, a[2] + 1), AttrPos = pos };
        }

        static void Register()
        {
            // The init requests after login (UILogin.RequestInitData): the answer to the last enters the game.
            On<C2GSReqStageInfoMsg>((s, m) => s.Send(s.player.Get<GS2CStageInfoMsg>()));
            On<C2GSReqNpcShopInfoMsg>((s, m) => s.Send(s.player.Get<GS2CNpcShopInfoMsg>()));
            On<C2GSReqTowerInfoMsg>((s, m) => s.Send(s.player.Get<GS2CTowerInfoMsg>()));
            On<C2GSClientLogMsg>((s, m) => Console.WriteLine("[client log] " + m.LogInfo));

            // ------------------------------------------------------------ items
            On<C2GSDropItemMsg>((s, m) => s.TakeItem(m.ItemID, m.Count));
            On<C2GSUseItemMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CUseItemRetMsg>(m);
                var hero = m.HeroID == 0 ? s.player.Heroes.FirstOrDefault() : s.player.Hero(m.HeroID);
                var item = s.player.Items.FirstOrDefault(x => x.ID == m.ItemID);
                r.ErrorCode = hero == null ? HeroNotExist : s.CheckItem(m.ItemID, m.Count);
                if (r.ErrorCode == 0)
                {
                    int type = item.TypeID;
                    s.TakeItem(m.ItemID, m.Count);
                    s.GiveReward(Config.Int(Config.Row("Item", type), "RewardID"), hero, m.Count);
                }
                s.Send(r);
            });
            On<C2GSCompoundItemMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CCompoundItemRetMsg>(m);
                var compose = Config.Row("Compose", m.ComposeID);
                r.ErrorCode = compose == null ? ConfigError
                    : m.ItemList.Select(i => s.CheckItem(i.ItemID, i.Count)).FirstOrDefault(e => e != 0);
                int times = m.ItemList.Sum(i => i.Count) / Math.Max(1, Config.Int(compose, "SrcItemCount1")); // the pieces sent make this many
                if (r.ErrorCode == 0) r.ErrorCode = s.Spend(Config.Int(compose, "Cost") * times, 0);
                if (r.ErrorCode == 0)
                {
                    foreach (var i in m.ItemList) s.TakeItem(i.ItemID, i.Count);
                    s.GiveCompose(compose, times);
                }
                s.Send(r);
            });

            // ------------------------------------------------------------ equipment
            On<C2GSEquipEquipMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CEquipEquipRetMsg>(m);
                var hero = s.player.Hero(m.HeroID);
                var off = hero?.EquipList.FirstOrDefault(e => e.ID == m.UnLoadEquipID);
                var on = s.player.Equips.FirstOrDefault(e => e.ID == m.LoadEquipID);
                if (hero == null) r.ErrorCode = HeroNotExist;
                else if ((m.UnLoadEquipID != 0 && off == null) || (m.LoadEquipID != 0 && on == null)) r.ErrorCode = EquipNotExist;
                else
                {
                    if (off != null) { hero.EquipList.Remove(off); off.EquipPos = 0; s.player.Equips.Add(off); }
                    if (on != null) { s.player.Equips.Remove(on); on.EquipPos = Config.Int(Config.Row("Equip", on.TypeID), "EquipType"); hero.EquipList.Add(on); }
                }
                s.Send(r);
            });
            On<C2GSEquipUpLevMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CEquipUpLevRetMsg>(m);
                var pos = s.player.Info.EquipPosList.FirstOrDefault(p => p.Pos == m.EquipPos);
                var rate = pos == null ? null : Config.Row("EquipLevRate", pos.Lev + 1);
                if (pos == null) r.ErrorCode = NotExist;
                else if (rate == null) r.ErrorCode = ConfigError;
                else if ((r.ErrorCode = s.Spend(Config.Int(rate, "Silver"), 0)) == 0 && (r.ErrorCode = s.TakeItemType(Config.Int(rate, "ItemTypeID"), Config.Int(rate, "ItemCount"))) == 0)
                    r.EquipLev = ++pos.Lev;
                s.Send(r);
            });
            On<C2GSRepairEquipMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CRepairEquipRetMsg>(m);
                var e = s.FindEquip(m.EquipID, out _);
                int full = e == null ? 0 : Math.Max(e.Dura, Config.Int(Config.Row("Equip", e.TypeID), "Dura"));
                // Each point of durability costs the Global row's RepairEquip<quality>Silver (the client's GetRepairCostSilver).
                string qua = new[] { "White", "Green", "Blue", "Purple", "Orange" }.ElementAtOrDefault((e?.Qua ?? 0) - 1);
                if (e == null) r.ErrorCode = EquipNotExist;
                else if ((r.ErrorCode = s.Spend((full - e.Dura) * Config.Int(Config.Rows("Global")[0], "RepairEquip" + qua + "Silver"), 0)) == 0) r.Dura = e.Dura = full;
                s.Send(r);
            });
            On<C2GSEquipUpStageMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CEquipUpStageRetMsg>(m);
                var e = s.FindEquip(m.EquipID, out _);
                var cost = e == null ? null : Config.Row("EquipStageCost", e.StageLev + 1);
                if (e == null) r.ErrorCode = EquipNotExist;
                else if (cost == null) r.ErrorCode = ConfigError;
                else if ((r.ErrorCode = s.Spend(Config.Int(cost, "Silver"), 0)) == 0 && (r.ErrorCode = s.TakeItemType(Config.Int(cost, "ItemTypeID"), Config.Int(cost, "ItemCount"))) == 0)
                    r.StageLev = ++e.StageLev;
                s.Send(r);
            });
            On<C2GSIdentifyEquipMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CIdentifyEquipRetMsg>(m);
                var e = s.FindEquip(m.EquipID, out _);
                var cost = e == null ? null : Config.Rows("EquipIdentify").FirstOrDefault(x => Config.Int(x, "Qua") == e.Qua);
                if (e == null) r.ErrorCode = EquipNotExist;
                else if ((r.ErrorCode = cost == null ? 0 : s.TakeItemType(Config.Int(cost, "ItemTypeID"), Config.Int(cost, "Count"))) == 0)
                    e.AttrList.Add(r.AttrInfo = RandomAttr(e.TypeID, e.AttrList.Count + 1));
                s.Send(r);
            });
            On<C2GSRandGetEquipAttrMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CRandGetEquipAttrMsg>(m);
                var e = s.FindEquip(m.EquipID, out _);
                var cost = Config.Row("EquipRandomAttrCost", m.LockPosList.Count + 1);
                if (e == null) r.ErrorCode = EquipNotExist;
                else if (cost == null) r.ErrorCode = ConfigError;
                else if ((r.ErrorCode = s.Spend(Config.Int(cost, "Silver"), 0)) == 0 && (r.ErrorCode = s.TakeItemType(Config.Int(cost, "ItemTypeID"), Config.Int(cost, "ItemCount"))) == 0)
                {
                    var list = e.AttrList.Select(a => m.LockPosList.Contains(a.AttrPos) ? a.Clone() : RandomAttr(e.TypeID, a.AttrPos)).ToList();
                    s.rolled[e.ID] = list;
                    r.AttrList.Add(list);
                }
                s.Send(r);
            });
            On<C2GSReplaceRandattrMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CReplaceRandattrRetMsg>(m);
                var e = s.FindEquip(m.EquipID, out _);
                if (e == null) r.ErrorCode = EquipNotExist;
                else if (!s.rolled.Remove(e.ID, out var list)) r.ErrorCode = 2108;
                else { e.AttrList.Clear(); e.AttrList.Add(list); r.AttrList.Add(list); }
                s.Send(r);
            });
            On<C2GSDecomEquipMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CDecomEquipRetMsg>(m);
                var e = s.player.Equips.FirstOrDefault(x => x.ID == m.EquipID);
                if (e == null) r.ErrorCode = EquipNotExist;
                else
                {
                    s.player.Equips.Remove(e);
                    s.Send(new GS2CDelEquipMsg { EquipID = e.ID });
                    var decom = Config.Rows("EquipDecom").FirstOrDefault(x => Config.Int(x, "Qua") == e.Qua);
                    if (decom != null) s.AddItem(Config.Int(decom, "ItemTypeID"), Config.Int(decom, "Count"));
                }
                s.Send(r);
            });
            On<C2GSEquipFormulaMsg>((s, m) =>
            {
                var r = new GS2CEquipFormulaRetMsg();
                var item = s.player.Items.FirstOrDefault(x => x.ID == m.ItemID);
                var compose = item == null ? null : Config.Row("Compose", Config.Int(Config.Row("Item", item.TypeID), "ComposeID"));
                r.ErrorCode = item == null ? ItemNotExist : compose == null ? ConfigError : 0;
                if (r.ErrorCode == 0) r.ErrorCode = s.Spend(Config.Int(compose, "Cost"), 0);
                if (r.ErrorCode == 0)
                {
                    s.TakeItem(item.ID, 1);
                    r.EquipID = s.AddEquip(Config.Int(compose, "TargetItemTypeID")).ID;
                }
                s.Send(r);
            });

            // ------------------------------------------------------------ hero: marrow, gests, gest phases, pets
            On<C2GSReqPlayerXiSuiMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CReqPlayerXiSuiRetMsg>(m);
                var h = s.player.Hero(m.HeroID);
                var row = Config.Rows("HeroXiSui").Where(x => Config.Int(x, "AttrType") == m.XiSuiType).ElementAtOrDefault(new[] { h?.LiDaoXiSuiCount, h?.NeiJingXiSuiCount, h?.GenGuXiSuiCount, h?.ShenFaXiSuiCount }.ElementAtOrDefault(m.XiSuiType - 10002) ?? 0);
                if (h == null) r.ErrorCode = HeroNotExist;
                else if (row == null) r.ErrorCode = NotExist;
                else if ((r.ErrorCode = s.TakeItemType(Config.Int(row, "NeedItemTypeID"), Config.Int(row, "ItemCount"))) == 0)
                {
                    int add = random.Next(1, 4);
                    switch (m.XiSuiType)
                    {
                        case 10002: r.XiSuiValue = h.LiDaoXiSui += add; r.XiSuiCount = ++h.LiDaoXiSuiCount; break;
                        case 10003: r.XiSuiValue = h.NeiJingXiSui += add; r.XiSuiCount = ++h.NeiJingXiSuiCount; break;
                        case 10004: r.XiSuiValue = h.GenGuXiSui += add; r.XiSuiCount = ++h.GenGuXiSuiCount; break;
                        case 10005: r.XiSuiValue = h.ShenFaXiSui += add; r.XiSuiCount = ++h.ShenFaXiSuiCount; break;
                        default: r.ErrorCode = NotExist; break;
                    }
                }
                s.Send(r);
            });
            On<C2GSGestLvUpMsg>((s, m) => s.WithGest(m.HeroID, m.GestID, Protocol.Echo<GS2CGestLvUpRetMsg>(m), (g, r) => { r.ErrorCode = s.GestLvUp(s.player.Hero(m.HeroID), g); r.GestLv = g.GestLv; }));
            On<C2GSGestLayerUpMsg>((s, m) => s.WithGest(m.HeroID, m.GestID, Protocol.Echo<GS2CGestLayerUpRetMsg>(m), (g, r) => { r.ErrorCode = s.GestLayerUp(g); r.GestLayer = g.GestLayer; }));
            On<C2GSGestReplaceMsg>((s, m) => s.WithGest(m.HeroID, m.GestID, Protocol.Echo<GS2CGestReplaceRetMsg>(m), (g, r) =>
            {
                var old = s.player.Hero(m.HeroID).GestList.FirstOrDefault(x => x.Pos == m.Pos && x.ID != g.ID);
                if (old != null) { old.Pos = g.Pos; r.ReplacedGestID = old.ID; r.ReplacedPos = old.Pos; }
                g.Pos = m.Pos;
            }));
            On<C2GSUpGestPhaseLevMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CUpGestPhaseLevRetMsg>(m);
                var h = s.player.Hero(m.HeroID);
                if (h == null) r.ErrorCode = HeroNotExist;
                else
                {
                    var p = s.GestPhase(h, m.GestType);
                    JsonNode Lev(int lev) => Config.Rows("GestPhaseLev").FirstOrDefault(x => Config.Int(x, "GestType") == m.GestType && Config.Int(x, "Lev") == lev);
                    int cost = Config.Int(Lev(p.Lev), "OnceCostLingWu") * Math.Max(1, m.Count);
                    if (s.player.Info.LingWu < cost) r.ErrorCode = NotEnough;
                    else
                    {
                        s.player.Info.LingWu -= cost;
                        s.PushMoney(0);
                        for (p.Exp += cost; Lev(p.Lev + 1) != null && p.Exp >= Config.Int(Lev(p.Lev + 1), "NeedLingWu"); p.Lev++) p.Exp -= Config.Int(Lev(p.Lev + 1), "NeedLingWu");
                    }
                    r.GestPhaseLev = p.Lev;
                    r.GestPhaseExp = p.Exp;
                }
                s.Send(r);
            });
            On<C2GSUpGestPhaseMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CUpGestPhaseRetMsg>(m);
                var h = s.player.Hero(m.HeroID);
                var p = h == null ? null : s.GestPhase(h, m.GestType);
                var row = p == null ? null : Config.Rows("GestPhase").FirstOrDefault(x => Config.Int(x, "GestType") == m.GestType && Config.Int(x, "BreakCount") == p.BreakCount + 1);
                if (h == null) r.ErrorCode = HeroNotExist;
                else if (row == null || p.Lev / 10 <= p.BreakCount) r.ErrorCode = 509;
                else if ((r.ErrorCode = s.TakeItemType(Config.Int(row, "NeedItemTypeID"), Config.Int(row, "NeedItemCount"))) == 0
                    && (r.ErrorCode = s.TakeItemType(Config.Int(row, "NeedItemTypeID2"), Config.Int(row, "NeedItemCount2"))) == 0)
                    r.BreakCount = ++p.BreakCount;
                s.Send(r);
            });
            On<C2GSExerciseUpLevMsg>((s, m) => s.WithPet(m.HeroID, m.ExerciseID, Protocol.Echo<GS2CExerciseUpLevRetMsg>(m), (p, r) => { r.ErrorCode = s.PetLvUp(s.player.Hero(m.HeroID), p); r.Lev = p.Lev; }));
            On<C2GSExerciseUpLayerMsg>((s, m) => s.WithPet(m.HeroID, m.ExerciseID, Protocol.Echo<GS2CExerciseUpLayerRetMsg>(m), (p, r) =>
            {
                r.ErrorCode = s.PetLayerUp(p);
                r.Layer = p.Layer;
                r.Ceng = p.Ceng;
            }));
            On<C2GSAddQiHaiMsg>((s, m) =>
            {
                var p = s.player.Hero(m.HeroID)?.ExerciseList.FirstOrDefault(x => x.ID == m.ExerciseID);
                if (p != null && s.TakeItemType(Config.Int(Config.Row("Exercise", p.TypeID), "AddQiHaiID"), 1) == 0) s.Send(new GS2CUpdateExerciseQiHaiMsg { HeroID = m.HeroID, ExerciseID = p.ID, QiHai = p.QiHai = Math.Min(1000, p.QiHai + 100) });
            });
            On<C2GSExerciseReplaceMsg>((s, m) => s.WithPet(m.HeroID, m.ExerciseID, Protocol.Echo<GS2CExerciseReplaceRetMsg>(m), (p, r) =>
            {
                var old = s.player.Hero(m.HeroID).ExerciseList.FirstOrDefault(x => x.Pos == m.Pos && x.ID != p.ID);
                if (old != null) { old.Pos = p.Pos; r.ReplacedExerciseID = old.ID; r.ReplacedPos = old.Pos; }
                p.Pos = m.Pos;
            }));

            // ------------------------------------------------------------ battle
            On<C2GSStartBattleMsg>((s, m) =>
            {
                var r = new GS2CStartBattleMsg { StageID = m.StageID, NpcID = m.NpcID, BattleID = s.world.NewId(), RandSeed = random.Next(1, int.MaxValue) };
                s.battles[r.BattleID] = m.StageID;
                s.modeBattles[r.BattleID] = m;
                s.Send(r);
            });
            On<C2GSVerifyBattleMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CVeritifyBattleRetMsg>(m);
                if (!s.battles.Remove(m.BattleID, out int stageId)) r.ErrorCode = StageFlowError;
                else if (m.AtkerWin && stageId != 0)
                    s.PassStage(stageId, m.BattleSecs <= 60 ? 3 : m.BattleSecs <= 120 ? 2 : 1, m.Wave); // a stage battle reports no HP left: rated by its time
                if (r.ErrorCode == 0 && s.modeBattles.Remove(m.BattleID, out var start)) s.EndModeBattle(start, m);
                s.Send(r);
            });

            // ------------------------------------------------------------ zones: dialogs, scene items, stars, gathering
            On<C2GSNpcDialogFinishedMsg>((s, m) =>
            {
                var list = s.player.Get<GS2CNpcDialogMsg>().InfoList;
                var d = list.FirstOrDefault(x => x.NpcID == m.NpcID);
                if (d == null) list.Add(d = new NpcDialogMsg { NpcID = m.NpcID });
                d.DialogGroupMask |= m.DialogGroupMask;
                s.Send(new GS2CNpcDialogFinishedRetMsg { NpcID = m.NpcID, DialogGroupMask = d.DialogGroupMask });
            });
            On<C2GSUseSceneItemMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CUseSceneItemRetMsg>(m);
                var row = Config.Row("ZonesItem", m.ZoneItemID);
                r.ErrorCode = row == null ? ConfigError : s.Spend(Config.Int(row, "CostSilver"), 0);
                if (r.ErrorCode == 0)
                {
                    var list = s.player.Get<GS2CSceneItemMsg>().InfoList;
                    var used = list.FirstOrDefault(x => x.ZoneItemID == m.ZoneItemID);
                    if (used == null) list.Add(used = new SceneItemMsg { ZoneItemID = m.ZoneItemID });
                    r.Count = ++used.Count;
                    s.GiveReward(Config.Int(row, "Reward"));
                }
                s.Send(r);
            });
            On<C2GSAcquireStarRewardMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CAcquireStarRewardRetMsg>(m);
                var row = Config.Row("ZonesStageStarRewards", m.StageStartRewardID);
                int stars = s.player.Get<GS2CStageInfoMsg>().InfoList.Where(x => Config.Int(Config.Row("ZoneStage", x.StageID), "ChapterID") == Config.Int(row, "ChapterID")).Sum(x => x.Star);
                if (row != null && stars < Config.Int(row, "StarCount")) r.ErrorCode = NotEnough;
                else r.ErrorCode = s.TakeOnce(s.player.Get<GS2CReqStageStarRewardMsg>().StarRewardIDList, m.StageStartRewardID, "ZonesStageStarRewards", "Reward");
                if (r.ErrorCode == 0) s.Send(s.player.Get<GS2CReqStageStarRewardMsg>());
                s.Send(r);
            });
            On<C2GSReqGatherResourceMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CReqGatherResourceRetMsg>(m);
                var list = s.player.Get<GS2CGatherResourceInfoMsg>().InfoList;
                if (list.Any(x => x.ResourcePointID == m.ResourcePointID)) r.ErrorCode = 2304;
                else
                {
                    s.player.GatherStarted[m.ResourcePointID] = Now;
                    list.Add(new GatherResourceInfoMsg { ResourcePointID = m.ResourcePointID, ProduceID = m.ProduceID, RemainSecs = Config.Int(Config.Row("ResourcePointProduce", m.ProduceID), "Time") });
                }
                s.Send(r);
            });
            On<C2GSQuickFinishGatherResourceMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CQuickFinishGatherResourceRetMsg>(m);
                var list = s.player.Get<GS2CGatherResourceInfoMsg>().InfoList;
                var g = list.FirstOrDefault(x => x.ResourcePointID == m.ResourcePointID);
                // The client's price: 10 diamonds for each half hour left, counted from the start.
                int left = g == null ? 0 : s.GatherLeft(g);
                if (g == null) r.ErrorCode = NoData;
                else if ((r.ErrorCode = s.Spend(0, (left + 1799) / 1800 * 10)) == 0)
                {
                    list.Remove(g);
                    s.GiveReward(Config.Int(Config.Row("ResourcePointProduce", g.ProduceID), "RewardID"));
                }
                s.Send(r);
                if (r.ErrorCode != 0) return;
                s.Send(new GS2CGatherResourceMsg { ResourcePointID = g.ResourcePointID, ProduceID = g.ProduceID });
                // The point's boss (its Rate in ten-thousandths) may take it over after a gathering (20098).
                var point = Config.Row("ResourcePoint", g.ResourcePointID);
                if (Config.Int(point, "Boss") != 0 && random.Next(10000) < Config.Int(point, "Rate"))
                    s.Send(new GS2CLookResourceBossRetMsg { InfoList = { new ResourceBossMsg { ResourcePointID = g.ResourcePointID, HaveBoss = true } } });
            });

            // ------------------------------------------------------------ quests
            On<C2GSAcceptQuestMsg>((s, m) =>
            {
                var r = new GS2CAcceptQuestMsg { Info = new QuestInfoMsg { QuestID = m.QuestID } };
                var q = s.player.Get<GS2CQuestInfoMsg>();
                if (q.FinishedQuestIDList.Contains(m.QuestID)) r.ErrorCode = QuestDelivered;
                else if (q.QuestList.Any(x => x.QuestID == m.QuestID)) r.ErrorCode = QuestAccepted;
                else if (Config.Row("Quest", m.QuestID) == null) r.ErrorCode = 1201;
                else q.QuestList.Add(r.Info.Clone());
                s.Send(r);
            });
            On<C2GSDisposeQuestMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CDisposeQuestRetMsg>(m);
                var q = s.player.Get<GS2CQuestInfoMsg>();
                var quest = q.QuestList.FirstOrDefault(x => x.QuestID == m.QuestID);
                if (quest == null) r.ErrorCode = q.FinishedQuestIDList.Contains(m.QuestID) ? QuestDelivered : NoSuchQuest;
                else
                {
                    q.QuestList.Remove(quest);
                    q.FinishedQuestIDList.Add(m.QuestID);
                    s.GiveReward(Config.Int(Config.Row("Quest", m.QuestID), "Reward"));
                }
                s.Send(r);
            });

            // ------------------------------------------------------------ NPC favour and shops
            On<C2GSPresentGiftMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CPresentGiftRetMsg>(m);
                int type = s.player.Items.FirstOrDefault(x => x.ID == m.ItemID)?.TypeID ?? 0;
                r.ErrorCode = s.TakeItem(m.ItemID, m.Count);
                if (r.ErrorCode == 0)
                {
                    // Each liked item adds its AddFavorValue; a level's FriendLv Favor passed moves the friend up.
                    var f = s.Friend(m.FriendID);
                    var row = Config.Row("Friend", m.FriendID);
                    for (int i = 1; i <= 5; i++) if (Config.Int(row, "LikeItem" + i) == type) f.Favor += Config.Int(row, "AddFavorValue" + i) * m.Count;
                    for (var next = Config.Row("FriendLv", f.Lev + 1); next != null && f.Favor >= Config.Int(next, "Favor"); next = Config.Row("FriendLv", f.Lev + 1))
                    {
                        f.Favor -= Config.Int(next, "Favor");
                        f.Lev++;
                    }
                    s.Send(new GS2CNPCFriendInfoMsg { InfoList = { f } });
                }
                s.Send(r);
            });
            On<C2GSGetFriendGiftMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CGetFriendGiftRetMsg>(m);
                var f = s.Friend(m.FriendID);
                if (f.Lev < m.Lev) r.ErrorCode = 509;
                else if (f.FavorGiftIdxList.Contains(m.Lev)) r.ErrorCode = RewardTaken;
                else
                {
                    f.FavorGiftIdxList.Add(m.Lev);
                    s.GiveReward(Config.Int(Config.Row("Friend", m.FriendID), "FavorReward" + (m.Lev - 1))); // level 2's is FavorReward1
                }
                s.Send(r);
            });
            On<C2GSFinishFriendEventMsg>((s, m) =>
            {
                var list = s.player.Get<GS2CFriendEventInfoMsg>().InfoList;
                var e = list.FirstOrDefault(x => x.FriendID == m.FriendID);
                if (e == null) list.Add(e = new FriendEventInfoMsg { FriendID = m.FriendID });
                if (!e.EventIdxList.Contains(m.EventIdx))
                {
                    e.EventIdxList.Add(m.EventIdx);
                    s.GiveReward(Config.Int(Config.Row("Friend", m.FriendID), "EventReward" + m.EventIdx));
                }
                s.Send(new GS2CFriendEventInfoMsg { InfoList = { e } });
            });
            On<C2GSBuyNpcShopItemMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CBuyNpcShopItemMsg>(m);
                var row = Config.Row("NpcShop", m.NpcShopID);
                var shop = s.player.Get<GS2CNpcShopInfoMsg>().InfoList;
                var left = shop.FirstOrDefault(x => x.NpcShopID == m.NpcShopID);
                int limit = Config.Int(row, "CountLimit");
                if (row == null || m.Count <= 0) r.ErrorCode = ConfigError;
                else if (limit > 0 && (left?.RemainCount ?? limit) < m.Count) r.ErrorCode = NotEnough;
                else r.ErrorCode = s.Pay(Config.Int(row, "PriceType"), Config.Int(row, "Price") * m.Count);
                if (r.ErrorCode == 0)
                {
                    int n = Math.Max(1, Config.Int(row, "Count")) * m.Count;
                    if (Config.Int(row, "ItemType") == 2) for (int i = 0; i < n; i++) s.AddEquip(Config.Int(row, "ItemID"));
                    else s.AddItem(Config.Int(row, "ItemID"), n);
                    if (limit > 0)
                    {
                        if (left == null) shop.Add(left = new NpcShopInfoMsg { NpcShopID = m.NpcShopID, RemainCount = limit });
                        left.RemainCount -= m.Count;
                        s.Send(new GS2CNpcShopInfoMsg { InfoList = { left } });
                    }
                }
                s.Send(r);
            });

            // ------------------------------------------------------------ mail
            On<C2GSReadMailMsg>((s, m) =>
            {
                var mail = s.player.Get<GS2CMailMsg>().InfoList.FirstOrDefault(x => x.ID == m.MailID);
                if (mail != null && mail.State < 2) mail.State = 2;
            });
            On<C2GSDelMailMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CDelMailRetMsg>(m);
                var list = s.player.Get<GS2CMailMsg>().InfoList;
                var mail = list.FirstOrDefault(x => x.ID == m.MailID);
                if (mail == null) r.ErrorCode = NoData;
                else list.Remove(mail);
                s.Send(r);
            });
            On<C2GSReqMailAppendixMsg>((s, m) =>
            {
                var r = Protocol.Echo<GS2CReqMailAppendixMsg>(m);
                var mails = m.MailIDList.Select(id => s.player.Get<GS2CMailMsg>().InfoList.FirstOrDefault(x => x.ID == id)).ToList();
                if (mails.Any(x => x == null)) r.ErrorCode = NoData;
                else if (mails.Any(x => x.State == 3)) r.ErrorCode = RewardTaken;
                else
                {
                    foreach (var mail in mails)
                    {
                        s.player.Info.Silver += mail.Sliver;
                        s.player.Info.Diamond += mail.Diamond;
                        if (mail.Sliver + mail.Diamond > 0) s.PushMoney(0);
                        foreach (var a in mail.AppendixList)
                        {
                            if (a.ItemCategory == 2) for (int i = 0; i < a.Count; i++) s.AddEquip(a.ItemType);
                            else s.AddItem(a.ItemType, a.Count);
                        }
                        mail.AppendixList.Clear();
                        mail.State = 3;
                    }
                }
                s.Send(r);
            });
        }

        void WithGest<R>(int heroId, int gestId, R r, Action<GestInfo, R> change) where R : IMessage
        {
            var g = player.Hero(heroId)?.GestList.FirstOrDefault(x => x.ID == gestId);
            if (g == null) r.Descriptor.FindFieldByName("ErrorCode").Accessor.SetValue(r, player.Hero(heroId) == null ? HeroNotExist : 2204);
            else change(g, r);
            Send(r);
        }

        void WithPet<R>(int heroId, int petId, R r, Action<ExerciseInfoMsg, R> change) where R : IMessage
        {
            var p = player.Hero(heroId)?.ExerciseList.FirstOrDefault(x => x.ID == petId);
            if (p == null) r.Descriptor.FindFieldByName("ErrorCode").Accessor.SetValue(r, player.Hero(heroId) == null ? HeroNotExist : NotExist);
            else change(p, r);
            Send(r);
        }

        GestPhaseMsg GestPhase(HeroInfoMsg h, int gestType)
        {
            var p = h.GestPhaseList.FirstOrDefault(x => x.GestType == gestType);
            if (p == null) h.GestPhaseList.Add(p = new GestPhaseMsg { ID = world.NewId(), GestType = gestType });
            return p;
        }

        NPCFriendInfoMsg Friend(int id)
        {
            var list = player.Get<GS2CNPCFriendInfoMsg>().InfoList;
            var f = list.FirstOrDefault(x => x.FriendID == id);
            if (f == null) list.Add(f = new NPCFriendInfoMsg { FriendID = id, Lev = 1 });
            return f;
        }

        /// <summary>A reward that can be taken once: its id joins the list and its config row's RewardID is given.</summary>
        int TakeOnce(IList<int> taken, int id, string table, string rewardField = "RewardID")
        {
            if (taken.Contains(id)) return RewardTaken;
            var row = Config.Row(table, id);
            if (row == null) return ConfigError;
            taken.Add(id);
            GiveReward(Config.Int(row, rewardField));
            return 0;
        }

        /// <summary>A Compose row's product, made times over: TargetItemType 2 is equipment, else items.</summary>
        void GiveCompose(System.Text.Json.Nodes.JsonNode compose, int times = 1)
        {
            int type = Config.Int(compose, "TargetItemTypeID"), count = Math.Max(1, Config.Int(compose, "TargetItemCount")) * times;
            if (Config.Int(compose, "TargetItemType") == 2) for (int i = 0; i < count; i++) AddEquip(type);
            else AddItem(type, count);
        }
    }
}
