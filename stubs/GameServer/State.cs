// Stand-in for the game's servers: the state. Accounts, players and notices, loaded from a JSON file at start and
// kept in memory (written back on exit with --save). A player is the set of messages that describe them, in
// protobuf JSON under their Pb class names (GS2CPlayerInfoMsg, GS2CHeroListMsg, GS2CItemPackageMsg ...): the
// game server pushes them at login, answers from them and updates them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Google.Protobuf;
using Pb;

namespace GameServer
{
    public class Player
    {
        public string Account;
        /// <summary>Pb class name -> message; kept in the file's order.</summary>
        public readonly List<IMessage> Messages = new List<IMessage>();
        /// <summary>Resource point -> the start of its gathering (GatherResourceInfoMsg.RemainSecs is the time from there).</summary>
        public readonly Dictionary<int, long> GatherStarted = new Dictionary<int, long>();

        public T Get<T>() where T : IMessage, new()
        {
            var msg = Messages.OfType<T>().FirstOrDefault();
            if (msg == null)
            {
                msg = new T();
                Messages.Add(msg);
            }
            return msg;
        }

        public GS2CPlayerInfoMsg Info => Get<GS2CPlayerInfoMsg>();
        public IList<HeroInfoMsg> Heroes => Get<GS2CHeroListMsg>().HeroList;
        public IList<ItemInfoMsg> Items => Get<GS2CItemPackageMsg>().ItemList;
        public IList<EquipInfoMsg> Equips => Get<GS2CEquipPackageMsg>().EquipList;
        public HeroInfoMsg Hero(int id) => Heroes.FirstOrDefault(h => h.ID == id);

        public static Player FromJson(JsonNode node)
        {
            var p = new Player { Account = (string)node["Account"] };
            foreach (var kv in node["Messages"].AsObject())
            {
                var type = Protocol.TypeOf(kv.Key) ?? throw new InvalidDataException("no message " + kv.Key);
                p.Messages.Add(Protocol.FromJson(type, kv.Value.ToJsonString()));
            }
            return p;
        }

        public JsonNode ToJson()
        {
            var msgs = new JsonObject();
            foreach (var m in Messages) msgs[m.GetType().Name] = JsonNode.Parse(Protocol.ToJson(m));
            return new JsonObject { ["Account"] = Account, ["Messages"] = msgs };
        }
    }

    public class World
    {
        public readonly Dictionary<string, string> Accounts = new Dictionary<string, string>();
        public readonly List<Player> Players = new List<Player>();
        public JsonNode NewPlayer;
        public JsonArray Notices = new JsonArray();
        public int NextId = 1;
        /// <summary>Login key -> account, handed out by the account server, taken by the game server.</summary>
        public readonly Dictionary<string, string> LoginKeys = new Dictionary<string, string>();
        /// <summary>Account -> the game session it is logged in on; a new login kicks the old one out.</summary>
        public readonly Dictionary<string, Session> Online = new Dictionary<string, Session>();
        public readonly object Lock = new object();

        public static World Load(string path)
        {
            var root = JsonNode.Parse(File.ReadAllText(path));
            var w = new World { NewPlayer = root["NewPlayer"], Notices = root["Notices"]?.AsArray() ?? new JsonArray() };
            foreach (var kv in root["Accounts"].AsObject()) w.Accounts[kv.Key] = (string)kv.Value;
            foreach (var p in root["Players"].AsArray()) w.Players.Add(Player.FromJson(p));
            w.NextId = Math.Max(w.NextId, (int?)root["NextId"] ?? 1);
            return w;
        }

        public void Save(string path)
        {
            var accounts = new JsonObject();
            foreach (var kv in Accounts) accounts[kv.Key] = kv.Value;
            var root = new JsonObject
            {
                ["NextId"] = NextId,
                ["Accounts"] = accounts,
                ["Players"] = new JsonArray(Players.Select(p => p.ToJson()).ToArray()),
                ["NewPlayer"] = NewPlayer?.DeepClone(),
                ["Notices"] = Notices.DeepClone(),
            };
            File.WriteAllText(path, root.ToJsonString(new JsonSerializerOptions { WriteIndented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
        }

        public Player PlayerOf(string account) => Players.FirstOrDefault(p => p.Account == account);

        public int NewId() => NextId++;
    }
}
