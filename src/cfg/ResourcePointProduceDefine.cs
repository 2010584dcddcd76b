/*
 * Turns a resource point production row into the single item it yields, resolved through its
 * RewardDefine and cached after the first lookup that produces one.
 */
using Game.Data;
using pellanix;
using System;

namespace cfg
{
        [Serializable]
        public class ResourcePointProduceDefine
        {
		/// <summary> 产出奖励的道具 </summary>
		PropsData props;

		public int ID;
		public int ResourcePointID;
		public int Time;
		public int RewardID;
		public int LvLimit;
		public string Name = string.Empty;
		public string ActionName = string.Empty;

		/// <summary>
		/// {3023014,1},{3023015,1},{3023016,1}
		/// </summary>
		public PropsData GetProduct()
		{
		    if (null == props)
		    {
			var reward = GameMainManager.instance.config.GetRewardByID(RewardID);
			// With an Items list only the first parsed entry is used; otherwise the first nonzero
			// of Gold, Silver, Exp, LingWu and XiuWei, in that order, becomes a PropsData with a
			// fixed ID and that amount.
			if (!string.IsNullOrEmpty(reward.Items))
			{
			    props = reward.GetPropsReward()[0];
			}
			else
			{
			    // 在RewardDefine中肯定有那么一个数值是有效的
			    if (reward.Gold != 0)
			    {
				props = new PropsData(100001);
				props.Count = reward.Gold;
			    }
			    else if (reward.Silver != 0)
			    {
				props = new PropsData(100002);
				props.Count = reward.Silver;
			    }
			    else if (reward.Exp != 0)
			    {
				props = new PropsData(100003);
				props.Count = reward.Exp;
			    }
			    else if (reward.LingWu != 0)
			    {
				props = new PropsData(100004);
				props.Count = reward.LingWu;
			    }
			    else if (reward.XiuWei != 0)
			    {
				props = new PropsData(100005);
				props.Count = reward.XiuWei;
			    }

			}
		    }
		    // If every amount is zero props stays null, null is returned, and the next call
		    // repeats the lookup.
		    return props;
		}
        }
}
