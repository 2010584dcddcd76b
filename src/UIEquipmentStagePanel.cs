/*
 * Shows what the next stage-up would give an equipment item and what it costs, or a tip explaining
 * why it cannot advance. Items with MaxStageLev 0 or already at their cap stop early with a
 * message. Otherwise every field is cleared first, and then filled only when the item's stage
 * config has an entry for the next stage.
 */
using Game.Data;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIEquipmentStagePanel : MonoBehaviour
{

    public GameObject ActivePanel;
    public GameObject UnActivePanel;
    public Text TipsText;

    public Text CurStageText;
    public Text NextStageText;
    public Text AttrNameText;
    public Text CurAttrText;
    public Text NextAttrText;
    public ItemCell[] CostProps;
    public Button StageBtn;

    public void SetData(EquipData data)
    {
        if (data.MaxStageLev == 0)
        {
            ActivePanel.SetActive(false);
            UnActivePanel.SetActive(true);
            TipsText.text = "此装备不能进阶";
            return;
        }
        if (data.StageLev >= data.MaxStageLev)
        {
            ActivePanel.SetActive(false);
            UnActivePanel.SetActive(true);
            TipsText.text = "进阶已达上限";
            return;
        }
        ActivePanel.SetActive(true);
        UnActivePanel.SetActive(false);

        // Clears the fields and disables the button before filling, so a missing config entry
        // leaves an empty, inert panel and not stale values.
        CurStageText.text = string.Empty;
        NextStageText.text = string.Empty;
        AttrNameText.text = string.Empty;
        CurAttrText.text = string.Empty;
        NextAttrText.text = string.Empty;
        CostProps[0].SetData(null);
        CostProps[1].SetData(null);
        StageBtn.interactable = false;

        var equipCfg = GameMainManager.instance.config.GetEquipByID(data.TypeID);
        var stage = equipCfg.GetStageAttributesList();
        var maxStage = stage.Count;
        // The list is 0-based and holds the bonus for reaching each stage. For StageLev 2, entry 2
        // holds the bonus for reaching stage 3, and the cost is looked up by ID 3.
        if(data.StageLev < maxStage)
        {
            var stageCfg = GameMainManager.instance.config.GetEquipStageCostByID(data.StageLev + 1);
            CurStageText.text = data.StageLev.ToString() + "星";
            NextStageText.text = (data.StageLev + 1).ToString() + "星";
            foreach(var attr in stage[data.StageLev].AttributeValues)
            {
                // Each line pairs the item's current total for that attribute type with the stage
                // bonus.
                SetAttr(data.TotalAttr.GetAttribute(attr.Type, attr.ValueType), attr);
            }

            // SetAttr leaves a trailing newline after each line; these calls clean the accumulated
            // text.
            AttrNameText.text = RichTextUtil.RemoveEmptyLine(AttrNameText.text);
            CurAttrText.text = RichTextUtil.RemoveEmptyLine(CurAttrText.text);
            NextAttrText.text = RichTextUtil.RemoveEmptyLine(NextAttrText.text);
            CostProps[0].SetData(new PropsData(100002) { Count = stageCfg.Silver });
            CostProps[1].SetData(new PropsData(stageCfg.ItemTypeID) { Count = stageCfg.ItemCount });
            StageBtn.interactable = true;
        }
        
    }

    /// <summary>
    /// Appends one line to each of three columns: name, current value, and the sum with the bonus
    /// shown in green.
    /// </summary>
    private void SetAttr(AttributeData attr,AttributeData add)
    {
        AttrNameText.text += attr.Name + "\n";
        CurAttrText.text +=  attr.ValueString + "\n";
        NextAttrText.text += (attr + add).ValueString + RichTextUtil.AddColor("  +" + add.ValueString, "#14A309FF") + "\n";
    }
}
