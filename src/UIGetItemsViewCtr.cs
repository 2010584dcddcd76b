/*
 * Shows a cover window listing the item cells passed in when it opens, using a pool of cell
 * objects. Each time the window is shown, every cell from the previous showing goes back to the
 * pool before new ones are taken. The panel slides in and then unfolds vertically. Closing fades
 * the whole window out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Game.Data;
using pellanix;
using pellanix.ui;
using DG.Tweening;

public class UIGetItemsViewCtr : UIBaseViewCtr
{
    /// <summary>
    /// Source of the ItemCell objects; each entry in the incoming list takes one idle cell from
    /// here.
    /// </summary>
    public GameObjectPool pool;
    public RectTransform panelRtf;
    public Image panelImg;


    /// <summary>
    /// Built on first access and cached in _viewData, so every later read returns the same
    /// instance.
    /// </summary>
    public override UIViewData viewData
    {
        get
        {
            if(_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIGetItemsView,
                    type = UISettings.UIViewType.Cover,
                    showMode = UISettings.UIViewShowMode.DoNothing,
                    isTrack = false
                };
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow(object[] data)
    {
        // Returns every cell from the previous showing to the pool, so repeated opens never pile
        // up stale cells.
        pool.resetAllTarget();
        // Only data[0] is read. It must be a List<IItemCellData>; a null array or a null first
        // element leaves the window empty.
        if(data != null && data[0]!=null)
        {
            List<IItemCellData> items = data[0] as List<IItemCellData>;
            foreach(var item in items)
            {
                var cell = pool.getIdleTarget<ItemCell>();
                cell.SetData(item);
            }
        }
    }

    protected override void EnterAnimation(Action onComplete)
    {
        canvasGroup.alpha = 1;

        Image mask = this.GetComponent<Image>();
        panelRtf.localScale = new Vector3(1, 0.02f, 1);
        mask.color = new Color(1, 1, 1, 0);
        

        // The panel slides in from x = -1500 over 0.5s while the mask fades from transparent to
        // opaque. The vertical unfold from 0.02 to 1 is appended after that, so the whole entry
        // lasts 0.8s.
        Sequence seq = DOTween.Sequence();
        seq.Append(panelRtf.DOAnchorPosX(-1500, 0.5f).From().SetEase(Ease.OutBack));
        seq.Insert(0, mask.DOFade(1, 0.5f).SetEase(Ease.OutCubic));
        seq.Append(panelRtf.DOScaleY(1, 0.3f).SetEase(Ease.OutCirc));
        seq.OnComplete(() =>
        {
            onComplete();
        });
    }

    protected override void ExitAnimation(Action onComplete)
    {
        canvasGroup.DOFade(0, 0.3f).SetEase(Ease.OutCubic).OnComplete(() =>
        {
            onComplete();
        });
    }
}
