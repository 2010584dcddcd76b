/*
 * One dialog group from config as a tree node: its branches are its children (linked by
 * DialogInfoData). A branch may carry a quest; a dialog with branches counts as Selected once one
 * branch's quest has been accepted. It stands in the global namespace, where GameMainManager and
 * DialogManager name it.
 */
using cfg;
using Game.Data;
using pellanix;

public class DialogData : BaseTree<DialogData>
{
    public int id;
    public string label;
    public string text;
    public string backGround;
    public int questID;
    public bool isOnce;

    public static DialogData Create(DialogGroupDefine define)
    {
        return new DialogData
        {
            id = define.ID,
            label = define.Label,
            text = define.Dialog,
            backGround = define.BackGround,
            questID = define.QuestID,
            isOnce = define.Once,
        };
    }

    public QuestData Quest
    {
        get { return questID > 0 ? Singleton<GameMainManager>.instance.gameInfo.QuestInfo.GetQuest(questID) : null; }
    }

    public BranchQuestState State
    {
        get
        {
            if (GetChildCount() == 0)
            {
                return BranchQuestState.Null;
            }
            for (int i = 0; i < GetChildCount(); i++)
            {
                QuestData quest = GetChild(i).Quest;
                if (quest != null && quest.State >= QuestState.Accepted)
                {
                    return BranchQuestState.Selected;
                }
            }
            return BranchQuestState.UnSelected;
        }
    }
}
