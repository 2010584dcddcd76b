/*
 * Workshop pop-up: lists crafting recipes of one group in a classify scroll view, shows details
 * and ingredient counts for the chosen recipe, and sends make or level-up requests. Showing the
 * window loads the workshop building and starts on the equipment group. Replies for making,
 * alchemy and factory level-up each rebuild the title, list and detail panel. The chosen recipe
 * lives in selected, which ShowInfo sets and UpdateUI reuses, so a refresh keeps the current
 * detail while a group switch clears it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using cfg;
using Game.Data;
using pellanix.ui;
using pellanix;

public class UIWorkshopViewCtr : UIBaseViewCtr {

    #region UI正常引用
    public DynamicClassifyScrollView scrollView;
    public ToggleGroup toggleGroup;
    public Text titleText;

    public ItemCell targetCell;
    public Text nameText;
    public Text descText;
    public GameObject attrPanel;
    public GameObjectPool baseInfoPool;
    public GameObjectPool baseAttrTextPool;
    public GameObjectPool addAttrTextPool;
    public GameObjectPool itemCellPool;

    public Text costText;
    #endregion

    /// <summary>
    /// Building record read on each show; its level limits the listed recipes and its type picks
    /// the make request.
    /// </summary>
    private Game.Data.HomeLandData.Building workShopData;
    /// <summary>
    /// Recipe shown in the detail panel; null means the panel is blank and the make button does
    /// nothing.
    /// </summary>
    private ComposeDefine selected;
    /// <summary>
    /// Recipe group being listed; reset to equipment on every show.
    /// </summary>
    private ComposeGroup group;

    public override pellanix.ui.UIViewData viewData {
        get {
            // View data is built once on first access and cached.
            if (_viewData == null) {
                _viewData = new pellanix.ui.UIViewData() {
                    id = UISettings.UIViewID.UIWorkshopView,
                    type = UISettings.UIViewType.PopUp,
                    showMode = UISettings.UIViewShowMode.DoNothing,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                };
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow(object[] data) {
        workShopData = Singleton<GameMainManager>.instance.gameInfo.HomeLandInfo.GetBuilding(HomeBuildingType.Workshop);
        group = ComposeGroup.Equipment;
        UpdateUI();
    }

    protected override void EndShowWindow() {
        base.EndShowWindow();
        // Handlers are added after showing completes and removed after hiding completes, so each
        // reply refreshes the window only while it is registered.
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CMakingItemRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CUseAlchemyRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CHomeFactoryUpLevRetMsg_ID, OnNetHandle);
    }

    protected override void EndHideWindow() {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CMakingItemRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CUseAlchemyRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CHomeFactoryUpLevRetMsg_ID, OnNetHandle);
    }

    /// <summary>
    /// Message ID and payload are ignored; any of the three registered replies triggers a full
    /// refresh.
    /// </summary>
    private void OnNetHandle(MsgDef md, object msg) {
        UpdateUI();
    }

    public void OnExpandClassify(UIWorkshopClassifyItem item) {
        // The clicked header carries the category name that the scroll view expands.
        string data = item.GetData();
        scrollView.ExpandClassify(data);
    }

    public void OnSelectedEquip(bool isOn) {
        // A toggle switch also fires false for the toggle turned off; only the true call rebuilds
        // the list and clears the detail.
        if (isOn) {
            group = ComposeGroup.Equipment;
            SetShowType(group);
            ShowInfo(null);
        }
    }

    public void OnSelectedFurniture(bool isOn) {
        if (isOn) {
            group = ComposeGroup.Furniture;
            SetShowType(group);
            ShowInfo(null);
        }
    }

    public void OnToggleChangeValue(bool isOn) {
        // The false call from the deselected entry is ignored; the first active toggle that is on
        // supplies the recipe to show.
        if (isOn) {
            IEnumerable<Toggle> toggles = toggleGroup.ActiveToggles();
            foreach (Toggle toggle in toggles) {
                if (toggle.isOn) {
                    // Toggles in this group are expected to sit on list entries with a
                    // UIWorkshopItem.
                    UIWorkshopItem item = toggle.GetComponent<UIWorkshopItem>();
                    ClassifyItemData data = item.GetData();
                    ShowInfo(data.Data);
                    break;
                }
            }
        }
    }

    public void OnClickLvUpBtnHandle() {
        Singleton<GameMainManager>.instance.uiManager.OpenWindow(
            UISettings.UIViewID.UIHomeLvUpView, HomeBuildingType.Workshop);
    }

    public void OnClickMakeBtnHandle() {
        if (selected == null) {
            return;
        }
        // The request depends on the building type: a workshop sends MakeEquip, a pharmacy sends
        // MakePharmacy, and other types send nothing.
        if (workShopData.Type == HomeBuildingType.Workshop) {
            Singleton<GameMainManager>.instance.GameModel.MakeEquip(selected.ID);
        }

        else if (workShopData.Type == HomeBuildingType.Pharmacy) {
            Singleton<GameMainManager>.instance.GameModel.MakePharmacy(selected.ID);
        }
    }

    private void UpdateUI() {
        // Title is the building name followed by its level, such as "Name Lv.3".
        titleText.text = string.Format("{0} Lv.{1}", GameDef.HomeBuildingToString(workShopData.Type), workShopData.Lev);
        SetShowType(group);
        // Passing the kept recipe back in redraws its detail with fresh counts after a make reply.
        ShowInfo(selected);
    }

    /// <summary>
    /// Wraps each recipe of the given group whose required level is at or below the building level.
    /// At building level 2, a recipe with GroupLv 3 stays hidden until the building reaches 3. The
    /// wrapped items let the scroll view group recipes by category.
    /// </summary>
    private void SetShowType(ComposeGroup type) {
        List<ComposeDefine> composes = Singleton<GameMainManager>.instance.config.Compose;
        List<IClassifyData> list = new List<IClassifyData>();
        foreach (ComposeDefine compose in composes) {
            if (compose.GroupType == (int)type && compose.GroupLv <= workShopData.Lev) {
                list.Add(new ClassifyItemData(compose));
            }
        }
        scrollView.SetData(list);
    }

    /// <summary>
    /// Fills the detail panel by target type. Equipment shows base info and attributes; furniture
    /// shows a description and base info; any other type is treated as props with a description
    /// only. A null recipe clears every pool and text and hides both the attribute panel and the
    /// description.
    /// </summary>
    private void ShowInfo(ComposeDefine compose) {
        selected = compose;
        if (compose == null) {
            targetCell.SetData(null);
            nameText.text = string.Empty;
            baseInfoPool.resetAllTarget();
            baseAttrTextPool.resetAllTarget();
            addAttrTextPool.resetAllTarget();
            itemCellPool.resetAllTarget();
            costText.text = string.Empty;
            attrPanel.SetActive(false);
            descText.gameObject.SetActive(false);
            return;
        }

        GoodsType type = (GoodsType) compose.TargetItemType;
        if (type == GoodsType.Equipment) {
            attrPanel.SetActive(true);
            descText.gameObject.SetActive(false);
            baseInfoPool.resetAllTarget();
            baseAttrTextPool.resetAllTarget();
            addAttrTextPool.resetAllTarget();

            // UpdateData runs before any field is read, so name, level and attributes are filled
            // in for display.
            EquipData data = new EquipData(compose.TargetItemTypeID);
            data.UpdateData();
            targetCell.SetData(data);
            nameText.text = data.Name;
            baseInfoPool.getIdleTarget<Text>().text = "类型：" + GameDef.EquipTypeToString(data.Type);
            baseInfoPool.getIdleTarget<Text>().text = "穿戴等级：" + data.NeedLev.ToString();
            // Durability is shown divided by ten, so a stored 157 displays as 15.
            baseInfoPool.getIdleTarget<Text>().text = "耐久：" + Mathf.FloorToInt(data.Dura / 10).ToString();

            baseInfoPool.getIdleTarget<Text>().text = "性别要求：" + GameDef.SexTypeToString(data.NeedSex);
            baseInfoPool.getIdleTarget<Text>().text = "门派要求：无";

            EquipDefine template = Singleton<GameMainManager>.instance.config.GetEquipByID(data.TypeID);
            AttributeList attributes = template.GetBaseAttributes();

            // Zero values and the four tip attributes are skipped here; the four are listed
            // separately below.
            foreach (var attr in attributes.AttributeValues) {
                if (attr.Value != 0 
                    && attr.Type != PropTag.GenGu 
                    && attr.Type != PropTag.LiDao
                    && attr.Type != PropTag.NeiJin
                    && attr.Type != PropTag.ShenFa) {
                    baseAttrTextPool.getIdleTarget<Text>().text = GetAttributeString(attr) + "\n";
                }
            }

            List<PropTag> attrTipsList = new List<PropTag>() {
                PropTag.LiDao,
                PropTag.NeiJin,
                PropTag.GenGu,
                PropTag.ShenFa
            };

            foreach (PropTag type2 in attrTipsList) {
                // These values come from the crafted item's total attributes, not from the
                // template, and zeros are left out.
                AttributeData attr = data.TotalAttr.GetAttribute(type2, ValueType.Num);
                if (attr.Value != 0) {
                    addAttrTextPool.getIdleTarget<Text>().text = GetAttributeString(attr) + "\n";
                }
            }
        } else if (type == GoodsType.Furniture) {
            attrPanel.SetActive(false);
            descText.gameObject.SetActive(true);
            baseInfoPool.resetAllTarget();
            baseAttrTextPool.resetAllTarget();
            addAttrTextPool.resetAllTarget();

            FurnitureData data = new FurnitureData(compose.TargetItemTypeID);
            targetCell.SetData(data);
            nameText.text = data.Name;
            descText.text = data.Desc;

            baseInfoPool.getIdleTarget<Text>().text = "类型：" + GameDef.FurnitureTypeToString(data.Type);
            baseInfoPool.getIdleTarget<Text>().text = "耐久：" + Mathf.FloorToInt(data.Dura / 10).ToString();
        } else {
            attrPanel.SetActive(false);
            descText.gameObject.SetActive(true);
            baseInfoPool.resetAllTarget();
            baseAttrTextPool.resetAllTarget();
            addAttrTextPool.resetAllTarget();

            // A props target carries the recipe's output count.
            PropsData data = new PropsData(compose.TargetItemTypeID, compose.TargetItemCount);
            targetCell.SetData(data);
            nameText.text = data.Name;
            descText.text = data.Desc;
        }

        // Each ingredient cell shows held over required, white when enough and red when short;
        // holding 2 of 5 shows a red 2/5.
        itemCellPool.resetAllTarget();
        List<IItemCellData> cells = compose.GetComposeCells();
        foreach (var cell in cells) {
            ItemCell cellView = itemCellPool.getIdleTarget<ItemCell>();
            cellView.SetData(cell);
            if (cell is PropsData) {
                PropsData props = cell as PropsData;
                PropsData pds = Singleton<GameMainManager>.instance.userData.GetItemByTypeID(props.TypeID);
                // No held stack counts as zero.
                int pdsIdx = pds == null ? 0 : pds.Count;
                cellView.Text = RichTextUtil.AddColor(
                    string.Format("{0}/{1}", pdsIdx, props.Count),
                    pdsIdx >= props.Count ? "#ffffff" : "#ff0000");
            } else {
                // Cells that are not props are read as equipment, which need one piece each; the
                // owned count is looked up by type ID.
                EquipData equip = cell as EquipData;
                int edsIdx = Singleton<GameMainManager>.instance.userData.GetEquipCountByTypeID(equip.TypeID);
                cellView.Text = RichTextUtil.AddColor(
                    string.Format("{0}/{1}", edsIdx, 1),
                    edsIdx >= 1 ? "#ffffff" : "#ff0000");  
            }
        }

        // The cost goes through the short money formatter.
        costText.text = GameUtils.GetShortMoneyStr(compose.Cost);
    }

    private string GetAttributeString(AttributeData attr) {
        // Each attribute line is the name, followed by the value in green with a plus sign.
        string str = string.Format("{0} <color='#14A309FF'>+{1}</color>", attr.Name, attr.ValueString);
        return str;
    }

    /// <summary>
    /// Wraps a recipe for the classify scroll view. Classify is the category label used for
    /// grouping, taken from the target's equipment or furniture type. Other target types leave it
    /// null.
    /// </summary>
    public class ClassifyItemData : IClassifyData {
        private string classify;

        public ClassifyItemData(ComposeDefine data) {
            Data = data;
            if (Data.TargetItemType == (int)GoodsType.Equipment) {
                EquipData equip = new EquipData(Data.TargetItemTypeID);
                classify = GameDef.EquipTypeToString(equip.Type);
            } else if (Data.TargetItemType == (int)GoodsType.Furniture) {
                FurnitureData furniture = new FurnitureData(Data.TargetItemTypeID);
                classify = GameDef.FurnitureTypeToString(furniture.Type);
            }
        }

        public string Classify {
            get {
                return classify;
            }
        }

        public ComposeDefine Data {
            get;
            set;
        }
    }
}
