/*
 * Shows the countdown popup for a resource point that is being gathered. On show it takes a
 * ResourcePointState, looks up its production config, shows the product and its yield, and reads
 * the remaining seconds. Update counts those seconds down each frame to drive the label and
 * slider. The finish button offers to complete the gathering early for a cost. A gather-resource
 * message received while the popup is open closes it.
 */
using cfg;
using Game.Data;
using System;
using UnityEngine;
using UnityEngine.UI;
using pellanix;
using pellanix.ui;
using System.Collections.Generic;

/// <summary>
/// 资源点状态面板
/// </summary>
public class UIResourcePointStateViewCtr : UIBaseViewCtr
{
    public ItemCell Cell;
    public Text DescLabel;
    public Slider Slider;
    public Text SliderLabel;

    /// <summary>
    /// Remaining seconds, read once on show and then counted down locally.
    /// </summary>
    private float seconds;
    private ResourcePointProduceDefine prodect;
    private ResourcePointState state;

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData
                {
                    id = UISettings.UIViewID.UIResourcePointStateView,
                    type = UISettings.UIViewType.PopUp,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                };
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow(object[] data)
    {
        state = data[0] as ResourcePointState;
        prodect = GameMainManager.instance.config.GetResourcePointProduceByID(state.ProductID);
        PropsData prop = prodect.GetProduct();
        Cell.SetData(prop);
        DescLabel.text = prop.Name + "\n\n";
        DescLabel.text += "产量：" + prop.Count;
        seconds = state.GetRemainingTime();
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CGatherResourceMsg_ID, OnNetRetHandle);
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CGatherResourceMsg_ID, OnNetRetHandle);
    }

    private void Update()
    {
        // Unscaled time keeps the countdown running when Time.timeScale changes. The value is
        // clamped at 0.
        seconds -= Time.unscaledDeltaTime;
        if (seconds < 0)
        {
            seconds = 0;
        }
        TimeSpan ts = new TimeSpan(0, 0, (int)seconds);
        SliderLabel.text = GameUtils.ToTimeStr(ts);
        // The slider shows the elapsed fraction. With Time 600 and 150 seconds left it reads 0.75.
        Slider.value = 1 - (float)seconds / prodect.Time;
    }

    public void OnClickFinishBtn()
    {
        int cost = GetFinishCost();
        List<IItemCellData> items = new List<IItemCellData>();
        // The cost is passed as an item list so the alert can display it.
        items.Add(new PropsData(100001, 0) { Count = cost });

        Alert.Show(string.Format("是否花费{0}元宝提前完成采集?", cost), string.Empty, 3u, (uint flag) =>
        {
            // Only a flag of 1 (the confirm button) sends the request.
            if (flag == 1u)
            {
                GameMainManager.instance.GameModel.FinishCollectionResourceAtOnce(state.ResourcePointID);
            }
        }, "确认", "再想想", items);
    }

    private int GetFinishCost()
    {
        // Charges 10 for each started 30-minute block. 1800 s costs 10, 3601 s costs 30 (ceil of
        // 2.0006 is 3) and 0 s costs 0.
        return Mathf.CeilToInt((seconds / 60 / 30)) * 10;
    }

    private void OnNetRetHandle(MsgDef md, object obj)
    {
        OnClickClose();
    }
}
