/*
 * The network layer's shared types: the handler a message id is routed to (it gets the message's
 * protobuf bytes; true stops the other handlers of that id), and the server a message goes to, as
 * PBMsg reads it from the message name's prefix.
 */
namespace TalnoTor.net {
    public delegate bool NetMsgHander(byte[] data);

    public enum MsgChannelType
    {
        None,
        AccountSrv,
        GameSrv,
        LobbySrv,
        ClubSrv,
    }
}
