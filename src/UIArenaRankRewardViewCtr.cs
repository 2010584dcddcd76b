/*
 * Pop-up listing the arena rank rewards. Each show rebuilds the grid from the values of the shared
 * ArenaRewards dictionary. A row's claim button asks the game model to receive that reward by its
 * ID. The server's acquire-reward reply triggers the same rebuild so rows pick up their new state.
 * That reply is only listened for between EndShowWindow and EndHideWindow.
 */
using System.Collections.Generic;
using pellanix.ui;

using UnityEngine;
using UnityEngine.UI;

using Game.Data;

public class UIArenaRankRewardViewCtr : UIBaseViewCtr
{
    #region Members

    public DynamicGridLayoutGroup grid;

    #endregion

    #region Properties


    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIArenaRankRewardView,
                    type = UISettings.UIViewType.PopUp,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent
                };
            }
            return _viewData;
        }
    }

    #endregion

    #region Public Functions

    protected override void StartShowWindow(params object[] data)
    {
        UpdateUI();
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();

        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CAcquireArenaRankRewardRetMsg_ID, OnNetRetHandle);
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();

        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CAcquireArenaRankRewardRetMsg_ID, OnNetRetHandle);
    }

    #endregion

    private void OnNetRetHandle(MsgDef id, object obj)
    {
        if (id == MsgDef.GS2CAcquireArenaRankRewardRetMsg_ID)
        {
            UpdateUI();
        }
    }

    public void OnClickGetRewardBtn(UIArenaRankRewardItem item)
    {
        var data = item.GetData();
        pellanix.Singleton<GameMainManager>.instance.GameModel.ReceiveArenaRankReward(data.ID);
    }

    private void UpdateUI()
    {
        // The list is a fresh copy of the dictionary values, so rows follow the dictionary's
        // enumeration order rather than any sort by rank.
        var list = new List<ArenaInfoData.ArenaRankRewardData>(pellanix.Singleton<GameMainManager>.instance.gameInfo.ArenaInfo.ArenaRewards.Values);
        grid.SetData(list);
    }
}
