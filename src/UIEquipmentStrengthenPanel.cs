/*
 * Shows the equipment in one slot of the default hero and the result, chance and cost of
 * strengthening it one more level. SetData looks up the item by slot and UpdateUI fills the panel.
 * The strengthen level comes from the hero's slot, not from the item. Costs and success rate come
 * from the config entry for the next level, and a missing entry leaves the cost cells empty.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

using Game.Data;
using Pb;

public class UIEquipmentStrengthenPanel : MonoBehaviour
{

    public Text PosText;
    public ItemCell Cell;
    public Text NameText;
    public Text TypeText;
    public Text AttributeNameText;
    public Text CurAttributeText;
    public Text NextAttributeText;
    public Text SuccessRateText;
    public ItemCell[] CostPropsCell;
    public Button StrengthenButton;

    EquipData Data;

    void Start()
    {
    }

    /// <summary>
    /// pos is a slot number. 0 is the default and shows an empty slot name when nothing is equipped
    /// there.
    /// </summary>
    public void SetData(int pos = 0)
    {
        var data = GameMainManager.instance.userData.defaultHero.GetEquipByPos(pos);
        Data = data;
        UpdateUI(data, pos);
    }

    private void UpdateUI(EquipData data, int pos)
    {
        if (data == null)
        {
            // With no item, the slot name comes from casting pos to EquipType, and every field is
            // blanked with the button disabled.
            PosText.text = pos == 0 ? string.Empty : GameDef.EquipTypeToString((EquipType)pos);
            AttributeNameText.text = string.Empty;
            CurAttributeText.text = string.Empty;
            NextAttributeText.text = string.Empty;
            SuccessRateText.text = string.Empty;
            Cell.SetData(data);
            NameText.text = string.Empty;
            TypeText.text = string.Empty;
            CostPropsCell[0].SetData(null);
            CostPropsCell[1].SetData(null);

            StrengthenButton.interactable = false;
        }
        else
        {
            PosText.text = GameDef.EquipTypeToString(data.Type);
            Cell.SetData(data);
            // The level shown as "+N" and used for the next-level lookup belongs to the slot the
            // item sits in.
            var pole = GameMainManager.instance.userData.GetEquipPos(data.EquipPos);
            NameText.text = string.Format("{0}  +{1}", data.Name, pole.Lev);
            TypeText.text = GameDef.EquipTypeToString(data.Type);
            AttributeNameText.text = string.Empty;
            CurAttributeText.text = string.Empty;
            NextAttributeText.text = string.Empty;
            SuccessRateText.text = string.Empty;


            var cfg = GameMainManager.instance.config.GetEquipLevRateByID(pole.Lev + 1);
            var equip = GameMainManager.instance.config.GetEquipByID(data.TypeID);
            // A null config means there is no data for the next level, so no attributes, rate or
            // costs are shown.
            if (cfg != null)
            {
                var attrs = equip.GetIncrAttributes();
                foreach(var attr in attrs.AttributeValues)
                {
                    // Attributes with a zero increment are skipped so only real gains are listed.
                    if(attr.Value != 0)
                    {
                        AttributeNameText.text += GameDef.PropTagToString(attr.Type) + "\n";
                        CurAttributeText.text += data.TotalAttr.GetAttribute(attr.Type, attr.ValueType).ValueString + "\n";
                        NextAttributeText.text += (data.TotalAttr.GetAttribute(attr.Type, attr.ValueType) + attr).ValueString
                            + RichTextUtil.AddColor("      +" + (attr.Value).ToString(), "#14A309FF") + "\n";
                    }
                    
                }

                // Rate is stored in hundredths of a percent: 7550 shows as 75.5%.
                SuccessRateText.text = ((float)cfg.Rate / 100f).ToString() + "%";
                CostPropsCell[0].SetData(new PropsData(100002) { Count = cfg.Silver });
                // Overwrites the cell text to compare the required amount with what the player
                // holds.
                CostPropsCell[0].Text = UITools.GetItemCountText(cfg.Silver, GameMainManager.instance.userData.Silver);

                CostPropsCell[1].SetData(new PropsData(cfg.ItemTypeID) { Count = cfg.ItemCount });
                var prop = GameMainManager.instance.userData.GetItemByTypeID(cfg.ItemTypeID);
                CostPropsCell[1].Text = UITools.GetItemCountText(cfg.ItemCount, prop.Count);

                StrengthenButton.interactable = true;
            }
            else
            {
                CostPropsCell[0].SetData(null);
                CostPropsCell[1].SetData(null);
            }

        }

    }
}
