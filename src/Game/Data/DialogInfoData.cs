/*
 * Creates one DialogData per DialogGroupDefine, keyed by ID. It then links each branch child to
 * its parent dialog in a second pass. GetUnSelectedDialog looks through completed quests for a
 * hand-in or target dialog that has branches none of which has been chosen yet. The class also
 * records which NPC and dialog-group pairs have already been seen.
 */
using System.Collections.Generic;
using cfg;
using pellanix;

namespace Game.Data
{
    /// <summary>
    /// 初始化所有DialogData
    /// </summary>
    public class DialogInfoData
    {
        private Dictionary<int, DialogData> dic;

        public DialogInfoData()
        {
            dic = new Dictionary<int, DialogData>();

            List<DialogGroupDefine> dialogGroups = Singleton<GameMainManager>.instance.config.DialogGroup;

            foreach (DialogGroupDefine dialogGroup in dialogGroups)
            {
                DialogData dialogData = DialogData.Create(dialogGroup);
                // Dictionary.Add throws if two dialog groups share an ID.
                dic.Add(dialogData.id, dialogData);
            }

            // Linking runs as a separate pass because a branch may name a group that appears later
            // in the config list. An ID in BranchList with no matching group throws
            // KeyNotFoundException.
            foreach (DialogGroupDefine dialogGroup in dialogGroups)
            {
                if (dialogGroup.BranchList.Count > 0)
                {
                    DialogData parentDialog = dic[dialogGroup.ID];
                    for (int i = 0; i < dialogGroup.BranchList.Count; ++i)
                    {
                        int childID = dialogGroup.BranchList[i];
                        DialogData childDialog = dic[childID];
                        childDialog.Parent = parentDialog;
                    }
                }
            }
        }

        /// <summary>
        /// 返回未选择的对话
        /// </summary>
        public DialogData GetUnSelectedDialog()
        {
            ICollection<QuestData> questValues = Singleton<GameMainManager>.instance.gameInfo.QuestInfo.QuestValues;
            foreach (QuestData questData in questValues)
            {
                //完成才可
                if (questData.State == QuestState.Complate)
                {
                    // For each completed quest, the hand-in dialog is checked before the target
                    // dialog. The first match in QuestValues enumeration order is returned.
                    if (questData.DeliveredDialogID > 0)
                    {
                        DialogData dialogData =
                            Singleton<GameMainManager>.instance.gameInfo.DialogInfo.GetDialog(questData.DeliveredDialogID);

                        if (dialogData.GetChildCount() > 0 && dialogData.State == BranchQuestState.UnSelected)
                        {
                            return dialogData;
                        }
                    }

                    if (questData.TargetType == QuestTargetType.Dialog
                        || questData.TargetType == QuestTargetType.Battle
                    )
                    {
                        // For Dialog and Battle targets, the dialog ID is the second target
                        // parameter, so such quests need at least two goal values.
                        int dialogID = questData.QuestTargetPar[1];
                        DialogData dialogData = Singleton<GameMainManager>.instance.gameInfo.DialogInfo.GetDialog(dialogID);

                        if (dialogData.GetChildCount() > 0 && dialogData.State == BranchQuestState.UnSelected)
                        {
                            return dialogData;
                        }
                    }
                }
            }

            return null;
        }

        public DialogData GetDialog(int id)
        {
            DialogData dialogData;
            dic.TryGetValue(id, out dialogData);
            return dialogData;
        }


        #region 对话历史信息

        //对话编号记录
        private Dictionary<string, int> DialogHistory = new Dictionary<string, int>();

        public void AddDialogHistory(int npcID, int dialogGroupID)
        {
            // The key joins both IDs with an underscore; for example, NPC 12 and group 305 give
            // "12_305". The stored value is always 0, and only whether the key exists is ever
            // read.
            string key = string.Format("{0}_{1}", npcID, dialogGroupID);
            if (!DialogHistory.ContainsKey(key))
            {
                DialogHistory.Add(key, 0);
            }
        }

        public bool GetDialogHistory(int npcID, int dialogGroupID)
        {
            string key = string.Format("{0}_{1}", npcID, dialogGroupID);
            return DialogHistory.ContainsKey(key);
        }

        #endregion
    }
}
