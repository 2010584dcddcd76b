// Stand-in for the game's servers: the game server, one session per connection. Login with the account server's
// key, create a role, then the player's state pushes; each request gets the reply its client handler reads. The
// replies are table-driven: a request without a handler of its own is answered by the message whose id follows
// it (or the one in Replies), carrying the request's same-named fields and ErrorCode 0; the handlers below do the
// state work and answer with an error code where a request cannot be met.
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using Pb;

namespace GameServer
{
    public partial class GameSession : Session
    {
        // Error codes (the client's ErrorCodeManager texts).
        public const int NotEnoughDiamond = 1007, NotEnoughSilver = 1008, NameTaken = 1012, RoleCreated = 1018,
            LoginExpired = 1019, ConfigError = 505, NotEnough = 507, NotExist = 508, HeroNotExist = 2006,
            EquipNotExist = 2102, ItemNotExist = 2201, ItemNotEnough = 2202, StageFlowError = 2301,
            QuestDelivered = 2351, QuestAccepted = 2352, NoSuchQuest = 2354, RewardTaken = 2372, NoData = 2386;

        /// <summary>Requests answered by another id than the next one; 0: no answer.</summary>
        static readonly Dictionary<int, int> Replies = new Dictionary<int, int>
        {
            { (int)MsgDef.C2GSReqStageInfoMsg_ID, (int)MsgDef.GS2CStageInfoMsg_ID },
            { (int)MsgDef.C2GSReqNpcShopInfoMsg_ID, (int)MsgDef.GS2CNpcShopInfoMsg_ID },
            { (int)MsgDef.C2GSReqPitInfoMsg_ID, (int)MsgDef.GS2CReqPitInfoRetMsg_ID },
            { (int)MsgDef.C2GSDropItemMsg_ID, 0 },
            { (int)MsgDef.C2GSQuestNpcFinishedDialogMsg_ID, 0 },
            { (int)MsgDef.C2GSFinishFriendEventMsg_ID, 0 },
            { (int)MsgDef.C2GSRefreshWantedMsg_ID, 0 },
            { (int)MsgDef.C2GSReadMailMsg_ID, 0 },
            { (int)MsgDef.C2GSClientLogMsg_ID, 0 },
            { (int)MsgDef.C2ASSelectGSMsg_ID, 0 },
        };

        /// <summary>The player's messages pushed at login, in this order, those the player has.</summary>
        static readonly Type[] LoginPushes =
        {
            typeof(GS2CPlayerInfoMsg), typeof(GS2CHeroListMsg), typeof(GS2CItemPackageMsg), typeof(GS2CEquipPackageMsg),
            typeof(GS2CQuestInfoMsg), typeof(GS2CNpcDialogMsg), typeof(GS2CSceneItemMsg), typeof(GS2CNPCFriendInfoMsg),
            typeof(GS2CFriendEventInfoMsg), typeof(GS2CTalentPointMsg), typeof(GS2CReqStageStarRewardMsg),
            typeof(GS2CGatherResourceInfoMsg), typeof(GS2CExploreRewardInfoMsg), typeof(GS2CHomelandInfoMsg),
            typeof(GS2CHerbalGardenInfoMsg), typeof(GS2CSmelterInfoMsg), typeof(GS2CAlchemyRoomInfoMsg),
            typeof(GS2CItemFactoryInfoMsg), typeof(GS2CFishPondInfoMsg), typeof(GS2CTrainingRoomInfoMsg),
            typeof(GS2CFurnitureInfoMsg), typeof(GS2CExploreZoneInfoMsg), typeof(GS2CWantedInfoMsg),
            typeof(GS2CUpdateContestCountMsg), typeof(GS2CPublicPitMsg), typeof(GS2CArenaChallengeHistoryMsg),
            typeof(GS2CMailMsg),
        };

        static readonly Dictionary<Type, Action<GameSession, IMessage>> handlers = new Dictionary<Type, Action<GameSession, IMessage>>();

        static void On<T>(Action<GameSession, T> handle) where T : IMessage
        {
            handlers[typeof(T)] = (s, m) => handle(s, (T)m);
        }

        public static Config Config = new Config(System.IO.Path.Combine(AppContext.BaseDirectory, "DataConfig.json"));
        static readonly Random random = new Random();

        readonly World world;
        string account;
        Player player;

        public GameSession(World world)
        {
            this.world = world;
        }

        public override void Handle(int id, IMessage msg)
        {
            if (msg is C2GSLoginMsg || msg is C2GSCreatePlayerMsg || player != null)
            {
                if (handlers.TryGetValue(msg.GetType(), out var handle))
                {
                    handle(this, msg);
                    return;
                }
                if (!Replies.TryGetValue(id, out int replyId)) replyId = id + 1;
                var reply = replyId == 0 ? null : Protocol.New(replyId);
                if (reply != null && reply.GetType().Name.StartsWith("GS2C"))
                {
                    Send(Echo(reply.GetType(), msg));
                    return;
                }
            }
            Console.WriteLine("[game] no answer to " + msg.GetType().Name + (player == null ? " (not logged in)" : ""));
        }

        static IMessage Echo(Type type, IMessage from)
        {
            var m = typeof(Protocol).GetMethod(nameof(Protocol.Echo)).MakeGenericMethod(type);
            return (IMessage)m.Invoke(null, new object[] { from });
        }

        static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        // ---------------------------------------------------------------- login and role

        static GameSession()
        {
            On<C2GSLoginMsg>((s, m) => s.Login(m));
            On<C2GSCreatePlayerMsg>((s, m) => s.CreatePlayer(m));
            Register();
            RegisterMore();
            RegisterBag();
            RegisterBattle();
            RegisterHome();
            RegisterWorld();
        }

        /// <summary>A closed connection leaves the players online (a later login of its account kicks out no one).</summary>
        public override void Closed()
        {
            if (account != null && world.Online.TryGetValue(account, out var s) && s == this) world.Online.Remove(account);
        }

        void Login(C2GSLoginMsg m)
        {
            if (!world.LoginKeys.TryGetValue(m.LoginKey, out account))
            {
                Send(new GS2CLoginRetMsg { ErrorCode = LoginExpired });
                return;
            }
            player = world.PlayerOf(account);
            if (world.Online.TryGetValue(account, out var old) && old != this) old.Send(new GS2CKickoutMsg());
            world.Online[account] = this;
            Send(new GS2CLoginRetMsg { IsNewPlayer = player == null });
            if (player != null) PushState();
        }

        void CreatePlayer(C2GSCreatePlayerMsg m)
        {
            if (account == null && !world.LoginKeys.TryGetValue(m.LoginKey, out account))
            {
                Send(new GS2CCreatePlayerRetMsg { ErrorCode = LoginExpired });
                return;
            }
            int error = 0;
            if (world.PlayerOf(account) != null) error = RoleCreated;
            else if (string.IsNullOrEmpty(m.Name) || world.Players.Any(p => p.Info.Name == m.Name)) error = NameTaken;
            if (error != 0)
            {
                Send(new GS2CCreatePlayerRetMsg { ErrorCode = error });
                return;
            }
            var p = Player.FromJson(world.NewPlayer);
            p.Account = account;
            p.Info.ID = world.NewId();
            p.Info.Name = m.Name;
            p.Info.RegisterTime = Now;
            foreach (var hero in p.Heroes)
            {
                hero.ID = world.NewId();
                hero.Name = m.Name;
                hero.Sex = m.Sex;
                foreach (var g in hero.GestList) { g.ID = world.NewId(); g.HeroID = hero.ID; }
                foreach (var e in hero.ExerciseList) { e.ID = world.NewId(); e.HeroID = hero.ID; }
                foreach (var e in hero.EquipList) e.ID = world.NewId();
            }
            foreach (var i in p.Items) i.ID = world.NewId();
            foreach (var e in p.Equips) e.ID = world.NewId();
            world.Players.Add(p);
            player = p;
            Send(new GS2CCreatePlayerRetMsg());
            PushState();
        }

        void PushState()
        {
            player.Info.ServerTime = Now;
            foreach (var type in LoginPushes)
            {
                var msg = player.Messages.FirstOrDefault(x => x.GetType() == type);
                if (msg is GS2CGatherResourceInfoMsg gather) // the time left of each gathering
                    msg = new GS2CGatherResourceInfoMsg { InfoList = { gather.InfoList.Select(g => new GatherResourceInfoMsg { ResourcePointID = g.ResourcePointID, ProduceID = g.ProduceID, RemainSecs = GatherLeft(g) }) } };
                if (msg != null) Send(msg);
            }
        }
    }
}
