/*
 * Full-screen pit map that places one pooled marker for each pit matching the hero's level. It
 * draws from the cached PublicPitInfo at once, then asks for fresh info and redraws on the
 * pit-info, start-mining and stop-mining replies while shown. Tapping a marker opens the pit popup
 * for that marker's pit, and the log button opens the log popup.
 */
using UnityEngine;
using pellanix;
using pellanix.ui;
using Game.Data;
using UnityEngine.UI;

public class UIPublicPitViewCtr : UIBaseViewCtr
{
    public GameObjectPool pool;
    public PublicPitInfoData pitInfo;
    public Text lvRangeText;

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIPublicPitView,
                    type = UISettings.UIViewType.Fixed,
                    showMode = UISettings.UIViewShowMode.HideOtherWindow
                };
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow(object[] data)
    {
        // The same info object is kept and read again on every redraw.
        pitInfo = GameMainManager.Instance.gameInfo.PublicPitInfo;
        UpdateUI();
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CReqPitInfoRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CStartMiningRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CStopMiningRetMsg_ID, OnNetHandle);
        GameMainManager.Instance.GameModel.ReqPitInfo();
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CReqPitInfoRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CStartMiningRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CStopMiningRetMsg_ID, OnNetHandle);
    }

    public void OnClickLogBtn()
    {
        GameMainManager.Instance.uiManager.OpenWindow(UISettings.UIViewID.UIPublicPitLogView);
    }

    private void OnNetHandle(MsgDef md, object msg)
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        // Every marker goes back to the pool first, so each redraw starts from an empty map.
        pool.resetAllTarget();
        var datas = pitInfo.GetPitListByLv(GameMainManager.Instance.userData.defaultHero.Lev);
        foreach (PublicPitInfoData.PitData data in datas)
        {
            var item = pool.getIdleTarget<UIPublicPitItem>();
            item.SetData(data);
            // Each marker is placed at the pit's own anchored position.
            item.transform.GetComponent<RectTransform>().anchoredPosition = data.Pos;
        }
        // The range label comes from the first pit and is left unchanged when no pit matches.
        if (datas.Count > 0)
        {
            lvRangeText.text = string.Format("Lv.{0} ~ Lv.{1}", datas[0].LvRange.x, datas[0].LvRange.y);
        }
    }

    public void OnClickPitBtn(UIPublicPitItem item)
    {
        GameMainManager.Instance.uiManager.OpenWindow(UISettings.UIViewID.UIPublicPitInfoView, item.GetData());
    }
}
