/*
 * Pop-up modal dialog driven by a ModalBoxData passed as the first show argument. StartShowWindow
 * fills the title and content and hides each when empty. It sets button labels with fixed default
 * text and shows the OK and Cancel buttons according to flag bits 1 and 2. When a props list is
 * present, it fills a pool of item cells. The button handlers report the pressed button to the
 * data's onClick callback using the same bit value and then close the window.
 */
using System;
using System.Timers;
using UnityEngine;
using UnityEngine.UI;

using pellanix.ui;
using pellanix.utils;

public class UIAlertViewCtr : UIBaseViewCtr
{
    public Text TitleLabel;
    public Text ContentLabel;
    public Text OkBtnLabel;
    public Text CancelBtnLabel;
    public GameObjectPool PropsPool;

    private ModalBoxData modalData;

    /// <summary>
    /// Built lazily once and cached in _viewData: a pop-up that closes when its semi-transparent
    /// backdrop is touched, with isTrack set to false.
    /// </summary>
    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData();
                _viewData.id = UISettings.UIViewID.UIAlertView;
                _viewData.type = UISettings.UIViewType.PopUp;
                _viewData.showMode = UISettings.UIViewShowMode.DoNothing;
                _viewData.colliderMode = UISettings.UIWindowColliderMode.TouchClose;
                _viewData.colliderType = UISettings.UIWindowColliderType.SemiTransparent;
                _viewData.isTrack = false;
            }
            return _viewData;
        }
    }

    void Awake()
    {
        Button[] btns = transform.GetComponentsInChildren<Button>();

    }

    protected override void StartShowWindow(params object[] data)
    {
        // Precondition: data[0] is a ModalBoxData; any further arguments are ignored.
        modalData = data[0] as ModalBoxData;
        
        TitleLabel.text = modalData.title;
        TitleLabel.gameObject.SetActive(!String.IsNullOrEmpty(modalData.title));

        ContentLabel.text = modalData.content;
        ContentLabel.gameObject.SetActive(!String.IsNullOrEmpty(modalData.content));
        ContentLabel.alignment = modalData.alignment;

        // A null or empty button name falls back to a fixed default label text.
        OkBtnLabel.text = !String.IsNullOrEmpty(modalData.okName) ? modalData.okName : "确认";
        CancelBtnLabel.text = !String.IsNullOrEmpty(modalData.cancelName) ? modalData.cancelName : "取消";

        // Flag bit 1 shows the OK button and bit 2 the Cancel button. For example, flags 3 shows
        // both, flags 2 only Cancel, and 0 neither. The label's parent object is the button that
        // gets toggled.
        if ((modalData.flags & 1u) == 1u)
        {
            OkBtnLabel.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            OkBtnLabel.transform.parent.gameObject.SetActive(false);
        }

        if ((modalData.flags & 2u) == 2u)
        {
            CancelBtnLabel.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            CancelBtnLabel.transform.parent.gameObject.SetActive(false);
        }

        if (modalData.PropsList != null && modalData.PropsList.Count > 0)
        {
            PropsPool.gameObject.SetActive(true);
            // Cells left from a previous show are reset first, then one idle cell is taken per
            // item in the list.
            PropsPool.resetAllTarget();
            foreach (IItemCellData data0 in modalData.PropsList)
            {
                ItemCell cell = PropsPool.getIdleTarget<ItemCell>();
                cell.SetData(data0);
            }
        }
        else
        {
            PropsPool.gameObject.SetActive(false);
        }
    }

    protected override void StartHideWindow()
    {
        modalData = null;
    }

    public void OnClickOKBtn()
    {
        if (modalData.onClick != null)
        {
            // The callback receives 1u for OK and 2u for Cancel, the same values as the flag bits
            // that made each button visible.
            modalData.onClick(1u);
        }
        OnClickClose();
    }

    public void OnClickCancelBtn()
    {
        if (modalData.onClick != null)
        {
            modalData.onClick(2u);
        }
        OnClickClose();
    }
}
