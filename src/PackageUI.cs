/*
 * Shows the item list held by NetDataMgr in a scroll view, with tab buttons that filter it by item
 * type, a detail panel for the selected entry and a confirmation dialog over a clickable mask.
 * OnAwake runs loadGameObject, which resolves every widget by hierarchy path and wires the click
 * listeners; OnEnter and OnExit add and remove the network handlers. refreshPackageList reuses a
 * pool of row objects and clears the selection each time. Clicking a row goes through
 * packageItemHandle, which uses the item's config entry to pick an E_NODE_VIEW. setNode and
 * setSubNode then switch panels and the dialog from the shared currentItem, currentView and
 * currentSubView fields.
 */
using Pb;
using System.Collections.Generic;
using cfg;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using pellanix;
using pellanix.ui;
using pellanix.ui.t_ui;

/// <summary>
/// A view driven by the IBaseView lifecycle hooks OnAwake, OnEnter, OnShow and OnExit, overridden
/// at the end of the class.
/// </summary>
public class PackageUI : IBaseView
{
    private GameObject useObj;
    private GameObject composeObj;
    private GameObject packageObj;
    private ScrollRect packageScroll;
    private Button backBtn;
    private Button totalBtn;
    private Button clBtn;
    private Button mjBtn;
    private Button djBtn;

    /// <summary>
    /// Pool of row objects in display order. refreshPackagetList only grows it and never destroys
    /// entries, so slots beyond the current row count stay inactive rather than being removed.
    /// </summary>
    private List<GameObject> itemGameObjList = new List<GameObject>();


    /// <summary>
    /// Picks the detail panel. setNode shows composeObj for E_NODE_VIEW_HC and E_NODE_VIEW_DQ,
    /// useObj for E_NODE_VIEW_SY and E_NODE_VIEW_XX, and hides both for E_NODE_VIEW_NONE.
    /// </summary>
    public enum E_NODE_VIEW
    {
        E_NODE_VIEW_HC,
        E_NODE_VIEW_SY,
        E_NODE_VIEW_XX,
        E_NODE_VIEW_DQ,
        E_NODE_VIEW_NONE
    }

    /// <summary>
    /// Picks the dialog mode. In setSubNode, HC, DQ and SY each show dialogObj and the mask with
    /// their own title and button sprites, and NONE hides both.
    /// </summary>
    public enum E_NODE_SUB_VIEW
    {
        E_NODE_SUB_VIEW_HC,
        E_NODE_SUB_VIEW_DQ,
        E_NODE_SUB_VIEW_SY,
        E_NODE_SUB_VIEW_NONE
    }

    /// <summary>
    /// Both states start at NONE. setNode and setSubNode also fall back to NONE whenever no item
    /// definition can be found for currentItem.
    /// </summary>
    private E_NODE_VIEW currentView = E_NODE_VIEW.E_NODE_VIEW_NONE;
    private E_NODE_SUB_VIEW currentSubView = E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_NONE;

    Button useStuBtn;
    Button useDiscardBtn;
    Text useDescText;
    Text useNameText;
    Text useTotal;
    Image useIconBg;
    Image useIcon;
    GameObject useIsStudy;
    /// <summary>
    /// Four condition labels filled in loadGameObject in the order Text (1), Text (3), Text (2),
    /// Text (4). Array index and child name do not follow the same order.
    /// </summary>
    private Text[] useConditionText = new Text[4];

    Button composeComBtn;
    Button composeDiscardBtn;
    Button composeDiscardBtn1;
    Text composeDescText;
    Text composeNameText;
    Text composeTotal;
    Image composeIconBg;
    Image composeIcon;

    GameObject dialogObj;
    Button dialogBtn1;
    Button dialogBtn2;
    Text dialogTitle;
    Text dialotName;
    Text dialogCount;
    Image dialogIconBg;
    Image dialogIcon;

    /// <summary>
    /// Selected row. packageItemHandle sets it, refreshPackageList clears it, and setNode,
    /// setSubNode and the drop button's handler read it.
    /// </summary>
    private PackageItem currentItem;

    /// <summary>
    /// Tab last passed to refreshPackageList (0 for all, 1 to 3 for a single type). receiveHandle
    /// reuses it so a server message redraws the tab the player is on.
    /// </summary>
    private int currentType;

    /// <summary>
    /// Full-area button shown together with the dialog. Clicking it closes the dialog through
    /// setSubNode(NONE).
    /// </summary>
    private Button mask;


    /// <summary>
    /// Fills the dialog from the selected item's config entry and then shows or hides it. With no
    /// selection or no definition, the requested node is ignored and the dialog is forced closed.
    /// The count label reads, for example, "3/99" when IsPack is nonzero with Count 3 and
    /// MaxPackCount 99, or just "3" otherwise.
    /// </summary>
    private void setSubNode(E_NODE_SUB_VIEW node)
    {
        ItemDefine itemDefine = null;
        if (currentItem != null)
        {
            itemDefine = DataConfigInst.Cfg.GetItemByID(currentItem.getMsg().TypeID);
        }

        if (itemDefine != null)
        {
            if (itemDefine.IsPack != 0)
            {
                dialogCount.text = currentItem.getMsg().Count + "/" + itemDefine.MaxPackCount;
            }
            else
            {
                dialogCount.text = currentItem.getMsg().Count + "";
            }
            dialotName.text = itemDefine.Name;
            dialogIcon.sprite = Singleton<LoadMgr>.GetInstance().GetSprite(itemDefine.Icon);
            currentSubView = node;
        }
        else
        {
            currentSubView = E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_NONE;
        }



        // Switches on currentSubView rather than on the node argument, so the NONE fallback above
        // wins over the requested mode.
        switch (currentSubView)
        {
            case E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_DQ:          
                dialogObj.SetActive(true);
                mask.gameObject.SetActive(true);
                // Only in this mode does dialogBtn2's handler send the drop message. Each mode
                // relabels the two buttons by swapping the sprite on their child "Image".
                dialogTitle.text = "是否丢弃该物品?丢弃后无法找回";

                Singleton<UIMgr>.GetInstance().SetSprite(dialogBtn1.transform.Find("Image").GetComponent<Image>(), Singleton<LoadMgr>.GetInstance().GetSprite("font_zaixiangxiang"));
                Singleton<UIMgr>.GetInstance().SetSprite(dialogBtn2.transform.Find("Image").GetComponent<Image>(), Singleton<LoadMgr>.GetInstance().GetSprite("font_diuqi"));
                break;
            case E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_HC:
                dialogObj.SetActive(true);
                mask.gameObject.SetActive(true);
                dialogTitle.text = "请选择合成次数";
                Singleton<UIMgr>.GetInstance().SetSprite(dialogBtn1.transform.Find("Image").GetComponent<Image>(), Singleton<LoadMgr>.GetInstance().GetSprite("font_hechengyici_s"));
                Singleton<UIMgr>.GetInstance().SetSprite(dialogBtn2.transform.Find("Image").GetComponent<Image>(), Singleton<LoadMgr>.GetInstance().GetSprite("font_hechengquanbu_s"));

                break;
            case E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_SY:
                dialogObj.SetActive(true);
                mask.gameObject.SetActive(true);
                dialogTitle.text = "请选择使用数量";

                Singleton<UIMgr>.GetInstance().SetSprite(dialogBtn1.transform.Find("Image").GetComponent<Image>(), Singleton<LoadMgr>.GetInstance().GetSprite("font_shiyongyici_s"));
                Singleton<UIMgr>.GetInstance().SetSprite(dialogBtn2.transform.Find("Image").GetComponent<Image>(), Singleton<LoadMgr>.GetInstance().GetSprite("font_shiyongquanbu_s"));
                break;
            // Called with NONE by both dialog buttons, the mask and OnEnter to close the dialog.
            case E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_NONE:
            default:
                dialogObj.SetActive(false);
                mask.gameObject.SetActive(false);
                break;
        }
    }


    /// <summary>
    /// type 1 targets the compose panel's frame and any other value targets the use panel's. qua
    /// values 1 to 5 select a frame sprite, and any other value gets the same sprite as 1. For
    /// example, setQua(0, 4) puts "frame_zhuanbeilan_p" on useIconBg.
    /// </summary>
    private void setQua(int type, int qua)
    {
        // The initial value is always replaced by the if/else below.
        Image image = composeIconBg;
        if (type == 1)
        {
            image = composeIconBg;
        }
        else
        {
            image = useIconBg;
        }

        switch (qua)
        {
            case 1:
                image.sprite = Singleton<LoadMgr>.GetInstance().GetSprite("frame_zhuanbeilan");
                break;
            case 2:
                image.sprite = Singleton<LoadMgr>.GetInstance().GetSprite("frame_zhuanbeilan_g");
                break;
            case 3:
                image.sprite = Singleton<LoadMgr>.GetInstance().GetSprite("frame_zhuanbeilan_b");
                break;
            case 4:
                image.sprite = Singleton<LoadMgr>.GetInstance().GetSprite("frame_zhuanbeilan_p");
                break;
            case 5:
                image.sprite = Singleton<LoadMgr>.GetInstance().GetSprite("frame_zhuanbeilan_c");
                break;
            default:
                image.sprite = Singleton<LoadMgr>.GetInstance().GetSprite("frame_zhuanbeilan");
                break;
        }
    }

    /// <summary>
    /// Shows the detail panel for the selected item. As in setSubNode, a missing selection or
    /// definition forces NONE, and that is why the cases below can dereference itemDefine safely.
    /// The icon is written to both panels at once, so it matches whichever panel ends up visible.
    /// </summary>
    private void setNode(E_NODE_VIEW node)
    {
        ItemDefine itemDefine = null;
        if (currentItem != null)
        {
            itemDefine = DataConfigInst.Cfg.GetItemByID(currentItem.getMsg().TypeID);
        }

        if (itemDefine != null)
        {
            currentView = node;
            useIcon.sprite = composeIcon.sprite = Singleton<LoadMgr>.GetInstance().GetSprite(itemDefine.Icon);
        }
        else
        {
            currentView = E_NODE_VIEW.E_NODE_VIEW_NONE;
        }
                // Switches on currentView, which holds the fallback result rather than the raw
                // argument.
                switch (currentView)
        {
            // Same fields as E_NODE_VIEW_HC, but only composeDiscardBtn1 stays visible, so the
            // player can only open the DQ dialog from here.
            case E_NODE_VIEW.E_NODE_VIEW_DQ:
                useObj.SetActive(false);
                composeObj.SetActive(true);

                composeNameText.text = itemDefine.Name;

                if (itemDefine.IsPack != 0)
                {
                    composeTotal.text = currentItem.getMsg().Count + "/" + itemDefine.MaxPackCount;
                }
                else
                {
                    composeTotal.text = currentItem.getMsg().Count + "";
                }
                composeDescText.text = itemDefine.Desc;

                setQua(1, itemDefine.Qua);


                composeDiscardBtn1.gameObject.SetActive(true);
                composeDiscardBtn.gameObject.SetActive(false);
                composeComBtn.gameObject.SetActive(false);
                break;
            // Shows the compose button and composeDiscardBtn and hides composeDiscardBtn1.
            // composeComBtn opens the HC dialog.
            case E_NODE_VIEW.E_NODE_VIEW_HC:
                useObj.SetActive(false);
                composeObj.SetActive(true);
                composeNameText.text = itemDefine.Name;

                if (itemDefine.IsPack != 0)
                {
                    composeTotal.text = currentItem.getMsg().Count + "/" + itemDefine.MaxPackCount;
                }
                else
                {
                    composeTotal.text = currentItem.getMsg().Count + "";
                }
                composeDescText.text = itemDefine.Desc;

                setQua(1, itemDefine.Qua);


                composeDiscardBtn1.gameObject.SetActive(false);
                composeDiscardBtn.gameObject.SetActive(true);
                composeComBtn.gameObject.SetActive(true);

                var compose = DataConfigInst.Cfg.GetComposeByID(itemDefine.ComposeID);
                break;
            // SY and XX fill the use panel identically: study-button sprite, name, count,
            // description and a frame through setQua(0, ...).
            case E_NODE_VIEW.E_NODE_VIEW_SY:
                useObj.SetActive(true);
                composeObj.SetActive(false);
                 
                useStuBtn.transform.Find("Image").GetComponent<Image>().sprite =  Singleton<LoadMgr>.GetInstance().GetSprite("font_xuexi");
            
                useNameText.text = itemDefine.Name;
                if (itemDefine.IsPack != 0)
                {
                    useTotal.text = currentItem.getMsg().Count + "/" + itemDefine.MaxPackCount;
                }
                else
                {
                    useTotal.text = currentItem.getMsg().Count + "";
                }
                useDescText.text = itemDefine.Desc;

                setQua(0, itemDefine.Qua);
                break;
            case E_NODE_VIEW.E_NODE_VIEW_XX:
                useObj.SetActive(true);
                composeObj.SetActive(false);

                useStuBtn.transform.Find("Image").GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("font_xuexi");

                useNameText.text = itemDefine.Name;
                if (itemDefine.IsPack != 0)
                {
                    useTotal.text = currentItem.getMsg().Count + "/" + itemDefine.MaxPackCount;
                }
                else
                {
                    useTotal.text = currentItem.getMsg().Count + "";
                }
                useDescText.text = itemDefine.Desc;

                setQua(0, itemDefine.Qua);
                break;
            // Hides both panels. refreshPackageList and OnEnter use this path to reset the panels.
            case E_NODE_VIEW.E_NODE_VIEW_NONE:
            default:
                useObj.SetActive(false);
                composeObj.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Every lookup uses a fixed hierarchy path. Transform.Find returns null when a path no longer
    /// matches, so renaming the prefab's children makes the following .gameObject or GetComponent
    /// call throw. This must run before OnEnter, which uses these buttons.
    /// </summary>
    private void loadGameObject()
    {
        useObj = transform.Find("GameObject (1)/GameObject (3)").gameObject;
        composeObj = transform.Find("GameObject (1)/GameObject (4)").gameObject;

        totalBtn = transform.Find("GameObject (1)/GameObject/Button").GetComponent<Button>();
        backBtn = transform.Find("Image/Button").GetComponent<Button>();
        clBtn = transform.Find("GameObject (1)/GameObject/Button (1)").GetComponent<Button>();
        mjBtn = transform.Find("GameObject (1)/GameObject/Button (2)").GetComponent<Button>();
        djBtn = transform.Find("GameObject (1)/GameObject/Button (3)").GetComponent<Button>();

        backBtn = transform.Find("Image/Button").GetComponent<Button>();
        // Hides this view through UIMgr, then opens UIMainView through GameMainManager's
        // uiManager.
        backBtn.onClick.AddListener(() =>
        {
            Singleton<UIMgr>.GetInstance().HideView<PackageUI>();
            pellanix.Singleton<GameMainManager>.instance.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UIMainView, new object[0]);
        });

        // Each tab button puts "but_youcexuanzhong" on itself and "but_youcexuanweizhong" on the
        // other three, then reloads the list. The four tabs pass 0, 1, 2 and 3.
        totalBtn.onClick.AddListener(() =>
        {
            totalBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanzhong");
            clBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanweizhong");
            mjBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanweizhong");
            djBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanweizhong");

            refreshPackageList(0);
        });

        clBtn.onClick.AddListener(() =>
        {
            totalBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanweizhong");
            clBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanzhong");
            mjBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanweizhong");
            djBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanweizhong");

            refreshPackageList(1);
        });

        mjBtn.onClick.AddListener(() => {

            totalBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanweizhong");
            clBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanweizhong");
            mjBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanzhong");
            djBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanweizhong");

            refreshPackageList(2);
        });

        djBtn.onClick.AddListener(() => {
            totalBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanweizhong");
            clBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanweizhong");
            mjBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanweizhong");
            djBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanzhong");
            refreshPackageList(3);
        });

        // packageScroll.content is the parent under which refreshPackagetList creates pooled rows.
        packageObj = transform.Find("GameObject (1)/GameObject (2)").gameObject;
        packageScroll = packageObj.transform.Find("Scroll View").GetComponent<ScrollRect>();



        //查看
        useStuBtn = transform.Find("GameObject (1)/GameObject (3)/Button").GetComponent<Button>();
        useDiscardBtn = transform.Find("GameObject (1)/GameObject (3)/Button (1)").GetComponent<Button>();
        useDescText = transform.Find("GameObject (1)/GameObject (3)/Image/Image (2)/Text (4)").GetComponent<Text>();
        useNameText = transform.Find("GameObject (1)/GameObject (3)/Image/Image/Text").GetComponent<Text>();
        useTotal = transform.Find("GameObject (1)/GameObject (3)/Image/Image/Text (1)").GetComponent<Text>();
        useIconBg = transform.Find("GameObject (1)/GameObject (3)/Image/Image/Image").GetComponent<Image>();
        useIcon = transform.Find("GameObject (1)/GameObject (3)/Image/Image/Image/Image").GetComponent<Image>();
        useIsStudy = transform.Find("GameObject (1)/GameObject (3)/Image/Image/Image/Image (1)").gameObject;

        useStuBtn.onClick.AddListener(() =>
        {
            ItemDefine itemDefine = null;
            if (currentItem != null)
            {
                itemDefine = DataConfigInst.Cfg.GetItemByID(currentItem.getMsg().TypeID);
            }
        });

        // Opens the DQ dialog for the item shown in the use panel.
        useDiscardBtn.onClick.AddListener(() =>
        {
            setSubNode(E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_DQ);
        });

        // See useConditionText for how array indexes map to child names.
        useConditionText[0] = transform.Find("GameObject (1)/GameObject (3)/Image/GameObject/Text (1)").GetComponent<Text>();
        useConditionText[1] = transform.Find("GameObject (1)/GameObject (3)/Image/GameObject/Text (3)").GetComponent<Text>();
        useConditionText[2] = transform.Find("GameObject (1)/GameObject (3)/Image/GameObject/Text (2)").GetComponent<Text>();
        useConditionText[3] = transform.Find("GameObject (1)/GameObject (3)/Image/GameObject/Text (4)").GetComponent<Text>();

        //合成
        composeComBtn = composeObj.transform.Find("Button").GetComponent<Button>();
        composeDiscardBtn = composeObj.transform.Find("Button (1)").GetComponent<Button>();
        composeDiscardBtn1 = composeObj.transform.Find("Button (2)").GetComponent<Button>();
        composeDescText = composeObj.transform.Find("Image/Image (2)/Text (4)").GetComponent<Text>();
        composeNameText = composeObj.transform.Find("Image/Image/Text").GetComponent<Text>();
        composeTotal = composeObj.transform.Find("Image/Image/Text (1)").GetComponent<Text>();
        composeIconBg = composeObj.transform.Find("Image/Image/Image").GetComponent<Image>();
        composeIcon = composeObj.transform.Find("Image/Image/Image/Image").GetComponent<Image>();


        //对话框
        dialogObj = transform.Find("GameObject1").gameObject;
        dialogBtn1 = dialogObj.transform.Find("Button").GetComponent<Button>();
        dialogBtn2 = dialogObj.transform.Find("Button (1)").GetComponent<Button>();
        dialogTitle = dialogObj.transform.Find("Text").GetComponent<Text>();
        dialotName = dialogObj.transform.Find("Image (3)/Text").GetComponent<Text>();
        dialogCount = dialogObj.transform.Find("Image (3)/Text (1)").GetComponent<Text>();
        dialogIconBg = dialogObj.transform.Find("Image (3)/Image").GetComponent<Image>();
        dialogIcon = dialogObj.transform.Find("Image (3)/Image/Image").GetComponent<Image>();

        // Closes the dialog whatever the current mode.
        dialogBtn1.onClick.AddListener(() =>
        {
            if (currentSubView == E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_HC)
            {
                ItemDefine itemDefine = null;
                if (currentItem != null)
                {
                    itemDefine = DataConfigInst.Cfg.GetItemByID(currentItem.getMsg().TypeID);
                }
            }

            setSubNode(E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_NONE);
        });

        dialogBtn2.onClick.AddListener(() =>
        {
            // Sends the drop message with the item's ID and its whole Count, then closes the
            // dialog. The list changes only when one of the messages handled in receiveHandle
            // arrives.
            if (currentSubView == E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_DQ)
            {
                //发包
                NetSendMgr.getInstance().C2GSDropItemMsg(currentItem.getMsg().ID, currentItem.getMsg().Count);
            }

            setSubNode(E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_NONE);
        });

        // Both compose-panel discard buttons open the same DQ dialog. setNode decides which one is
        // visible.
        composeDiscardBtn.onClick.AddListener(() =>
        {
            setSubNode(E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_DQ);
        });

        composeDiscardBtn1.onClick.AddListener(()=> {
            setSubNode(E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_DQ);
        });

        // Opens the HC dialog, with its title and button sprites set in setSubNode.
        composeComBtn.onClick.AddListener(()=> {
            setSubNode(E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_HC);
        });

        // Clicking the mask closes the dialog the same way as the dialog buttons.
        mask = transform.Find("mask").GetComponent<Button>();
        mask.onClick.AddListener(() => {
            setSubNode(E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_NONE);
        });
    }

    private static UnityAction zh;

    /// <summary>
    /// Click callback handed to every row through setHandle. A row with no message is deselected
    /// and ignored; otherwise the old selection is cleared, the new one is marked and a panel is
    /// chosen from its config entry.
    /// </summary>
    private void packageItemHandle(PackageItem pItem)
    {
        if (pItem.getMsg() == null)
        {
            pItem.setChoose(false);
            return;
        }
        if (currentItem != null)
            currentItem.setChoose(false);

        currentItem = pItem;
        currentItem.setChoose(true);
        ItemDefine itemDefine = null;
        if (currentItem != null)
        {
            itemDefine = DataConfigInst.Cfg.GetItemByID(currentItem.getMsg().TypeID);
        }

        if (itemDefine == null)
        {
            setNode(E_NODE_VIEW.E_NODE_VIEW_NONE);
            return;
        }
        // Checks run in priority order: ComposeID > 0 gives HC; otherwise type MiJi with RewardID
        // > 0 gives XX; otherwise IsCanUse nonzero gives SY; anything else gives DQ. For example,
        // ComposeID 0, Type MiJi and RewardID 12 gives XX, even if IsCanUse is set.
        setNode(itemDefine.ComposeID > 0 ? E_NODE_VIEW.E_NODE_VIEW_HC
            : (PropsType)itemDefine.Type == PropsType.MiJi && itemDefine.RewardID > 0 ? E_NODE_VIEW.E_NODE_VIEW_XX
            : itemDefine.IsCanUse != 0 ? E_NODE_VIEW.E_NODE_VIEW_SY : E_NODE_VIEW.E_NODE_VIEW_DQ);
    }

    /// <summary>
    /// Rebuilds the rows for one tab. It first sizes the pool to GetPackageCount and hides every
    /// row, then activates and fills one row per entry. Tab 0 concatenates the type 1, 2 and 3
    /// lists into consecutive slots; for example, lists of 2, 0 and 3 items fill slots 0–1 from
    /// type 1 and slots 2–4 from type 3. Any other value shows only that type's list.
    /// </summary>
    public void refreshPackageList(int type = 0)
    {
        currentType = type;

        // The loops below assume GetPackageCount is at least the number of entries they write,
        // because slots are indexed without bounds checks.
        refreshPackagetList<PackageItem>(itemGameObjList, NetDataMgr.getInstance().GetPackageCount(), packageScroll.content.gameObject);
        if (type == 0)
        {
            int listIndex = 0;
            for (int i = 1; i < 4; i++)
            {
                List<ItemInfoMsg> list = NetDataMgr.getInstance().GetPackageListByType(i);
                if (list != null && list.Count > 0)
                {
                    for (int j = 0; j < list.Count; j++)
                    {
                        PackageItem packageItem = itemGameObjList[listIndex].GetComponent<PackageItem>();
                        itemGameObjList[listIndex].SetActive(true);
                        packageItem.setMsg(list[j]);
                        packageItem.setHandle(packageItemHandle);
                        listIndex++;
                    }
                }
            }
        }
        else
        {
            List<ItemInfoMsg> list = NetDataMgr.getInstance().GetPackageListByType(type);
            // A null list leaves every row hidden and returns before the selection reset at the
            // end, so currentItem and the panels are left as they were.
            if (list == null)
            {
                return;
            }
            int listIndex = 0;
            for (int j = 0; j < list.Count; j++)
            {
                PackageItem packageItem = itemGameObjList[listIndex].GetComponent<PackageItem>();
                itemGameObjList[listIndex].SetActive(true);
                packageItem.setMsg(list[j]);
                packageItem.setHandle(packageItemHandle);
                listIndex++;
            }
        }
        // Every refresh, including one triggered by receiveHandle, drops the selection and closes
        // the detail panel.
        if (currentItem != null)
            currentItem.setChoose(false);

        currentItem = null;
        setNode(E_NODE_VIEW.E_NODE_VIEW_NONE);
    }

    /// <summary>
    /// Grows the pool to itemCount by instantiating the "PackageItem" prefab under parent and
    /// adding T when the prefab lacks it, then deactivates every pooled object. With 10 pooled and
    /// itemCount 14, four are created; with itemCount 6, tempCount is -4, nothing is created and
    /// all 10 are hidden.
    /// </summary>
    public void refreshPackagetList<T>(List<GameObject> list, int itemCount, GameObject parent) where T : Component
    {
        int tempCount = itemCount - list.Count;
        for (int i = 0; i < tempCount; i++)
        {
            GameObject item = GameObject.Instantiate(Singleton<LoadMgr>.GetInstance().GetPrefab("PackageItem"));
            // Passing false keeps the prefab's local position, rotation and scale under the new
            // parent instead of preserving its world transform.
            item.transform.SetParent(parent.transform, false);
            list.Add(item);
            if (item.GetComponent<T>() == null)
                item.AddComponent<T>();
        }
        for (int i = 0; i < list.Count; i++)
        {
            list[i].SetActive(false);
        }
    }


    /// <summary>
    /// All four handled message IDs trigger the same redraw of the current tab. The data argument
    /// is not read, and any other ID is ignored.
    /// </summary>
    public void receiveHandle(MsgDef md, object data)
    {
        switch (md)
        {
            case MsgDef.GS2CDelItemMsg_ID:
                refreshPackageList(currentType);
                break;
            case MsgDef.GS2CAddItemMsg_ID:
                refreshPackageList(currentType);
                break;
            case MsgDef.GS2CItemPackageMsg_ID:
                refreshPackageList(currentType);
                break;
            case MsgDef.GS2CCompoundItemRetMsg_ID:
                refreshPackageList(currentType);
                break;
        }
    }

    /// <summary>
    /// Resolves widgets and wires listeners once, before OnEnter uses the tab buttons.
    /// </summary>
    protected override void OnAwake()
    {
        loadGameObject();
    }

    public override void OnShow(params object[] args)
    {
    }

    /// <summary>
    /// Removes the same four handlers that OnEnter adds, keeping registration paired with each
    /// entry and exit.
    /// </summary>
    protected override void OnExit()
    {
        base.OnExit();

        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CItemPackageMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CAddItemMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CDelItemMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CCompoundItemRetMsg_ID, receiveHandle);
    }
    /// <summary>
    /// Resets the tab sprites to the look of the all tab, loads tab 0 and closes the dialog and
    /// panels. The message handlers are registered only after this initial load.
    /// </summary>
    protected override void OnEnter()
    {
        base.OnEnter();
        totalBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanzhong");
        clBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanweizhong");
        mjBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanweizhong");
        djBtn.GetComponent<Image>().sprite = Singleton<LoadMgr>.GetInstance().GetSprite("but_youcexuanweizhong");


        refreshPackageList(0);
        setSubNode(E_NODE_SUB_VIEW.E_NODE_SUB_VIEW_NONE);
        setNode(E_NODE_VIEW.E_NODE_VIEW_NONE);

        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CDelItemMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CAddItemMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CItemPackageMsg_ID, receiveHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CCompoundItemRetMsg_ID, receiveHandle);
    }
}
