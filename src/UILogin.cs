/*
 * Login screen that runs the account-server step and then the game-server step. Showing it
 * connects to the account server and caches its server list. After a successful account login, the
 * server list replaces the login panel, and picking a server connects to that game server and logs
 * in. A new player is sent to the CreateRole scene. Otherwise a player info message triggers
 * stage, shop and tower requests, and the tower reply enters the game. Network handlers are
 * registered in EndShowWindow and removed in EndHideWindow.
 */
using Pb;
using pellanix;
using pellanix.ui;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UILogin : UIBaseViewCtr
{
    public GameObject loginPanel;
    public GameObject _registerPopup;
    public GameObject serverPanel;

    public InputField _inputAccount;
    public InputField _inputPassword;
    public Button _registerBtn;
    public Button _loginBtn;

    public InputField _rInputAccount;
    public InputField _rInputPassword;
    public InputField _rInputCPassword;
    public Button _rRegisterBtn;
    public Button _rCloseBtn;


    public ServerItem lastServerItem;
    public GameObjectPool pool;

    /// <summary>
    /// Set by ConnectAccountServer when the window shows; login and the server list both need it to
    /// be non-null.
    /// </summary>
    private ServerInfo serverInfo;

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UILoginView,
                    type = UISettings.UIViewType.Fixed,
                    isTrack = false,
                    siblingNum = 0
                };
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow(params object[] data)
    {
        ConnectAccountServer();

        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UINoticeView);
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
        // One handler serves all five messages and branches on the message ID.
        NetReceiveMgr.getInstance().addHandle(MsgDef.AS2CRegisterAccountRetMsg_ID, ReceiveHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.AS2CLoginRetMsg_ID, ReceiveHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CPlayerInfoMsg_ID, ReceiveHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CLoginRetMsg_ID, ReceiveHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CTowerInfoMsg_ID, ReceiveHandle);
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.AS2CRegisterAccountRetMsg_ID, ReceiveHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.AS2CLoginRetMsg_ID, ReceiveHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CPlayerInfoMsg_ID, ReceiveHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CLoginRetMsg_ID, ReceiveHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CTowerInfoMsg_ID, ReceiveHandle);
    }

    private void Awake()
    {

        _registerPopup.SetActive(false);

        // Prefills both fields from the locally stored account data when it exists.
        var data = LocalDatasManager.Account;
        if (data != null)
        {
            _inputPassword.text = data.password;
            _inputAccount.text = data.account;
        }

        // Starts with the login panel visible; passing false skips the server list, which needs
        // serverInfo.
        ShowServerList(false);
    }

    public void OnClickLoginBtn()
    {
        // Login is ignored until the account server info has been fetched, and also when either
        // field is empty.
        if (this.serverInfo == null)
        {
            return;
        }

        if (!string.IsNullOrEmpty(_inputAccount.text) && !string.IsNullOrEmpty(_inputPassword.text))
        {
            GameMainManager.instance.LoginManager.LoginAccountServer(_inputAccount.text, _inputPassword.text);
        }
    }

    public void OnClickRegisterBtn()
    {
        _rInputAccount.text = string.Empty;
        _rInputPassword.text = string.Empty;
        _rInputCPassword.text = string.Empty;

        _registerPopup.SetActive(true);
    }

    public void OnClickPopupCloseBtn()
    {
        _registerPopup.SetActive(false);
    }

    public void OnClickPopupRegisterBtn()
    {
        // Registration needs all three fields filled and the confirmation equal to the password;
        // otherwise the tap does nothing.
        if (!string.IsNullOrEmpty(_rInputAccount.text)
            && !string.IsNullOrEmpty(_rInputPassword.text)
            && !string.IsNullOrEmpty(_rInputCPassword.text)
            && _rInputCPassword.text == _rInputPassword.text)
        {
            GameMainManager.instance.LoginManager.RegisterAccount(_rInputAccount.text, _rInputPassword.text);
        }
    }

    public void OnClickServerItem(ServerItem item)
    {
        // Connects first, then sends the game login, then hides the server panel; the reply
        // arrives in ReceiveHandle.
        ServerData itemInfo = item.GetItemInfo();
        ConnectGameServer(itemInfo);
        GameMainManager.instance.LoginManager.LoginGameServer();

        serverPanel.SetActive(false);
    }

    private void ReceiveHandle(MsgDef md, object data)
    {
        if (md == MsgDef.AS2CRegisterAccountRetMsg_ID)
        {
            AS2CRegisterAccountRetMsg msg = data as AS2CRegisterAccountRetMsg;
            // ErrorCode 0 is treated as success; the registered credentials are copied into the
            // login form so the player can log in right away.
            if (msg.ErrorCode == 0)
            {
                _inputPassword.text = _rInputPassword.text;
                _inputAccount.text = _rInputAccount.text;
                OnClickPopupCloseBtn();
            }
        }
        else if (md == MsgDef.AS2CLoginRetMsg_ID)
        {
            AS2CLoginRetMsg msg = data as AS2CLoginRetMsg;
            if (msg.ErrorCode == 0)
            {
                ShowServerList(true);
            }
            else
            {
                Debug.Log("[登录] 账号密码错误");
            }
        }
        else if (md == MsgDef.GS2CLoginRetMsg_ID)
        {
            GS2CLoginRetMsg msg = data as GS2CLoginRetMsg;
            if (msg.ErrorCode == 0)
            {
                // Only a new player is routed to role creation; an existing player waits here for
                // GS2CPlayerInfoMsg.
                if (msg.IsNewPlayer)
                {
                    OnClickClose();

                    // Loaded additively with the Loading scene value and an empty completion
                    // callback.
                    GameMainManager.instance.sceneManager.LoadScene("CreateRole", SceneEnum.Loading, LoadSceneMode.Additive, 0, () =>
                    {
                    });
                    return;
                }
            }
        }
        else if (md == MsgDef.GS2CPlayerInfoMsg_ID)
        {
            GS2CPlayerInfoMsg msg = data as GS2CPlayerInfoMsg;
            // The three requests go out without waiting for replies. Only the tower reply is
            // handled below, so entering the game depends on it.
            RequestInitData();
        }
        else if (md == MsgDef.GS2CTowerInfoMsg_ID)
        {
            GameMainManager.instance.EnterGame();
        }
    }

    private void RequestInitData()
    {
        NetSendMgr.getInstance().C2GSReqStageInfoMsg();
        NetSendMgr.getInstance().C2GSReqNpcShopInfoMsg();
        NetSendMgr.getInstance().C2GSReqTowerInfoMsg();
    }

    private void ShowServerList(bool active)
    {
        // The login panel and the server panel are shown one at a time, never both.
        loginPanel.SetActive(!active);
        serverPanel.SetActive(active);
        if (active)
        {
            UpdateServersUI(serverInfo.gameList);
        }
    }

    private void UpdateServersUI(System.Collections.Generic.List<ServerData> list)
    {
        // All pooled server items are reset before each rebuild, so repeated logins do not stack
        // entries.
        pool.resetAllTarget();
        foreach (ServerData item in list)
        {
            ServerItem serverItem = pool.getIdleTarget<ServerItem>();
            serverItem.SetItemInfo(item);
        }


        ServerData lastServerInfo = null;
        if (lastServerInfo == null)
        {
            lastServerItem.gameObject.SetActive(false);
        }
        else
        {
            lastServerItem.gameObject.SetActive(true);
            lastServerItem.SetItemInfo(lastServerInfo);
        }
    }

    private void ConnectAccountServer()
    {
        serverInfo = GameMainManager.instance.LoginManager.GetServerInfo();
        GameMainManager.instance.LoginManager.ConnectAccountServer();
    }

    private void ConnectGameServer(ServerData server)
    {
        GameMainManager.instance.LoginManager.ConnectGameServer(server);
    }
}
