/*
 * Describes one befriendable character: which items it likes, how much favor each gives, and a
 * reward for each favor stage. The numbered slot fields are gathered into lists or a lookup on
 * first use and then cached. Favor rewards are resolved through the shared reward table in the
 * global config.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;
using Game.Data;
using LitJson;

namespace cfg
{
    [Serializable]
    public class FriendDefine
    {
        /// <summary>
        /// Lazily built caches. Each stays fixed after its first build, even if the slot fields
        /// change later.
        /// </summary>
        Dictionary<int, int> propsAddFavor;
        List<PropsData> likeItems;
        List<PropsData> favorRewards;

        public int ID;
        public string Name = string.Empty;
        public int LikeItem1;
        public int AddFavorValue1;
        public int LikeItem2;
        public int AddFavorValue2;
        public int LikeItem3;
        public int AddFavorValue3;
        public int LikeItem4;
        public int AddFavorValue4;
        public int LikeItem5;
        public int AddFavorValue5;
        public int FavorReward1;
        public int FavorReward2;
        public int FavorReward3;
        public int FavorReward4;
        public int FavorReward5;
        public int FavorReward6;
        public int FavorReward7;
        public int EventType1;
        public int EventValue1;
        public int EventPos1;
        public int EventReward1;
        public int EventType2;
        public int EventValue2;
        public int EventPos2;
        public int EventReward2;
        public int EventType3;
        public int EventValue3;
        public int EventPos3;
        public int EventReward3;
        public int EventType4;
        public int EventValue4;
        public int EventPos4;
        public int EventReward4;
        public int EventType5;
        public int EventValue5;
        public int EventPos5;
        public int EventReward5;
        public int EventType6;
        public int EventValue6;
        public int EventPos6;
        public int EventReward6;
        public int EventType7;
        public int EventValue7;
        public int EventPos7;
        public int EventReward7;

        public FriendDefine()
        {

        }

        //获取道具增加好感度数
        public int GetAddFavorWithPropsID(int propsID)
        {
            // Builds a lookup from liked item id to favor gain out of the five
            // LikeItem/AddFavorValue slots, skipping slots whose item id is not positive. The same
            // item id in two slots makes Dictionary.Add throw. For example, LikeItem2 = 3001 with
            // AddFavorValue2 = 5 makes a call with 3001 return 5, while an item not listed returns
            // 0.
            if (propsAddFavor == null)
            {
                propsAddFavor = new Dictionary<int, int>();
                if (LikeItem1 > 0)
                {
                    propsAddFavor.Add(LikeItem1, AddFavorValue1);
                }
                if (LikeItem2 > 0)
                {
                    propsAddFavor.Add(LikeItem2, AddFavorValue2);
                }
                if (LikeItem3 > 0)
                {
                    propsAddFavor.Add(LikeItem3, AddFavorValue3);
                }
                if (LikeItem4 > 0)
                {
                    propsAddFavor.Add(LikeItem4, AddFavorValue4);
                }
                if (LikeItem5 > 0)
                {
                    propsAddFavor.Add(LikeItem5, AddFavorValue5);
                }
            }
            int value = 0;
            propsAddFavor.TryGetValue(propsID, out value);
            return value;
        }

        //获取喜欢的道具
        public List<PropsData> GetLikeItems()
        {
            // Liked items in slot order 1 to 5, with one PropsData for each positive item id and
            // no favor value attached.
            if (likeItems == null)
            {
                likeItems = new List<PropsData>();
                if (LikeItem1 > 0)
                {
                    likeItems.Add(new PropsData(LikeItem1));
                }
                if (LikeItem2 > 0)
                {
                    likeItems.Add(new PropsData(LikeItem2));
                }
                if (LikeItem3 > 0)
                {
                    likeItems.Add(new PropsData(LikeItem3));
                }
                if (LikeItem4 > 0)
                {
                    likeItems.Add(new PropsData(LikeItem4));
                }
                if (LikeItem5 > 0)
                {
                    likeItems.Add(new PropsData(LikeItem5));
                }
            }
            return likeItems;
        }

        //获取好感度奖励
        public List<PropsData> GetFavorRewards()
        {
            // Always holds seven entries, one per FavorReward field in order, so index i matches
            // FavorReward(i+1). An entry is null when its reward is missing or gives nothing.
            if (favorRewards == null)
            {
                favorRewards = new List<PropsData>();
                favorRewards.Add(GetRewardProps(FavorReward1));
                favorRewards.Add(GetRewardProps(FavorReward2));
                favorRewards.Add(GetRewardProps(FavorReward3));
                favorRewards.Add(GetRewardProps(FavorReward4));
                favorRewards.Add(GetRewardProps(FavorReward5));
                favorRewards.Add(GetRewardProps(FavorReward6));
                favorRewards.Add(GetRewardProps(FavorReward7));
            }
            return favorRewards;
        }

        /// <summary>
        /// Looks the reward up in the global config and returns only its first prop. Item props
        /// come before resource props, so an item is returned ahead of exp or silver.
        /// </summary>
        PropsData GetRewardProps(int rewardID)
        {
            RewardDefine reward = GameMainManager.instance.config.GetRewardByID(rewardID);
            if (reward != null)
            {
                // Copies into a new list because GetPropsReward returns the reward's own cached
                // list, which AddRange would otherwise grow.
                List<PropsData> propsReward = new List<PropsData>(reward.GetPropsReward());
                propsReward.AddRange(reward.GetResourceProps());
                if (propsReward.Count > 0)
                {
                    return propsReward[0];
                }
            }
            return null;
        }
    }
}
