/*
 * Owns the TCP link to a gateway, turns connection outcomes into queued events, and moves game
 * messages between the game-server connection and registered listeners. ConnectGateServer opens
 * the gateway endpoint synchronously, and a failure queues a reconnect event. Once per frame,
 * Update dispatches messages received in earlier frames, reads at most one new message, and
 * handles up to five connection events, starting a delayed reconnect coroutine when asked.
 * DialGameServer must follow a successful gateway connection because it dials through the endpoint
 * that connect creates. Sent and received frames share one layout: a 4-byte message id followed by
 * the payload.
 */
using System;
using System.Net.Sockets;
using System.Collections;
using System.Collections.Generic;
using TalnoTor;
using TalnoTor.Utility;
using UnityEngine;
using TalnoTor.events;
using ZenveLio;
using pellanix;
using pellanix.events;
using Calritra;

namespace TalnoTor.net {
    /// <summary>
    /// 网络事件分类
    /// </summary>
    public class NetEvent
    {
        public e_NetEventType EvType;
        public NetEvent(e_NetEventType ev)
        {
            EvType = ev;
        }
    }


    /// <summary>
    /// 网络管理器
    /// </summary>
    public class NetworkManager : MonoSingleton<NetworkManager>
    {
        //消息队列，消息路由
        NetworkRouter MsgRouter_ = new NetworkRouter();
        /// <summary>
        /// Received messages wait here until an Update dispatches them. Access goes through
        /// PushToQueue and PopFromQueue, which lock on this object.
        /// </summary>
        NetQueue NetQueue_ = new NetQueue();

        //网络事件队列
        Queue<NetEvent> NetEventQue_ = new Queue<NetEvent>();
        /// <summary>
        /// Lock object guarding NetEventQue_, which connect fills and Update drains.
        /// </summary>
        object NetEventObj_ = new object();

        //socket对象
        private Calritra.EndPoint GASEndPoint_;
        /// <summary>
        /// Game-server connection dialed through the gateway endpoint. It is the only connection
        /// ReceiveMsg reads and SendMsg writes.
        /// </summary>
        private Conn GSConn_;
        private Conn LSConn_;
        private Conn CSConn_;
        private ClientHTTP ClientHTTP_;

        //自动重连
        private bool IsNeedReconnect_ = true;

        //环境是否初始化
        private bool InitOK_ = false;
        /// <summary>
        /// While true, Update polls the game-server connection each frame; connect sets it and
        /// CloseSocket clears it.
        /// </summary>
        private bool IsRecevierMsg_ = false;

        //记录网关ip与port
        private string GateAddr_;
        private int GatePort_;

        //自动重连记录次数，用于判断重试状态
        private int AutoReconnectCount_ = 0;

        //当前重连协程
        private Coroutine ReconnectRoutine_;

        protected override void Init()
        {
            // Reconnection starts enabled, so a failed first connect leads to retries.
            EnableReconnect();  //初始的时候设置断线重连
        }

        protected override void UnInit()
        {
            CloseSocket();
            DisableReconnect();
        }

        /// <summary>
        /// 起用自动重连
        /// </summary>
        public void EnableReconnect()
        {
            IsNeedReconnect_ = true;
        }

        /// <summary>
        /// 禁用自动重连
        /// </summary>
        public void DisableReconnect()
        {
            IsNeedReconnect_ = false;
        }

        public bool IsRecevierMsg
        {
            get { return IsRecevierMsg_; }
            set { IsRecevierMsg_ = value; }
        }

        /// <summary>
        /// 连接网关服务器
        /// </summary>
        public bool ConnectGateServer(string ip, int port)
        {
            // Once connected, the call changes nothing and returns true. To switch gateways, call
            // CloseSocket first so InitOK_ is cleared.
            if (!InitOK_)
            {
                GateAddr_ = ip;
                GatePort_ = port;
                GameLog.Log(ip + "  " + port.ToString());
                // Re-enabled here because CloseSocket disables reconnection.
                EnableReconnect();
                return connect();
            }
            return InitOK_;
        }

        /// <summary>
        /// 检测是否连接
        /// true:成功
        /// false:失败
        /// </summary>
        private bool connect()
        {
            try
            {
                GameLog.Log(string.Format("启动网络连接:{0}:{1}", GateAddr_, GatePort_));

                string netAddr = GateAddr_;
                // The TcpClient constructor connects synchronously, so this call blocks the
                // calling thread until the connection succeeds or throws.
                var client = new TcpClient(netAddr, GatePort_);
                client.SendTimeout = 100;
                var networkStream = client.GetStream();
                // The first callback logs a ping timeout, broadcasts a HeartTimeOut ConnectEvent
                // through the global event dispatcher and returns false. The second callback just
                // returns true.
                GASEndPoint_ = new Calritra.EndPoint(networkStream, 500, 5000, () =>
                {
                    GameLog.LogError("Ping Timeout");
                    pellanix.Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent<ConnectEvent>(new ConnectEvent(ConnectEvent.ErrorCode.HeartTimeOut, "网络超时"));
                    return false;
                }, () =>
                {
                    return true;
                });

                InitOK_ = true;  //网络初始化OK
                IsRecevierMsg = true;

                lock (NetEventObj_)
                {
                    NetEventQue_.Enqueue(new NetEvent(e_NetEventType.Net_Connected));
                }
            }
            catch (Exception)
            {
                lock (NetEventObj_)
                {
                    // The first failure has count 0 and queues Net_Reconnect. Update raises the
                    // count before each retry, so retries run with counts 1, 2, 3 and 4. A failure
                    // at count 4 queues Net_ConnectFailed instead, which ends the retries: the
                    // initial attempt plus four retries.
                    if (AutoReconnectCount_ > 3)
                    {
                        NetEventQue_.Enqueue(new NetEvent(e_NetEventType.Net_ConnectFailed));
                    }
                    else
                    {
                        NetEventQue_.Enqueue(new NetEvent(e_NetEventType.Net_Reconnect));
                    }
                }
                return false; 
            }
            // A success resets the count, so a later disconnect gets the full set of retries
            // again.
            AutoReconnectCount_ = 0;
            return true;
        }

      
        /// <summary>
        /// 重新连接服务器
        /// </summary>
        /// <returns></returns>
        public bool Reconnect()
        {
            // Refuses while already connected, so a reconnect coroutine that fires after another
            // path has reconnected does nothing.
            if (InitOK_)
            {
                return false;
            }

            return connect();
        }

        /// <summary>
        /// 连接游戏服务器，通过网关
        /// </summary>
        /// <returns></returns>
        public bool DialGameServer(int remoteID)
        {
            // Any previous game-server connection is closed first, so at most one is held.
            DisconnGameServer();

            // GASEndPoint_ is null before connect succeeds and after Update handles a reconnect
            // event, so this needs a live gateway connection.
            GSConn_ = GASEndPoint_.Dial((uint)remoteID);
            if (GSConn_ == null)
            {
                return false;
            }

            return true;
        }
        public void DisconnGameServer()
        {
            if (GSConn_ != null)
            {
                GSConn_.Close();
                GSConn_ = null;
            }
        }


        /// <summary>
        /// //逻辑函数，帧驱动
        /// </summary>
        void Update()
        {
            // Messages queued in earlier frames are dispatched before this frame's read, so a
            // message read now reaches listeners on the next frame.
            if (InitOK_)
            {
                DispatchMsg();
            }

            if (IsRecevierMsg_)
            {
                // ReceiveMsg reads at most one message per call, so at most one incoming message
                // is taken per frame.
                ReceiveMsg(GSConn_);
            }
         
            if (NetEventQue_.Count > 0)
            {
                lock (NetEventObj_)
                {
                    // At most five events are handled per frame; the rest stay queued for later
                    // frames.
                    for (int n = 0; n < 5 && NetEventQue_.Count > 0; n++)
                    {
                        var netEv = NetEventQue_.Dequeue();
                        if (netEv.EvType == e_NetEventType.Net_Reconnect && IsNeedReconnect_)
                        {
                            GameLog.LogError("启动网络重连");
                            // Marking the link as down lets Reconnect proceed and stops
                            // DispatchMsg calls until connect succeeds again.
                            InitOK_ = false;
                            GASEndPoint_ = null;
                            AutoReconnectCount_++;
                            // Stopping any pending routine keeps a single reconnect timer, so
                            // retries do not stack.
                            if (ReconnectRoutine_ != null)
                            {
                                StopCoroutine(ReconnectRoutine_);
                            }
                            ReconnectRoutine_ = StartCoroutine(onReconnectRoutine());
                        }
                        else if (netEv.EvType == e_NetEventType.Net_Connected)
                        {
                            GameLog.Log(string.Format("成功连接 {0}:{1}", GateAddr_, GatePort_)); 
                        }
                        else if (netEv.EvType == e_NetEventType.Net_ConnectFailed)
                        {
                            GameLog.LogError(string.Format("连接失败 {0}:{1}", GateAddr_, GatePort_));
                        }
                    }
                }
            }
        }
        IEnumerator onReconnectRoutine()
        {
            // The delay grows linearly with the attempt count: 3 s before the first retry, then 6,
            // 9 and 12 s.
            yield return new WaitForSeconds(AutoReconnectCount_ * 3.0f);
            GameLog.LogError(string.Format("开始网络重连:{0}", AutoReconnectCount_));
            // Checked again after the wait because CloseSocket or DisableReconnect may have run in
            // the meantime.
            if (IsNeedReconnect_)
            {
                Reconnect();
            }
            yield return true;
        }
        //push message to queue
        void PushToQueue(NetMessage netMsg)
        {
            // Locking on the queue object pairs with PopFromQueue, since NetQueue has no locking
            // of its own.
            lock (NetQueue_)
            {
                NetQueue_.Enqueue(netMsg);
            }
        }
        //pop Item from queue
        NetMessage PopFromQueue()
        {
            lock (NetQueue_)
            {
                return NetQueue_.Dequeue();
            }
        }

        //对事件增加监听(整型消息ID)
        public void AddNetListener(int msgId, NetMsgHander hander)
        {
            // Null handlers are ignored; NetworkRouter calls GetType on the handler and so needs a
            // non-null one.
            if (null != hander)
            {
                MsgRouter_.AddListener(msgId, hander);
            }
        }

        public void RemoveNetListener(short msgId, NetMsgHander hander)
        {
            if (null != hander)
            {
                MsgRouter_.RemoveListener(msgId, hander);
            }
        }

        //清理某个Message ID所有的监听
        public void ClearNetListenerByMsgId(short msgId)
        {
            MsgRouter_.ClearListenerByMsgId(msgId);
        }
        //清理所有监听
        public void ClearNetListener()
        {
            MsgRouter_.ClearListener();
        }


        private Conn GetSckConn(MsgChannelType chanType)
        {
            if (chanType == MsgChannelType.AccountSrv)
            {
                return LSConn_;
            }
            else if (chanType == MsgChannelType.GameSrv)
            {
                return GSConn_;
            }
            if (chanType == MsgChannelType.LobbySrv)
            {
                return LSConn_;
            }
            else if (chanType == MsgChannelType.ClubSrv)
            {
                return CSConn_;
            }
            return null;
        }

        public bool SendMsg(int msgId, byte[] msgData)
        {
            // Init builds the id-to-name table only on its first call; later calls return at once.
            PBMsg.Init();
            // The channel type only feeds the error message below; the send itself always goes
            // through the game-server connection.
            MsgChannelType chanType = PBMsg.QueryMsgTypeByID(msgId);

            Conn sckConn = GetSckConn(MsgChannelType.GameSrv);
            if(null == sckConn)
            {
                GameLog.LogError(string.Format("没有找到网络[type:{0}]接口", chanType));
                return false;
            }
            else if (sckConn.Closed)
            {
                GameLog.LogError("网络连接已经断开，需要重连或返回到登陆界面.");
                return false;
            }

            // Frame layout: the id's 4 bytes from BitConverter, in the machine's byte order, then
            // the payload. For msgId 5 and a 10-byte payload, the buffer is 14 bytes, with the id
            // in bytes 0-3 and the payload from byte 4.
            var buff = new byte[4 + msgData.Length];
            var temp = BitConverter.GetBytes(msgId);
            Buffer.BlockCopy(temp, 0, buff, 0, temp.Length);
            Buffer.BlockCopy(msgData, 0, buff, 4, msgData.Length);
            GameLog.Log(string.Format("[数据通讯] >>> Send msg id:{0} len:{1} Time:{2}", Enum.GetName(typeof(MsgDef), msgId), buff.Length, Time.time)); 

            return sckConn.Send(buff);
        }

        //---------------------------------------------------
        //当前帧中派发消息给框架中对应的消息处理逻辑入口
        void DispatchMsg()
        {
            // Drains every queued message in one frame, passing each to the router in arrival
            // order.
            while (NetQueue_.GetLength() > 0)
            {
                MsgRouter_.DispatchMsg( PopFromQueue());
            }
        }

        /// <summary>
        /// 接收网络数据接收         
        /// </summary>
        private void ReceiveMsg(Conn sckConn)
        {
            if (null == sckConn)
                return;

            byte[] buff = null;
            buff = sckConn.Receive();
            if(null == buff)
            {
                return;
            }
            // NoMsg is a sentinel array compared by reference; it means nothing arrived on this
            // call.
            if (buff == Conn.NoMsg)
            {
                return;
            }

            // Reverses SendMsg's framing: the first 4 bytes are the id and the rest is copied out
            // as the payload, so a 14-byte frame yields a 10-byte payload.
            int msgId = BitConverter.ToInt32(buff, 0);
            var data = new Byte[buff.Length - 4];
            Buffer.BlockCopy(buff, 4, data, 0, buff.Length - 4);
            GameLog.Log(string.Format("[数据通讯] <<< Get msg id:{0} len:{1} Time:{2} id:{3}", Enum.GetName(typeof(MsgDef), msgId), data.Length, Time.time, msgId));

            var netMsg = new NetMessage(msgId, data);
            PushToQueue(netMsg);
        }


        /// <summary>
        /// 是否关闭
        /// </summary>
        /// <returns></returns>
        public bool IsClosed()
        {
            // No endpoint counts as closed, which covers both the time before the first connect
            // and the time after a reconnect event has cleared it.
            if(null == GASEndPoint_)
            {
                return true;
            }
            return GASEndPoint_.Closed;
        }

        /// <summary>
        /// 关闭Scoket
        /// </summary>
        public void CloseSocket()
        {
            // Reconnection is disabled first, so a pending reconnect coroutine finds the flag
            // cleared and skips Reconnect.
            DisableReconnect();

            // These connection references are only dropped here; the gateway endpoint below is the
            // one object that gets closed.
            LSConn_ = null;
            CSConn_ = null;
            GSConn_ = null;

            if(null != GASEndPoint_)
            {
                GASEndPoint_.Close();
            }

            // Clearing these stops Update from dispatching and polling, and lets ConnectGateServer
            // connect again.
            InitOK_ = false;
            IsRecevierMsg_ = false;
        }

        /// <summary>
        /// HTTP Get请求
        /// </summary>
        /// <param name="url"></param>
        public void HttpGet(string url, Dictionary<string, string> val, Action callback)
        {
            // The request runs as a coroutine on this component; with no HTTP client set, the call
            // does nothing.
            if (null != ClientHTTP_)
            {
                StartCoroutine(ClientHTTP_.Get(url, val, callback));
            }
        }

        /// <summary>
        /// HTTP Get请求
        /// </summary>
        /// <param name="url"></param>
        public void HttpGet(string url, Dictionary<string, string> val, Action<string> callback)
        {
            if (null != ClientHTTP_)
            {
                StartCoroutine(ClientHTTP_.Get(url, val, callback));
            }
        }

        public void HtppPost(string url, Dictionary<string, string> val, Action callback)
        {
            if (null != ClientHTTP_)
            {
                StartCoroutine(ClientHTTP_.Post(url, val, callback));
            }
        }
        public void HtppPost(string url, Dictionary<string, string> val, Action<string> callback)
        {
            if (null != ClientHTTP_)
            {
                StartCoroutine(ClientHTTP_.Post(url, val, callback));
            }
        }
    }

}
