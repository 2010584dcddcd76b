/*
 * Notice popup that downloads a list of notices over HTTP each time it opens. A successful reply
 * fills the pooled list with one item per notice and turns on the first item's toggle. When a
 * toggle in the group turns on, OnValueChanged shows that notice's title and body in the content
 * area.
 */
using Game.Data;
using pellanix;
using pellanix.net;
using pellanix.ui;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Networking;
using UnityEngine.UI;
using static pellanix.ui.UISettings;

public class UINoticeViewCtr : UIBaseViewCtr
{
    public GameObjectPool pool;
    public Text titleText;
    public Text contentText;
    public ToggleGroup toggleGroup;

    public override UIViewData viewData
    {
        get
        {

            if (this._viewData == null)
            {

                this._viewData = new UIViewData
                {

                    id = UIViewID.UINoticeView,
                    type = UIViewType.PopUp,
                    colliderMode = UIWindowColliderMode.TouchClose,
                    colliderType = UIWindowColliderType.SemiTransparent,
                    isTrack = false,
                    showMode = UIViewShowMode.DoNothing

                };

            }

            return this._viewData;

        }


    }

    protected override void StartShowWindow(object[] data)
    {

        // The callback acts only when the request succeeded and returned a list. On failure the
        // previous contents stay as they were.
        MonoSingleton<HttpProxy>.instance.SendGetRequest<List<NoticeData>>(GameSetting.NoticeUrl, (ret, res) =>
        {
            if (ret && res != null)
                UpdateUI(res);
        });
    }

    void UpdateUI(List<NoticeData> list)
    {
        // Returns all pooled items to idle first, so a refresh does not pile new entries on top of
        // the old ones.
        this.pool.resetAllTarget();

        foreach (var item in list)
        {
            var t = pool.getIdleTarget<UINoticeItem>();
            t.SetData(item);
        }

        // Only items just taken from the pool are active, so index 0 is the first notice of the
        // list.
        var tl = pool.getActiveTargets<UINoticeItem>();
        if (tl.Count > 0)
        {
            tl[0].toggle.isOn = true;
        }
    }

    public void OnValueChanged(bool isSelected)
    {
        // Toggles also report when they turn off. Only the turn-on event updates the content.
        if (isSelected)
        {

            IEnumerable<Toggle> toggles = toggleGroup.ActiveToggles();
            foreach (Toggle toggle in toggles)
            {
                if (toggle.isOn)
                {
                    var data = toggle.GetComponent<UINoticeItem>().GetData();
                    UpdateContent(data);
                }
            }
        }
    }

    public void UpdateContent(NoticeData data)
    {
        titleText.text = data.Title;
        contentText.text = data.Content;
    }


}
