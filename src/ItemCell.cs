/*
 * Serves as an interactive item slot: tap, press-and-hold tips, and drag and drop with optional
 * swapping between cells. Each interaction is gated by its own public flag, and outside listeners
 * are told through the UnityEvent fields. Holding the pointer starts a timer that Update checks to
 * broadcast SHOW_ITEM_TIPS, and releasing it broadcasts HIDE_ITEM_TIPS. Dragging creates a
 * floating copy of the icon on the canvas root. OnDrop on the target moves or swaps the data, and
 * OnEndDrag on the source restores the source's data if nothing consumed it. SetData loads icons
 * asynchronously from a sprite atlas and throws away results that arrive after the data has
 * changed.
 */
using System;
using pellanix;
using pellanix.assets;
using pellanix.events;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.U2D;
using DG.Tweening;

public class ItemCell : BaseItemCell, IPointerClickHandler, IDragHandler, IDropHandler, IBeginDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler, ICanvasRaycastFilter {
    public bool showTips = true;
    public string CellTag = string.Empty;

    public bool isDrag;
    public bool isDrop;
    public bool isClick;

    /// <summary>
    /// An optional filter for OnDrop. When it is null, any dragged data is accepted.
    /// </summary>
    public delegate bool IsDropReceive(IItemCellData data);
    public ItemCellEvent onDrag;
    public ItemCellEvent onDrop;
    public ItemCellEvent onClickDown;
    public ItemCellEvent onClickUp;
    public ItemCellEvent onClick;
    public IsDropReceive isDropReceive;

    private Image dragImg;
    /// <summary>
    /// Non-null only between OnBeginDrag and OnEndDrag, or until a receiving cell clears it after a
    /// swap.
    /// </summary>
    private IItemCellData dragingData;
    public IItemCellData DragingData
    {
        get {
            return dragingData;
        }
    }

    protected IItemCellData data;
    /// <summary>
    /// Static and shared by all cells. The first cell's Awake captures the icon's normal material
    /// and builds the gray one.
    /// </summary>
    private static Material matColor;
    private static Material matGray;

    [Serializable]
    public class ItemCellEvent : UnityEngine.Events.UnityEvent<ItemCell>
    { }

    /// <summary>
    /// Calls base.Awake first because IconImg, used below, comes from the base class.
    /// </summary>
    public override void Awake() {
        base.Awake();
        if (matColor == null) {
            matColor = IconImg.material;
            matGray = new Material(Shader.Find("Custom/Gray"));
            matGray.SetFloat("_Amount", 1.0f);
        }
        Init();
    }

    void Start() {

    }
    
    /// <summary>
    /// A value of -1 means no press is being timed. Any positive value is the unscaled time of the
    /// pointer-down.
    /// </summary>
    private float downTimeTag = -1f;
    private bool isLongPress = false;
    private const float LONG_PRESS_TIME = 0.1f;
    void Update() {
        // After 0.1 s of unscaled hold, tips are shown once. The timer is then cleared, and
        // isLongPress is set so that the click that follows is not passed to the parent.
        if (downTimeTag > 0 && Time.unscaledTime - downTimeTag > LONG_PRESS_TIME) {
            EventDispatcher.instance.DispatchEvent("SHOW_ITEM_TIPS", new ItemTipsData {
                Data = data,
                Target = transform as RectTransform,
                Offset = new Vector2(0, 20)
            });
            downTimeTag = -1f;
            isLongPress = true;
        }
    }

    /// <summary>
    /// onClick fires only when no drag is in progress. The click then goes on to the parent handler
    /// unless it ended a long press, and the flag is reset for the next press.
    /// </summary>
    public virtual void OnPointerClick(PointerEventData eventData) {
        if(isClick)
            if (dragingData == null) {
                onClick.Invoke(this);
            }
        if (!isLongPress) {
            PassEvent(eventData, ExecuteEvents.pointerClickHandler, transform as RectTransform);
        }
        isLongPress = false;
    }

    public void OnPointerDown(PointerEventData eventData) {
        if (isClick)
            onClickDown.Invoke(this);
        // The tips timer starts only when showTips is set; onClickDown does not depend on it.
        if(showTips)
            downTimeTag = Time.unscaledTime;
    }

    public void OnPointerUp(PointerEventData eventData) {
        if (isClick)
            onClickUp.Invoke(this);
        if (showTips) {
            downTimeTag = -1;
            EventDispatcher.instance.DispatchEvent("HIDE_ITEM_TIPS");
        }
    }

    /// <summary>
    /// Nothing happens unless the cell holds data and isDrag is set.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData) {
        if (data != null && isDrag) {
            dragingData = data;
            //添加拖动的图标
            GameObject go = new GameObject("Drag");
            go.transform.parent = transform;
            go.transform.localScale = Vector3.one;
            dragImg = go.AddComponent<Image>();
            dragImg.rectTransform.sizeDelta = GameUtils.GetSize(IconImg.rectTransform);

            dragImg.sprite = IconImg.sprite;
            // The floating icon ignores raycasts, so the cell under the pointer, not the icon,
            // receives OnDrop.
            dragImg.raycastTarget = false;
            // It is moved to the canvas root so it draws above the other cells while it follows
            // the pointer.
            dragImg.transform.parent = dragImg.canvas.transform;
            onDrag.Invoke(this);
            // A cell that accepts drops is grayed while its content is lifted. SetData(false-gray)
            // undoes this when data is set again.
            if (isDrop) {
                SetGray(true);
            }
        }
    }

    public void OnDrag(PointerEventData eventData) {
        if (dragImg != null) {
            Vector2 pos;
            // Converts the pointer's screen position into the canvas root's local space, because
            // the icon is now parented there.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(dragImg.transform.parent as RectTransform, eventData.position, eventData.pressEventCamera, out pos);
            (dragImg.transform as RectTransform).anchoredPosition = pos;
        }
    }

    public void OnEndDrag(PointerEventData eventData) {
        if (dragImg != null) {
            Destroy(dragImg.gameObject);
        }
        // If a receiving cell swapped and cleared dragingData, nothing is restored here. Otherwise
        // the same data is set again, which also removes the gray.
        if (isDrop && dragingData != null) {
            SetData(dragingData);
        }
        dragingData = null;
    }

    /// <summary>
    /// The source is found through pointerDrag, and it must still be dragging.
    /// </summary>
    public void OnDrop(PointerEventData eventData) {
        ItemCell cell = eventData.pointerDrag.GetComponent<ItemCell>();
        if(cell != null && cell.dragingData != null && isDrop) {
            if (isDropReceive == null || isDropReceive(cell.dragingData)) {
                var tempData = data;
                SetData(cell.dragingData);
                // A swap happens only when the source also accepts drops. Example: dragging
                // A(sword) onto B(shield) gives B the sword and A the shield. If A does not accept
                // drops, both hold the sword. Clearing the source's dragingData stops its
                // OnEndDrag from restoring the sword.
                if (cell.isDrop) {
                    cell.SetData(tempData);
                    cell.dragingData = null;
                }
                onDrop.Invoke(this);
            }
        }
    }

    /// <summary>
    /// Null data clears the cell through Init. Non-null data removes the gray first.
    /// </summary>
    public virtual void SetData(IItemCellData item) {
        data = item;
        if (item != null) {
            SetGray(false);

            // Text and Name are only overwritten when the new values are non-empty, so an empty
            // value keeps what the cell already showed.
            if (!string.IsNullOrEmpty(data.Text)) {
                Text = data.Text;
            }
            if (!string.IsNullOrEmpty(data.Name) && _nameText) {
                Name = data.Name;
            }

            if(!string.IsNullOrEmpty(item.SpriteAtlasName)) {
                string spriteAtlasPath = FilePathTools.GetSpriteAtlasPath(item.SpriteAtlasName);
                MonoSingleton<AssetsManager>.instance.LoadAssetAsync<SpriteAtlas>(spriteAtlasPath, (sa) => {
                    // The atlas loads asynchronously. If SetData was called again before it
                    // finished, this result belongs to old data and is dropped.
                    if (data != item) {
                        return;
                    }
                    if (!string.IsNullOrEmpty(item.SpriteName)) {
                        var sp = sa.GetSprite(item.SpriteName);
                        Icon = sp;
                        // IconScale shrinks the icon around the center through its anchors. For
                        // example, scale 0.8 gives offset 0.1 and anchors 0.1 to 0.9, so the icon
                        // fills 80% of each axis.
                        float offset = (1 - item.IconScale) / 2;
                        IconImg.rectTransform.anchorMin = new Vector2(offset, offset);
                        IconImg.rectTransform.anchorMax = new Vector2(1 - offset, 1 - offset);
                        IconImg.rectTransform.sizeDelta = Vector2.zero;
                    }
                    else {
                        Icon = null;
                    }
                    
                    // With no frame name, the background keeps its current sprite.
                    if (!string.IsNullOrEmpty(item.FrameName)) {
                        BackGround = sa.GetSprite(item.FrameName);
                    }
                });
            }
            else {
                // Data with no atlas shows no icon and no background.
                Icon = null;
                BackGround = null;
            }
        }
        else {
            Init();
        }

    }

    public virtual IItemCellData GetData() {
        return data;
    }

    protected virtual void Init() {
        Icon = null;
        BackGround = null;
        Text = string.Empty;
    }

    #region ICanvasRaycastFilter implementation	
    /// <summary>
    /// The cell takes raycasts only when at least one interaction is enabled. The position is
    /// ignored, so a fully passive cell lets pointer events fall through to whatever is behind it.
    /// </summary>
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) {
        return isDrag || isDrop || isClick || showTips;
    }
    #endregion

    public void SetGray(bool isGray) {
        if (isGray) {
            IconImg.material = matGray;
            BGImg.material = matGray;
        }
        else {
            IconImg.material = matColor;
            BGImg.material = matColor;
        }
    }

    /// <summary>
    /// 将当前object的事件交由父类处理
    /// </summary>
    public void PassEvent<T>(PointerEventData data, ExecuteEvents.EventFunction<T> function, Transform current)
         where T : IEventSystemHandler {
            // Starts the search at the parent, so the nearest ancestor that handles T gets the
            // event instead of this cell.
            GameObject gameObject = ExecuteEvents.GetEventHandler<T>(current.parent.gameObject);
            ExecuteEvents.Execute(gameObject, data, function);
    }
}
