/*
 * Shows one item tip at a time: the equipment panel for EquipData, or the simple panel for
 * anything else, placed beside a target RectTransform. Tips arrive through the SHOW_ITEM_TIPS
 * event, listened to from Start until OnDestroy, or as data[0] when the window opens.
 * HIDE_ITEM_TIPS hides the current panel. After filling, the panel is made transparent and a
 * coroutine positions and reveals it a frame later.
 */
using System.Collections;
using UnityEngine;
using pellanix.ui;
using pellanix;

public class UIItemTipsView : UIBaseViewCtr
{
    public UIItemTipsPanel simplePanel;
    public UIItemTipsEquipPanel equipPanel;
    private ItemTipsData data;
    /// <summary>
    /// Holds the panel picked by the last UpdateUI call; it is null until a first tip is shown,
    /// which OnHideTips checks.
    /// </summary>
    RectTransform panel;
    private Canvas canvas;

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData();
                _viewData.id = UISettings.UIViewID.UIItemTipsView;
                _viewData.type = UISettings.UIViewType.Cover;
                _viewData.isTrack = false;
                _viewData.siblingNum = 100;
            }
            return _viewData;
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        Singleton<pellanix.events.EventDispatcher>.instance.RemoveEventListener<ItemTipsData>("SHOW_ITEM_TIPS", OnShowTips);
        Singleton<pellanix.events.EventDispatcher>.instance.RemoveEventListener("HIDE_ITEM_TIPS", OnHideTips);
    }

    void Start()
    {
        canvas = GetComponentInParent<Canvas>();
        // These CanvasGroups are what OnShowTips and UpdatePos set alpha on.
        simplePanel.gameObject.AddComponent<CanvasGroup>();
        equipPanel.gameObject.AddComponent<CanvasGroup>();
        simplePanel.gameObject.SetActive(false);
        equipPanel.gameObject.SetActive(false);
        Singleton<pellanix.events.EventDispatcher>.instance.AddEventListener<ItemTipsData>("SHOW_ITEM_TIPS", OnShowTips);
        Singleton<pellanix.events.EventDispatcher>.instance.AddEventListener("HIDE_ITEM_TIPS", OnHideTips);
    }

    protected override void StartShowWindow(object[] data)
    {
        if (data == null || data.Length == 0)
            return;
        OnShowTips(data[0] as ItemTipsData);
    }

    void OnShowTips(ItemTipsData data)
    {
        this.data = data;
        UpdateUI(this.data);
        panel.gameObject.SetActive(true);
        // Alpha 0 hides the panel during the frame UpdatePos waits before placing it.
        panel.gameObject.GetComponent<CanvasGroup>().alpha = 0;
        StartCoroutine(UpdatePos());
    }

    private void OnHideTips()
    {
        if(panel != null)
        {
            panel.gameObject.SetActive(false);
        }
    }

    void UpdateUI(ItemTipsData data)
    {
        simplePanel.gameObject.SetActive(false);
        equipPanel.gameObject.SetActive(false);

        if (data.Data is Game.Data.EquipData)
        {
            equipPanel.SetData(data.Data as Game.Data.EquipData);
            panel = equipPanel.transform as RectTransform;
        }
        else
        {
            simplePanel.SetData(data.Data);
            panel = simplePanel.transform as RectTransform;
        }
    }

    IEnumerator UpdatePos()
    {
        if(data != null)
        {
            // Waits one frame before reading the panel's rect and revealing it.
            yield return null;
            panel.gameObject.GetComponent<CanvasGroup>().alpha = 1;
            Vector2 result = GameUtils.GetAnchoredPosInCamera(canvas.worldCamera, data.Target, transform as RectTransform);
            result += data.Offset + data.Target.rect.center;

            // The tip goes on the side facing the center. For a target right of center, the
            // target's and panel's right extents are subtracted, so result.x 200, target max.x 50
            // and panel max.x 150 give 0. The y axis works the same way.
            if (result.x > 0)
            {
                result.x = result.x - data.Target.rect.max.x - panel.rect.max.x;
            }
            else
            {
                result.x = result.x - data.Target.rect.min.x - panel.rect.min.x;
            }

            if (result.y > 0)
            {
                result.y = result.y - data.Target.rect.max.y - panel.rect.max.y;
            }
            else
            {
                result.y = result.y - data.Target.rect.min.y - panel.rect.min.y;
            }

            // After placement, the panel's bounds are clamped inside its parent's rect by shifting
            // by the overlap; only one side per axis is corrected.
            Vector2 min = result + panel.rect.min;
            Vector2 max = result + panel.rect.max;

            Vector2 screenMin = (panel.parent as RectTransform).rect.min;
            Vector2 screenMax = (panel.parent as RectTransform).rect.max;

            if (min.x < screenMin.x)
            {
                result += new Vector2(screenMin.x - min.x, 0);
            }
            else if (max.x > screenMax.x)
            {
                result -= new Vector2(max.x - screenMax.x, 0);
            }

            if (min.y < screenMin.y)
            {
                result += new Vector2(0, screenMin.y - min.y);
            }
            else if (max.y > screenMax.y)
            {
                result -= new Vector2(0, max.y - screenMax.y);
            }

            panel.anchoredPosition = result;
        }
        yield return null;
    }
}

/// <summary>
/// Holds the tip payload: the item, the RectTransform to place beside, and an extra offset added to
/// the target's position, zero by default.
/// </summary>
public class ItemTipsData
{
    public IItemCellData Data;
    public RectTransform Target;
    public Vector2 Offset = Vector2.zero;
}
