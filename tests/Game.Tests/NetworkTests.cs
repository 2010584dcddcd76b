/*
 * Runs a small gate on a loopback TCP listener and checks the client's gate connection against it.
 * The first test uses the endpoint alone: it dials, echoes one message and times out when pongs
 * stop. The second uses NetworkManager with the game's receive handlers to send a login and decode
 * the reply into the account. The third checks that an unanswered ping reaches the CONNECT_ERROR
 * listeners. Each gate serves one accepted client on a background task, and each test awaits that
 * task to see the connection end.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Calritra;
using Google.Protobuf;
using TalnoTor.net;
using UnityEngine;
using Xunit;

/// <summary>The gate connection, alone and under NetworkManager as the engine's frames drive it.</summary>
[Collection("engine")]
public class NetworkTests
{
    // A small gate on 127.0.0.1: accepts dials to remote 7 only, answers each message with what answer
    // makes of it (nothing for null), and answers pings while AnswerPings is set.
    class Gate
    {
        /// <summary>
        /// Volatile because the test thread writes it while the serve task reads it between frames,
        /// as the first test does when it stops pongs mid-connection.
        /// </summary>
        public volatile bool AnswerPings = true;
        /// <summary>
        /// Port 0 lets the system pick a free port, which Port reads from LocalEndpoint once Start
        /// has run in the constructor.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly Task Served;
        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public Gate(Func<byte[], byte[]> answer)
        {
            listener.Start();
            // Start runs before the serve task, so a client can connect as soon as the constructor
            // returns, even before Serve reaches AcceptTcpClient.
            Served = Task.Run(() => Serve(answer));
        }

        void Serve(Func<byte[], byte[]> answer)
        {
            // Accepts a single client, and the loop below runs until Frame.Read reports the end of
            // that client's stream.
            using (var stream = listener.AcceptTcpClient().GetStream())
            {
                while (Frame.Read(stream, out uint connId, out byte[] body))
                {
                    // A nonzero connection id is a message on a dialled connection and goes to
                    // answer; id 0 carries control frames such as dials and pings.
                    if (connId != 0)
                    {
                        var reply = answer(body);
                        if (reply != null) Frame.Write(stream, connId, reply);
                        continue;
                    }
                    var kind = Frame.ParseControl(body, out uint id, out uint remoteId);
                    // The accept or refuse echoes the dial's id back; remote 7 is accepted and any
                    // other remote is refused, which is why Dial(8) returns null.
                    if (kind == FrameKind.Dial)
                        Frame.WriteControl(stream, remoteId == 7 ? FrameKind.Accept : FrameKind.Refuse, id);
                    else if (kind == FrameKind.Ping && AnswerPings)
                        Frame.WriteControl(stream, FrameKind.Pong);
                }
            }
            // Reached only after the client's stream ends, so Served completing means the
            // connection was closed.
            listener.Stop();
        }
    }

    [Fact]
    public async Task EndPointDialsExchangesAMessageAndTimesOutWithoutPong()
    {
        // The answer reverses the body in place, so a sent {1, 2, 3} comes back as {3, 2, 1}.
        var gate = new Gate(body => { Array.Reverse(body); return body; });
        var client = new TcpClient("127.0.0.1", gate.Port);
        var timedOut = new ManualResetEventSlim();
        var closed = new ManualResetEventSlim();
        var endPoint = new Calritra.EndPoint(client.GetStream(), 50, 300,
            () => { timedOut.Set(); return false; }, () => { closed.Set(); return true; });

        Assert.Null(endPoint.Dial(8));
        var conn = endPoint.Dial(7);
        Assert.NotNull(conn);
        Assert.True(conn.Send(new byte[] { 1, 2, 3 }));
        // Conn.NoMsg is a sentinel compared by reference; the loop polls up to 200 times at 10 ms,
        // about two seconds, until something other than it arrives.
        byte[] reply = Conn.NoMsg;
        for (int i = 0; i < 200 && reply == Conn.NoMsg; i++) { Thread.Sleep(10); reply = conn.Receive(); }
        Assert.Equal(new byte[] { 3, 2, 1 }, reply);
        // The one reply has been taken, so the queue is empty again and Receive returns the same
        // NoMsg instance.
        Assert.Same(Conn.NoMsg, conn.Receive());

        Thread.Sleep(400);   // quiet, but pings are answered
        Assert.False(timedOut.IsSet);
        // Once the gate stops ponging, the endpoint's own timeout fires the first callback and
        // then closes, firing the second.
        gate.AnswerPings = false;
        Assert.True(timedOut.Wait(3000));
        Assert.True(closed.Wait(3000));
        Assert.True(endPoint.Closed);
        Assert.True(conn.Closed);
        // A closed connection returns null rather than NoMsg, so a caller can tell closed from
        // merely empty.
        Assert.Null(conn.Receive());
        await gate.Served.WaitAsync(TimeSpan.FromSeconds(3));
    }

    /// <summary>
    /// Lays out a message as a 4-byte id in BitConverter's machine byte order followed by the
    /// protobuf body; a 6-byte body gives a 10-byte buffer with the body from offset 4.
    /// </summary>
    static byte[] Message(MsgDef id, IMessage body)
    {
        var bytes = body.ToByteArray();
        var buff = new byte[4 + bytes.Length];
        BitConverter.GetBytes((int)id).CopyTo(buff, 0);
        bytes.CopyTo(buff, 4);
        return buff;
    }

    [Fact]
    public async Task LoginRequestReachesTheGateAndItsReplyReachesTheHandler()
    {
        EngineHost.Reset();
        int sentId = 0;
        Pb.C2ASLoginMsg sent = null;
        var gate = new Gate(body =>
        {
            // Reads the message the way Message builds one: the id from the first four bytes, the
            // body parsed from offset 4 to the end.
            sentId = BitConverter.ToInt32(body, 0);
            sent = Pb.C2ASLoginMsg.Parser.ParseFrom(body, 4, body.Length - 4);
            return Message(MsgDef.AS2CLoginRetMsg_ID, new Pb.AS2CLoginRetMsg { LoginKey = "key-1" });
        });
        var net = NetworkManager.GetInstance();
        // The handlers are registered before connecting so that the gate's reply finds one when it
        // arrives.
        NetReceiveMgr.getInstance().registerMsg();
        Assert.True(net.ConnectGateServer("127.0.0.1", gate.Port));
        Assert.True(net.DialGameServer(7));
        // Cleared so that the wait below ends only when the reply's handler sets the account, not
        // on a value left by another test.
        LocalDatasManager.Account = null;

        LoginManager.instance.LoginAccountServer("player1", "secret");   // sends through NetSendMgr.C2ASLoginMsg
        Assert.True(TestGame.Until(() => LocalDatasManager.Account != null));
        Assert.Equal((int)MsgDef.C2ASLoginMsg_ID, sentId);
        Assert.Equal(new Pb.C2ASLoginMsg { AccountName = "player1", Password = "secret" }, sent);
        Assert.Equal("player1", LocalDatasManager.Account.account);
        Assert.Null(LocalDatasManager.Account.password); // the account is kept for the next start, its password is not

        // Closing ends the TCP stream, which ends the gate's read loop and lets Served complete.
        net.CloseSocket();
        await gate.Served.WaitAsync(TimeSpan.FromSeconds(3));
    }

    [Fact]
    public async Task AnUnansweredPingRaisesHeartTimeOut()
    {
        EngineHost.Reset();
        Loom.QueueOnMainThread(() => { });   // the game's first events make the Loom on the main thread
        // This gate answers no message and never pongs, so the client's heartbeat is left
        // unanswered.
        var gate = new Gate(body => null) { AnswerPings = false };
        ConnectEvent got = null;
        Action<ConnectEvent> listener = e => got = e;
        pellanix.events.EventDispatcher.instance.AddEventListener(EventEnum.CONNECT_ERROR, listener);
        Assert.True(NetworkManager.GetInstance().ConnectGateServer("127.0.0.1", gate.Port));

        Assert.True(TestGame.Until(() => got != null));
        // Removed as soon as the event arrives so that the listener does not stay on the shared
        // dispatcher for later tests.
        pellanix.events.EventDispatcher.instance.RemoveEventListener(EventEnum.CONNECT_ERROR, listener);
        Assert.Equal(ConnectEvent.ErrorCode.HeartTimeOut, got.errorCode);
        Assert.True(NetworkManager.GetInstance().IsClosed());
        await gate.Served.WaitAsync(TimeSpan.FromSeconds(3));
    }
}
