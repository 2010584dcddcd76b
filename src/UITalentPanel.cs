/*
 * Fills the detail panel for one talent point. It lists the current attribute bonuses, the next
 * level's bonuses from config, and the parent unlock condition. It also shows the level-up costs
 * from an item pool and sets the buttons by state. A final max-level check overrides the button
 * setup.
 */
using UnityEngine;
using UnityEngine.UI;
using Game.Data;

public class UITalentPanel : MonoBehaviour
{
    public Text nameText;
    public Text curAttriText;
    public Text nextAttrText;
    public Text conditionText;
    public GameObjectPool itemPool;
    public Button activeBtn;
    public Button lvUpBtn;

    public void SetData(Game.Data.TalentPoint data)
    {
        // 名称
        nameText.text = data.Name;

        // 加点效果
        curAttriText.text = string.Empty;
        foreach (var attr in data.AttributeAdditions.AttributeValues)
        {
            curAttriText.text += attr.ToString() + "\n";
        }

        // 下一级
        nextAttrText.text = string.Empty;
        // A null result means no next level exists, which leaves the next-level text empty.
        var nextLvDefine = GameMainManager.instance.config.GetTalentPointByPointIdAndLv(data.ID, data.Lv + 1);
        if (nextLvDefine != null)
        {
            var nextAttr = nextLvDefine.GetAttribute();
            foreach (var attr in nextAttr.AttributeValues)
            {
                nextAttrText.text += attr.ToString() + "\n";
            }
        }
        else
        {
            nextAttrText.text = string.Empty;
        }

        // 分支
        conditionText.text = data.Parent != null && data.ParentLvLimit != 0 ? string.Format("点亮条件  <color=#67c4ff>{0}达到{1}级</color>", data.Parent.Name, data.ParentLvLimit) : string.Empty;

        // 材料
        itemPool.resetAllTarget();
        var cell = itemPool.getIdleTarget<ItemCell>();
        // The first cell is always the fixed item type, with LvUpSilver as its count.
        var itemInfo = new Game.Data.PropsData(100002, 0);
        itemInfo.Count = data.LvUpSilver;
        cell.SetData(itemInfo);

        // A second cost cell appears only when LvUpItem is positive.
        if (data.LvUpItem > 0)
        {
            var c = itemPool.getIdleTarget<ItemCell>();
            itemInfo = new Game.Data.PropsData(data.LvUpItem, 0);
            itemInfo.Count = data.LvUpItemCount;
            c.SetData(itemInfo);
        }

        // 按钮
        switch (data.State)
        {
            case TalentState.UnActive:
                activeBtn.gameObject.SetActive(true);
                lvUpBtn.gameObject.SetActive(false);
                activeBtn.interactable = false;
                break;
            case TalentState.Activable:
                activeBtn.gameObject.SetActive(true);
                lvUpBtn.gameObject.SetActive(false);
                activeBtn.interactable = true;
                break;
            case TalentState.Actived:
                activeBtn.gameObject.SetActive(false);
                lvUpBtn.gameObject.SetActive(true);
                // Level-up stays disabled while the parent's level is below ParentLvLimit.
                lvUpBtn.interactable = data.Parent != null && data.Parent.Lv < data.ParentLvLimit ? false : true;
                break;
        }

        // At or above MaxLv both buttons are hidden, whatever the switch above chose.
        if (data.Lv >= data.MaxLv)
        {
            activeBtn.gameObject.SetActive(false);
            lvUpBtn.gameObject.SetActive(false);
        }
    }
}
