/*
 * One connection to a remote server through an EndPoint's gate. Send writes one message; Receive
 * never blocks: it gives the next message that arrived, NoMsg (compared by reference) when none is
 * waiting, and null once the connection is closed and emptied.
 */
using System.Collections.Concurrent;
using System.Threading;

namespace Calritra
{
    public class Conn
    {
        public static readonly byte[] NoMsg = new byte[0];

        private readonly EndPoint endPoint_;
        private readonly uint id_;
        private readonly ConcurrentQueue<byte[]> received_ = new ConcurrentQueue<byte[]>();
        private readonly ManualResetEventSlim answered_ = new ManualResetEventSlim(false);
        private volatile bool accepted_ = false;
        private int closed_ = 0;

        internal Conn(EndPoint endPoint, uint id)
        {
            endPoint_ = endPoint;
            id_ = id;
        }

        internal uint Id
        {
            get { return id_; }
        }

        public bool Closed
        {
            get { return Volatile.Read(ref closed_) != 0; }
        }

        public bool Send(byte[] msg)
        {
            if (Closed)
            {
                return false;
            }
            return endPoint_.SendFrame(id_, msg);
        }

        public byte[] Receive()
        {
            byte[] msg;
            if (received_.TryDequeue(out msg))
            {
                return msg;
            }
            return Closed ? null : NoMsg;
        }

        public void Close()
        {
            if (Interlocked.Exchange(ref closed_, 1) == 0)
            {
                answered_.Set();
                endPoint_.Release(this);
            }
        }

        internal bool WaitAnswer(int timeout)
        {
            answered_.Wait(timeout);
            return accepted_ && !Closed;
        }

        internal void Answered(bool accepted)
        {
            accepted_ = accepted;
            answered_.Set();
        }

        internal void Arrived(byte[] msg)
        {
            received_.Enqueue(msg);
        }

        /// <summary>
        /// Closed by the gate or with the endpoint: nothing is sent.
        /// </summary>
        internal void Ended()
        {
            Interlocked.Exchange(ref closed_, 1);
            answered_.Set();
        }
    }
}
