/*
 * Confirmation popup for one bag item, opened with the item and a mode number. StartShowWindow
 * fills the item cell, name and owned total. It then hides every button and shows only the pair
 * for the mode: 1 use, 2 compose, 3 discard. Each click handler reads the stored props, sends a
 * use, compose or discard request through the game model, and closes the popup.
 */
using DG.Tweening;
using Game.Data;
using pellanix.net;
using pellanix.ui;
using System;

using UnityEngine;
using UnityEngine.UI;

public class UIItemConfirmViewCtr : UIBaseViewCtr
{
    #region 模板变量
    public Text TitleText;
    public ItemCell Cell;
    public GameObject ItemStateImg;
    public Text ItemNameText;
    public Text ItemCountText;
    public Button[] Buttons;
    #endregion

    /// <summary>
    /// Item passed in as data[0]. Every click handler reads it, so StartShowWindow must run before
    /// any button is pressed.
    /// </summary>
    private PropsData props;

    public override UIViewData viewData
    {
        get
        {

            if (this._viewData == null)
            {

                this._viewData = new UIViewData
                {

                    id = UISettings.UIViewID.UIItemConfirmView,
                    type = UISettings.UIViewType.PopUp,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent
                };

            }

            return this._viewData;

        }
    }

    protected override void StartShowWindow(object[] data)
    {
        props = data[0] as PropsData;
        // Mode number from data[1]. A value other than 1, 2 or 3 leaves every button hidden and
        // the title unchanged.
        var type = (int)data[1];

        // Total owned of this item type, looked up by type ID rather than taken from this
        // instance's own Count.
        var temp = Singleton<GameMainManager>.instance.userData.GetItemByTypeID(props.TypeID);
        Cell.SetData(props);
        ItemNameText.text = props.Name;
        ItemCountText.text = "总数：" + temp.Count;

        // Buttons come in pairs per mode: indices 0–1 for use, 2–3 for compose, 4–5 for discard.
        foreach (var item in Buttons)
        {
            item.gameObject.SetActive(false);
        }

        switch (type)
        {
            case 1://使用Props
                TitleText.text = "请选择使用数量";
                Buttons[0].gameObject.SetActive(true);
                Buttons[1].gameObject.SetActive(true);
                break;
            case 2://合成Props
                TitleText.text = "请选择合成次数";
                Buttons[2].gameObject.SetActive(true);
                Buttons[3].gameObject.SetActive(true);
                break;
            case 3://丢弃Props
                TitleText.text = "是否丢弃物品？丢弃后无法找回";
                Buttons[4].gameObject.SetActive(true);
                Buttons[5].gameObject.SetActive(true);
                break;
        }

    }

    public void OnClickUseItemBtn()
    {
        Singleton<GameMainManager>.instance.GameModel.UseProps(props.InstanceID, 1);
        OnClickClose();
    }

    public void OnClickUseAllItemBtn()
    {
        // Uses the whole stack held by this instance, not the type total shown in the popup.
        Singleton<GameMainManager>.instance.GameModel.UseProps(props.InstanceID, props.Count);
        OnClickClose();
    }

    public void OnClickComposeItemBtn()
    {
        var composeConfig = Singleton<GameMainManager>.instance.config.GetComposeByID(props.ComposeID);
        // The amount sent is the count listed for the first ingredient of the compose recipe. For
        // example, a recipe asking for 10 pieces sends 10.
        Singleton<GameMainManager>.instance.GameModel.ComposeProps(props.InstanceID, (composeConfig.GetComposeCells()[0] as PropsData).Count);
        OnClickClose();
    }

    public void OnClickComposeAllItemBtn()
    {
        // Unlike the single compose, this sends the owned total of the whole type.
        var temp = Singleton<GameMainManager>.instance.userData.GetItemByTypeID(props.TypeID);
        Singleton<GameMainManager>.instance.GameModel.ComposeProps(props.InstanceID, temp.Count);
        OnClickClose();
    }

    public void OnClickCancelBtn()
    {
        OnClickClose();
    }

    public void OnClickThrowUpBtn()
    {
        // Discards the whole stack of this instance.
        Singleton<GameMainManager>.instance.GameModel.ThrowAwayProps(props.InstanceID, props.Count);
        OnClickClose();
    }
}
