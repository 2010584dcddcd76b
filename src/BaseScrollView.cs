/*
 * A virtualised list on a ScrollRect. SetData lays out one fixed-size slot per data item along one
 * axis and sizes the content to fit, without creating any views. On every scroll the window
 * rectangle moves to match, and updateItems takes pooled views for rows entering the window and
 * deactivates rows leaving it. All slots use a top-left origin with y growing negative downward,
 * and Awake sets this on the template and content pivots.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using pellanix;
using System.Collections.Generic;

[RequireComponent(typeof(ScrollRect))]
public class BaseScrollView : MonoBehaviour
{
    public enum Direction
    {
        Horizontal = 0,
        Vertical = 1,
    }
    /// <summary>
    /// Layout slot for one data item; item holds a pooled view only while the row is in view.
    /// </summary>
    private class ItemRect
    {
        public Rect rect; //内容矩形
        public bool isVisable; //是否可见
        public object data; //里面携带的数据
        public BaseItemView item;
    }
    public RectTransform itemTemplate;
    public Direction direction = Direction.Vertical;
    /// <summary>
    /// The gap between rows, in the same units as the template size, added after every row except
    /// the last.
    /// </summary>
    public float spacing = 10;

    ScrollRect scrollRect; //滚动组件
    RectTransform content; //内容节点，决定了什么时候停止滚动
    GameObjectPool itemPool;
    List<ItemRect> itemDatas; //当前智名列表
    /// <summary>
    /// The window rectangle in content coordinates, sized once in Awake from the viewport. x and y
    /// are its top-left corner, and y is zero or negative.
    /// </summary>
    Rect displayRect; //显示区域

    private void Awake()
    {
        scrollRect = gameObject.GetComponent<ScrollRect>();
        content = scrollRect.content;
        displayRect = new Rect(0, 0, scrollRect.viewport.rect.width, scrollRect.viewport.rect.height);
        itemPool = content.gameObject.AddComponent<GameObjectPool>();
        itemPool.target = itemTemplate.gameObject;
        // Hiding the template keeps it from appearing as an extra row.
        itemTemplate.gameObject.SetActive(false);
        // A top-left pivot and anchor make anchoredPosition equal to the slot's x and y set in
        // updateItems.
        itemTemplate.pivot = new Vector2(0, 1);
        itemTemplate.anchorMin = new Vector2(0, 1);
        itemTemplate.anchorMax = new Vector2(0, 1);
		scrollRect.vertical = direction == Direction.Vertical;
		scrollRect.horizontal = direction == Direction.Horizontal;
		content.anchorMin = new Vector2(0, 1);
        content.anchorMax = new Vector2(0, 1);
        content.pivot = new Vector2(0, 1);
        scrollRect.onValueChanged.AddListener(ListenerMethod);
    }

    private void OnDestroy()
    {
        scrollRect.onValueChanged.RemoveAllListeners();
    }

    public void SetData(IList datas)
    {
        // The pool is reset before the null check, so the reset runs even when null is passed, and
        // the old itemDatas list is dropped.
        itemPool.resetAllTarget();
        if (datas == null) { itemDatas = null; return; }
        displayRect.x = 0;
        displayRect.y = 0;
        //设置item的位置
        itemDatas = new List<ItemRect>();
        var pos = Vector2.zero;
        for (int i = 0; i < datas.Count; i++)
        {
            var itemData = new ItemRect();
            // Slots advance by size plus spacing: with height 100 and spacing 10, rows start at y
            // 0, -110 and -220.
            itemData.rect = new Rect(pos.x, pos.y, itemTemplate.rect.width, itemTemplate.rect.height);
            itemData.data = datas[i];
            itemData.isVisable = false;
            itemDatas.Add(itemData);
            {
                //计算下一个元素的位置
                pos += direction == Direction.Horizontal
                    ? new Vector2(itemTemplate.rect.width + spacing, 0)
                    : new Vector2(0, -(itemTemplate.rect.height + spacing));
            }
        }
        //设置content的大小
        UpdateContentSize();
        //强制设置scrollRect滚动到上面
        if (direction == Direction.Vertical)
        {
            // Normalized 1 is the top of a vertical list and 0 is the left of a horizontal one,
            // matching displayRect being reset to 0,0 above.
            scrollRect.verticalNormalizedPosition = 1;
        }
        else
        {
            scrollRect.horizontalNormalizedPosition = 0;
        }
        //更新
        updateItems();
    }


    /// <summary>
    /// Calls UpdateUI on every view the pool reports as active, refreshing rows already shown
    /// without binding their data again.
    /// </summary>
    public void UpdateActiveItems()
    {
        var actives = itemPool.getActiveTargets<BaseItemView>();
        foreach (var item in actives)
        {
            item.UpdateUI();
        }
    }

    /// <summary>
    /// Content length is one row plus (count - 1) times the row size plus spacing: five rows of
    /// height 100 with spacing 10 give 100 + 4 × 110 = 540.
    /// </summary>
    void UpdateContentSize()
    {
        var contentSize = itemTemplate.rect.size; //内容高为1项的高
        if (direction == Direction.Horizontal)
        {
            contentSize += new Vector2(itemTemplate.rect.width + spacing, 0) * (itemDatas.Count - 1);
        }
        else if (direction == Direction.Vertical)
        {
            contentSize += new Vector2(0, itemTemplate.rect.height + spacing) * (itemDatas.Count - 1);
        }
        if (itemDatas.Count == 0) contentSize = Vector2.zero;
        content.sizeDelta = contentSize;
    }

    /// <summary>
    /// 更新处于可见的物体，如果被遮挡则移除，否则延迟加载
    /// </summary>
    void updateItems()
    {
        // When called before any SetData, there is nothing laid out yet.
        if (itemDatas == null) return;
        var rect = displayRect;
        for (int i = 0; i < itemDatas.Count; i++)
        {
            var itemRect = itemDatas[i];
            // Rows that stay in view keep their view and are not given data again.
            if (isIntersect(itemRect.rect, rect))//判断相交
            {
                //这个物体可见，没有加载,则加载出来
                if (itemRect.isVisable == false)
                {
                    itemRect.item = itemPool.getIdleTarget<BaseItemView>();
                    itemRect.isVisable = true;
                    (itemRect.item.transform as RectTransform).anchoredPosition = new Vector2(itemRect.rect.x, itemRect.rect.y);
                    itemRect.item.SetData(itemRect.data);
                }
            }
            else if(itemRect.isVisable)
            {
                //物体不可见并且已经加载，移除实例
                itemRect.isVisable = false;
                if (itemRect.item != null)
                {
                    // The view is deactivated and the slot drops it, so when the row comes back
                    // into the window a view is fetched from the pool and bound again.
                    itemRect.item.gameObject.SetActive(false);
                    itemRect.item = null;
                }
            }
        }
    }

    private void ListenerMethod(Vector2 value)
    {
        // value.y runs from 1 at the top to 0 at the bottom, so this is the distance scrolled
        // down. With content 540, viewport 200 and value.y 0.5, it is (1 - 0.5) × 340 = 170.
        var y = (1 - value.y) * (content.rect.height - displayRect.height);
        var x = value.x * (content.rect.width - displayRect.width);
        //记录下一下显示区域的位置，不用去调整Content的位置，更不容易出问题
        displayRect.y = -y;
        displayRect.x = x;
       updateItems();
    }


    /// <summary>
    /// 计算ab量矩形是否相交, 
    /// </summary>
    bool isIntersect(Rect a, Rect b)
    {
        // Edges that only touch count as intersecting, because the tests use strict comparisons. y
        // is each rect's top edge, and its bottom is y minus height.
        if (a.x + a.width < b.x || a.x > b.x + b.width
            || a.y - a.height > b.y || a.y < b.y - b.height)
        {
            return false;
        }
        return true;
    }

}
