/*
 * Plain containers for a server list: one string setting plus account and game server entries,
 * each with name, zone, ID and gate server address and port.
 */
using System.Collections.Generic;
using Pb;
using UnityEngine;

public class ServerInfo
{
    public string reviewVersion;
    public List<ServerData> accountList;
    public List<ServerData> gameList;
}

public class ServerData
{
    public string Name;
    public string Zone;
    public string Id;
    public string GateServerAddr;
    public string GateServerPort;
    public int SID;
    public bool IsReview;
}
