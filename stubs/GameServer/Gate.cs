// Stand-in for the game's servers: the TCP gate. Framing is Calritra.Frame's: a Dial for a remote server id opens
// a connection to the account server or the game server (by the SIDs of the server list) and is accepted, any
// other id is refused; Ping is answered with Pong; Close ends a connection. Each message of a connection goes to
// its session, whose replies and pushes go back on the same connection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Calritra;
using Google.Protobuf;

namespace GameServer
{
    /// <summary>One connection to a remote server through the gate: sends back on its client's stream.</summary>
    public abstract class Session
    {
        internal Stream Stream;
        internal object WriteLock;
        internal uint ConnId;

        public void Send(IMessage msg)
        {
            Console.WriteLine("[gate] " + ConnId + " >>> " + msg.GetType().Name + " " + msg);
            lock (WriteLock)
            {
                Frame.Write(Stream, ConnId, Protocol.Pack(msg));
            }
        }

        public abstract void Handle(int id, IMessage msg);

        public virtual void Closed() { }
    }

    public class Gate
    {
        public static readonly int[] AccountSids = { 1 };
        public static readonly int[] GameSids = { 2 };

        readonly TcpListener listener;
        readonly World world;

        public Gate(int port, World world)
        {
            this.world = world;
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            Console.WriteLine("[gate] 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        }

        void Serve(TcpClient client)
        {
            var stream = client.GetStream();
            var writeLock = new object();
            var sessions = new Dictionary<uint, Session>();
            Console.WriteLine("[gate] client " + client.Client.RemoteEndPoint);
            try
            {
                while (Frame.Read(stream, out uint connId, out byte[] body))
                {
                    if (connId != 0)
                    {
                        if (!sessions.TryGetValue(connId, out var session)) continue;
                        var msg = Protocol.Unpack(body, out int id);
                        Console.WriteLine("[gate] " + connId + " <<< " + (msg == null ? "unknown id " + id : msg.GetType().Name + " " + msg));
                        if (msg == null) continue;
                        try
                        {
                            lock (world.Lock) session.Handle(id, msg);
                        }
                        catch (Exception e) when (e is not IOException)
                        {
                            Console.WriteLine("[gate] " + msg.GetType().Name + " failed: " + e);
                        }
                        continue;
                    }
                    var kind = Frame.ParseControl(body, out uint cid, out uint remoteId);
                    switch (kind)
                    {
                        case FrameKind.Ping:
                            lock (writeLock) Frame.WriteControl(stream, FrameKind.Pong);
                            break;
                        case FrameKind.Dial:
                            Session s = AccountSids.Contains((int)remoteId) ? new AccountServer(world)
                                : GameSids.Contains((int)remoteId) ? new GameSession(world) : null;
                            if (s != null)
                            {
                                s.Stream = stream;
                                s.WriteLock = writeLock;
                                s.ConnId = cid;
                                sessions[cid] = s;
                            }
                            Console.WriteLine("[gate] dial " + cid + " -> " + remoteId + (s == null ? " refused" : " " + s.GetType().Name));
                            lock (writeLock) Frame.WriteControl(stream, s != null ? FrameKind.Accept : FrameKind.Refuse, cid, remoteId);
                            break;
                        case FrameKind.Close:
                            if (sessions.Remove(cid, out var closed)) lock (world.Lock) closed.Closed();
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("[gate] " + e.GetType().Name + ": " + e.Message);
            }
            lock (world.Lock)
            {
                foreach (var s in sessions.Values) s.Closed();
            }
            client.Close();
            Console.WriteLine("[gate] client gone");
        }
    }
}
