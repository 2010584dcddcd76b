/*
 * Quest log window that groups accepted, deliverable and completed quests by type. Each toggle
 * shows one type's list, and the detail panel shows the selected quest's name, description and
 * rewards. Each type's list holds UIQuestSelectData wrappers whose Selected flags the rows read,
 * so changing the selection means updating the flags and refreshing the scroll view. Toggle index
 * i stands for QuestType value i + 1. The go-to button hands the quest in the detail panel to
 * QuestTools.OnQuestAction.
 */
using UnityEngine;
using pellanix.ui;
using pellanix;
using UnityEngine.UI;
using Game.Data;
using System.Collections.Generic;

public class UIQuestViewCtr : UIBaseViewCtr
{
    public BaseScrollView ScrollView;
    public Text NameLabel;
    public Text DescLabel;
    public GameObjectPool RewardPool;
    public GameObject DetailPanel;
    public Toggle[] Toggles;

    private QuestData curQuest;

    /// <summary>
    /// Rebuilt in UpdateUI. A type appears only if it has at least one quest, so every list here is
    /// non-empty.
    /// </summary>
    private Dictionary<QuestType, List<UIQuestSelectData>> questList = new Dictionary<QuestType, List<UIQuestSelectData>>();

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData() { id = UISettings.UIViewID.UIQuestView, type = UISettings.UIViewType.Fixed, showMode = UISettings.UIViewShowMode.HideOtherWindow };
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow(object[] data)
    {
        if (data.Length > 0)
        {
            // An optional first argument picks the quest, and with it the type tab, to show on
            // open.
            var quest = data[0] as QuestData;
            UpdateUI(quest);
        }
        else
        {
            UpdateUI(null);
        }
    }

    public void OnToggleValueChange(int index)
    {
        if (Toggles[index].isOn)
        {
            UpdateQuestList((QuestType)(index + 1));
        }
    }

    public void OnQuestSelectChange(UIQuestItem item)
    {
        // Only the tapped row's type list is touched; the other types keep their own selection.
        foreach (var data in questList[item.Data.Data.Type])
        {
            data.Selected = data.Data.ID == item.Data.Data.ID;
        }
        ScrollView.UpdateActiveItems();
        UpdateQuestDetail(item.Data.Data);
    }

    public void OnClickGoToBtn()
    {

        QuestData data = curQuest;
        QuestTools.OnQuestAction(data);
    }

    private void UpdateUI(QuestData defultData)
    {
        var datas = GameMainManager.Instance.gameInfo.QuestInfo.QuestValues;
        var myData = GameMainManager.Instance.userData;
        questList.Clear();

        foreach (QuestData data in datas)
        {
            if (data.State == QuestState.Accepted || data.State == QuestState.Deliverable || data.State == QuestState.Complate)
            {
                if (!questList.ContainsKey(data.Type))
                {
                    questList.Add(data.Type, new List<UIQuestSelectData>());
                }
                var list = questList[data.Type];
                UIQuestSelectData selData = new UIQuestSelectData();
                selData.Selected = false;
                selData.Data = data;
                list.Add(selData);
            }
        }
        // Each type starts with its first quest selected.
        foreach (var list in questList.Values)
        {
            if (list.Count > 0)
            {
                list[0].Selected = true;
            }
        }
        if (defultData != null)
        {
            // This lookup needs the passed quest's type to have a list, which holds when that
            // quest is in one of the three states collected above. The passed quest's row then
            // replaces the default selection.
            var list = questList[defultData.Type];
            foreach (var data in list)
            {
                data.Selected = data.Data.ID == defultData.ID;
            }

            // Reverse of the mapping in OnToggleValueChange: QuestType value v goes to toggle v -
            // 1.
            Toggles[(int)defultData.Type - 1].isOn = true;
            UpdateQuestList(defultData.Type);
        }
        else
        {
            Toggles[0].isOn = true;
            UpdateQuestList(QuestType.Main);
        }
    }

    private void UpdateQuestList(QuestType type)
    {
        if (questList.ContainsKey(type))
        {
            var list = questList[type];
            ScrollView.SetData(list);
            // The first selected entry fills the detail panel.
            foreach (var data in list)
            {
                if (data.Selected)
                {
                    UpdateQuestDetail(data.Data);
                    break;
                }
            }
        }
        else
        {
            // A type with no quests clears the list and hides the detail panel.
            ScrollView.SetData(null);
            UpdateQuestDetail(null);
        }
    }

    private void UpdateQuestDetail(QuestData quest)
    {
        curQuest = quest;
        if (quest == null)
        {
            NameLabel.text = string.Empty;
            DescLabel.text = string.Empty;
            RewardPool.resetAllTarget();
            DetailPanel.SetActive(false);
        }
        else
        {
            NameLabel.text = quest.Name;
            // The generated target text comes first, then a blank line, then the quest's own
            // description.
            DescLabel.text = string.Format("{0}\n\n{1}", quest.GetQuestDesc(), quest.Desc);
            // Reward cells go back to the pool before refilling, so earlier rewards don't remain.
            RewardPool.resetAllTarget();

            foreach (IItemCellData reward in quest.Rewards)
            {
                var cell = RewardPool.getIdleTarget<ItemCell>();
                cell.SetData(reward);
            }
            DetailPanel.SetActive(true);
        }
    }
}
