/*
 * Builds one quest from its config row and moves it through its states. The constructor reads the
 * QuestDefine, parses the target goals, and looks up the reward list and the accept and visibility
 * conditions in DataConfig. UpdateState handles two cases. An unaccepted quest becomes Acceptable
 * once its parent is gone or complete and its accept condition passes. An Accepted quest becomes
 * Deliverable once every progress counter meets its goal. OnAcceptable and OnDeliverable pass
 * control to GameModel. ShowDeliverDialog plays the hand-in dialog or story and only then calls
 * DeliverQuest.
 */
using System;
using System.Collections.Generic;
using cfg;
using Pb;
using pellanix;
using UnityEngine;

namespace Game.Data
{
    public class QuestData
    {
        public QuestData()
        {
        }

        public QuestData(QuestDefine questDefine)
        {
            DataConfig config = Singleton<GameMainManager>.instance.config;
            ID = questDefine.ID;
            Desc = questDefine.Desc;
            Type = (QuestType) questDefine.QuestType;
            IsBranch = questDefine.IsBranch;
            TargetType = (QuestTargetType) questDefine.TargetType;
            ParentQuestID = questDefine.ParentQuest;
            // Only the first group parsed from TargetPar is kept. An empty TargetPar gives an
            // empty goal list, and IsDeliverable then returns true as soon as the quest is
            // Accepted.
            QuestTargetPar = string.IsNullOrEmpty(questDefine.TargetPar)
                ? new List<int>()
                : ConfigTools.AnalyzeComplexData(questDefine.TargetPar)[0];
            // Progress counters start as four zeros. IsDeliverable reads them by the same index as
            // QuestTargetPar.
            CurQuestTargetPar = new List<int> {0, 0, 0, 0};
            RewardID = questDefine.Reward;
            // A reward ID of 0 means no reward: it gives an empty list and skips the config
            // lookup.
            Rewards = questDefine.Reward == 0
                ? new List<IItemCellData>()
                : config.GetRewardByID(questDefine.Reward, null).GetRewards();
            Name = questDefine.Name;
            AcceptCond = config.GetConditionByID(questDefine.AcceptCond);
            VisableCond = config.GetConditionByID(questDefine.VisableCond);
            DeliveredDialogID = questDefine.DeliveredDialog;
            DeliveredStoryID = questDefine.DeliveredStory;
        }

        #region 配置表信息

        public int ID;

        public string Name;

        public QuestType Type;

        private QuestState state;
        public QuestTargetType TargetType;

        public List<int> QuestTargetPar;
        public List<int> CurQuestTargetPar;

        public bool IsBranch;

        public string Desc;

        public int ParentQuestID;

        public ConditionDefine VisableCond;

        public ConditionDefine AcceptCond;

        public int DeliveredDialogID;
        public int DeliveredStoryID;

        public int RewardID;
        public List<IItemCellData> Rewards;

        #endregion

        public QuestState State
        {
            get { return state; }
            set
            {
                state = value;
            }
        }

        public void UpdateState(UserData user, GameInfo info, DataConfig cfg)
        {
            // Deliverable and Complate are never changed here. Leaving them is up to DeliverQuest
            // and other callers of the State setter.
            if (State == QuestState.Complate || State == QuestState.Deliverable)
            {
                return;
            }

            if (State == QuestState.Accepted)
            {
                if (IsDeliverable())
                {
                    State = QuestState.Deliverable;
                }
            }
            else
            {
                // A parent that cannot be found counts the same as a completed one. A quest with
                // no parent therefore depends only on its accept condition.
                QuestData parent = info.QuestInfo.GetQuest(ParentQuestID);
                if (parent == null || parent.State == QuestState.Complate)
                {
                    // A null AcceptCond means the quest has no condition to meet.
                    if (AcceptCond == null || AcceptCond.GetIsPass(user, info, cfg))
                    {
                        State = QuestState.Acceptable;
                    }
                }
            }
        }

// 自动接收
        public void OnAcceptable()
        {
            Singleton<GameMainManager>.instance.GameModel.AcceptQuest(ID);
        }

        public void OnDeliverable()
        {
            // Battle-target quests get no automatic hand-in here. ShowDeliverDialog can still be
            // called for them directly.
            if (TargetType != QuestTargetType.Battle)
            {
                ShowDeliverDialog();
            }
        }


        public void ShowDeliverDialog(Action onComplate = null)
        {
            // A dialog takes precedence over a story. In both cases DeliverQuest and the callback
            // run only when the dialog or story reports completion. If neither ID is set, the
            // quest is delivered at once.
            if (DeliveredDialogID != 0)
            {
                DialogData dialogData = Singleton<GameMainManager>.instance.gameInfo.DialogInfo.GetDialog(DeliveredDialogID);
                Singleton<GameMainManager>.instance.dialogManager.ShowDialog(dialogData, () =>
                {
                    Singleton<GameMainManager>.instance.GameModel.DeliverQuest(ID);
                    if (onComplate != null)
                    {
                        onComplate();
                    }
                });
            }
            else if (DeliveredStoryID != 0)
            {
                Singleton<GameMainManager>.instance.storyManager.StartStory(DeliveredStoryID, () =>
                {
                    Singleton<GameMainManager>.instance.GameModel.DeliverQuest(ID);
                    if (onComplate != null)
                    {
                        onComplate();
                    }
                });
            }
            else
            {
                Singleton<GameMainManager>.instance.GameModel.DeliverQuest(ID);
                if (onComplate != null)
                {
                    onComplate();
                }
            }
        }


        public string GetQuestDesc()
        {
            return QuestTools.GetQuestDesc(this);
        }

        public string GetTargetDesc()
        {
            return QuestTools.GetTargetDesc(this);
        }

        private bool IsDeliverable()
        {
            if (State == QuestState.Accepted)
            {
                // Each goal is compared with the counter at the same index. For example, goals [2,
                // 5] with progress [2, 4, 0, 0] fail at index 1, while progress [2, 5, 0, 0] makes
                // the quest deliverable.
                for (int i = 0; i < QuestTargetPar.Count; ++i)
                {
                    if (CurQuestTargetPar[i] < QuestTargetPar[i])
                    {
                        return false;
                    }
                }

                return true;
            }
            return false;
        }
    }
}
