/*
 * Tracks one NPC's affection: its level, its points, its liked items, one reward per level
 * starting at level 2, and up to seven events read from the numbered config fields. UpdateData
 * promotes rewards and events to Receivable once the level, and for events also the points, reach
 * their thresholds. HasUnExecuteEvent reports whether any event is waiting. GetRewardInfo finds a
 * reward by its level, and GetEventInfo finds an event by its position in the list.
 */
using System;
using System.Collections.Generic;
using cfg;
using pellanix;
using UnityEngine;

namespace Game.Data
{
    public class NpcFavorData
    {
        public int FavorId;

        //好感等级
        public int FavorLv;

        //好感度
        public int FavorExp;

        public List<PropsData> LikeProps = new List<PropsData>();

        public List<FavorReward> FavorRewards = new List<FavorReward>();

        public List<FavorEvent> FavorEvents = new List<FavorEvent>();

        public NpcFavorData(FriendDefine friendDefine)
        {
            FavorId = friendDefine.ID;
            // A new NPC starts at level 1, and FavorExp keeps its default of 0.
            FavorLv = 1;
            List<PropsData> rewardProps = friendDefine.GetFavorRewards();
            for (int i = 0; i < rewardProps.Count; i++)
            {
                var item = rewardProps[i];
                // The reward at index i belongs to level i + 2, so the first reward is for level
                // 2. A null item is marked Received up front, so it never becomes Receivable.
                FavorReward favorReward =
                    new FavorReward(i + 2, item, item == null ? RewardState.Received : RewardState.UnReceivable);

                FavorRewards.Add(favorReward);
            }

            LikeProps = friendDefine.GetLikeItems();
            // Event slots with a type of 0 or less are skipped. The events that are added keep
            // their slot number as their ID.
            if (friendDefine.EventType1 > 0)
            {
                FavorEvents.Add(new FavorEvent(1, (FavorEventType) friendDefine.EventType1, friendDefine.EventValue1,
                    friendDefine.EventPos1, friendDefine.EventReward1));
            }

            if (friendDefine.EventType2 > 0)
            {
                FavorEvents.Add(new FavorEvent(2, (FavorEventType) friendDefine.EventType2, friendDefine.EventValue2,
                    friendDefine.EventPos2, friendDefine.EventReward2));
            }

            if (friendDefine.EventType3 > 0)
            {
                FavorEvents.Add(new FavorEvent(3, (FavorEventType) friendDefine.EventType3, friendDefine.EventValue3,
                    friendDefine.EventPos3, friendDefine.EventReward3));
            }

            if (friendDefine.EventType4 > 0)
            {
                FavorEvents.Add(new FavorEvent(4, (FavorEventType) friendDefine.EventType4, friendDefine.EventValue4,
                    friendDefine.EventPos4, friendDefine.EventReward4));
            }

            if (friendDefine.EventType5 > 0)
            {
                FavorEvents.Add(new FavorEvent(5, (FavorEventType) friendDefine.EventType5, friendDefine.EventValue5,
                    friendDefine.EventPos5, friendDefine.EventReward5));
            }

            if (friendDefine.EventType6 > 0)
            {
                FavorEvents.Add(new FavorEvent(6, (FavorEventType) friendDefine.EventType6, friendDefine.EventValue6,
                    friendDefine.EventPos6, friendDefine.EventReward6));
            }

            if (friendDefine.EventType7 > 0)
            {
                FavorEvents.Add(new FavorEvent(7, (FavorEventType) friendDefine.EventType7, friendDefine.EventValue7,
                    friendDefine.EventPos7, friendDefine.EventReward7));
            }
        }

        public void UpdateData()
        {
            FavorRewards.ForEach(favorReward =>
            {
                // A reward unlocks when its level is at or below FavorLv. Only UnReceivable
                // entries are promoted.
                if (favorReward.Lv <= FavorLv && favorReward.State == RewardState.UnReceivable)
                {
                    favorReward.State = RewardState.Receivable;
                }
            });
            FavorEvents.ForEach(favorEvent =>
            {
                // An event unlocks when the NPC is above its level, or at its level with enough
                // points. For example, for an event at Lv 3 with Exp 40: level 3 with 39 points
                // does not unlock it, 40 points does, and any points at level 4 do.
                if (favorEvent.Lv < FavorLv || favorEvent.Lv == FavorLv && favorEvent.Exp <= FavorExp)
                {
                    if (favorEvent.state == RewardState.UnReceivable)
                    {
                        favorEvent.state = RewardState.Receivable;
                    }
                }
            });
        }

        public bool HasUnExecuteEvent()
        {
            foreach (FavorEvent @event in FavorEvents)
            {
                if (@event.state == RewardState.Receivable)
                {
                    return true;
                }
            }

            return false;
        }

        public FavorReward GetRewardInfo(int lv)
        {
            // This is the inverse of the constructor's i + 2 mapping: level 2 gives index 0. A
            // level below 2 or beyond the list returns null.
            int index = lv - 2;
            if (index >= 0 && index < FavorRewards.Count)
            {
                return FavorRewards[index];
            }

            return null;
        }

        public FavorEvent GetEventInfo(int id)
        {
            int index = id - 1;
            if (index >= 0 && index < FavorEvents.Count)
            {
                return FavorEvents[index];
            }

            return null;
        }

        public class FavorReward
        {
            public int Lv;
            public PropsData Props;
            public RewardState State;

            public FavorReward(int lv, PropsData props, RewardState state)
            {
                Lv = lv;
                Props = props;
                State = state;
            }
        }

        public class FavorEvent
        {
            public int ID;
            public int Lv;
            public int Exp;
            public FavorEventType Type;
            public int Value;
            public int Reward;

            public RewardState state = RewardState.UnReceivable;

            public FavorEvent(int id, FavorEventType type, int value, int pos, int reward)
            {
                ID = id;
                Type = type;
                Value = value;
                Reward = reward;
                //解析pos
                List<FriendLvDefine> lvDefines = Singleton<GameMainManager>.instance.config.FriendLv;
                // pos is a running affection total that is turned into a level index plus leftover
                // points by walking the FriendLv thresholds. For example, with Favor values 100,
                // 150 and 200, pos 180 passes the first (total 100) and stops at the second (total
                // 250), giving Lv 1 and Exp 80. Lv is the list index i. If pos reaches the sum of
                // all thresholds, Lv and Exp stay 0.
                int total = 0;
                for (int i = 0; i < lvDefines.Count; i++)
                {
                    FriendLvDefine lvDefine = lvDefines[i];
                    total += lvDefine.Favor;
                    if (total > pos)
                    {
                        Lv = i;
                        Exp = pos - (total - lvDefine.Favor);
                        break;
                    }
                }
            }
        }
    }
}
