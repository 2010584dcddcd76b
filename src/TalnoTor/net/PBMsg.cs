/*
 * Builds a static table from MsgDef values to their names, and classifies a message id by the
 * server prefix in its name. QueryMsgTypeByID relies on Init having filled the table; before that,
 * every id resolves to an empty name and so to MsgChannelType.None.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;



namespace TalnoTor.net {
    /// <summary>
    /// PB信息注册到Framework
    /// </summary>
    public class PBMsg
    {
        static Dictionary<int, string> MsgIDNameDict_ = new Dictionary<int, string>();

        private static bool isInit_ = false;

        public PBMsg()
        {
        }

        static public bool Init()
        {
            // The flag makes the table build run once; later calls return true without touching
            // the dictionary.
            if (isInit_)
                return true;
            foreach (MsgDef i in Enum.GetValues(typeof(MsgDef)))
            {
                MsgIDNameDict_[(int)i] = i.ToString();
            }
            isInit_ = true;
            return true;

        }

        static public string GetMsgNameByID( int msgid)
        {
            if (MsgIDNameDict_.ContainsKey(msgid))
                return MsgIDNameDict_[msgid];
            return string.Empty;
        }

        static private MsgChannelType QueryMsgTypeByName(string name) {

            // Prefixes are tested in order and the first substring match wins. C2AS and C2LS both
            // map to LobbySrv. A name with none of them, including an unknown id's empty name,
            // gives None.
            if (name.IndexOf("C2GS") >= 0) return MsgChannelType.GameSrv;
            else if (name.IndexOf("C2AS") >= 0) return MsgChannelType.LobbySrv;
            else if (name.IndexOf("C2LS") >= 0) return MsgChannelType.LobbySrv;
            else if (name.IndexOf("C2CS") >= 0) return MsgChannelType.ClubSrv;
            return MsgChannelType.None;
        }

        static public MsgChannelType QueryMsgTypeByID(int msgid)
        {
            var strName = GetMsgNameByID(msgid);
            return QueryMsgTypeByName(strName);
        }

    }
}
