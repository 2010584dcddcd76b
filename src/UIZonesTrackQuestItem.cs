/*
 * List entry for one quest: the name followed by the quest type, bold and in parentheses, and
 * below it the quest description.
 */
using Game;
using Game.Data;
using UnityEngine;
using UnityEngine.UI;
using pellanix.ui;
using pellanix;
using System;
using UnityEngine.Events;

/// <summary>
/// 任务列表item
/// </summary>
public class UIZonesTrackQuestItem : BaseItemView
{
    public Text NameLabel;
    public Text DescLabel;

    public QuestData Data;

    public override void SetData(object data)
    {
        Data = data as QuestData;
        // {2} supplies the color of the quest type text.
        NameLabel.text = string.Format("{0}<b> <color={2}>（{1}）</color></b>", Data.Name, GameDef.QuestTypeToString(Data.Type), "#ff0000");
        DescLabel.text = Data.GetQuestDesc();
    }
}
