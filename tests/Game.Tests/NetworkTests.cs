using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Calritra;
using Xunit;

public class NetworkTests
{
    // A small gate on 127.0.0.1: accepts dials to remote 7 only, answers each message with its bytes
    // reversed, and answers pings while answerPings is set.
    static volatile bool answerPings = true;

    static void Gate(TcpListener listener)
    {
        using (var stream = listener.AcceptTcpClient().GetStream())
        {
            while (Frame.Read(stream, out uint connId, out byte[] body))
            {
                if (connId != 0)
                {
                    Array.Reverse(body);
                    Frame.Write(stream, connId, body);
                    continue;
                }
                var kind = Frame.ParseControl(body, out uint id, out uint remoteId);
                if (kind == FrameKind.Dial)
                    Frame.WriteControl(stream, remoteId == 7 ? FrameKind.Accept : FrameKind.Refuse, id);
                else if (kind == FrameKind.Ping && answerPings)
                    Frame.WriteControl(stream, FrameKind.Pong);
            }
        }
    }

    [Fact]
    public async Task EndPointDialsExchangesAMessageAndTimesOutWithoutPong()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var gate = Task.Run(() => Gate(listener));
        var client = new TcpClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        var timedOut = new ManualResetEventSlim();
        var closed = new ManualResetEventSlim();
        var endPoint = new Calritra.EndPoint(client.GetStream(), 50, 300,
            () => { timedOut.Set(); return false; }, () => { closed.Set(); return true; });

        Assert.Null(endPoint.Dial(8));
        var conn = endPoint.Dial(7);
        Assert.NotNull(conn);
        Assert.True(conn.Send(new byte[] { 1, 2, 3 }));
        byte[] reply = Conn.NoMsg;
        for (int i = 0; i < 200 && reply == Conn.NoMsg; i++) { Thread.Sleep(10); reply = conn.Receive(); }
        Assert.Equal(new byte[] { 3, 2, 1 }, reply);
        Assert.Same(Conn.NoMsg, conn.Receive());

        Thread.Sleep(400);   // quiet, but pings are answered
        Assert.False(timedOut.IsSet);
        answerPings = false;
        Assert.True(timedOut.Wait(3000));
        Assert.True(closed.Wait(3000));
        Assert.True(endPoint.Closed);
        Assert.True(conn.Closed);
        Assert.Null(conn.Receive());
        await gate.WaitAsync(TimeSpan.FromSeconds(3));
        listener.Stop();
    }
}
