/*
 * Pop-up showing the top arena ranking. After the window finishes showing, it subscribes to the
 * rank-info reply and asks the game model for the ranking with arguments 100 and 100. Each reply
 * sorts the shared TopRanking list in place and hands it to the dynamic grid. The subscription is
 * removed when hiding ends.
 */
using System;
using System.Collections.Generic;
using pellanix.ui;

using UnityEngine;
using UnityEngine.UI;

using Game.Data;

public class UIArenaRankingViewCtr : UIBaseViewCtr
{
    #region Members

    public DynamicGridLayoutGroup scrollView;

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
                    id = UISettings.UIViewID.UIArenaRankingView,
                    type = UISettings.UIViewType.PopUp,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose
                };
            }
            return _viewData;
        }
    }

    #endregion

    #region Public Functions

    protected override void StartShowWindow(params object[] data)
    {
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();

        // The handler is registered before the request is sent, so the reply finds a listener.
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CArenaRankInfoMsg_ID, OnNetRetHandle);

        pellanix.Singleton<GameMainManager>.instance.GameModel.GetArenaRanking(100, 100);
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();

        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CArenaRankInfoMsg_ID, OnNetRetHandle);
    }

    #endregion

    private void OnNetRetHandle(MsgDef id, object obj)
    {
        if (id == MsgDef.GS2CArenaRankInfoMsg_ID)
        {
            UpdateUI();
        }
    }

    private void UpdateUI()
    {
        List<PlayerData> list = pellanix.Singleton<GameMainManager>.instance.gameInfo.ArenaInfo.TopRanking;

        // Sorts ascending by ArenaRank so rank 1 comes first. Because this is the shared list in
        // gameInfo, the new order is seen by other readers too. List.Sort is not stable, so
        // players with equal ranks may swap places.
        list.Sort((l, r) =>
        {
            if (l.ArenaRank > r.ArenaRank)
            {
                return 1;
            }
            else if (l.ArenaRank < r.ArenaRank)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        });
        scrollView.SetData(list);
    }
}
