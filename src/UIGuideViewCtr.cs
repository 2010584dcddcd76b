/*
 * Tutorial overlay that shows one guide step. StartShowWindow kills leftover tweens, hides every
 * part and reads the GuideData from data[0]. It then calls Excute, which finds the target by name
 * and converts its rect into the mask's space. The rect is shifted by an offset and, optionally,
 * resized to a size, both given as fractions of the view size. HandleType then picks the mode: 1 a
 * cutout mask, 2 a mask with finger and marker, 3 a drag hint between two objects, and anything
 * else a mask with an empty rect. Type 0 also shows the large dialog; other types show the small
 * one when there is text. Clicks raise NEXT_GUIDE or JUMP_GUIDE events.
 */
using UnityEngine;
using System;
using DG.Tweening;
using pellanix;
using pellanix.ui;

public class UIGuideViewCtr : pellanix.ui.UIBaseViewCtr
{
    public HollowOutMask ClickedMask;
    public HollowOutMask2 DragMask;
    public GameObject GuideFinger;
    public GameObject GuideTarget;
    public UIGuidePanel DialogPanel;
    public UIGuidePanel SmallDialogPanel;
    
    public override UIViewData viewData
    {
        get 
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData
                {
                    id = UISettings.UIViewID.UIGuideView,
                    type = UISettings.UIViewType.Cover,
                    showMode = UISettings.UIViewShowMode.DoNothing,
                    isTrack = false,
                    siblingNum = 10f
                };
            }
            return _viewData; 
        }
    }
    /// <summary>
    /// The view's own rect; Offset, Size and DialogPos fractions are scaled by its width and
    /// height.
    /// </summary>
    Rect parentRect;
    GuideData data;
    protected override void StartShowWindow (object[] data)
    {
        // A closing fade from an earlier hide could otherwise finish after this step starts, and a
        // looping drag tween would keep moving the finger.
        if (closeTw != null) closeTw.Kill();
        if (tw != null) tw.Kill();
        base.StartShowWindow (data);
        ClickedMask.gameObject.SetActive(false);
        DragMask.gameObject.SetActive(false);
        GuideFinger.SetActive(false  );
        GuideTarget.SetActive(false  );
        DialogPanel.gameObject.SetActive(false);
        SmallDialogPanel.gameObject.SetActive(false);
        // Reset on every show because HandleType 1 turns it off.
        ClickedMask.isRaycast = true;
        this.data = data[0] as GuideData;
        parentRect = (transform as RectTransform).rect;
        Excute(this.data);
    }
    protected override void EndHideWindow ()
    {
        base.EndHideWindow ();
        if(tw!=null)   tw.Kill();
    }
    Tweener closeTw;
    protected override void ExitAnimation (Action onComplete)
    {
        GuideFinger.gameObject.SetActive(false  );
        GuideTarget.gameObject.SetActive(false  );
        // Waits 0.5 s, fades out over 0.3 s, then lets the base class finish closing through
        // onComplete.
        closeTw = (canvasGroup.DOFade(0, 0.3f)).SetDelay(0.5f).OnComplete(() =>
        {
            onComplete();
        });
    }  
    public void OnClickQuitBtn()
    {
        pellanix.Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent<int>("JUMP_GUIDE",data.ID);
    }

    public void OnClickUI()
    {
        // Only dialog steps (0) and cutout steps (1) advance on this click; other handle types do
        // nothing here.
        if (data.HandleType == 0 || data.HandleType == 1)
        {
            pellanix.Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent<int>("NEXT_GUIDE",data.ID);
        }
    }

    Tweener tw;
    void Excute(GuideData data)
    {
        GameObject go = GameObject.Find(data.Target );
        // Example: a 1080x1920 view with Offset (0.1, -0.05) shifts the rect by (108, -96).
        Vector2 offset = new Vector2(parentRect.width *data.Offset.x,parentRect.height*data.Offset.y);
        Rect rect = new Rect ();
        if (go != null)
        {
            RectTransform obj = go.transform as RectTransform;
            rect = GameUtils.GetTargetRect (obj, ClickedMask.transform as RectTransform);
            rect.position += offset;
        }
        else 
            rect.position = offset;
        if (data.Size != Vector2.zero)
        {
            Debug.Log ("--------"+rect.center);
            // Half the difference between wanted and current size, applied to both corners so the
            // center stays put. Example: 1000x2000 view, Size (0.5, 0.1), rect 100x100 gives (200,
            // 50), growing it to 500x200.
            Vector2 size = (new Vector2(data.Size.x*parentRect.width,data.Size.y*parentRect.height)-rect.size)/2.0f;
            rect.min -= size;
            rect.max += size;
        }

        if (data.HandleType == 1)
        {
            ClickedMask.gameObject.SetActive(true);
            ClickedMask.mesh = (HollowOutMask.MeshType)data.Shap ;
            ClickedMask.SetRect(rect);
        
            // Only this mode turns off the mask's isRaycast flag.
            ClickedMask.isRaycast = false;
        }
        else if (data.HandleType == 2)
        {
            ClickedMask.gameObject.SetActive(true);
            GuideFinger.SetActive(true  );
            GuideTarget.SetActive(true  );
            (GuideFinger.transform as RectTransform).anchoredPosition = rect.center;
            (GuideTarget.transform as RectTransform).anchoredPosition = rect.center;
            ClickedMask.mesh = (HollowOutMask.MeshType)data.Shap ;
            ClickedMask.SetRect(rect);
        }
        else if (data.HandleType == 3)
        {
            // Needs both Target and Target2 to exist in the scene.
            RectTransform target1 =go.transform as RectTransform;
            RectTransform target2 = GameObject.Find(data.Target2).transform as RectTransform;

      
            DragMask.gameObject.SetActive(true);
            DragMask.target = target1;
            DragMask.target2 = target2;
            GuideFinger.SetActive(true);
            GuideFinger.transform.position = target1.transform.position;
            // Repeats the finger move from the first target to the second every 2 s, with no end;
            // it is killed on hide or on the next show.
            tw = GuideFinger.transform.DOMove(target2.transform.position, 2.0f).SetLoops(-1);
        }
        else
        {
            ClickedMask.gameObject.SetActive(true);
            // An empty rect gives a mask with no cutout area.
            ClickedMask.SetRect(new Rect());
        }

        if (data.HandleType == 0)
        {
            DialogPanel.gameObject.SetActive(true);
            // The large dialog loads its portrait from a role sprite path, while the small one
            // takes the portrait name with the "Icon_Heads" atlas.
            string portraitPath = FilePathTools.GetRoleSpritePath(data.Portrait);
            DialogPanel.SetData(data.SpeakerName ,data.DialogStr,portraitPath);
        }
        else if(!string.IsNullOrEmpty (data.DialogStr))
        {
            SmallDialogPanel.gameObject.SetActive(true);
            // Placed at DialogPos scaled by the view size, in the same way as the rect offset.
            SmallDialogPanel.SetData(data.SpeakerName ,data.DialogStr,data.Portrait, "Icon_Heads");
            (SmallDialogPanel.transform as RectTransform).anchoredPosition = new Vector2(parentRect.width*data.DialogPos.x,parentRect.height*data.DialogPos.y );
        }
    }
}
