/*
 * Computes one zone's exploration progress. Each item takes its state from its linked quest. The
 * zone adds up the explore values of items at Received or above and compares the sum with the
 * total of all items. Each reward becomes Receivable once that sum reaches its threshold. The >=
 * checks depend on the order in which ExploreState and QuestState are declared.
 */
using System.Collections.Generic;
using pellanix;

namespace Game.Data
{
    public class ZonesExploreData
    {
        public string Name { get; set; }

        public int ZonesMapID { get; set; }

        public ExploreState State { get; set; }

        // The open states the explore view tests State against: None is a zone not yet visible.
        public static class OpenState { public const ExploreState None = ExploreState.UnVisable; }

        public int ExploreValue { get; set; } //探索度

        public int MaxExploreValue { get; set; }

        public List<ExploreRewardData> RewardList = new List<ExploreRewardData>();

        public List<ExploreItemData> ItemList = new List<ExploreItemData>();

        public void UpdateState()
        {
            // The state and both sums are reset on every call, so they always reflect only the
            // current items.
            State = ExploreState.UnVisable;
            ExploreValue = 0;
            MaxExploreValue = 0;
            foreach (var data in ItemList)
            {
                data.UpdateState();
                if (data.State >= ExploreState.Visable)
                {
                    State = ExploreState.Visable;
                }

                if (data.State >= ExploreState.Received)
                {
                    ExploreValue += data.ExploreValue;
                }

                MaxExploreValue += data.ExploreValue;
            }

            // For example, items worth 10, 20 and 30 with the first two Received give 30 out of
            // 60. Once all three are counted, the zone is Complate. With no items, 0 >= 0 also
            // marks the zone Complate.
            if (ExploreValue >= MaxExploreValue)
            {
                State = ExploreState.Complate;
            }

            // Rewards are updated after the sum is final, using this call's ExploreValue.
            foreach (var data in RewardList)
            {
                data.UpdateState(ExploreValue);
            }
        }


        public class ExploreRewardData
        {
            public ExploreRewardData()
            {
            }


            public int ID { get; set; }
            public int ZonesMapID { get; set; }

            public int ExploreValue { get; set; } //探索度

            public int RewardID { get; set; }

            public RewardState State { get; set; }

            public void UpdateState(int curExplore)
            {
                // Received is final. Otherwise a reward is only ever promoted, never moved back to
                // UnReceivable.
                if (State == RewardState.Received)
                {
                    return;
                }

                if (curExplore >= ExploreValue)
                {
                    State = RewardState.Receivable;
                }
            }
        }

        public class ExploreItemData
        {
            public ExploreItemData()
            {
            }


            public int ID { get; set; }

            public int ZonesMapID { get; set; }

            public string StoryName { get; set; }

            public int ExploreValue { get; set; } //探索度

            public string Desc { get; set; }

            public int QuestID { get; set; }

            public int RewardID { get; set; }

            public ExploreState State { get; set; }

            public void UpdateState()
            {
                // Received is final. Otherwise the state follows the quest: a missing or UnVisable
                // quest gives UnVisable, any quest state up to Deliverable gives Visable, and any
                // later state gives Complate. This method never assigns Received.
                if (State == ExploreState.Received)
                {
                    return;
                }

                QuestData quest = Singleton<GameMainManager>.instance.gameInfo.QuestInfo.GetQuest(QuestID);
                if (quest == null || quest.State == QuestState.UnVisable)
                {
                    State = ExploreState.UnVisable;
                }
                else if (quest.State <= QuestState.Deliverable)
                {
                    State = ExploreState.Visable;
                }
                else
                {
                    State = ExploreState.Complate;
                }
            }
        }
    }
}
