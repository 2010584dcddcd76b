/*
 * Runs the pharmacy window: it lists the drug recipes the pharmacy's level allows, shows the
 * selected recipe's product, ingredients and cost, and sends the make request. The building is
 * read once when the window shows. UpdateUI redraws the title and the list and shows the stored
 * selection again; it runs again whenever a making, alchemy-use or building level-up reply
 * arrives. List toggles call OnToggleChangeValue, which passes the chosen recipe to ShowInfo.
 * ShowInfo is the one place that sets the selection the make button sends.
 */
using Game.Data;
using cfg;
using Google.Protobuf;
using Google.Protobuf.Protocol;
using pellanix;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static GameDef;
using pellanix.ui;

public class UIPharmacyViewCtr : UIBaseViewCtr
{

    public BaseScrollView scrollView;
    public ToggleGroup toggleGroup;
    public Text titleText; 
    public ItemCell targetCell;
    public Text nameText;
    public Text descText;
    public GameObjectPool baseInfoPool;
    public GameObjectPool itemCellPool;
    public Text costText;

    private Game.Data.HomeLandData.Building workShopData;
    /// <summary>
    /// Recipe shown in the detail area; null means nothing is picked, and the make button then does
    /// nothing.
    /// </summary>
    private ComposeDefine selected;

    public override UIViewData viewData
    {
        get
        {
            if (null == _viewData)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIPharmacyView,
                    type = UISettings.UIViewType.PopUp,
                    showMode = UISettings.UIViewShowMode.DoNothing,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                };
            }
            return _viewData;
        }
    }

    private void Awake()
    {
        descText.text = string.Empty;
    }

    protected override void StartShowWindow(object[] data)
    {
        // The window ignores its open data and always shows the Pharmacy building.
        workShopData = GameMainManager.instance.gameInfo.HomeLandInfo.GetBuilding(HomeBuildingType.Pharmacy);
        UpdateUI();
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CMakingItemRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CUseAlchemyRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CHomeFactoryUpLevRetMsg_ID, OnNetHandle);
    }
    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CMakingItemRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CUseAlchemyRetMsg_ID, OnNetHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CHomeFactoryUpLevRetMsg_ID, OnNetHandle);
    }
    private void OnNetHandle(MsgDef md, object msg)
    {
        UpdateUI();
    }

    public void OnToggleChangeValue(bool isOn)
    {
        // Turning a toggle off is ignored; only the toggle that was turned on drives the detail
        // area.
        if (isOn)
        {
            var list = toggleGroup.ActiveToggles();
            foreach (var item in list)
            {
                if (item.isOn)
                {
                    // Each toggle is expected to carry a UIWorkshopItem whose data wraps a
                    // ComposeDefine.
                    var component = item.GetComponent<UIWorkshopItem>();
                    var data = component.GetData();
                    ShowInfo(data.Data);
                    break;
                }
            }
        }
    }

    public void OnClickLvUpBtnHandle()
    {
        // Opens the shared level-up pop-up with Pharmacy as data[0]; that window's upgrade
        // produces the level-up reply this window also listens for.
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIHomeLvUpView, HomeBuildingType.Pharmacy);
    }

    public void OnClickMakeBtnHandle()
    {
        if (null == selected)
        {
            return;
        }
        // The recipe ID is sent only when the stored building really is the pharmacy.
        if (workShopData.Type == HomeBuildingType.Pharmacy)
        {
            GameMainManager.instance.GameModel.MakePharmacy(selected.ID);
        }
    }

    private void UpdateUI()
    {
        titleText.text = string.Format("{0} Lv.{1}", GameDef.HomeBuildingToString(workShopData.Type), workShopData.Lev);
        SetShowType(ComposeGroup.Drug);
        // Showing the selection again refreshes owned counts after a make reply, without the
        // player picking again.
        ShowInfo(selected);
    }

    private void SetShowType(ComposeGroup type)
    {
        var composeConfig = GameMainManager.instance.config.Compose;
        var list = new List<IClassifyData>();
        foreach (var item in composeConfig)
        {
            // A recipe is listed once its group level is at or below the building level; at level
            // 3, recipes of levels 1 to 3 are shown.
            if (item.GroupType == (int)type && item.GroupLv <= workShopData.Lev)
            {
                list.Add(new UIWorkshopViewCtr.ClassifyItemData(item));
            }
        }
        scrollView.SetData(list);
    }

    private void ShowInfo(ComposeDefine compose)
    {
        selected = compose;
        // With no recipe the detail area is emptied, and the method stops before any ingredient or
        // cost lookup.
        if (null == compose)
        {
            targetCell.SetData(null);
            nameText.text = string.Empty;
            baseInfoPool.resetAllTarget();
            itemCellPool.resetAllTarget();
            costText.text = string.Empty;
            return;
        }
        GoodsType type = (GoodsType)compose.TargetItemType;
        // Only a Props target fills the product cell, name and description; other target types
        // keep what was shown before.
        if (type == GoodsType.Props)
        {
            baseInfoPool.resetAllTarget();
            var data = new PropsData(compose.TargetItemTypeID, compose.TargetItemCount);
            targetCell.SetData(data);
            nameText.text = data.Name;
            descText.text = data.Desc;
        }
        itemCellPool.resetAllTarget();
        var list = compose.GetComposeCells();
        foreach (var item in list)
        {
            ItemCell cell = itemCellPool.getIdleTarget<ItemCell>();
            cell.SetData(item);
            if (item is PropsData)
            {
                var data = item as PropsData;
                var item2 = GameMainManager.instance.userData.GetItemByTypeID(data.TypeID);
                int cur = item2 == null? 0 : item2.Count;
                // Shows owned over required, in white when there is enough and red otherwise.
                // Owning 3 of 5 shows 3/5 in red, and an item missing from the bag counts as 0.
                cell.Text = RichTextUtil.AddColor(string.Format("{0}/{1}", cur, data.Count), cur >= data.Count ? "#ffffff" : "#ff0000");
            }
        }

        costText.text = GameUtils.GetShortMoneyStr(compose.Cost);
    }

    private string GetAttributeString(AttributeData attr)
    {
        var name = string.Format("{0} <color='#14A309FF'>+{1}</color>", attr.Name, attr.ValueString);
        return name;
    }
}
