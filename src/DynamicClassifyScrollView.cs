/*
 * Lays out a scroll list in groups: SetData makes one header per distinct Classify key, stacks the
 * headers along the scroll axis and records each entry's cell relative to its header. Headers get
 * pooled views at once, but an entry gets a view only while its header is expanded and its cell
 * meets the viewport. UpdateItems runs after every scroll and every expand or collapse: it fetches
 * pooled views for cells coming into view and hides those that leave. ExpandClassify toggles a
 * group, shifts every later header by the group's extent and recomputes the content size. Layout
 * positions use a top-left origin with y growing downward and are negated only when written to
 * anchoredPosition.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using pellanix;



public class DynamicClassifyScrollView : MonoBehaviour
{
    public enum Direction
    {
        Horizontal,
        Vertical
    }
    /// <summary>
    /// Read in Awake to lock scrolling to one axis and in every offset calculation; changing it
    /// later leaves the ScrollRect axes as Awake set them.
    /// </summary>
    public Direction direction = Direction.Vertical;
    public float spacing = 10f;
    public RectTransform itemTemplate;
    public RectTransform classifyTemplate;

    private ScrollRect scrollRect;
    private RectTransform content;

    private GameObjectPool itemPool;
    private GameObjectPool classifyPool;

    /// <summary>
    /// One cell per group, keyed by Classify and holding the header view; the group's entries are
    /// created with this cell as their Parent.
    /// </summary>
    private Dictionary<string, ItemRect> classifyItemRects;

    /// <summary>
    /// Viewport-sized window in content coordinates, with y measured down from the top;
    /// ListenerMethod moves it and UpdateItems tests cells against it.
    /// </summary>
    private Rect displayRect;

    /// <summary>
    /// Compared by reference, and only when an entry's view is first fetched.
    /// </summary>
    private object selectedData = null;


    private void Awake()
    {
        scrollRect = gameObject.GetComponent<ScrollRect>();
        content = scrollRect.content;
        displayRect = new Rect(0, 0, scrollRect.viewport.rect.width, scrollRect.viewport.rect.height);

        itemPool = content.gameObject.AddComponent<GameObjectPool>();
        itemPool.target = itemTemplate.gameObject;
        itemTemplate.gameObject.SetActive(false);
        // A top-left pivot and anchors make a view's anchoredPosition equal (x, -y) of its layout
        // rect, which UpdatePos relies on.
        itemTemplate.pivot = new Vector2(0, 1);
        itemTemplate.anchorMin = new Vector2(0, 1);
        itemTemplate.anchorMax = new Vector2(0, 1);

        classifyPool = content.gameObject.AddComponent<GameObjectPool>();
        classifyPool.target = classifyTemplate.gameObject;
        classifyTemplate.gameObject.SetActive(false);
        classifyTemplate.pivot = new Vector2(0, 1);
        classifyTemplate.anchorMin = new Vector2(0, 1);
        classifyTemplate.anchorMax = new Vector2(0, 1);


        scrollRect.vertical = direction == Direction.Vertical;
        scrollRect.horizontal = direction == Direction.Horizontal;
        // Pinned top-left so that changing sizeDelta grows the content toward the bottom and
        // right.
        content.anchorMin = new Vector2(0, 1);
        content.anchorMax = new Vector2(0, 1);
        content.pivot = new Vector2(0, 1);
        scrollRect.onValueChanged.AddListener(ListenerMethod);
    }

    private void OnDestroy()
    {
        scrollRect.onValueChanged.RemoveAllListeners();
    }

    public void SetData(List<IClassifyData> datas)
    {
        // Views go back to the pools before the null check, so passing null clears what is shown.
        itemPool.resetAllTarget();
        classifyPool.resetAllTarget();

        if (datas == null)
        {
            classifyItemRects = new Dictionary<string, ItemRect>();
            UpdateContentSize();
            return;
        }

        displayRect.x = 0;
        displayRect.y = 0;

        classifyItemRects = new Dictionary<string, ItemRect>();
        Vector2 classifyOffset = Vector2.zero;
        Dictionary<string, Vector2> itemOffsets = new Dictionary<string, Vector2>();

        for (int i = 0; i < datas.Count; i++)
        {
            IClassifyData data = datas[i];
            string key = data.Classify;
            if (!classifyItemRects.ContainsKey(key))
            {
                // The group's first entry starts one header step below the header's origin, so it
                // sits under the header rather than on it.
                itemOffsets.Add(key, GetOffset(direction, classifyTemplate.rect));
                ItemRect dirRect = new ItemRect()
                {
                    data = key,
                    localRect = new Rect(classifyOffset, classifyTemplate.rect.size)
                };
                // Headers get their views immediately and keep them; only entries are created
                // lazily.
                dirRect.item = classifyPool.getIdleTarget<BaseItemView>();
                dirRect.item.transform.parent = content;
                dirRect.item.SetData(key);

                classifyItemRects.Add(key, dirRect);
                dirRect.UpdatePos();

                // Headers are stacked as if every group were collapsed; for example, header height
                // 40 and spacing 10 put the headers at y = 0, 50, 100.
                classifyOffset += GetOffset(direction, classifyTemplate.rect);
            }

            // Offsets are tracked per key, so for keys A, B, A the second A entry goes directly
            // below the first A entry, not after B.
            ItemRect rect = new ItemRect()
            {
                Parent = classifyItemRects[key],
                data = data,
                localRect = new Rect(itemOffsets[key], itemTemplate.rect.size)
            };

            itemOffsets[key] += GetOffset(direction, itemTemplate.rect);
        }

        UpdateContentSize();

        if (direction == Direction.Vertical)
        {
            scrollRect.verticalNormalizedPosition = 1;
        }
        else
        {
            scrollRect.horizontalNormalizedPosition = 0;
        }
    }

    public void SetSelectedData(object data)
    {
        selectedData = data;
    }

    public void ExpandClassify(string classify)
    {
        ItemRect itemRect;
        // An unknown key finds no cell, and nothing happens.
        classifyItemRects.TryGetValue(classify, out itemRect);
        if (itemRect != null)
        {
            itemRect.isExpand = !itemRect.isExpand;
            if (itemRect.isExpand)
            {
                DropDown(itemRect);
            }
            else
            {
                DropUp(itemRect);
            }

            itemRect.item.OnSelected(itemRect.isExpand);

            // Entries of a collapsed group fail IsVisable and lose their views; entries of an
            // expanded group that are in view get views.
            UpdateItems();
        }
    }

    public void UpdateActiveItems()
    {
        List<BaseItemView> items = itemPool.getActiveTargets<BaseItemView>();
        foreach (BaseItemView view in items)
        {
            view.UpdateUI();
        }
    }
    private Vector2 GetOffset(Direction dir, Rect rect)
    {
        if (dir == Direction.Vertical)
        {
            return new Vector2(0, rect.height + spacing);
        }
        else
        {
            return new Vector2(rect.width + spacing, 0);
        }
    }

    /// <summary>
    /// True only when rectB lies strictly further along the scroll axis, so the header being
    /// toggled is never moved.
    /// </summary>
    private bool isFirst(Rect rectA, Rect rectB)
    {
        if (direction == Direction.Vertical)
        {
            if (rectA.y < rectB.y)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            if (rectA.x < rectB.x)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    private void ListenerMethod(Vector2 value)
    {
        // Converts the normalized position into a distance from the content's top or left edge.
        // Example: content 1000 high, viewport 400 and normalized y 0.25 give 0.75 × 600 = 450, so
        // the window spans y 450 to 850.
        float offsetY = (1 - value.y) * (content.rect.height - displayRect.height);
        float offsetX = value.x * (content.rect.width - displayRect.width);

        displayRect.y = offsetY;
        displayRect.x = offsetX;
        UpdateItems();
    }

    private void DropDown(ItemRect parent)
    {
        // Header-relative bounding box of the group's entries. For 3 entries of height 60 with
        // spacing 10 the box is 200 high, and every later header moves down by 210.
        Rect children = parent.GetChildrenRect();
        Vector2 offset = GetOffset(direction, children);
        foreach (ItemRect rect in classifyItemRects.Values)
        {
            if (isFirst(parent.localRect, rect.localRect))
            {
                rect.localRect.position += offset;
                rect.UpdatePos();
            }
        }
        UpdateContentSize();
    }

    private void DropUp(ItemRect parent)
    {
        // Uses the same offset as DropDown, so collapsing moves the later headers back by exactly
        // what expanding added.
        Rect children = parent.GetChildrenRect();
        Vector2 offset = GetOffset(direction, children);
        foreach (ItemRect rect in classifyItemRects.Values)
        {
            if (isFirst(parent.localRect, rect.localRect))
            {
                rect.localRect.position -= offset;
                rect.UpdatePos();
            }
        }
        UpdateContentSize();
    }

    private void UpdateContentSize()
    {
        Rect mergeRect = Rect.zero;
        foreach (ItemRect rect in classifyItemRects.Values)
        {
            if (mergeRect == Rect.zero)
            {
                mergeRect = rect.localRect;
            }
            
            if (rect.isExpand)
            {
                Rect children = rect.GetChildrenRect();
                // Joins the header-sized box at the origin with the children box, then moves the
                // result to the header's position, so it covers the header and its open entries.
                children = ItemRect.MergeRect(children, new Rect(Vector2.zero, rect.localRect.size));
                children.position = rect.localRect.position;
                mergeRect = ItemRect.MergeRect(mergeRect, children);
            }
            else
            {
                mergeRect = ItemRect.MergeRect(mergeRect, rect.localRect);
            }

        }

        content.sizeDelta = mergeRect.size;
    }

    private void UpdateItems()
    {
        if (classifyItemRects == null)
        {
            return;
        }

        // Negative coordinates from elastic overscroll are clamped to the content's top-left.
        Rect rangeRect = new Rect(new Vector2(Mathf.Max(0, displayRect.x), Mathf.Max(0, displayRect.y)), displayRect.size);

        foreach (ItemRect rect in classifyItemRects.Values)
        {
            int childCount = rect.GetChildCount();
            for (int i = 0; i < childCount; i++)
            {
                ItemRect child = rect.GetChild(i);
                if (child.IsVisable(rangeRect))
                {
                    if (child.item == null)
                    {
                        child.item = itemPool.getIdleTarget<BaseItemView>();
                        // Parented to the header's view because UpdatePos writes a header-relative
                        // position.
                        child.item.transform.parent = child.Parent.item.transform;
                        child.item.SetData(child.data);
                        if (selectedData != null && selectedData == child.data)
                        {
                            child.item.OnSelected(true);
                        }
                    }

                    child.UpdatePos();
                }
                else
                {
                    if (child.item != null)
                    {
                        // When the cell comes back into view, a view is fetched from the pool
                        // again and SetData runs afresh.
                        child.item.gameObject.SetActive(false);
                        child.item = null;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Layout cell for a header, which has no Parent and a rect in content space, or for an entry,
    /// whose rect is relative to its header.
    /// </summary>
    private class ItemRect : BaseTree<ItemRect>
    {

        public Rect localRect;
        public object data;
        public BaseItemView item;
        public bool isExpand;

        public bool IsVisable(Rect visableRect)
        {
            // An entry counts as visible only while its header is expanded and its content-space
            // rect overlaps the window.
            return Parent.isExpand && IsIntersect(GetWorldRect(), visableRect);
        }

        /// <summary>
        /// The y value is negated because layout y grows downward while anchoredPosition y grows
        /// upward.
        /// </summary>
        public void UpdatePos()
        {
            if (item != null)
            {
                (item.transform as RectTransform).anchoredPosition = new Vector2(localRect.position.x, -localRect.position.y);
            }
        }

        public Rect GetChildrenRect()
        {
            float childCount = GetChildCount();
            Rect rect = Rect.zero;
            for (int i = 0; i < childCount; i++)
            {
                ItemRect child = GetChild(i);
                Rect rectA = child.localRect;
                // Rect.zero means nothing has been merged yet; with no children the result stays
                // Rect.zero.
                if (rect == Rect.zero)
                {
                    rect = rectA;
                    continue;
                }

                rect = MergeRect(rect, rectA);
            }
            return rect;
        }

        private Rect GetWorldRect()
        {
            if (Parent == null)
            {
                return localRect;
            }
            else
            {
                // Adds positions up the parent chain, so an entry's content position is its
                // header's position plus its own offset.
                return new Rect(Parent.GetWorldRect().position + localRect.position, localRect.size);
            }
        }

        bool IsIntersect(Rect a, Rect b)
        {
            return a.Overlaps(b);
        }

        /// <summary>
        /// Returns the smallest rect that covers both inputs.
        /// </summary>
        public static Rect MergeRect(Rect rectA, Rect rectB)
        {
            var min = Vector2.Min(rectA.min, rectB.min);
            var max = Vector2.Max(rectA.max, rectB.max);
            return Rect.MinMaxRect(min.x, min.y, max.x, max.y);
        }
    }
}
