/*
 * Shows the zone exploration popup. canOpen rejects missing data or a zone whose OpenState is
 * None, showing a tip in each case. UpdateUI fills the progress bar, places a reward marker along
 * it for each threshold, and fills the grid with the exploration entries worth listing. The two
 * claim-result messages redraw from the same Data object kept since opening. Clicking a reward box
 * opens a reward dialog whose claim callback sends the request to the game model.
 */
using cfg;
using Game.Data;
using pellanix;
using pellanix.ui;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIZonesExploreViewCtr : UIBaseViewCtr
{
    public Text text;
    public Slider slider;
    public DynamicGridLayoutGroup gride;
    public GameObjectPool pool;

    /// <summary>
    /// The pool's width, measured on the first UpdateUI. A value of 0 means it hasn't been measured
    /// yet.
    /// </summary>
    private float sliderWidth;
    private ZonesExploreData Data;

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData
                {
                    id = UISettings.UIViewID.UIZonesExploreView,
                    type = UISettings.UIViewType.PopUp,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                };
            }
            return _viewData;
        }
    }

    public override bool canOpen(params object[] data)
    {
        if(data == null || data.Length == 0 || data[0] == null)
        {
            Tips.Show("区域探索数据为空");
            return false;
        }

        ZonesExploreData exploreData = data[0] as ZonesExploreData;
        if(exploreData.State == ZonesExploreData.OpenState.None)
        {
            Tips.Show("区域探索未开启");
            return false;
        }
        return true;
    }

    protected override void StartShowWindow(object[] data)
    {
        Data = data[0] as ZonesExploreData;
        UpdateUI(Data);
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CAcquireExploreRewardRetMsg_ID, OnNetRetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CAcquireExploreProgRewardRetMsg_ID, OnNetRetHandle);
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CAcquireExploreRewardRetMsg_ID, OnNetRetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CAcquireExploreProgRewardRetMsg_ID, OnNetRetHandle);
    }

    private void OnNetRetHandle(MsgDef id, object obj)
    {
        UpdateUI(Data);
    }

    private void UpdateUI(ZonesExploreData data)
    {
        text.text = data.Name;
        // The fill is current over maximum explore value, so 30/120 gives 0.25.
        float sliderPos = (float)data.ExploreValue / data.MaxExploreValue;
        slider.value = sliderPos;

        if (sliderWidth == 0)
        {
            sliderWidth = pool.GetComponent<RectTransform>().sizeDelta.x;
        }

        pool.resetAllTarget();
        foreach (ZonesExploreData.ExploreRewardData rewardData in data.RewardList)
        {
            UIZonesExploreRewardItem rewardItem = pool.getIdleTarget<UIZonesExploreRewardItem>();
            // Places each marker at its threshold's share of the width. A threshold of 60 out of
            // 120 with a width of 400 gives x = 200.
            float x = (float)rewardData.ExploreValue / data.MaxExploreValue * sliderWidth;
            rewardItem.SetData(rewardData);
            rewardItem.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, 0);
        }
        List<ZonesExploreData.ExploreItemData> list = new List<ZonesExploreData.ExploreItemData>();
        foreach(ZonesExploreData.ExploreItemData itemData in data.ItemList)
        {
            // Keeps visible entries and, for states past Visable, only entries that have a reward.
            // Entries below Visable are dropped.
            if(itemData.State == ExploreState.Visable ||
                (itemData.State > ExploreState.Visable && itemData.RewardID > 0))
            {
                list.Add(itemData);
            }
        }
        // Sorts by State's underlying value in ascending order. List.Sort is not stable, so
        // entries with equal states may change order.
        list.Sort((l,r)=> { 
            if(l.State > r.State) return 1;
            if(l.State < r.State) return -1;
            return 0;
        });
        gride.SetData(list);
    }

    public void OnClickRewardBox(UIZonesExploreRewardItem item)
    {
        ZonesExploreData.ExploreRewardData data = item.Data;
        cfg.RewardDefine reward = GameMainManager.instance.config.GetRewardByID(data.RewardID);
        // Claiming is enabled only when the marker is Receivable. The callback sends the zone map
        // id and reward id.
        UITools.ShowReward(reward, data.State == RewardState.Receivable, () =>
        {
            GameMainManager.instance.GameModel.ReceiveExploreProgressReward(data.ZonesMapID, data.ID);
        });
    }

    public void OnClickItemRewardBox(UIZonesExploreItem item)
    {
        ZonesExploreData.ExploreItemData data = item.Data;
        cfg.RewardDefine reward = GameMainManager.instance.config.GetRewardByID(data.RewardID);
        // Item rewards can be claimed only while the entry is Complate. Received entries open the
        // dialog for viewing only.
        UITools.ShowReward(reward, data.State == ExploreState.Complate, () =>
        {
            GameMainManager.instance.GameModel.ReceiveExploreReward(data.ZonesMapID, data.ID);
        });
    }
}
