/*
 * Level-up panel for the selected pet. It shows the name line and the attribute totals at the
 * current level in two columns, the hero-level requirement, and the silver and cultivation costs.
 * The button is enabled only for an owned pet; null clears everything.
 */
using UnityEngine;
using Game.Data;
using UnityEngine.UI;

/// <summary>
/// 宠物升级界面
/// </summary>
public class UIPetViewLvUpPanel : MonoBehaviour
{
    public Text NameLabel;
    public Text[] AttributeLabels;
    public Text LvUpLimitLabel;
    public Text YinLiangLabel;
    public Text XiuWeiLabel;
    public Button LvUpBtn;

    public void SetData(PetData data)
    {
        if (data != null)
        {
            // The pet level may not pass the hero's. Example: pet level 10 with hero level 10
            // shows "主角等级达到11级" (hero level must reach 11); a hero level above the pet's shows no
            // condition.
            var hero = GameMainManager.instance.userData.defaultHero;
            this.NameLabel.text = string.Format("{0}：<color=#591e00>等级</color> {1} {2}",
                data.Name, data.Lv, data.Pos <= 0 ? string.Empty : "使用中");
            //attributes
            var defin = GameMainManager.instance.config.GetExerciseByID(data.TypeID);
            var attributeBase = defin.GetBaseAttribute();
            var increase = defin.GetBaseAttributeIncrease();
            var attributeTotal = new AttributeList();
            foreach (var att in attributeBase.AttributeValues)
            {
                // Base value plus the per-level increase times the pet level, only for types in
                // the base list.
                var p = att + increase.GetAttribute(att.Type, att.ValueType) * data.Lv;
                attributeTotal.AddValue(p);
            }
            this.ShowAttribute(attributeTotal);
            // limit
            this.LvUpLimitLabel.text = "<升级条件>" + (data.Lv >= hero.Lev ? 
                RichTextUtil.AddColor(string.Format("主角等级达到{0}级", data.Lv + 1), "#ff0000") : string.Empty);
            // cost
            this.YinLiangLabel.text = data.LvUpCostSilver.ToString();
            // Costs are shown as plain numbers, without comparing them to what the player holds.
            this.XiuWeiLabel.text = data.LvUpCostXiuWei.ToString();
            // breaking button state
            this.LvUpBtn.interactable = data.InstanceID > 0;
        }
        else
        {
            // reset
            this.NameLabel.text = string.Empty;
            this.ShowAttribute(null);
            this.LvUpLimitLabel.text = string.Empty;
            this.YinLiangLabel.text = string.Empty;
            this.XiuWeiLabel.text = string.Empty;
            this.LvUpBtn.interactable = false;
        }
    }

    /// <summary>
    /// Header in column 0, an empty first line in column 1, then attributes alternate left and
    /// right, so four attributes give two rows.
    /// </summary>
    private void ShowAttribute(AttributeList attriList)
    {
        if (attriList == null)
        {
            this.AttributeLabels[0].text = string.Empty;
            this.AttributeLabels[1].text = string.Empty;
        }
        else
        {
            this.AttributeLabels[0].text = RichTextUtil.AddColor("<属性加成>", "#372823") + "\n";
            this.AttributeLabels[1].text = "\n";
            var atts = attriList.AttributeValues;
            int count = 0;
            foreach (var att in atts)
            {
                var nameLabel = this.AttributeLabels[count % 2];
                nameLabel.text += att.Name + "：" + RichTextUtil.AddColor(att.Value.ToString(), "#591e00") + "\n";
                count++;
            }
        }
    }
}
