/*
 * Runs on-screen tutorial steps. While the view is shown, it listens for dispatcher events that
 * ask it to highlight a clickable item, a rectangle, a drag from one item to another, a text
 * bubble or a timed pause. Each finished step triggers "NextStep". The listeners are added in
 * EndShowWindow and removed in EndHideWindow, so the view reacts only between those two calls. A
 * drag step keeps the source cell, the target cell and the looping finger tween in fields until
 * the drop or a skip clears them. The skip button clears any pending drag and hands control back
 * to GuideManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using pellanix;
using sj;
using pellanix.ui;
using DG.Tweening;
using UnityEngine.UI;

public class GuideView : UIBaseViewCtr
{
    public HollowOutMask ClickedMask;
    public HollowOutMask2 DragMask;
    public GameObject GuideFinger;
    public Button SkipBtn;
    public GuideInfoPanel InfoPanel;
    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIGuideView,
                    type = UISettings.UIViewType.Cover,
                    showMode = UISettings.UIViewShowMode.DoNothing,
                    isTrack = false,
                    siblingNum = 10
                };
            }
            return _viewData;
        }
    }

    void Awake()
    {
        // When a drag step is pending (orginCell set), this re-enables clicking on the source
        // cell, detaches the drop listener and kills the finger loop before skipping. Without
        // this, the cell stays locked and the tween keeps running.
        SkipBtn.onClick.AddListener(() =>
        {
            if (orginCell != null)
            {
                orginCell.isClick = true;
                targetCell.onDrop.RemoveListener(onDragItem);
                orginCell = null;
                targetCell = null;
                tw.Kill();
            }
            MonoSingleton<GuideManager>.instance.SkipCurGuide();
            MonoSingleton<GuideManager>.instance.CheckGuide();
        });
        // Tapping the info bubble advances the guide, the same way a finished step does.
        UIEvents.Listen(InfoPanel.gameObject).onClick = go =>
        {
            EventDispatcher.TriggerEvent("NextStep");
        };
    }

    protected override void StartShowWindow(object[] data)
    {
        // The finger and bubble start hidden; each step handler turns on only what it needs.
        GuideFinger.SetActive(false);
        InfoPanel.gameObject.SetActive(false);
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        EventDispatcher.RemoveEventListener<GameObject>("ItemClickedMask", onShowItemClickedMask);
        EventDispatcher.RemoveEventListener<GameObject, GameObject>("ItemDragMask", onShowItemDragMask);
        EventDispatcher.RemoveEventListener<GameObject, Rect>("BlockMask", onShowBlockMask);
        EventDispatcher.RemoveEventListener<float>("Delay", onDelay);
        EventDispatcher.RemoveEventListener<string, GuideInfoPoint>("GuideInfo", onShowInfo);
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();

        EventDispatcher.AddEventListener<GameObject>("ItemClickedMask", onShowItemClickedMask);
        EventDispatcher.AddEventListener<float>("Delay", onDelay);
        EventDispatcher.AddEventListener<GameObject, Rect>("BlockMask", onShowBlockMask);
        EventDispatcher.AddEventListener<GameObject, GameObject>("ItemDragMask", onShowItemDragMask);
        EventDispatcher.AddEventListener<string, GuideInfoPoint>("GuideInfo", onShowInfo);
    }

    void onShowInfo(string content, GuideInfoPoint point)
    {
        DragMask.gameObject.SetActive(false);
        ClickedMask.gameObject.SetActive(true);
        InfoPanel.ShowInfo(content, point);
    }

    void onShowItemClickedMask(GameObject item)
    {
        InfoPanel.gameObject.SetActive(false);
        DragMask.gameObject.SetActive(false);
        ClickedMask.gameObject.SetActive(true);
        ClickedMask.target = item.transform as RectTransform;
        
        GuideFinger.SetActive(true);
        // Converts the target's position into the finger parent's anchored space through the UI
        // camera. It then adds the target rect's center, measured from its pivot, so the finger
        // sits on the middle of the item.
        var pos = GameUtils.GetAnchoredPosInCamera(
            GameMainManager.instance.uiManager.canvas.worldCamera,
            ClickedMask.target,
            GuideFinger.transform.parent as RectTransform);
        (GuideFinger.transform as RectTransform).anchoredPosition = pos + ClickedMask.target.rect.center;
        // Subscribes with +=; onItemClicked later calls UIEvents.RemoveListen on the item to end
        // the step.
        UIEvents.Listen(item).onClick += onItemClicked;
    }

    void onShowBlockMask(GameObject item, Rect rt)
    {
        Debug.Log("----onShowBlockMask");
        InfoPanel.gameObject.SetActive(false);
        DragMask.gameObject.SetActive(false);
        ClickedMask.gameObject.SetActive(true);
        ClickedMask.target = item.transform as RectTransform;

        GuideFinger.SetActive(true);
        var pos = GameUtils.GetAnchoredPosInCamera(
            GameMainManager.instance.uiManager.canvas.worldCamera,
            ClickedMask.target,
            GuideFinger.transform.parent as RectTransform);
        (GuideFinger.transform as RectTransform).anchoredPosition = pos + ClickedMask.target.rect.center;
        (GuideFinger.transform as RectTransform).anchoredPosition = rt.center;
        
    
        // The hole follows the supplied rect rather than the item bounds, but the click on the
        // item is still what completes the step.
        ClickedMask.SetRect(rt);

        UIEvents.Listen(item).onClick += onItemClicked;
    }

    void onShowItemDragMask(GameObject item, GameObject targetItem)
    {
        ClickedMask.gameObject.SetActive(false);
        InfoPanel.gameObject.SetActive(false);
        DragMask.gameObject.SetActive(true);
        DragMask.target = item.transform as RectTransform;
        DragMask.target2 = targetItem.transform as RectTransform;

        GuideFinger.SetActive(true);
        // The finger starts on the source item and moves to the target in world space over 2
        // seconds. It loops without end (-1) until tw.Kill runs in onDragItem or in the skip
        // handler.
        GuideFinger.transform.position = item.transform.position;
        tw = GuideFinger.transform.DOMove(targetItem.transform.position, 2f).SetLoops(-1);
        orginCell = item.GetComponent<ItemCell>();
        // Clicking the source cell is disabled during the drag step and restored when the drop
        // arrives or the step is skipped.
        orginCell.isClick = false;
        targetCell = targetItem.GetComponent<ItemCell>();
        // The step completes only when the target cell raises onDrop.
        targetCell.onDrop.AddListener(onDragItem);
    }

    void onDelay(float delay)
    {
        StartCoroutine(_delay(delay));
    }

    /// <summary>
    /// Waits delay seconds of scaled time, then advances the guide.
    /// </summary>
    IEnumerator _delay(float delay)
    {
        yield return new WaitForSeconds(delay);
        EventDispatcher.TriggerEvent("NextStep");
    }

    void onItemClicked(GameObject go)
    {
        Debug.Log("item clicked");
        // Dropping the item's UIEvents listening keeps a later step's click on the same item from
        // firing this handler again.
        UIEvents.RemoveListen(go);
        GuideFinger.SetActive(false);
        EventDispatcher.TriggerEvent("NextStep");
    }
    

    ItemCell orginCell;
    ItemCell targetCell;
    Tweener tw;
    /// <summary>
    /// Ignores which cell was passed in. It resets the drag state in the same order as the skip
    /// button, then hides the finger and advances.
    /// </summary>
    void onDragItem(ItemCell cell)
    {
        orginCell.isClick = true;
        targetCell.onDrop.RemoveListener(onDragItem);
        orginCell = null;
        targetCell = null;
        tw.Kill();
        GuideFinger.SetActive(false);
        EventDispatcher.TriggerEvent("NextStep");
    }
}
