/*
 * NPC shop popup that lists goods in a dynamic grid and shows details and a quantity counter for
 * the selected goods. StartShowWindow reads the shop category from data[0] (and, for an NPC shop,
 * the NPC ID from data[1]), loads the goods list and clears the selection. Turning on a cell's
 * toggle selects its goods, the counter recomputes the total price, and the buy button sends the
 * request with the counter value. A buy-reply handler lives from the end of showing to the end of
 * hiding, and each reply refreshes the grid and redraws the current selection.
 */
using DG.Tweening;
using Game.Data;
using pellanix.net;
using pellanix.ui;
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UINpcShopViewCtr : UIBaseViewCtr
{
    #region  模板参数
    public DynamicGridLayoutGroup layoutGroup;
    public ToggleGroup toggleGroup;
    public Text titleText;
    public Text curMoneyText;
    public Image curMoneyIcon;
    public ItemCell cell;
    public Text goodsNameText;
    public Text goodsDesc;
    public CounterControler counter;
    public Text priceText;
    public Image currencyIcon;
    public Sprite[] currencySprites;
    #endregion

    /// <summary>
    /// Shop category from data[0]. It decides which goods list is loaded and whether the currency
    /// balance row is shown.
    /// </summary>
    private ShopCategory type;
    private int npcID;//黑市商人才有NPCID
    private List<ShopGoods> goodsList;
    private ShopGoods selectedGoods;

    public override UIViewData viewData
    {
        get
        {

            if (this._viewData == null)
            {

                this._viewData = new UIViewData
                {

                    id = UISettings.UIViewID.UIShopView,
                    type = UISettings.UIViewType.PopUp,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose

                };

            }

            return this._viewData;

        }
    }

    private void Awake()
    {
        // The price text follows every counter change through OnCountChanged.
        counter.onChangeValue.AddListener(new UnityAction<int>(OnCountChanged));

        cell.showTips = true;
    }

    protected override void StartShowWindow(object[] data)
    {
        this.type = (ShopCategory)data[0];

        if(type == ShopCategory.NpcShop)
        {
            this.npcID = (int)data[1];
            this.goodsList = Singleton<GameMainManager>.instance.gameInfo.GetNpcShopGoodsList(npcID);
            // The title stays as it was when the NPC has no config entry.
            if(Singleton<GameMainManager>.instance.config.GetZonesNpcByID(npcID) is cfg.ZonesNpcDefine npcData)
            {
                titleText.text = npcData.Name;
            }
        }
        else
        {
            goodsList = Singleton<GameMainManager>.instance.gameInfo.GetShopGoodsList(type);
            titleText.text = "商店";
        }
        
        // Clears the grid's selection before the new data is set, so no cell from the previous
        // shop stays chosen.
        layoutGroup.SetSelectedData(null);
        UpdateUI();
        selectedGoods = null;
        // A null selection blanks the detail panel and sets the counter to 0.
        SeleteGoods(selectedGoods);
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
        // Registered only while the window is shown. EndHideWindow removes the same handler, so
        // replies are not handled while hidden.
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CBuyNpcShopItemMsg_ID, OnNetHandle);
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CBuyNpcShopItemMsg_ID, OnNetHandle);
    }

    public void OnToggleChangeValue(bool isOn)
    {
        if (isOn)
        {

            IEnumerable<Toggle> toggles = toggleGroup.ActiveToggles();
            foreach (Toggle toggle in toggles)
            {
                if (toggle.isOn)
                {
                    var item = toggle.GetComponent<UINpcShopItem>();
                    // Only the first toggle found on is used. The grid is also told of the choice,
                    // so its selection follows the data.
                    SeleteGoods(item.Data);
                    layoutGroup.SetSelectedData(item.Data);
                    break;
                }
            }
        }
    }

    public void OnClickBuyBtn()
    {
        // Does nothing until goods are selected. The amount is the counter value, whose range
        // SeleteGoods sets.
        if (selectedGoods != null)
            Singleton<GameMainManager>.instance.GameModel.BuyNpcShopGoods(selectedGoods.ID, counter.num);
    }

    private void UpdateUI()
    {

        layoutGroup.SetData(goodsList);

        // Only the tower shop shows the player's balance, taken from GongXun and drawn with the
        // sprite at index 2.
        if (type == ShopCategory.TowerShop)
        {
            curMoneyText.transform.parent.gameObject.SetActive(true);
            curMoneyText.text = Singleton<GameMainManager>.instance.userData.GongXun.ToString();
            curMoneyIcon.sprite = currencySprites[2];
        }
        else
        {
            curMoneyText.transform.parent.gameObject.SetActive(false);
        }

    }

    private void SeleteGoods(ShopGoods goods)
    {
        selectedGoods = goods;
        // Sold-out goods (Count 0) are drawn like no selection: the panel is blanked and the
        // counter sits at 0, while selectedGoods still holds them.
        if (goods == null || goods.Count == 0)
        {
            goodsNameText.text = string.Empty;
            goodsDesc.text = string.Empty;
            cell.SetData(null);
            priceText.text = "0";
            currencyIcon.sprite = currencySprites[0];
            counter.num = 0;
            return;
        }

        if (goods.GoodsType == GoodsType.Props)
        {
            var data = new PropsData(goods.ItemID);
            goodsNameText.text = string.Format("{0} x{1}", data.Name, goods.ItemNum);
            goodsDesc.text = data.Desc;
            cell.SetData(data);
        }
        else if (goods.GoodsType == GoodsType.Equipment)
        {
            var data = new EquipData(goods.ItemID);
            goodsNameText.text = string.Format("{0} x{1}", data.Name, goods.ItemNum);
            goodsDesc.text = data.Desc;
            cell.SetData(data);
        }

        cell.Text = goods.Count < 0 ? string.Empty : goods.Count.ToString();
        // Sprite index is the currency enum value minus one, as in UINpcShopItem, but without a
        // cap.
        currencyIcon.sprite = currencySprites[(int)goods.Currency - 1];
        counter.num = 1;
        counter.min = 1;
        // A stock of zero or less allows up to 99 per purchase; otherwise the limit is the
        // remaining stock. For example, 5 left gives a range of 1 to 5.
        counter.max = goods.Count <= 0 ? 99 : goods.Count;
    }

    private void OnCountChanged(int num)
    {
        if (selectedGoods != null)
        {
            // Total shown is unit price times quantity; for example, price 30 and quantity 4 shows
            // 120.
            priceText.text = (selectedGoods.Price * num).ToString();
        }
    }

    void OnNetHandle(MsgDef md, object msg)
    {
         UpdateUI();
         // Redraws the detail panel for the goods still held in selectedGoods, which resets the
         // counter to 1.
         SeleteGoods(selectedGoods);
    }

}
