/*
 * Shows a very long list as a uniform grid inside a ScrollRect and builds views only for cells
 * near the viewport. Awake fixes the scroll axis, anchors the content to its start edge, counts
 * how many cells fit across the viewport and derives an alignment offset. SetData lays every item
 * into a cell rect, sizes the content from the row or column count and calls updateItems. Each
 * scroll event moves displayRect and reruns updateItems, which takes pooled views for cells inside
 * a buffered window and hides those outside it. In cell rects, y is the top edge and values go
 * negative downward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace pellanix.ui
{
    /// <summary>
    /// 动态加载巨量网格统一布局组
    /// </summary>
    public class DynamicGridLayoutGroup : MonoBehaviour
    {
        public Direction direction = Direction.Vertical;

        /// <summary>
        /// Added only when a view is placed; the visibility test uses cell rects without padding.
        /// </summary>
        public RectOffset Padding;

        public TextAnchor alignment;
        public ScrollRect scrollRect;
        public Vector2 itemSize = new Vector2(100, 100);  //测距格子大小
        public RectTransform itemTemplate; //格子模板

        public Vector2 spacing = new Vector2(8, 8); 

        /// <summary>
        /// Factor by which the test window is enlarged around the viewport: 1 tests only the
        /// viewport, and 2 adds half a viewport on each side.
        /// </summary>
        [Range(1, 3), SerializeField]
        public float buffer = 2; //缓冲区大小

        private Rect displayRect; //展示区域
        /// <summary>
        /// Vertical: y holds the column count, and after SetData x holds the row count. Horizontal:
        /// x holds the row count, and after SetData y holds the column count. The count fixed in
        /// Awake carries over to later SetData calls.
        /// </summary>
        private Vector2 gride; //格子维度
        private GameObjectPool itemPool;
        private List<ItemRect> itemList; //统一数据
        /// <summary>
        /// Alignment shift along the cross axis only, applied to every placed view.
        /// </summary>
        private Vector2 offset;

        private object selectedData = null;

        private void Awake()
        {
            Vector2 viewSize = GameUtils.GetSize(scrollRect.viewport);
            displayRect = new Rect(Vector2.zero, viewSize);

            //生成UI对象池
            itemPool = scrollRect.content.gameObject.AddComponent<GameObjectPool>();

            itemPool.target = itemTemplate.gameObject;
            itemTemplate.gameObject.SetActive(false);

            itemTemplate.pivot = new Vector2(0, 1);
            itemTemplate.anchorMin = new Vector2(0, 1);
            itemTemplate.anchorMax = new Vector2(0, 1);
            // The template is forced to itemSize so that views match the laid-out cells.
            itemTemplate.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, itemSize.x);
            itemTemplate.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, itemSize.y);

            scrollRect.onValueChanged.AddListener(ListenerMethod);

            if (direction == Direction.Vertical)
            {
                //限定滑动方向
                scrollRect.horizontal = false;
                scrollRect.vertical = true;

                //定位锚定点
                scrollRect.content.anchorMin = new Vector2(0, 1);
                // The content spans the viewport width and grows downward from the top; SetData
                // sets only its height.
                scrollRect.content.anchorMax = new Vector2(1, 1);
                scrollRect.content.offsetMin = Vector2.zero;
                scrollRect.content.offsetMax = Vector2.zero;
                scrollRect.content.pivot = new Vector2(0, 1);
                scrollRect.content.anchoredPosition = Vector2.zero;

                // Counts the columns that fit; adding spacing.x allows for one gap fewer than
                // cells. Example: a viewport 500 wide with padding 10 and 10, items 100 wide and
                // spacing 8 gives floor(488 / 108) = 4. SetData divides by this count, so at least
                // one cell must fit.
                gride = new Vector2(0, Mathf.FloorToInt((displayRect.width - Padding.left - Padding.right + spacing.x) / (itemSize.x + spacing.x)));

                switch (alignment)
                {
                    case TextAnchor.UpperLeft:
                    case TextAnchor.MiddleLeft:
                    case TextAnchor.LowerLeft:
                        offset = Vector2.zero; //x偏左
                        break;
                    // Centers the grid on half of the leftover width; with the numbers above, (480
                    // − 432 + 8) / 2 = 28.
                    case TextAnchor.UpperCenter:
                    case TextAnchor.MiddleCenter:
                    case TextAnchor.LowerCenter:
                        //居中对齐
                        offset = new Vector2((viewSize.x - Padding.left - Padding.right - (itemSize.x + spacing.x) * gride.y + spacing.x) / 2, 0);
                        break;
                    case TextAnchor.UpperRight:
                    case TextAnchor.MiddleRight:
                    case TextAnchor.LowerRight:
                        // Uses the whole leftover width, which pushes the grid against the right
                        // edge.
                        offset = new Vector2(viewSize.x - Padding.left - Padding.right - (itemSize.x + spacing.x) * gride.y + spacing.x, 0);
                        break;
                    default:
                        offset = Vector2.zero;
                        break;
                }
            }
            else
            {
                //限定滑动方向
                scrollRect.horizontal = true;
                scrollRect.vertical = false;

                //定位锚定点
                scrollRect.content.anchorMin = new Vector2(0, 0);
                // The content spans the viewport height and grows rightward from the left; SetData
                // sets only its width.
                scrollRect.content.anchorMax = new Vector2(0, 1);
                scrollRect.content.offsetMin = Vector2.zero;
                scrollRect.content.offsetMax = Vector2.zero;
                scrollRect.content.pivot = new Vector2(0, 1);
                scrollRect.content.anchoredPosition = Vector2.zero;

                gride = new Vector2(Mathf.FloorToInt((displayRect.height - Padding.top - Padding.bottom + spacing.y) / (itemSize.y + spacing.y)), 0);

                switch (alignment)
                {
                    case TextAnchor.UpperLeft:
                    case TextAnchor.UpperCenter:
                    case TextAnchor.UpperRight:
                        offset = Vector2.zero;
                        break;
                    case TextAnchor.MiddleLeft:
                    case TextAnchor.MiddleCenter:
                    case TextAnchor.MiddleRight:
                        offset = new Vector2(0, (viewSize.y - Padding.top - Padding.bottom - (itemSize.y + spacing.y) * gride.x + spacing.y) / 2);
                        break;
                    case TextAnchor.LowerLeft:
                    case TextAnchor.LowerCenter:
                    case TextAnchor.LowerRight:
                        offset = new Vector2(0, viewSize.y - Padding.top - Padding.bottom - (itemSize.y + spacing.y) * gride.x + spacing.y);
                        break;
                    default:
                        offset = Vector2.zero;
                        break;
                }
            }
        }

        /// <summary>
        /// 实时监听ScrollRect的位置，展示区域的位置随之变化
        /// </summary>
        /// <param name="value"></param>
        public void ListenerMethod(Vector2 value)
        {
            if (direction == Direction.Vertical)
            {
                // Distance scrolled down from the top, stored as a negative value to match the
                // cell rects. Example: content 2000 high, viewport 500 and normalized y 0.6 give
                // 0.4 × 1500 = 600, so displayRect.y is −600.
                float offset = (1 - value.y) * (scrollRect.content.rect.height - displayRect.height);
                displayRect.y = -offset;
            }
            else
            {
                float offset = value.x * (scrollRect.content.rect.width - displayRect.width);
                displayRect.x = offset;
            }
            updateItems();
        }

        /// <summary>
        /// 生成格子对应数据
        /// </summary>
        /// <param name="data"></param>
        public void SetData(IList data)
        {
            // A null list leaves the grid empty.
            itemPool.resetAllTarget(); //添加此句后数据为覆盖

            if (data == null)
            {
                itemList = null;
                return;
            }

            itemList = new List<ItemRect>();

            for (int i = 0; i < data.Count; i++)
            {
                ItemRect rect = new ItemRect();
                int x = 0;
                int y = 0;
                if (direction == Direction.Vertical)
                {
                    // Vertical fills row by row, so with 4 columns index 6 lands in column 2, row
                    // 1; horizontal fills column by column.
                    x = i % ((int)gride.y);
                    y = i / ((int)gride.y);
                }
                else
                {
                    x = i / ((int)gride.x);
                    y = i % ((int)gride.x);
                }

                rect.rect = new Rect(x * (itemSize.x + spacing.x), -y * (itemSize.y + spacing.y), itemSize.x, itemSize.y);
                rect.data = data[i];
                rect.isVisable = false;

                itemList.Add(rect);
            }

            switch (direction)
            {
                case Direction.Vertical:
                    // Rounds up so that a partly filled last row still counts: 10 items in 4
                    // columns make 3 rows.
                    gride = new Vector2(Mathf.CeilToInt((float)itemList.Count / gride.y), gride.y); //最后一行不满
                    scrollRect.content.sizeDelta = new Vector2(0, gride.x * (itemSize.y + spacing.y) + Padding.top + Padding.bottom);

                    // Only a view still at the start is snapped there; a refresh while scrolled
                    // keeps the current scroll position.
                    if (displayRect.y == 0)
                    {
                        scrollRect.verticalNormalizedPosition = 1;  //滑动视角到顶部
                    }
                    break;
                case Direction.Horizontal:
                    gride = new Vector2(gride.x, Mathf.CeilToInt((float)itemList.Count / gride.x));
                    scrollRect.content.sizeDelta = new Vector2(gride.y * (itemSize.x + spacing.x) + Padding.left + Padding.right, 0);

                    if (displayRect.x == 0)
                    {
                        scrollRect.horizontalNormalizedPosition = 0;  //滑动视角到起始处
                    }
                    break;
            }


            // Runs directly because the scroll position may not change and so may not trigger
            // ListenerMethod.
            updateItems();
        }

        /// <summary>
        /// 保存选中数据
        /// </summary>
        /// <param name="data"></param>
        public void SetSelectedData(object data)
        {
            selectedData = data;
        }

        /// <summary>
        /// 更新显示区域的格子，显示范围为（scrollRect.content偏移值 + gridSize * changeNumber）
        /// </summary>
        private void updateItems()
        {
            if (itemList == null)
            {
                return;
            }

            // displayRect grown by buffer around its center, with y raised because it marks the
            // top edge. Example: buffer 2 and a viewport 500 high at y −600 give a window from
            // −350 down to −1350.
            Rect rangeRect = new Rect(displayRect.x - displayRect.width * (buffer - 1) / 2, displayRect.y + displayRect.height * (buffer - 1) / 2, displayRect.width * buffer, displayRect.height * buffer);

            for (int i = 0; i < itemList.Count; i++)
            {
                ItemRect item = itemList[i];
                if (isIntersect(item.rect, rangeRect)) //重合
                {
                    // Only cells entering the window get a view; views already shown are left
                    // alone, so SetSelectedData affects only views fetched later.
                    if (!item.isVisable)
                    {
                        // Padding and the alignment offset are added when placing the view: x
                        // moves right, and y is subtracted to move down.
                        item.isVisable = true;

                        //获取一个空闲的对象并增加item预制体
                        item.item = itemPool.getIdleTarget<BaseItemView>();
                        (item.item.transform as RectTransform).anchoredPosition = new Vector2(item.rect.x + Padding.left + offset.x, item.rect.y - Padding.top - offset.y);
                        item.item.SetData(item.data);
                        if (selectedData != null && selectedData == item.data)
                        {
                            item.item.OnSelected(true);
                        }

                    }

                }
                else //不重合
                {
                    if (item.isVisable)
                    {
                        item.isVisable = false;

                        //隐藏item预制体
                        if (item.item != null)
                        {
                            item.item.gameObject.SetActive(false);
                            item.item = null;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Treats y as a top edge that extends down by height; touching edges count as overlapping.
        /// </summary>
        private bool isIntersect(Rect a, Rect b)
        {
            if ((a.x + a.width < b.x) || (a.x > b.x + b.width) || (a.y - a.height > b.y) || (a.y < b.y - b.height))
            {
                return false;
            }
            return true;
        }

        private class ItemRect
        {
            public Rect rect;
            public bool isVisable;
            public object data;
            public BaseItemView item;
        }

        public enum Direction
        {
            Horizontal,
            Vertical
        }

    }
}
