/*
 * Fills the equipment detail panel for one EquipData. The four primary stats present on the item
 * are split alternately between two text columns. Other nonzero base stats are listed with the
 * bonus from the slot's strengthening level. Random attributes are listed with placeholder lines
 * for those not yet revealed, and then every text is stripped of empty lines and the scroll view
 * is reset to the top.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Game.Data;

public class UIEquipmentEquipPanel : MonoBehaviour {

    public Text BaseAttrText;
    public Text BaseAttrStrengText;
    public Text AddAttrText1;
    public Text AddAttrText2;
    public Text HideAttrText;

    public GameObject JianDingBtn;
    public GameObject ChuanDaiBtn;
    public GameObject XieXiaBtn;

    public ScrollRect ScrollView;

    public void SetData(EquipData data)
    {
        var equip = GameMainManager.instance.config.GetEquipByID(data.TypeID);
        var baseAttr = equip.GetBaseAttributes();
        var incrAttr = equip.GetIncrAttributes();
        // The strengthening level is read from the user's equip position for this item's type, not
        // from the item itself.
        var strengLev = GameMainManager.instance.userData.GetEquipPos((int)data.Type).Lev;

        this.BaseAttrText.text = string.Empty;
        this.BaseAttrStrengText.text = string.Empty;
        this.AddAttrText1.text = string.Empty;
        this.AddAttrText2.text = string.Empty;
        this.HideAttrText.text = string.Empty;

        this.JianDingBtn.SetActive(false);
        // EquipPos 0 shows only the equip button, and any positive position shows only the unequip
        // button.
        this.ChuanDaiBtn.SetActive(data.EquipPos == 0);
        this.XieXiaBtn.SetActive(data.EquipPos > 0);

        var indexPropList = new List<PropTag>{
            PropTag.LiDao, PropTag.NeiJin, PropTag.GenGu, PropTag.ShenFa
        };

        var index = 0;
        foreach(var item in indexPropList)
        {
            var attrN = data.TotalAttr.GetAttribute(item, ValueType.Num);
            if(attrN.Value != 0)
            {
                // Only nonzero stats advance the index, so the first and third stats shown go to
                // column 1 and the second and fourth go to column 2. If only LiDao and GenGu are
                // present, they land in columns 1 and 2.
                var text = index % 2 != 0 ? this.AddAttrText2 : this.AddAttrText1;
                text.text += GetAttributeString(attrN) + "\n";
                index++;
            }
        }

        foreach(var item in baseAttr.AttributeValues)
        {
            if(item.Value != 0 && item.Type != PropTag.GenGu && item.Type != PropTag.LiDao && item.Type != PropTag.NeiJin && item.Type != PropTag.ShenFa)
            {
                this.BaseAttrText.text += GetAttributeString(item) + "\n";
                // The bonus is the per-level increment for the same stat and value type multiplied
                // by the strengthening level; an increment of 5 at level 3 shows +15.
                this.BaseAttrStrengText.text += string.Format("( 强化 <color='#14A309FF'>+{0}</color> )", incrAttr.GetAttribute(item.Type, item.ValueType).Value * strengLev) + "\n";
            }
        }
        
        var hideAttrList = data.RandomAttrValues;
        foreach(var item in hideAttrList)
        {
            this.HideAttrText.text += GetAttributeString(item.Attribute) + "\n";
        }
        // When there are fewer random attributes than MaxRandomAttr, the appraisal button appears
        // and one placeholder line is added for each missing slot; 1 of 3 gives two placeholders.
        if(hideAttrList.Count < data.MaxRandomAttr)
        {
            this.JianDingBtn.SetActive(true);
            for(int i = 0; i < data.MaxRandomAttr - hideAttrList.Count; i++)
            {
                this.HideAttrText.text += RichTextUtil.AddColor("未鉴定", "#64554b") + "\n";
            }
        }

        this.BaseAttrText.text = RichTextUtil.RemoveEmptyLine(this.BaseAttrText.text);
        this.BaseAttrStrengText.text = RichTextUtil.RemoveEmptyLine(this.BaseAttrStrengText.text);
        this.AddAttrText1.text = RichTextUtil.RemoveEmptyLine(this.AddAttrText1.text);
        this.AddAttrText2.text = RichTextUtil.RemoveEmptyLine(this.AddAttrText2.text);
        this.HideAttrText.text = RichTextUtil.RemoveEmptyLine(this.HideAttrText.text);

        // In Unity, a vertical normalized position of 1 is the top of the scroll view.
        this.ScrollView.verticalNormalizedPosition = 1f;
    }

    private string GetAttributeString(AttributeData attr)
    {
        string result = string.Format("{0} <color='#14A309FF'>+{1}</color>", attr.Name, attr.ValueString);
        return result;
    }
}
