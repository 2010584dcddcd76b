// Stand-in for the game's servers: the wire side. A message body is [int32 LE MsgDef id][protobuf bytes]; the id
// names the Pb class (MsgDef member "X_ID" is class Pb.X). Also a copy of same-named fields between messages
// (a reply echoes its request) and protobuf JSON for the state file.
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace GameServer
{
    public static class Protocol
    {
        static readonly Dictionary<int, Type> types = new Dictionary<int, Type>();
        static readonly Dictionary<Type, int> ids = new Dictionary<Type, int>();
        static readonly Dictionary<string, Type> byName = new Dictionary<string, Type>();

        static Protocol()
        {
            var asm = typeof(MsgDef).Assembly;
            foreach (MsgDef id in Enum.GetValues(typeof(MsgDef)))
            {
                string name = id.ToString();
                var type = asm.GetType("Pb." + name.Substring(0, name.Length - 3));
                if (type == null || !typeof(IMessage).IsAssignableFrom(type)) continue;
                types[(int)id] = type;
                ids[type] = (int)id;
                byName[type.Name] = type;
            }
        }

        public static Type TypeOf(string name) => byName.TryGetValue(name, out var t) ? t : null;
        public static int IdOf(IMessage msg) => ids[msg.GetType()];
        public static IMessage New(int id) => types.TryGetValue(id, out var t) ? (IMessage)Activator.CreateInstance(t) : null;
        public static IMessage New(Type type) => (IMessage)Activator.CreateInstance(type);

        public static byte[] Pack(IMessage msg)
        {
            var data = msg.ToByteArray();
            var buff = new byte[4 + data.Length];
            BitConverter.GetBytes(IdOf(msg)).CopyTo(buff, 0);
            data.CopyTo(buff, 4);
            return buff;
        }

        /// <summary>The message of a body, null for an id that names no message.</summary>
        public static IMessage Unpack(byte[] body, out int id)
        {
            id = body.Length >= 4 ? BitConverter.ToInt32(body, 0) : 0;
            var msg = New(id);
            msg?.MergeFrom(new CodedInputStream(body, 4, body.Length - 4));
            return msg;
        }

        /// <summary>A new T with every field that `from` has under the same name and type.</summary>
        public static T Echo<T>(IMessage from) where T : IMessage, new()
        {
            var to = new T();
            foreach (var f in to.Descriptor.Fields.InDeclarationOrder())
            {
                var src = from.Descriptor.FindFieldByName(f.Name);
                if (src == null || src.FieldType != f.FieldType || src.IsRepeated != f.IsRepeated) continue;
                if (f.FieldType == FieldType.Message && src.MessageType.FullName != f.MessageType.FullName) continue;
                var value = src.Accessor.GetValue(from);
                if (f.IsRepeated)
                {
                    var list = (System.Collections.IList)f.Accessor.GetValue(to);
                    foreach (var v in (System.Collections.IEnumerable)value) list.Add(v);
                }
                else if (value != null)
                {
                    f.Accessor.SetValue(to, value);
                }
            }
            return to;
        }

        static readonly JsonFormatter formatter = new JsonFormatter(JsonFormatter.Settings.Default.WithPreserveProtoFieldNames(true));
        static readonly JsonParser parser = new JsonParser(JsonParser.Settings.Default);

        public static string ToJson(IMessage msg) => formatter.Format(msg);
        public static IMessage FromJson(Type type, string json) => parser.Parse(json, New(type).Descriptor);
    }
}
