/*
 * One stream to a gate, carrying many connections to remote servers (framing in Frame.cs). A reader
 * thread takes frames off the stream and hands each connection its messages; Dial opens a connection
 * to a remote server id and waits for the gate's answer. After pingInterval ms with nothing received a
 * Ping goes out; when nothing comes back within pingTimeout ms the PingTimeoutAction runs (on the
 * pinger's thread): true keeps the endpoint waiting, false closes it. ClosedAction runs once when the
 * endpoint closes, for whatever reason; its result is not used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Calritra
{
    public class EndPoint
    {
        private readonly Stream stream_;
        private readonly int pingInterval_;
        private readonly int pingTimeout_;
        private readonly PingTimeoutAction pingTimeoutAction_;
        private readonly ClosedAction closedAction_;

        private readonly object writeLock_ = new object();
        private readonly Dictionary<uint, Conn> conns_ = new Dictionary<uint, Conn>();
        private uint lastConnId_ = 0;

        private long lastHeard_;       // tick (ms) of the last frame received
        private long pingSent_ = -1;   // tick of the unanswered ping, -1 when none
        private int pinging_ = 0;
        private int closed_ = 0;
        private readonly Timer pinger_;

        public EndPoint(Stream stream, int pingInterval, int pingTimeout, PingTimeoutAction pingTimeoutAction, ClosedAction closedAction)
        {
            stream_ = stream;
            pingInterval_ = pingInterval;
            pingTimeout_ = pingTimeout;
            pingTimeoutAction_ = pingTimeoutAction;
            closedAction_ = closedAction;
            lastHeard_ = Environment.TickCount64;

            var reader = new Thread(ReadLoop);
            reader.IsBackground = true;
            reader.Name = "Calritra.EndPoint";
            reader.Start();

            int tick = Math.Max(10, Math.Min(pingInterval, pingTimeout) / 4);
            pinger_ = new Timer(CheckPing, null, tick, tick);
        }

        public bool Closed
        {
            get { return Volatile.Read(ref closed_) != 0; }
        }

        /// <summary>
        /// Opens a connection to the remote server id through the gate. Blocks until the gate accepts
        /// (the connection) or refuses, the endpoint closes or pingTimeout ms pass (null).
        /// </summary>
        public Conn Dial(uint remoteId)
        {
            Conn conn;
            lock (conns_)
            {
                if (Closed)
                {
                    return null;
                }
                conn = new Conn(this, ++lastConnId_);
                conns_[conn.Id] = conn;
            }
            if (SendControl(FrameKind.Dial, conn.Id, remoteId) && conn.WaitAnswer(pingTimeout_))
            {
                return conn;
            }
            conn.Close();
            return null;
        }

        /// <summary>
        /// Closes the stream and with it every connection.
        /// </summary>
        public void Close()
        {
            if (Interlocked.Exchange(ref closed_, 1) != 0)
            {
                return;
            }
            pinger_.Dispose();
            try
            {
                stream_.Dispose();
            }
            catch (Exception)
            {
            }
            List<Conn> conns;
            lock (conns_)
            {
                conns = new List<Conn>(conns_.Values);
                conns_.Clear();
            }
            foreach (var conn in conns)
            {
                conn.Ended();
            }
            if (null != closedAction_)
            {
                closedAction_();
            }
        }

        internal bool SendFrame(uint connId, byte[] body)
        {
            if (Closed)
            {
                return false;
            }
            try
            {
                lock (writeLock_)
                {
                    Frame.Write(stream_, connId, body);
                }
                return true;
            }
            catch (Exception)
            {
                Close();
                return false;
            }
        }

        internal bool SendControl(FrameKind kind, uint connId = 0, uint remoteId = 0)
        {
            return SendFrame(0, Frame.Control(kind, connId, remoteId));
        }

        /// <summary>
        /// Forgets a connection closed on this side and tells the gate.
        /// </summary>
        internal void Release(Conn conn)
        {
            lock (conns_)
            {
                conns_.Remove(conn.Id);
            }
            SendControl(FrameKind.Close, conn.Id);
        }

        private Conn Find(uint connId)
        {
            lock (conns_)
            {
                Conn conn;
                conns_.TryGetValue(connId, out conn);
                return conn;
            }
        }

        private void ReadLoop()
        {
            try
            {
                uint connId;
                byte[] body;
                while (!Closed && Frame.Read(stream_, out connId, out body))
                {
                    Interlocked.Exchange(ref lastHeard_, Environment.TickCount64);
                    Interlocked.Exchange(ref pingSent_, -1);
                    if (connId != 0)
                    {
                        var conn = Find(connId);
                        if (null != conn)
                        {
                            conn.Arrived(body);
                        }
                        continue;
                    }
                    uint id, remoteId;
                    switch (Frame.ParseControl(body, out id, out remoteId))
                    {
                        case FrameKind.Ping:
                            SendControl(FrameKind.Pong);
                            break;
                        case FrameKind.Accept:
                        case FrameKind.Refuse:
                            var dialled = Find(id);
                            if (null != dialled)
                            {
                                dialled.Answered(body[0] == (byte)FrameKind.Accept);
                            }
                            break;
                        case FrameKind.Close:
                            Conn ended;
                            lock (conns_)
                            {
                                if (conns_.TryGetValue(id, out ended))
                                {
                                    conns_.Remove(id);
                                }
                            }
                            if (null != ended)
                            {
                                ended.Ended();
                            }
                            break;
                        case FrameKind.Dial:
                            // This side takes no connections.
                            SendControl(FrameKind.Refuse, id);
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }
            Close();
        }

        private void CheckPing(object state)
        {
            if (Closed || Interlocked.Exchange(ref pinging_, 1) != 0)
            {
                return;
            }
            try
            {
                long now = Environment.TickCount64;
                long sent = Interlocked.Read(ref pingSent_);
                if (sent < 0)
                {
                    if (now - Interlocked.Read(ref lastHeard_) >= pingInterval_)
                    {
                        Interlocked.Exchange(ref pingSent_, now);
                        SendControl(FrameKind.Ping);
                    }
                }
                else if (now - sent >= pingTimeout_)
                {
                    Interlocked.Exchange(ref lastHeard_, now);
                    Interlocked.Exchange(ref pingSent_, -1);
                    if (null == pingTimeoutAction_ || !pingTimeoutAction_())
                    {
                        Close();
                    }
                }
            }
            finally
            {
                Interlocked.Exchange(ref pinging_, 0);
            }
        }
    }
}
