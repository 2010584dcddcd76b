// Stand-in for the game's servers: the game server's state operations (money, items, equipment, exp, rewards),
// each pushing the message the client updates its model from.
using System;
using System.Linq;
using Google.Protobuf;
using Pb;

namespace GameServer
{
    public partial class GameSession
    {
        void PushMoney(int source)
        {
            var i = player.Info;
            Send(new GS2CUpdateMoneyMsg { Silver = i.Silver, Diamond = i.Diamond, LingWu = i.LingWu, XiuWei = i.XiuWei, Contribution = i.Contribution, Source = source });
        }

        /// <summary>Takes silver and diamonds, or gives the error when there are too few.</summary>
        int Spend(int silver, int diamond, int source = 0)
        {
            var i = player.Info;
            if (i.Silver < silver) return NotEnoughSilver;
            if (i.Diamond < diamond) return NotEnoughDiamond;
            if (silver == 0 && diamond == 0) return 0;
            i.Silver -= silver;
            i.Diamond -= diamond;
            PushMoney(source);
            return 0;
        }

        /// <summary>Price types of the config (the client's CurrencyType): 1 gold (the diamonds), 2 silver.</summary>
        int Pay(int priceType, int price) => priceType == 1 ? Spend(0, price) : Spend(price, 0);

        ItemInfoMsg AddItem(int typeId, int count, int source = 0)
        {
            var item = player.Items.FirstOrDefault(x => x.TypeID == typeId);
            if (item == null)
            {
                item = new ItemInfoMsg { ID = world.NewId(), TypeID = typeId };
                player.Items.Add(item);
            }
            item.Count += count;
            Send(new GS2CAddItemMsg { Info = { item }, Source = source });
            return item;
        }

        int CheckItem(int instanceId, int count)
        {
            var item = player.Items.FirstOrDefault(x => x.ID == instanceId);
            if (item == null) return ItemNotExist;
            return item.Count < count || count <= 0 ? ItemNotEnough : 0;
        }

        /// <summary>Takes count of an item (by instance id), or gives the error.</summary>
        int TakeItem(int instanceId, int count)
        {
            int error = CheckItem(instanceId, count);
            if (error != 0) return error;
            var item = player.Items.First(x => x.ID == instanceId);
            item.Count -= count;
            if (item.Count == 0) player.Items.Remove(item);
            Send(new GS2CDelItemMsg { ItemID = instanceId, Count = count });
            return 0;
        }

        /// <summary>Takes count of an item type, from as many stacks as it needs.</summary>
        int TakeItemType(int typeId, int count)
        {
            if (player.Items.Where(x => x.TypeID == typeId).Sum(x => x.Count) < count) return ItemNotEnough;
            foreach (var item in player.Items.Where(x => x.TypeID == typeId).ToList())
            {
                int n = Math.Min(count, item.Count);
                if (n > 0) TakeItem(item.ID, n);
                count -= n;
            }
            return 0;
        }

        EquipInfoMsg AddEquip(int typeId, int heroId = 0)
        {
            var row = Config.Row("Equip", typeId);
            var equip = new EquipInfoMsg { ID = world.NewId(), TypeID = typeId, Qua = Config.Int(row, "Qua"), Dura = Config.Int(row, "Dura") };
            player.Equips.Add(equip);
            Send(new GS2CAddEquipMsg { Info = equip, HeroID = heroId });
            return equip;
        }

        /// <summary>An equipment piece of the bag or of a hero, and its hero (null for the bag).</summary>
        EquipInfoMsg FindEquip(int id, out HeroInfoMsg owner)
        {
            owner = player.Heroes.FirstOrDefault(h => h.EquipList.Any(e => e.ID == id));
            return (owner?.EquipList ?? player.Equips).FirstOrDefault(e => e.ID == id);
        }

        void PushHero(HeroInfoMsg h, int source = 0)
        {
            Send(new GS2CUpdateHeroInfoMsg { HeroID = h.ID, Exp = h.Exp, Lev = h.Lev, LiDao = h.LiDao, NeiJin = h.NeiJin, GenGu = h.GenGu, ShenFa = h.ShenFa, Source = source });
        }

        /// <summary>Exp is the progress in the level; HeroLev row L+1 holds the exp from level L to L+1.</summary>
        void AddExp(HeroInfoMsg h, int exp, int source = 0)
        {
            h.Exp += exp;
            System.Text.Json.Nodes.JsonNode next;
            while ((next = Config.Rows("HeroLev").FirstOrDefault(r => Config.Int(r, "Lev") == h.Lev + 1)) != null && h.Exp >= Config.Int(next, "Exp"))
            {
                h.Exp -= Config.Int(next, "Exp");
                h.Lev++;
            }
            PushHero(h, source);
        }

        /// <summary>A Reward row of the config, given times over: exp to the hero, money, items, equipment.</summary>
        void GiveReward(int rewardId, HeroInfoMsg hero = null, int times = 1, int source = 0)
        {
            var r = Config.Row("Reward", rewardId);
            if (r == null) return;
            hero ??= player.Heroes.FirstOrDefault();
            if (Config.Int(r, "Exp") > 0 && hero != null) AddExp(hero, Config.Int(r, "Exp") * times, source);
            var i = player.Info;
            int silver = Config.Int(r, "Silver"), gold = Config.Int(r, "Gold"), xiuWei = Config.Int(r, "XiuWei"),
                lingWu = Config.Int(r, "LingWu"), contribution = Config.Int(r, "Contribution");
            if (silver + gold + xiuWei + lingWu + contribution > 0)
            {
                i.Silver += silver * times;
                i.Diamond += gold * times;
                i.XiuWei += xiuWei * times;
                i.LingWu += lingWu * times;
                i.Contribution += contribution * times;
                PushMoney(source);
            }
            foreach (var (type, count) in Config.Pairs(Config.Str(r, "Items"))) AddItem(type, count * times, source);
            foreach (var (type, count) in Config.Pairs(Config.Str(r, "Equips")))
                for (int n = 0; n < count * times; n++) AddEquip(type);
            GiveSkills(r, hero);
        }
    }
}
