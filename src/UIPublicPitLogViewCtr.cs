/*
 * Popup that lists public pit log lines. On show it clears the text, listens for the log reply and
 * asks the game model for logs; the listener is removed when the popup hides. Each reply rebuilds
 * the text from PublicPitInfo.Logs.
 */
using pellanix.ui;
using pellanix;
using UnityEngine.UI;

public class UIPublicPitLogViewCtr : UIBaseViewCtr
{
    public Text logText;

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIPublicPitLogView,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                    showMode = UISettings.UIViewShowMode.DoNothing,
                    type = UISettings.UIViewType.PopUp,
                };
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow(object[] data)
    {
        // Cleared first so old lines don't stay visible while the request is pending.
        logText.text = string.Empty;
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CReqPitLogRetMsg_ID, OnNetHandle);
        GameMainManager.Instance.GameModel.GetPublicPitLogs();
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CReqPitLogRetMsg_ID, OnNetHandle);
    }

    private void OnNetHandle(MsgDef msg, object obj)
    {
        var txt = string.Empty;
        var logs = GameMainManager.Instance.gameInfo.PublicPitInfo.Logs;
        for (int i = 0; i < logs.Count; i++)
        {
            // Each entry ends with a newline, the last one included; an empty log list gives empty
            // text.
            txt += logs[i] + "\n";
        }
        logText.text = txt;
    }
}
