/*
 * Drives login end to end: it fetches the server list over HTTP, connects to a random account
 * server, registers or logs in, keeps the returned login key, then logs into the chosen game
 * server with that key and can create a player. Requests go out through NetSendMgr, and the
 * On…Handle methods are the entry points for replies. Account and password are kept so
 * ReConnectGameServer can repeat the chain. serverInfo must be filled before ConnectAccountServer,
 * and a login key must be stored before LoginGameServer or CreatePlayer send anything.
 */
using System;
using System.Collections.Generic;
using Velrivo.protocol;
using TalnoTor.net;
using Game.Data.protocol;
using Game.Data;
using pellanix;
using UnityEngine;
using Game.Data.protocol.data;
using pellanix.assets;

public class LoginManager : Singleton<LoginManager>
{
    /// <summary>
    /// Set from the account server reply and sent to the game server as the credential for login
    /// and player creation.
    /// </summary>
    string loginKey;
    string account;
    string password;

    ServerInfo serverInfo;
    ServerData gameServer;

    public void Init()
    {
        UpdateServerList();

    }

    /// <summary>
    /// The fetch is asynchronous, so the call that starts it still returns null; a later call sees
    /// the result.
    /// </summary>
    public ServerInfo GetServerInfo()
    {
        if (serverInfo == null)
            UpdateServerList();

        return serverInfo;
    }

    /// <summary>
    /// 连接账号服务器
    /// </summary>
    public void ConnectAccountServer()
    {
        List<ServerData> list = serverInfo.accountList;
        // The int Range excludes the upper bound, so three servers give index 0, 1 or 2; an empty
        // list makes the indexer throw.
        int index = UnityEngine.Random.Range(0,list.Count);
        ServerData server = list[index];

        ConnectServer(server);
    }

    /// <summary>
    /// 连接游戏服务器
    /// </summary>
    /// <param name="server"></param>
    public void ConnectGameServer(ServerData server)
    {
        // Kept so a reconnect returns to the same game server.
        gameServer = server;
        ConnectServer(server);
    }

    /// <summary>
    /// 注册账号
    /// </summary>
    /// <param name="account"></param>
    /// <param name="password"></param>
    public void RegisterAccount(string account, string password)
    {
        if (string.IsNullOrEmpty(account))
        {
            SendMsg("账号不能为空");
            return;
        }


        if (string.IsNullOrEmpty(password))
        {
            SendMsg("密码不能为空");
            return;
        }

        // Credentials are stored before the request so the reply handler and a reconnect can reuse
        // them.
        this.account = account;
        this.password = password;
        NetSendMgr.getInstance().C2ASRegisterAccountMsg(account, password, string.Empty);

    }

    public void OnRegisterAccountHandle()
    {
    }

    /// <summary>
    /// 登录账号服务器
    /// </summary>
    /// <param name="account"></param>
    /// <param name="password"></param>
    public void LoginAccountServer(string account, string password)
    {
        if (string.IsNullOrEmpty(account))
        {
            SendMsg("账号不能为空");
            return;
        }

        if (string.IsNullOrEmpty(password))
        {
            SendMsg("密码不能为空");
            return;
        }

        this.account = account;
        this.password = password;
        NetSendMgr.getInstance().C2ASLoginMsg(account, password, string.Empty, string.Empty);
    }

    public void OnLoginAccountServerHandle(string loginKey)
    {
        this.loginKey = loginKey;

        var localAccount = LocalDatasManager.Account;
        // Saved data from a different account is wiped before recording the new one, so guide,
        // introduction and map state don't carry over; the same account keeps its data.
        if (localAccount != null && localAccount.account != account)
        {
            LocalDatasManager.Clear();
        }

        LocalDatasManager.Account = new AccountData { account = account };




    }

    /// <summary>
    /// 请求登录游戏服务器
    /// </summary>
    public void LoginGameServer()
    {
        // Without a key from the account server nothing is sent.
        if (!string.IsNullOrEmpty(loginKey))
            NetSendMgr.getInstance().C2GSLoginMsg(loginKey);
    }

    public void OnLoginGameServerHandle(bool isNewPlayer)
    {
        Debug.Log("[登录] 登录成功");
    }

    public void CreatePlayer(string name, SexType sex, List<int> questIds)
    {
        if (string.IsNullOrEmpty(name))
        {
            SendMsg("名字不能为空");
            return;
        }

        NetSendMgr.getInstance().C2GSCreatePlayerMsg(name, (int)sex, loginKey, questIds);
    }

    public void OnCreatePlayerHandle()
    {
        // The login view that asks for the init data and enters the game closed for the new
        // role: ask for the same data here and enter the game once the last reply is in.
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CTowerInfoMsg_ID, OnInitDataHandle);
        // The handler is registered before the requests go out, so the reply cannot arrive
        // unobserved.
        NetSendMgr.getInstance().C2GSReqStageInfoMsg();
        NetSendMgr.getInstance().C2GSReqNpcShopInfoMsg();
        NetSendMgr.getInstance().C2GSReqTowerInfoMsg();
    }

    void OnInitDataHandle(MsgDef md, object data)
    {
        // The handler removes itself so a later tower info message doesn't enter the game again.
        NetReceiveMgr.getInstance().removeHandle(md, OnInitDataHandle);
        GameMainManager.instance.EnterGame();
    }

    /// <summary>
    /// 网关服务端断线后重连
    /// </summary>
    public void ReConnectGameServer()
    {
        // Connecting closes the current socket first, and the login request follows at once on the
        // new connection.
        ConnectAccountServer();
        LoginAccountServer(account, password);
        // The game server takes the key of this new login: go on when the account server answers.
        NetReceiveMgr.getInstance().addHandle(MsgDef.AS2CLoginRetMsg_ID, OnReLoginAccountHandle);
    }

    void OnReLoginAccountHandle(MsgDef md, object data)
    {
        // Removed first so only this one login reply triggers the game server reconnect.
        NetReceiveMgr.getInstance().removeHandle(md, OnReLoginAccountHandle);
        ConnectGameServer(gameServer);
        LoginGameServer();
    }

    void UpdateServerList()
    {
        var path = GameSetting.serverPath;
        
        // A failed or empty response leaves any earlier serverInfo as it was.
        MonoSingleton<HttpProxy>.instance.SendGetRequest<ServerInfo>(path, (ret, res) =>
        {
            if (ret && res != null)
            {
                serverInfo = res;

            }
        });
    }

    void ConnectServer(ServerData server)
    {
        Debug.LogFormat("[网络连接] 连接服务器 name:{0} ip:{1} port:{2} sid:{3}",server.Name,server.GateServerAddr,server.GateServerPort,server.SID);

        // Closing first keeps only one connection open at a time.
        NetworkManager.GetInstance().CloseSocket();

        // The port is a string parsed with int.Parse, which throws on non-numeric text; the game
        // server is dialed only if the gate connection succeeds.
        if(NetworkManager.GetInstance().ConnectGateServer(server.GateServerAddr,int.Parse(server.GateServerPort)))
        {
            NetworkManager.GetInstance().DialGameServer(server.SID);
        }
    }

    void SendMsg(string msg)
    {
        Tips.Show(msg);
        Debug.Log(msg);
    }











}
