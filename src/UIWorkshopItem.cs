/*
 * List entry for one workshop recipe. SetData takes a ClassifyItemData and shows the target's
 * name, coloured #EDDAAD when the player holds every ingredient and #808080 otherwise. It also
 * clears the toggle, and the list drives the toggle afterwards through OnSelected. The name comes
 * from the item, equipment or furniture table by target type, and any other type shows the raw
 * target ID.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using cfg;
using Game.Data;
using pellanix.ui;
using pellanix;

public class UIWorkshopItem : BaseItemView {

    public Text text;
    public Toggle toggle;

    private UIWorkshopViewCtr.ClassifyItemData data;

    public override void SetData(object data) {
        this.data = data as UIWorkshopViewCtr.ClassifyItemData;
        text.text = RichTextUtil.AddColor(GetName(this.data.Data),
            !ItemIsFull(this.data.Data) ? "#808080" : "#EDDAAD");
        toggle.isOn = false;
    }

    public UIWorkshopViewCtr.ClassifyItemData GetData() {
        return data;
    }

    public override void OnSelected(bool isSelected) {
        toggle.isOn = isSelected;
    }

    private string GetName(ComposeDefine compose) {
        // TargetItemType is a stored int cast to GoodsType to pick the lookup table.
        GoodsType type = (GoodsType)compose.TargetItemType;
        if (type == GoodsType.Props) {
            cfg.ItemDefine item = Singleton<GameMainManager>.instance.config.GetItemByID(compose.TargetItemTypeID);
            return item.Name;
        } else if (type == GoodsType.Equipment) {
            EquipDefine equip = Singleton<GameMainManager>.instance.config.GetEquipByID(

                compose.TargetItemTypeID);
            return equip.Name;
        } else if (type == GoodsType.Furniture) {
            FurnitureDefine furniture = Singleton<GameMainManager>.instance.config.GetFurnitureByID(
                compose.TargetItemTypeID);
            return furniture.Name;
        } else {
            return compose.TargetItemTypeID.ToString();
        }
    }

    /// <summary>
    /// Checks each ingredient against the user's holdings: an equipment ingredient needs an owned
    /// piece found by its type ID, and a props ingredient needs a held stack at least as large as
    /// required. Cells of other types are not checked, and a recipe with no ingredients counts as
    /// full.
    /// </summary>
    private bool ItemIsFull(ComposeDefine compose) {

        var cells = compose.GetComposeCells();
        foreach (var cell in cells) {
            if (cell is EquipData) {
                EquipData equip = cell as EquipData;
                EquipData env =Singleton<GameMainManager>.instance.userData.GetEquipByTypeID(equip.TypeID);
                if (env == null) {
                    return false;
                }
            } else if (cell is PropsData) {
                PropsData props = cell as PropsData;
                PropsData pds = Singleton<GameMainManager>.instance.userData.GetItemByTypeID(props.TypeID);
                // Needing 5 and holding 3 returns false at once; later ingredients are not
                // checked.
                if (pds == null || pds.Count < props.Count) {
                    return false;
                }            
            }
        }
        return true;
    }
} 
