/*
 * Holds a received message as an integer id plus its raw payload, and buffers such messages in a
 * first-in, first-out queue. NetQueue does no locking of its own; NetworkManager locks on the
 * queue object around enqueue and dequeue.
 */
using System.Collections.Generic;


namespace TalnoTor.net {
    /// <summary>
    /// 网络讯息类,包括讯息id与原始讯息数据
    /// </summary>
    public class NetMessage
    {
        private int MsgId_;
        private byte[] Data_;

        public NetMessage( int msgId, byte[] data)
        {
            MsgId_ = msgId;
            Data_ = data;
        }

        public int MsgId
        {
            get { return MsgId_; }
            set { MsgId_ = value; }
        }

        public byte[] Data
        {
            get { return Data_; }
            set { Data_ = value; }
        }
    }

    /// <summary>
    /// 网络消息队列
    /// </summary>
    public class NetQueue
    {
        //消息队列对象
        Queue<NetMessage> Queue_ = new Queue<NetMessage>();

        public NetQueue()
        {
        }

        /// <summary>
        /// 入队
        /// </summary>
        /// <param name="netMsg"></param>
        public void Enqueue(NetMessage netMsg)
        {
            // Null messages are silently dropped, so the queue never holds a null entry.
            if(null != netMsg)
            {
                Queue_.Enqueue(netMsg);
            }
        }

        /// <summary>
        /// 出队
        /// </summary>
        public NetMessage Dequeue()
        {
            // Queue<T>.Dequeue throws InvalidOperationException on an empty queue, so check
            // GetLength first.
            return Queue_.Dequeue();
        }

        /// <summary>
        /// 获得消息长度
        /// </summary>
        /// <returns></returns>
        public int GetLength()
        {
            return Queue_.Count;
        }

        /// <summary>
        /// 清理队列
        /// </summary>
        public void ClearQueue()
        {
            Queue_.Clear();
        }

      
        /// <summary>
        /// 提取队列所有有效消息
        /// </summary>
        public List<NetMessage> ExtractMessage()
        {
            var msgList = new List<NetMessage>();
            // The count is read once before the loop, so only messages present when draining
            // starts are removed; any enqueued during the loop stay for the next call.
            for (var i = Queue_.Count; i > 0 ; i--)
            {
                msgList.Add(Dequeue());
            }
            return msgList;
        }
    }


}
