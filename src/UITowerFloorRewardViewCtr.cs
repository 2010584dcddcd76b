/*
 * Lists the tower floor rewards in a grid, sorted by descending floor. A claim button sends a
 * request with the row's reward ID. The grid is rebuilt only when the server's reward reply
 * arrives, through a handler added at the end of the show and removed at the end of the hide.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using cfg;
using Game.Data;
using pellanix;
using pellanix.ui;
using DG.Tweening;

public class UITowerFloorRewardViewCtr : UIBaseViewCtr
{
    public DynamicGridLayoutGroup grid;

    public override UIViewData viewData
    {
        get
        {
            if(_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UITowerFloorRewardView,
                    type = UISettings.UIViewType.PopUp,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                };
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow (object[] data)
    {
        UpdateUI();
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CAcquireTowerBreakRewardMsg_ID, OnNetRetHandle);
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CAcquireTowerBreakRewardMsg_ID, OnNetRetHandle);
    }

    void OnNetRetHandle(MsgDef id, object obj)
    {
        if(id == MsgDef.GS2CAcquireTowerBreakRewardMsg_ID)
        {
            UpdateUI();
        }
    }

    /// <summary>
    /// Only sends the request. The row changes state when the reply triggers UpdateUI.
    /// </summary>
    public void OnClickGetRewardBtn(UITowerFloorRewardItem item)
    {
        var data = item.GetData();
        Singleton<GameMainManager>.instance.GameModel.ReceiveTowerBreakReward(data.ID);
    }

    void UpdateUI()
    {
        // The values are copied into a list so they can be sorted, with floors 1, 2, 3 laid out as
        // 3, 2, 1.
        var rewardData = new List<Game.Data.TowerInfoData.FloorRewardData>(Singleton<GameMainManager>.instance.gameInfo.TowerInfo.FloorRewards.Values);
        rewardData.Sort((l,r)=>{ return r.Floor.CompareTo(l.Floor); });
        grid.SetData(rewardData);
    }
}
