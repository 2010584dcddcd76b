/*
 * Fills the base-info panel of the pet screen from one PetData, or clears it when given null.
 * SetData builds the name and layer lines and the attribute totals, which ShowAttribute lays out
 * in two columns. It also fills the five-layer skill icons, the qi hai item, fill bar and label,
 * and chooses which of the recovery and learn buttons to show. Ownership is read from InstanceID,
 * and item counts come from the user's bag.
 */
using UnityEngine;
using UnityEngine.UI;
using Game.Data;

/// <summary>
/// 内功介绍
/// </summary>
public class UIPetViewBasePanel : MonoBehaviour
{
    public Text NameLabel;
    /// <summary>
    /// Two text columns that ShowAttribute fills in turn, so the array needs at least two entries.
    /// </summary>
    public Text[] AttributeLabels;
    public Text DefaultDesc;
    public Text LayerNameLabel;
    /// <summary>
    /// Cell i shows the skill for rank i+1 at layer 5, greyed while that skill is not active.
    /// </summary>
    public ItemCell[] skills;
    public ItemCell qiHaiPropsCell;
    public Slider qiHaiSlider;
    public Text qiHaiLabel;
    public TipsCell qiHaiTipsCell;
    public Button RecoveryBtn;
    public Button LearnBtn;

    /// <summary>
    /// Null clears every widget and hides both buttons. With data, exactly one of RecoveryBtn or
    /// LearnBtn ends up visible.
    /// </summary>
    public void SetData(PetData data)
    {
        if (data != null)
        {
            // name
            this.NameLabel.text = string.Format("{0}：<color=#591e00>等级</color> {1} {2}",
                data.Name, data.Lv, data.Pos <= 0 ? string.Empty : "使用中");
            this.LayerNameLabel.text = "<内功特效>  " + GetLayerName(data.Rank, data.Layer);
            //attributes
            var defin = GameMainManager.instance.config.GetExerciseByID(data.TypeID);
            // Only attribute types present in the base list are shown; an increase for a type
            // missing from the base list is never looked up.
            var attributeBase = defin.GetBaseAttribute();
            var increase = defin.GetBaseAttributeIncrease();
            var attributeTotal = new AttributeList();
            foreach (var att in attributeBase.AttributeValues)
            {
                // Each total is the base value plus the per-level increase of the same type and
                // value type times the pet level, e.g. 100 + 5 × 3 at level 3.
                var p = att + increase.GetAttribute(att.Type, att.ValueType) * data.Lv;
                attributeTotal.AddValue(p);
            }
            this.ShowAttribute(attributeTotal);
            // desc
            this.DefaultDesc.text = data.defaultSkill != null ? data.defaultSkill.Desc : string.Empty;
            // skills
            for (int i = 0; i < this.skills.Length; i++)
            {
                var skill = this.skills[i];
                // Arguments are (rank, layer), matching the order used by the layer panel, so this
                // asks for the layer-5 skill of each rank.
                var skillData = data.GetSkillData(i + 1, 5);
                skill.SetData(skillData);
                skill.SetGray(!data.IsSkillActive(i + 1, 5));
                skill.showTips = true;
            }
            // qi hai
            var propData = new PropsData(data.AddQiHaiID);
            propData.Count = 1;
            this.qiHaiPropsCell.SetData(propData);
            this.qiHaiPropsCell.showTips = true;
            var item = GameMainManager.instance.userData.GetItemByTypeID(data.AddQiHaiID);
            if (item == null)
            {
                // When the bag holds none of the qi hai item, the cell's count text "1" is
                // coloured to show it is missing.
                this.qiHaiPropsCell.Text = RichTextUtil.AddColor("1", "#ff0000");
            }
            // Example: QiHai 555 of 1000 gives a fill of 0.555. The label shows "55/100" because
            // both values are divided by 10 with integer division, and the tips cell shows because
            // 0.555 is below 0.6.
            this.qiHaiSlider.value = data.QiHai / (float)data.QiHaiMax;
            this.qiHaiLabel.text = string.Format("{0}/{1}", data.QiHai / 10, data.QiHaiMax / 10);
            this.qiHaiTipsCell.gameObject.SetActive(this.qiHaiSlider.value < 0.6f);
            // Both buttons are hidden first so that only the branch below decides which one
            // appears.
            this.RecoveryBtn.gameObject.SetActive(false);
            this.LearnBtn.gameObject.SetActive(false);
            // An owned pet gets an enabled recovery button. An unowned pet gets the learn button
            // if its exercise item is in the bag, otherwise a disabled recovery button.
            if (data.InstanceID > 0)
            {
                this.RecoveryBtn.gameObject.SetActive(true);
                this.RecoveryBtn.interactable = true;
            }
            else
            {
                var exItem = GameMainManager.instance.userData.GetItemByTypeID(data.ExerciseItemID);
                if (exItem != null && exItem.Count > 0)
                {
                    this.LearnBtn.gameObject.SetActive(true);
                }
                else
                {
                    this.RecoveryBtn.gameObject.SetActive(true);
                    this.RecoveryBtn.interactable = false;
                }
            }
        }
        else
        {
            // reset
            this.NameLabel.text = string.Empty;
            this.LayerNameLabel.text = string.Empty;
            this.DefaultDesc.text = string.Empty;
            this.ShowAttribute(null);
            for (int i = 0; i < this.skills.Length; i++)
            {
                this.skills[i].SetData(null);
            }
            // prop
            this.qiHaiPropsCell.SetData(null);
            this.qiHaiSlider.value = 0;
            this.qiHaiLabel.text = string.Empty;
            this.qiHaiTipsCell.gameObject.SetActive(false);
            this.RecoveryBtn.gameObject.SetActive(false);
            this.LearnBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Column 0 starts with the header and column 1 with an empty line so the rows line up.
    /// Attributes then alternate left and right: A, B, C give left A, C and right B.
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

    /// <summary>
    /// Formats rank and layer, e.g. layer 3 gives "&lt;rank text&gt;：3重".
    /// </summary>
    private string GetLayerName(int rank, int layer)
    {
        string rankLabel = GameDef.PetRankToString(rank);
        string layerLabel = string.Format("{0}：{1}重", rankLabel, layer);
        return layerLabel;
    }
}
