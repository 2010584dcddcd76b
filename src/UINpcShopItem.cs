/*
 * One cell in an NPC shop grid, bound to a ShopGoods entry. SetData builds the display for props
 * or equipment and picks the currency sprite. It then decides whether the entry can be bought: the
 * NPC's favor level must reach the goods' limit, and a stock of zero marks it sold out.
 * SetInteractable keeps the toggle, disabled overlay, gray cell and _interactable flag in step,
 * and OnSelected refuses to turn on a disabled cell.
 */
using Game.Data;
using pellanix.ui;
using System;


using UnityEngine;
using UnityEngine.UI;

public class UINpcShopItem : BaseItemView
{
    public Toggle toggle;
    public ItemCell cell;
    public Text nameText;
    public Text priceText;
    public Image currencyIcon;
    public Image sellOutIcon;
    public Image favorLvImg;
    public Image disableImg;
    public Sprite[] currencySprites;
    public Sprite[] favorLvSprites;

    [HideInInspector]
    public ShopGoods Data;

    private bool _interactable = true;
    public override void SetData(object data)
    {
        this.Data = (ShopGoods)data;
        this.name = "Shop_" + this.Data.ID.ToString();
        toggle.isOn = false;
        // Stays null for any other goods type. In that case the name text is left unchanged and
        // the cell receives null.
        IItemCellData itemData = null;
        if (Data.GoodsType == GoodsType.Props)
        {
            itemData = new PropsData(Data.ItemID);
            nameText.text = string.Format("{0} x{1}", (itemData as PropsData).Name, Data.ItemNum);
        }
        else if (Data.GoodsType == GoodsType.Equipment)
        {
            itemData = new EquipData(Data.ItemID);
            nameText.text = string.Format("{0} x{1}", (itemData as EquipData).Name, Data.ItemNum);
        }

        cell.SetData(itemData);
        // A negative stock shows no number on the cell; zero and above show the count.
        cell.Text = Data.Count < 0 ? string.Empty : Data.Count.ToString();
        priceText.text = Data.Price.ToString();
        Sprite icon = null;
        // Currency enum value 1 maps to sprite index 0, value 2 to index 1, and so on. The index
        // is capped at the last sprite, so with 3 sprites a currency value of 5 still uses index
        // 2.
        var index = (int)(Data.Currency) - 1;
        icon = currencySprites[Mathf.Min(currencySprites.Length - 1, index)];
        currencyIcon.sprite = icon;
        currencyIcon.SetNativeSize();

        favorLvImg.enabled = false;
        sellOutIcon.enabled = false;

        // Resets to buyable before the checks, so a state left by earlier data does not carry
        // over.
        SetInteractable(true);

        //NPC好感度判断
        if (Singleton<GameMainManager>.instance.config.GetZonesNpcByID(Data.NpcID) is cfg.ZonesNpcDefine npcData)
        {
            var favorData = Singleton<GameMainManager>.instance.gameInfo.GetNpcFavorInfo(npcData.FriendId);
            // With no favor record the favor check is skipped, and only the stock rule applies.
            if (favorData != null && favorData.FavorLv < Data.FavorLimit)
            {
                SetInteractable(false);
                // Sprite index is FavorLimit minus one, clamped into the array. With 5 sprites, a
                // limit of 3 uses index 2 and a limit of 9 uses index 4.
                var spritIndex = Mathf.Max(0, Mathf.Min(favorLvSprites.Length - 1, Data.FavorLimit - 1));
                favorLvImg.sprite = favorLvSprites[spritIndex];
                favorLvImg.enabled = true;
            }
            else
            {
                if (Data.Count == 0)
                {
                    SetInteractable(false);
                    sellOutIcon.enabled = true;
                }
            }
        }
        else if (Data.Count == 0)
        {
            SetInteractable(false);
            sellOutIcon.enabled = true;
        }
    }

    public override void OnSelected(bool isSelected)
    {
        // A disabled cell never turns on, even when the grid asks to select it.
        toggle.isOn = isSelected && _interactable;
    }

    private void SetInteractable(bool interactable)
    {
        _interactable = interactable;
        toggle.interactable = interactable;
        disableImg.enabled = !interactable;
        cell.SetGray(!interactable);
    }
}
