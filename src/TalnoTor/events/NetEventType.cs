/*
 * What happened to the gate connection, queued by NetworkManager and handled in its Update.
 */
namespace TalnoTor.events {
    public enum e_NetEventType
    {
        Net_Connected,
        Net_ConnectFailed,
        Net_Reconnect,
    }
}
