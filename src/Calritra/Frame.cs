/*
 * The gate framing, defined here once: the client's EndPoint and the game-server stand-in both use it.
 * A frame on the stream is [u32 LE body length][u32 LE connection id][body].
 * Connection id 0 carries control frames, whose body is [u8 kind][u32 LE connection id][u32 LE remote id]:
 * Dial asks the gate to open the connection id (chosen by the dialler) to the remote server id; the gate
 * answers Accept or Refuse for that id; Close ends a connection id (either side); Ping, from either side,
 * is answered by Pong. Any other id carries one message of that connection: the body as given to Send.
 */
using System;
using System.Buffers.Binary;
using System.IO;

namespace Calritra
{
    public enum FrameKind : byte
    {
        Dial = 1,
        Accept = 2,
        Refuse = 3,
        Close = 4,
        Ping = 5,
        Pong = 6,
    }

    public static class Frame
    {
        public const int HeaderSize = 8;
        public const int ControlSize = 9;
        public const int MaxBody = 16 * 1024 * 1024;

        /// <summary>
        /// Writes one frame in a single write; the caller keeps writers of one stream apart.
        /// </summary>
        public static void Write(Stream stream, uint connId, byte[] body)
        {
            var buff = new byte[HeaderSize + body.Length];
            BinaryPrimitives.WriteUInt32LittleEndian(new Span<byte>(buff, 0, 4), (uint)body.Length);
            BinaryPrimitives.WriteUInt32LittleEndian(new Span<byte>(buff, 4, 4), connId);
            Buffer.BlockCopy(body, 0, buff, HeaderSize, body.Length);
            stream.Write(buff, 0, buff.Length);
            stream.Flush();
        }

        /// <summary>
        /// Reads one frame; false when the stream ends between frames. A stream that ends inside a
        /// frame or a length over MaxBody throws.
        /// </summary>
        public static bool Read(Stream stream, out uint connId, out byte[] body)
        {
            var head = new byte[HeaderSize];
            connId = 0;
            body = null;
            if (stream.ReadAtLeast(head, HeaderSize, false) < HeaderSize)
            {
                return false;
            }
            uint len = BinaryPrimitives.ReadUInt32LittleEndian(new ReadOnlySpan<byte>(head, 0, 4));
            if (len > MaxBody)
            {
                throw new InvalidDataException("frame too long: " + len);
            }
            connId = BinaryPrimitives.ReadUInt32LittleEndian(new ReadOnlySpan<byte>(head, 4, 4));
            body = new byte[len];
            stream.ReadExactly(body, 0, body.Length);
            return true;
        }

        public static byte[] Control(FrameKind kind, uint connId, uint remoteId)
        {
            var body = new byte[ControlSize];
            body[0] = (byte)kind;
            BinaryPrimitives.WriteUInt32LittleEndian(new Span<byte>(body, 1, 4), connId);
            BinaryPrimitives.WriteUInt32LittleEndian(new Span<byte>(body, 5, 4), remoteId);
            return body;
        }

        public static void WriteControl(Stream stream, FrameKind kind, uint connId = 0, uint remoteId = 0)
        {
            Write(stream, 0, Control(kind, connId, remoteId));
        }

        public static FrameKind ParseControl(byte[] body, out uint connId, out uint remoteId)
        {
            if (body.Length < ControlSize)
            {
                throw new InvalidDataException("control frame too short: " + body.Length);
            }
            connId = BinaryPrimitives.ReadUInt32LittleEndian(new ReadOnlySpan<byte>(body, 1, 4));
            remoteId = BinaryPrimitives.ReadUInt32LittleEndian(new ReadOnlySpan<byte>(body, 5, 4));
            return (FrameKind)body[0];
        }
    }
}
