/*
 * Fills the equipment tip: icon, name, five base info lines and star level. It then builds four
 * attribute blocks from the item's totals, its config base attributes and its random attributes.
 * The four primary stats are split over two columns, other non-zero base attributes go to a third,
 * and random attributes plus grey placeholders for unrevealed slots fill the last.
 */
using cfg;
using System.Collections.Generic;
using Game.Data;
using pellanix;
using UnityEngine;
using UnityEngine.UI;

public class UIItemTipsEquipPanel : MonoBehaviour
{
    public ItemCell icon;
    public Text nameText;
    public Text[] baseInfoText;
    public UIStarCtr starCtr;
    public Text baseAttrText;
    public Text addAttrText1;
    public Text addAttrText2;
    public Text hideAttrText;

    void Start()
    {

    }

    public void SetData(EquipData data)
    {
        icon.SetData(data);

        nameText.text = data.Name;

        // baseInfoText needs at least five entries, indexed 0 to 4.
        baseInfoText[0].text = "类型：" + GameDef.EquipTypeToString(data.Type);
        baseInfoText[1].text = "穿戴等级：" + data.NeedLev.ToString();
        // Durability is shown divided by ten, so Dura 95 displays as 9.
        baseInfoText[2].text = "耐久：" + Mathf.FloorToInt(data.Dura / 10).ToString();
        baseInfoText[3].text = "性别要求：" + GameDef.SexTypeToString(data.NeedSex);
        baseInfoText[4].text = "门派要求：无";

        starCtr.SetData(data.StageLev, data.MaxStageLev);

        SetAttributeData(data);
    }

    private void SetAttributeData(EquipData data)
    {
        EquipDefine equipDefine = Singleton<GameMainManager>.instance.config.GetEquipByID(data.TypeID);
        AttributeList baseAttribute = equipDefine.GetBaseAttributes();
        AttributeList incrAttribute = equipDefine.GetIncrAttributes();
        int userLev = Singleton<GameMainManager>.instance.userData.GetEquipPos((int)data.Type).Lev;

        // All four texts are cleared first because the loops below only append.
        baseAttrText.text = string.Empty;
        addAttrText1.text = string.Empty;
        addAttrText2.text = string.Empty;
        hideAttrText.text = string.Empty;

        // 武器基础属性 和 装备额外属性
        {
            var incrAttributeTypes = new List<PropTag> { PropTag.LiDao, PropTag.NeiJin, PropTag.GenGu, PropTag.ShenFa };
            int incrAttributeCount = 0;
            foreach (var incrAttributeType in incrAttributeTypes)
            {
                AttributeData attrData = data.TotalAttr.GetAttribute(incrAttributeType);
                if (attrData.Value != 0)
                {
                    // Non-zero primary stats alternate columns. Example: LiDao 0, NeiJin 5, GenGu
                    // 3, ShenFa 7 puts NeiJin and ShenFa in addAttrText1 and GenGu in
                    // addAttrText2.
                    Text incrAttributeText = incrAttributeCount % 2 != 0 ? addAttrText2 : addAttrText1;
                    incrAttributeText.text += GetAttributeString(attrData) + "\n";
                    incrAttributeCount++;
                }
            }

            foreach (var attr in baseAttribute.AttributeValues)
            {
                // The four primary stats are skipped here since they already come from TotalAttr
                // above.
                if (attr.Value != 0 && 
                    attr.Type != PropTag.GenGu && 
                    attr.Type != PropTag.LiDao && 
                    attr.Type != PropTag.NeiJin && 
                    attr.Type != PropTag.ShenFa)
                {
                    baseAttrText.text += GetAttributeString(attr) + "\n";
                }
            }
        }

        // 武器隐藏属性  装备重铸属性
        {
            var hideAttrDatas = data.RandomAttrValues;
            foreach (var hideAttr in hideAttrDatas)
            {
                hideAttrText.text += GetAttributeString(hideAttr.Attribute) + "\n";
            }

            // Each missing random slot adds one grey placeholder line, so 1 revealed of
            // MaxRandomAttr 3 adds two.
            if (hideAttrDatas.Count < data.MaxRandomAttr)
            {
                for (int i = 0; i < data.MaxRandomAttr - hideAttrDatas.Count; i++)
                {
                    hideAttrText.text += RichTextUtil.AddColor("未鉴定", "#9a9a9a") + "\n";
                }
            }

            // Each appended line ends with a newline, so every block goes through RemoveEmptyLine
            // once all lines are in.
            baseAttrText.text = RichTextUtil.RemoveEmptyLine(baseAttrText.text);
            addAttrText1.text = RichTextUtil.RemoveEmptyLine(addAttrText1.text);
            addAttrText2.text = RichTextUtil.RemoveEmptyLine(addAttrText2.text);
            hideAttrText.text = RichTextUtil.RemoveEmptyLine(hideAttrText.text);
        }
    }

    private string GetAttributeString(AttributeData attr)
    {
        // The name is followed by the value in green after a plus sign.
        string text = string.Format("{0} <color='#14A309FF'>+{1}</color>", attr.Name, attr.ValueString);
        return text;
    }
}
