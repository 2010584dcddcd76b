/*
 * Collects obtained items by reason and shows them one group at a time in the get-items window.
 * AddItems merges a list into a queued group with the same reason, or else enqueues a new group.
 * Update dequeues the head only when no window is showing and half a second of unscaled time has
 * passed since that group last changed. The showing flag is set when the window opens and is
 * cleared by the CLOSE_UI event for that window. Groups with an ignored reason are dequeued but
 * never shown.
 */
using cfg.item;
using Velrivo.protocol;
using Game.Data.protocol.data;
using TalnoTor;
using TalnoTor.net;
using SJ.Net;
using Game.Data;
using pellanix.events;
using pellanix.ui;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Game.Data.protocol;

/// <summary>
/// 负责获得协议中共通获得信息的处理
/// </summary>
public class GetItemsManager : pellanix.MonoSingleton<GetItemsManager>
{
    /// <summary>
    /// One pending group; timeTag is the unscaled time of the latest addition and is what Update
    /// measures the delay from.
    /// </summary>
    class GetItemData
    {
        public float timeTag { get; set; }
        public int Reason { get; set; }
        public List<IItemCellData> List{ get; set; }
    }
    Queue<GetItemData> queue;

    bool showing;
    /// <summary>
    /// A group tagged at 10.0 shows only once unscaledTime passes 10.5, and every merge moves the
    /// tag forward, so a burst keeps postponing display.
    /// </summary>
    const float span = 0.5f;

    /// <summary>
    /// Reasons dropped at display time; they still queue and merge normally until they reach the
    /// head.
    /// </summary>
    List<int> ignoreList = new List<int> { 
        3,
        12,
        22,
    };

    public override void Awake()
    {
        base.Awake();

        queue = new Queue<GetItemData>();
        // Paired with the removal in OnDestroy; without this listener showing would never reset
        // after the first window.
        pellanix.Singleton<EventDispatcher>.instance.AddEventListener<UISettings.UIViewID>("CLOSE_UI", OnCloseView);

    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        pellanix.Singleton<EventDispatcher>.instance.RemoveEventListener<UISettings.UIViewID>("CLOSE_UI", OnCloseView);

    }

    // Update is called once per frame
    void Update()
    {
        if (!showing && queue.Count > 0 && Time.unscaledTime > queue.Peek().timeTag + span)
        {

            ShowItems(queue.Dequeue());
        }
    }

    /// <summary>
    /// 加入获得显示队列中
    /// </summary>
    /// <param name="list"></param>
    public void AddItems(List<IItemCellData> list, int reason)
    {
        if (list == null || list.Count == 0)
            return;


        // 加上相同原因的物品进同一个Item组
        foreach (var item in queue)
        {
            if (item.Reason == reason)
            {
                // The list stored for the group is the one the first caller passed, so merging
                // grows that list object itself.
                item.List.AddRange(list);
                item.timeTag = Time.unscaledTime;
                return;
            }
        }

        queue.Enqueue(new GetItemData { Reason = reason, List = list, timeTag = Time.unscaledTime });

    }

    void ShowItems(GetItemData data)
    {


        // Returning before showing is set lets the next group go out on a following frame.
        if (ignoreList.Contains(data.Reason))
            return;

        showing = true;

        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIGetItemsView, data.List);
    }



    void OnCloseView(UISettings.UIViewID id)
    {
        if (id == UISettings.UIViewID.UIGetItemsView)
            showing = false;
    }


}
