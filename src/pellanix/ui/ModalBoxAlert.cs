/*
 * Builds a ModalBoxData from the caller's arguments and asks the game's UI manager to open the
 * alert window with it. Alert only fills in the data object; the window reads it. The button flags
 * are bit values that can be combined.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace pellanix.ui {

    public class Alert
    {
        /// <summary>
        /// These are bit flags combined with |, so OK | CANCEL gives 3.
        /// </summary>
        public const uint OK = 0x1;
        public const uint CANCEL = 0x2;
        // UIGestViewCtr's names for the same two buttons.
        public const uint YES = OK;
        public const uint NO = CANCEL;

        /// <summary>
        /// This overload never assigns title or PropsList, so both stay null.
        /// </summary>
        public static void Show(string content, uint flags = OK, Action<uint> onClickBtn = null, string okBtnName = "",string cancelBtnName = "",TextAnchor alignment = TextAnchor.MiddleCenter)
        {
            ModalBoxData data = new ModalBoxData();
            data.content = content;
            data.flags = flags;
            data.okName = okBtnName;
            data.cancelName = cancelBtnName;
            data.onClick = onClickBtn;
            data.alignment = alignment;
            GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIAlertView, data);
        }
        /// <summary>
        /// props is stored by reference, so later changes to that list are seen by whoever reads
        /// the data.
        /// </summary>
        public static void Show(string title, string content,  uint flags = OK, Action<uint> onClickBtn = null, string okBtnName = "" , string cancelBtnName = "",List<IItemCellData> props = null, TextAnchor alignment = TextAnchor.MiddleCenter)
        {
            ModalBoxData data = new ModalBoxData();
            data.title = title;
            data.content = content;
            data.flags = flags;
            data.PropsList = props;
            data.okName = okBtnName;
            data.cancelName = cancelBtnName;
            data.onClick = onClickBtn;
            data.alignment = alignment;
            GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIAlertView, data);
        }
    }

    

    public class ModalBoxData
    {
        public string title;
        public string content;
        public List<IItemCellData> PropsList;
        public Action<uint> onClick;
        public uint flags = Alert.OK;
        /// <summary>
        /// These defaults only survive when the data is built directly. Both Show overloads default
        /// their name parameters to empty strings and always assign them.
        /// </summary>
        public string okName = "确认";
        public string cancelName = "取消";
        public TextAnchor alignment = TextAnchor.MiddleCenter;
    }
    
}
