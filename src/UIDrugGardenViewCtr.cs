/*
 * Shows the slots of one production building, either the herb garden or the refinery, and lets the
 * player plant, harvest or unlock them. StartShowWindow subscribes to seven server responses and
 * reads the building type from data[0]. It keeps the matching Building in a field that every click
 * handler and UpdateUI read. Each of those responses redraws the whole slot list, and
 * EndHideWindow removes the same seven subscriptions. Slot clicks branch on the slot's countdown
 * state, and the harvest calls take lists of slot indices.
 */
using Game;
using Game.Data;
using static Game.Data.HomeLandData;
using GameProto;
using pellanix;
using pellanix.ui;

using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class UIDrugGardenViewCtr : UIBaseViewCtr
{
    public GameObjectPool pool;
    public Text titleText;

    private Building building = null;

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIDrugGardenView,
                    type = UISettings.UIViewType.PopUp,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                    showMode = UISettings.UIViewShowMode.DoNothing
                };
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow(object[] data)
    {
        // Subscriptions are added before the type check below, so they are in place even when the
        // view returns early.
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CHomeFactoryUpLevRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CFarmingHerbalRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CSmeltingRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CAcquireFarmingRewardRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CAcquireSmeltingRewardRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2COpenHerbalGardenGridRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2COpenSmelterGridMsg_ID, OnNetHandle);

        HomeBuildingType type = (HomeBuildingType)data[0];

        // Only the two slot-based buildings are handled; any other type leaves building unset and
        // skips the first draw.
        if (type != HomeBuildingType.DrugGarden && type != HomeBuildingType.Refine) { return; }

        building = GameMainManager.instance.gameInfo.HomeLandInfo.GetBuilding(type);

        UpdateUI();
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();

        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CHomeFactoryUpLevRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CFarmingHerbalRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CSmeltingRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CAcquireFarmingRewardRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CAcquireSmeltingRewardRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2COpenHerbalGardenGridRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2COpenSmelterGridMsg_ID, OnNetHandle);
    }

    private void OnNetHandle(MsgDef md, object msg)
    {
        UpdateUI();
    }


    public void OnClickSelectItem(CountDownIcon item)
    {
        Game.Data.CountDownItem.State state = item.GetData().ItemState;

        // A free slot opens the plan window with the building type and this slot's index, which
        // that window uses when it sends the plant or refine request.
        if (state == Game.Data.CountDownItem.State.Free)
        {
            GameMainManager.instance.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UIGardenPlanView, building.Type, item.Index);
        }
        else if (state == Game.Data.CountDownItem.State.Complate)
        {
            if (building.Type == HomeBuildingType.DrugGarden)
            {
                GameMainManager.instance.GameModel.HarvestHerbs(new List<int>() { item.Index });
            }
            else if (building.Type == HomeBuildingType.Refine)
            {
                GameMainManager.instance.GameModel.HarvestMaterial(new List<int>() { item.Index });
            }
        }
        else if (state == Game.Data.CountDownItem.State.Lock)
        {
            cfg.GlobalDefine globalData = GameMainManager.instance.config.GlobalData;

            if (building.Type == HomeBuildingType.DrugGarden)
            {
                // The prompt shows the unlock price from the global config, and the garden and
                // refinery each use their own price field. The unlock request is sent only when
                // the callback's flags equal 1u.
                Alert.Show(string.Format("你是否要花费{0}元宝解锁一个格子？", globalData.OpenGradenGridDiamond), 3u, (flags) =>
                {
                    if (flags == 1u)
                    {
                        GameMainManager.instance.GameModel.UnLockHerbsCell();
                    }
                });
            }
            else if (building.Type == HomeBuildingType.Refine)
            {
                Alert.Show(string.Format("你是否要花费{0}元宝解锁一个格子？", globalData.OpenSmelterGridDiamond), 3u, (flags) =>
                {
                    if (flags == 1u)
                    {
                        GameMainManager.instance.GameModel.UnLockRefiningCell();
                    }
                });
            }
        }
    }

    public void OnClickLvUpBtn()
    {
        GameMainManager.instance.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UIHomeLvUpView, building.Type);
    }

    public void OnClickHarvestAllHerbs()
    {
        List<int> list = new List<int>();

        // Scans every slot index below MaxPlace, skips empty ones, and gathers those whose state
        // is Complate; with MaxPlace 4 and slots 1 and 3 finished, the list is [1, 3].
        for (int i = 0; i < building.MaxPlace; ++i)
        {
            Game.Data.CountDownItem item = building.GetCountDownItem(i);
            if (item == null) continue;

            if (item.ItemState == Game.Data.CountDownItem.State.Complate)
            {
                list.Add(i);
            }
        }

        // No request is sent when nothing is ready to harvest.
        if (list.Count > 0)
        {
            if (building.Type == HomeBuildingType.DrugGarden)
            {
                GameMainManager.instance.GameModel.HarvestHerbs(list);
            }
            else if (building.Type == HomeBuildingType.Refine)
            {
                GameMainManager.instance.GameModel.HarvestMaterial(list);
            }
        }
    }

    private void UpdateUI()
    {
        // The title combines the building's display name with its current level.
        titleText.text = string.Format("{0} Lv.{1}", GameDef.HomeBuildingToString(building.Type), building.Lev);

        pool.resetAllTarget();
        // UpdateData is called before the slots are read so each CountDownItem reflects the
        // building's current state.
        building.UpdateData();

        // One icon is drawn per slot index, including indices whose item is null. The index is
        // stored on the icon so OnClickSelectItem can tell which slot was clicked.
        for (int i = 0; i < building.MaxPlace; ++i)
        {
            Game.Data.CountDownItem item = building.GetCountDownItem(i);
            CountDownIcon icon = pool.getIdleTarget<CountDownIcon>();
            icon.Index = i;
            icon.SetData(item);
        }
    }
}
