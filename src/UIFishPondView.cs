/*
 * Drives the fishing popup: a fixed set of pond entries, each bound to the first FishPond config
 * row of its category, with one-cast and ten-cast buttons. The controller maps a zero-based entry
 * index to category index + 1, both when filling entries and when sending fishing requests. It
 * redraws every entry after each fishing response so the displayed item counts stay current.
 */
using Game;
using Game.Data;
using GameProto;
using pellanix;
using pellanix.ui;

using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class UIFishPondItem : MonoBehaviour
{
    public Toggle toggle;
    public Text nameText;
    public Text tipsText;

    private cfg.FishPondDefine _data;

    private void Awake()
    {
        // The listener resizes the entry whenever its toggle changes and is removed in OnDestroy.
        toggle.onValueChanged.AddListener(OnValueChange);
    }

    private void OnDestroy()
    {
        toggle.onValueChanged.RemoveAllListeners();
    }

    public void SetData(cfg.FishPondDefine data)
    {
        _data = data;

        nameText.text = data.Name;
        PropsData propsData = new PropsData(data.UseItemTypeID, data.UseItemCount);
        PropsData userItem = GameMainManager.instance.userData.GetItemByTypeID(propsData.TypeID);
        // Shows the cost item's name with how many the player holds, not the config's
        // UseItemCount; a player holding none sees x0.
        tipsText.text = string.Format("{0} x{1}", propsData.Name, userItem == null ? 0 : userItem.Count);
    }

    public cfg.FishPondDefine GetData()
    {
        return _data;
    }

    private void OnValueChange(bool isOn)
    {
        RectTransform rect = toggle.transform as RectTransform;

        // A selected entry grows to 178x300 with the toggle at the origin; a deselected one
        // shrinks to 178x238 with the toggle moved down 10 units.
        if (isOn)
        {
            rect.anchoredPosition = Vector2.zero;
            (transform as RectTransform).sizeDelta = new Vector2(178, 300);
        }
        else
        {
            rect.anchoredPosition = new Vector2(0, -10);
            (transform as RectTransform).sizeDelta = new Vector2(178, 238);
        }
    }
}


public class UIFishPondViewCtr : UIBaseViewCtr
{
    public UIFishPondItem[] items;

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIFishPondView,
                    type = UISettings.UIViewType.PopUp,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                    showMode = UISettings.UIViewShowMode.DoNothing
                };
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow(object[] data)
    {
        UpdateUI();
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();

        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CFishingRetMsg_ID, OnNetRetHandle);
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();

        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CFishingRetMsg_ID, OnNetRetHandle);
    }

    public void OnClickOneBtn(int index)
    {
        // Button indices are zero-based while fishing types start at 1, so index 0 fishes type 1.
        int type = index + 1;
        GameMainManager.instance.GameModel.Fishing(type, 1);
    }

    public void OnClickTenBtn(int index)
    {
        int type = index + 1;
        GameMainManager.instance.GameModel.Fishing(type, 10);
    }

    private void OnNetRetHandle(MsgDef msg, object obj)
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        for (int i = 0; i < items.Length; ++i)
        {
            int cat = i + 1;

            List<cfg.FishPondDefine> list = GameMainManager.instance.config.FishPond;
            // The first config row whose Category matches is used; if none matches, the entry
            // keeps whatever data it already had.
            foreach (cfg.FishPondDefine item in list)
            {
                if (item.Category == cat)
                {
                    items[i].SetData(item);
                    break;
                }
            }
        }
    }
}
