/*
 * Shows the adventure zones as a popup grid and redraws it whenever the server sends explore-zone
 * info. canOpen runs before the view opens: while the adventure building's countdown is not Free,
 * it opens the log window for the zone in progress and refuses to open this view. Awake creates
 * the pools and assigns their prefabs, so UpdateUI relies on it having run. UpdateUI rebuilds the
 * grid from the ExploreZone config.
 */
using Game;
using Game.Data;
using GameProto;
using pellanix;
using pellanix.ui;

using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class UIAdventureViewCtr : UIBaseViewCtr
{
    public ToggleGroup toggleGroup;
    public GameObject itemGO;
    public GameObject rowGO;
    public ScrollRect scrollRect;

    private GameObjectPool itemPool;
    private GameObjectPool rowPool;
    private GameObjectPool infoPool;

    private UIAdventureInfoPanel curInfoPanel;

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIAdventureView,
                    type = UISettings.UIViewType.PopUp,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                    showMode = UISettings.UIViewShowMode.DoNothing
                };
            }
            return _viewData;
        }
    }


    public override bool canOpen(params object[] data)
    {
        // The QiYu building is cast to the Adventure data type so its countdown and current
        // ExploreID can be read.
        Game.Data.HomeLandData.Adventure adventure = GameMainManager.instance.gameInfo.HomeLandInfo.GetBuilding(HomeBuildingType.QiYu) as Game.Data.HomeLandData.Adventure;

        if (adventure.CountDown.ItemState == Game.Data.CountDownItem.State.Free) { return true; }

        cfg.ExploreZoneDefine define = GameMainManager.instance.config.GetExploreZoneByID(adventure.ExploreID);
        GameMainManager.instance.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UIAdventureLogView, define);
        return false;
    }


    private void Awake()
    {
        // Three pools are added to this GameObject; only the item and row pools get a prefab here,
        // and those two are the ones UpdateUI draws from.
        itemPool = gameObject.AddComponent<GameObjectPool>();
        rowPool = gameObject.AddComponent<GameObjectPool>();
        infoPool = gameObject.AddComponent<GameObjectPool>();

        itemPool.target = itemGO;
        rowPool.target = rowGO;
    }

    void Start()
    {
    }

    protected override void StartShowWindow(object[] data)
    {
        UpdateUI();
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();

        // Registered only after showing completes and removed in EndHideWindow, so zone-info
        // messages refresh the grid only while the view is open.
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CExploreZoneInfoMsg_ID, OnNetHandle);
    }


    protected override void EndHideWindow()
    {
        base.EndHideWindow();

        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CExploreZoneInfoMsg_ID, OnNetHandle);
    }

    private void OnNetHandle(MsgDef md, object msg)
    {
        UpdateUI();
    }

    public void OnClickAdvebtureBtn(UIAdventureInfoPanel panel)
    {
        cfg.ExploreZoneDefine define = panel.GetData();
        GameMainManager.instance.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UIAdventureLogView, define);
    }

    public void OnClickLvUpBtn()
    {
        GameMainManager.instance.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UIAdventureLvUpView);
    }

    private void UpdateUI()
    {
        List<cfg.ExploreZoneDefine> list = GameMainManager.instance.config.ExploreZone;

        // Both pools are returned to idle first so repeated refreshes reuse objects instead of
        // stacking new rows under the scroll content.
        itemPool.resetAllTarget();
        rowPool.resetAllTarget();

        Transform row = null;
        for (int i = 0; i < list.Count; ++i)
        {
            // A new row starts every third zone: with 7 zones, rows are taken at i = 0, 3 and 6,
            // giving two full rows and one row holding a single item.
            if (i % 3 == 0)
            {
                row = rowPool.getIdleTarget<Transform>();
                row.parent = scrollRect.content;
            }

            UIAdventureItem item = itemPool.getIdleTarget<UIAdventureItem>();
            // Items are placed under the row's first child, so the row prefab must have that child
            // as its item container.
            item.transform.parent = row.GetChild(0);
            item.SetData(list[i]);
        }
    }
}
