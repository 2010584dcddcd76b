// Stand-in for the game's servers: the account server and the game server behind the gate. A message body is
// [int32 LE MsgDef id][protobuf bytes], as NetworkManager sends and reads it. Each server keeps a table from a
// request id to its handler; a handler parses the request, reads and updates the player state, and sends the
// reply (and pushes) its client handler reads.
using System;
using System.Collections.Generic;
using Google.Protobuf;

namespace GameServerStub
{
    public abstract class Server
    {
        private readonly Dictionary<int, Action<Session, byte[]>> handlers_ = new Dictionary<int, Action<Session, byte[]>>();
        protected readonly PlayerState State;

        protected Server(PlayerState state)
        {
            State = state;
        }

        protected void On<T>(MsgDef id, Action<Session, T> handler) where T : IMessage<T>, new()
        {
            var parser = new MessageParser<T>(() => new T());
            handlers_[(int)id] = (session, data) => handler(session, parser.ParseFrom(data));
        }

        public void Receive(Session session, byte[] body)
        {
            int id = BitConverter.ToInt32(body, 0);
            var data = new byte[body.Length - 4];
            Buffer.BlockCopy(body, 4, data, 0, data.Length);
            Console.WriteLine("{0}: <<< {1} ({2} bytes)", GetType().Name, (MsgDef)id, data.Length);
            lock (State)
            {
                if (handlers_.TryGetValue(id, out var handler))
                    handler(session, data);
                else
                    Console.WriteLine("{0}: no handler for {1}", GetType().Name, (MsgDef)id);
            }
        }

        protected static void Send(Session session, MsgDef id, IMessage msg)
        {
            var pb = msg.ToByteArray();
            var body = new byte[4 + pb.Length];
            BitConverter.TryWriteBytes(new Span<byte>(body, 0, 4), (int)id);
            Buffer.BlockCopy(pb, 0, body, 4, pb.Length);
            Console.WriteLine(">>> {0} ({1} bytes)", id, pb.Length);
            Gate.Send(session.Stream, session.ConnId, body);
        }
    }

    public static class Servers
    {
        public const uint AccountSID = 1;
        public const uint GameSID = 2;
    }

    /// <summary>Register and login (handlers come with the Pb classes: 20001 -> 20002, 20003 -> 20004).</summary>
    public class AccountServer : Server
    {
        public AccountServer(PlayerState state) : base(state)
        {
        }
    }

    /// <summary>Login with the key, create role, pushes of the player state and the replies of the jobs.</summary>
    public class GameServer : Server
    {
        public GameServer(PlayerState state) : base(state)
        {
        }
    }
}
