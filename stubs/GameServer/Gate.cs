// Stand-in for the game's servers: the TCP gate. It speaks the client's framing (Calritra.Frame): a Dial of a
// server id that it holds is accepted, any other refused; pings are answered; each message on a connection goes
// to that connection's server, whose replies go back on the same connection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Calritra;

namespace GameServerStub
{
    public class Gate
    {
        public readonly Dictionary<uint, Server> Servers = new Dictionary<uint, Server>();
        private readonly TcpListener listener_;

        public Gate(int port)
        {
            listener_ = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            listener_.Start();
            new Thread(() =>
            {
                while (true)
                {
                    var client = listener_.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        private void Serve(TcpClient client)
        {
            var stream = client.GetStream();
            var sessions = new Dictionary<uint, Session>();
            try
            {
                while (Frame.Read(stream, out uint connId, out byte[] body))
                {
                    if (connId != 0)
                    {
                        if (sessions.TryGetValue(connId, out var session))
                            session.Server.Receive(session, body);
                        continue;
                    }
                    var kind = Frame.ParseControl(body, out uint id, out uint remoteId);
                    if (kind == FrameKind.Dial)
                    {
                        bool known = Servers.TryGetValue(remoteId, out var server);
                        if (known)
                            sessions[id] = new Session(stream, id, server);
                        Send(stream, 0, Frame.Control(known ? FrameKind.Accept : FrameKind.Refuse, id, remoteId));
                        Console.WriteLine("gate: dial {0} -> {1}", remoteId, known ? "accept " + id : "refuse");
                    }
                    else if (kind == FrameKind.Close)
                        sessions.Remove(id);
                    else if (kind == FrameKind.Ping)
                        Send(stream, 0, Frame.Control(FrameKind.Pong, 0, 0));
                }
            }
            catch (IOException) { }
            client.Close();
        }

        public static void Send(Stream stream, uint connId, byte[] body)
        {
            lock (stream)
            {
                Frame.Write(stream, connId, body);
            }
        }
    }

    /// <summary>One dialled connection: the server it reached and who logged in on it.</summary>
    public class Session
    {
        public readonly Stream Stream;
        public readonly uint ConnId;
        public readonly Server Server;
        public string Account;

        public Session(Stream stream, uint connId, Server server)
        {
            Stream = stream;
            ConnId = connId;
            Server = server;
        }
    }
}
