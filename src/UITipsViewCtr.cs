/*
 * Shows floating tip messages. Every message passed to the view is split into lines and queued,
 * and Update takes one line off the queue after each gap of more than 0.2 seconds. Each line is
 * taken from a pool of labels and animated upward with a fade in and a fade out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using pellanix.ui;

public class UITipsViewCtr : UIBaseViewCtr
{
    public GameObjectPool pool;
    Queue<string>    queue = new Queue<string>();

    private const float interval = 0.2f; 
    public override UIViewData viewData
    {
        get
        {
            if(_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UITipsView,
                    type = UISettings.UIViewType.Cover,
                    isTrack = false
                };
            }
            return _viewData;
        }
    }

    /// <summary>
    /// Starts at 0, so the first queued line is shown on the first frame once Time.time is past
    /// 0.2.
    /// </summary>
    private float timeTag;

    void Update()
    {
        if(queue.Count > 0 && Time.time - timeTag > interval)
        {
            timeTag = Time.time;
            Show(queue.Dequeue());
        }
    }

    /// <summary>
    /// Empty lines are dropped, so "a\n\nb" queues two tips, and the second appears at least 0.2
    /// seconds after the first.
    /// </summary>
    protected override void StartShowWindow (object[] data)
    {
        var msg = data[0].ToString();

        var strs = msg.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < strs.Length; i++)
        {
            queue.Enqueue(strs[i]);
        }
    }

    /// <summary>
    /// The label starts at the origin, fully transparent. Over 1.5 seconds it rises 200 units,
    /// fades in during the first 0.5 seconds and fades out between 0.5 and 1.0 seconds, then it is
    /// deactivated when the sequence completes.
    /// </summary>
    void Show(string str)
    {
        var label = pool.getIdleTarget<Text>();
        label.text = str;
        label.rectTransform.anchoredPosition = new Vector2(0, 0);

        var cg = label.GetComponent<CanvasGroup>();
        cg.alpha = 0;

        Sequence s = DOTween.Sequence();
        s.Append(label.rectTransform.DOLocalMoveY(200,1.5f).SetRelative().SetEase(Ease.OutCirc));
        s.Insert(0,cg.DOFade(1,0.5f).SetEase(Ease.OutCubic));
        s.Insert(0.5f,cg.DOFade(0,0.5f).SetEase(Ease.InCubic));
        s.OnComplete(()=>{label.gameObject.SetActive(false);});
    }
}
