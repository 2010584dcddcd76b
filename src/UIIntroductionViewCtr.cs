/*
 * Popup that pages through the introduction images configured for a view id passed in data[0].
 * canOpen lets it open only when config has at least one entry for that id. On show it loads the
 * list, displays page 0 and records the id as opened in local data. It shows the previous and next
 * buttons only when there is more than one page. Paging wraps around in both directions, so the
 * page counter itself is never bounded.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using pellanix.ui;

public class UIIntroductionViewCtr : UIBaseViewCtr
{
    public SpriteImage img;
    public UnityEngine.UI.Button preBtn;
    public UnityEngine.UI.Button nextBtn;

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData
                {
                    id = UISettings.UIViewID.UIIntroductionView,
                    type = UISettings.UIViewType.PopUp,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    isTrack = false
                };
            }
            return _viewData;
        }
    }

    public override bool canOpen(params object[] data)
    {
        // data[0] must be a boxed int or the cast throws.
        int id = (int)data[0];
        List<cfg.IntroductionDefine> list = pellanix.Singleton<GameMainManager>.instance.config.GetIntroductionByViewID(id);
        if (list != null && list.Count > 0)
            return true;
        else
            return false;
    }

    List<cfg.IntroductionDefine> list;
    int page;
    protected override void StartShowWindow(object[] data)
    {
        base.StartShowWindow(data);
        int id = (int)data[0];
        list = pellanix.Singleton<GameMainManager>.instance.config.GetIntroductionByViewID(id);
        page = 0;
        Show(page);
        // Marks the id as seen in local data each time the window is shown.
        SetOpened(id);
        preBtn.gameObject.SetActive(list.Count > 1);
        nextBtn.gameObject.SetActive(list.Count > 1);
    }

    public void OnClickPrePage()
    {
        // Left unbounded; Show folds it back into range.
        page--;
        Show(page);
    }

    public void OnClickNextPage()
    {
        page++;
        Show(page);
    }


    void Show(int index)
    {
        if (list == null || list.Count == 0)
            return;
        // Keeps negative values in range. Example: with 3 pages, index -1 gives ((-1 % 3) + 3) % 3
        // = 2 and index 4 gives 1.
        index = ((index % list.Count) + list.Count) % list.Count;
        cfg.IntroductionDefine def = list[index];
        string imgPath = FilePathTools.GetIntroductionSpritePath(def.PicName);
        img.SetPath(imgPath);
    }

    /// <summary>
    /// Only the presence of the key counts; the stored value is ignored.
    /// </summary>
    bool IsOpened(int id)
    {
        Dictionary<string, string> dic = LocalDatasManager.IntroductionState;
        if (dic.ContainsKey(id.ToString()))
        {
            return true;
        }
        return false;
    }

    void SetOpened(int id)
    {
        Dictionary<string, string> dic = LocalDatasManager.IntroductionState;
        // Duplicate ids are skipped. The dictionary is assigned back so the IntroductionState
        // setter receives the change.
        if (!dic.ContainsKey(id.ToString()))
        {
            dic.Add(id.ToString(), string.Empty);
            LocalDatasManager.IntroductionState = dic;
        }
    }
}
