/*
 * Pop-up listing the star rewards of one chapter, whose ID arrives as the first show argument.
 * Matching rewards are collected, sorted and handed to the grid. A claim click sends the reward ID
 * to the game model, and the server's acquire-reward reply rebuilds the list so row states
 * refresh. The reply handler is registered after the window finishes showing and removed after it
 * finishes hiding.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using cfg;
using Game.Data;
using pellanix.ui;
using pellanix;

public class UIInstanceStarRewardViewCtr : UIBaseViewCtr {
    public DynamicGridLayoutGroup grid;

    private int chapterID;

    public override pellanix.ui.UIViewData viewData {
        get {
            // View data is built on first access and cached in _viewData for later reads.
            if (_viewData == null) {
                _viewData = new pellanix.ui.UIViewData() {
                    id = UISettings.UIViewID.UIInstanceStarRewardView,
                    type = UISettings.UIViewType.PopUp,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                };
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow(object[] data) {
        // The first argument must be a boxed int; any other type makes the cast throw.
        chapterID = (int)data[0];
        UpdateUI();
    }

    protected override void EndShowWindow() {
        base.EndShowWindow();
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CAcquireStarRewardRetMsg_ID, new System.Action<MsgDef, object>(this.OnNetRetHandle));
    }

    protected override void EndHideWindow() {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CAcquireStarRewardRetMsg_ID, new System.Action<MsgDef, object>(this.OnNetRetHandle));
    }

    private void OnNetRetHandle(MsgDef id, object obj) {
        // Other message IDs are ignored even if this handler is shared.
        if (id != MsgDef.GS2CAcquireStarRewardRetMsg_ID) {
            return;
        }
        UpdateUI();
    }

    public void OnClickGetRewardBtn(UIInstanceStarRewardItem item) {
        Game.Data.StageInfoData.StageStarReward data = item.GetData();
        Singleton<GameMainManager>.instance.GameModel.AcquireStageStarReward(data.ID);
    }

    private void UpdateUI() {
        List<Game.Data.StageInfoData.StageStarReward> list = new List<Game.Data.StageInfoData.StageStarReward>();
        // Only rewards whose chapter matches the shown chapter are kept.
        foreach (var star in Singleton<GameMainManager>.instance.gameInfo.StageInfo.StarRewardValues) {
            if (star.Chapter == chapterID) {
                list.Add(star);
            }
        }
        // Orders by State ascending, then NeedStar ascending; two rewards in the same state
        // needing 10 and 5 stars come out as 5, then 10.
        list.Sort(delegate(Game.Data.StageInfoData.StageStarReward l, Game.Data.StageInfoData.StageStarReward r) {
            return l.State <= r.State ? l.State >= r.State ?
                l.NeedStar <= r.NeedStar ? l.NeedStar >= r.NeedStar ? 0 : -1 : 1 : -1 : 1;
        });
        grid.SetData(list);
    }
}
