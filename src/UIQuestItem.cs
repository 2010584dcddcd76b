/*
 * Row in the quest list that shows a quest's name and state, plus a selected marker driven by a
 * UIQuestSelectData wrapper shared with the list owner.
 */
using UnityEngine;
using UnityEngine.UI;
using Game.Data;

public class UIQuestItem : BaseItemView
{
    public Text NameLabel;
    public Text StateLabel;
    public GameObject SelectedImg;
    public UIQuestSelectData Data;


    void Awake()
    {
        SelectedImg.SetActive(false);
    }

    public override void SetData(object data)
    {
        Data = data as UIQuestSelectData;
        QuestData qData = Data.Data;
        NameLabel.text = RichTextUtil.AddColor(qData.Name, "#591e00");
        // Acceptable quests show no state text; Deliverable quests are coloured green and other
        // states dark.
        StateLabel.text = RichTextUtil.AddColor(qData.State != QuestState.Acceptable ? GameDef.QuestStateToString(qData.State) : string.Empty, qData.State != QuestState.Deliverable ? "#372823" : "#14A309FF");
        UpdateUI();
    }

    public override void UpdateUI()
    {
        // The marker shows only when data is set and its Selected flag is on, so the owner can
        // change flags and then refresh rows.
        SelectedImg.SetActive(Data != null && Data.Selected);
    }
}

/// <summary>
/// Wrapper that carries one quest and whether its row is selected.
/// </summary>
public class UIQuestSelectData
{
    public bool Selected;
    public QuestData Data;
}
