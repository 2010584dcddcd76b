/*
 * Lists the furniture of one type that the player owns, so a piece can be placed in the practice
 * room or thrown away. The type comes from data[0]. UpdateUI filters the furniture pack by that
 * type, and SetData lays the cards out in rows of five using two pools, then redoes the layout
 * after two frames. Using a piece sends the request, reopens the practice room and closes this
 * window. Throwing one away sends a delete, and the list redraws when the delete reply arrives.
 */
using cfg;
using Game.Data;
using pellanix;
using pellanix.ui;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPracticeFurnitureViewCtr : UIBaseViewCtr
{
    public GameObjectPool pool;
    public GameObjectPool layoutPool;

    private FurnitureType type;

    public override UIViewData viewData
    {
        get
        {
            if (null == _viewData)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIPracticeFurnitureView,
                    type = UISettings.UIViewType.PopUp,
                    showMode = UISettings.UIViewShowMode.DoNothing,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                };
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow(object[] data)
    {
        // The practice room opens this window with the slot's furniture type, which is the slot
        // index plus one.
        type = (FurnitureType)data[0];
        UpdateUI();
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CDelFurnitureMsg_ID, OnNetHandle);
    }
    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CDelFurnitureMsg_ID, OnNetHandle);
    }
    private void OnNetHandle(MsgDef md, object msg)
    {
        UpdateUI();
    }

    public void OnClickUseBtn(UIPracticeFurnitureItem item)
    {
        var data = item.GetData();
        GameMainManager.instance.GameModel.SetPracticeRoomFurniture(data.InstanceID);
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIPracticeRoomView);
        // The practice room view is opened before this window closes.
        OnClickClose();
    }

    public void OnClickThrowUpBtn(UIPracticeFurnitureItem item)
    {
        var data = item.GetData();
        // The window stays open; the GS2CDelFurnitureMsg handler refreshes the list afterwards.
        GameMainManager.instance.GameModel.DeletePracticeRoomFurniture(data.InstanceID);
    }

    private void UpdateUI()
    {
        var list = new List<FurnitureData>();
        foreach (var item in GameMainManager.instance.userData.FurniturePackValues)
        {
            if (item.Type == type)
            {
                list.Add(item);
            }
        }
        SetData(list);
    }

    private void SetData(List<FurnitureData> list)
    {
        layoutPool.resetAllTarget();
        pool.resetAllTarget();
        int count = 0;
        Transform parent = null;
        foreach (var item in list)
        {
            // A new row is taken from layoutPool at every fifth item. For example, 12 items use
            // rows starting at 0, 5 and 10, holding 5, 5 and 2 cards.
            int index = count % 5;
            if (index == 0)
            {
                parent = layoutPool.getIdleTarget<Transform>();
                // Rows are reparented under the card pool's transform, and each card under its
                // current row.
                parent.parent = pool.transform;
            }
            var view = pool.getIdleTarget<UIPracticeFurnitureItem>();
            view.transform.parent = parent;
            view.SetData(item);
            count++;
        }
        StartCoroutine(StartLayout());
    }

    /// <summary>
    /// Waiting two frames lets the row layouts settle before the outer ContentSizeFitter is toggled
    /// to resize around them.
    /// </summary>
    private IEnumerator StartLayout()
    {
        yield return null;
        yield return null;
        var layout = pool.GetComponent<ContentSizeFitter>();
        layout.enabled = false;
        layout.enabled = true;
    }
}
