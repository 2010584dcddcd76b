/*
 * Holds every stage from the ZoneStage config and every chapter star chest from
 * ZonesStageStarRewards, along with the stamina counters. UpdateState walks the stages in ID
 * order. It opens the first locked stage of each instance, and any locked stage whose predecessor
 * in the same instance has passed. It then refreshes the chests: a chest becomes Receivable once
 * its chapter's star total reaches NeedStar. This refresh never sets Pass, never changes StarCount
 * and never sets Received, and it never moves a state backward.
 */
using System;
using System.Collections.Generic;
using cfg;
using pellanix;

namespace Game.Data
{
    /// <summary>
    /// 关卡信息
    /// </summary>
    public class StageInfoData
    {
        public StageInfoData()
        {
            //初始所有关卡

            //关卡 
            stageDic = new Dictionary<int, StageData>();
            List<ZoneStageDefine> zoneStage = Singleton<GameMainManager>.instance.config.ZoneStage;
            foreach (ZoneStageDefine define in zoneStage)
            {
                StageData stageData = new StageData(define);
                // If two stage IDs repeat, the first row is kept and later ones are ignored.
                if (!stageDic.ContainsKey(stageData.ID))
                {
                    stageDic.Add(stageData.ID, stageData);
                }
            }

            //星级宝箱 
            starDic = new Dictionary<int, StageStarReward>();
            List<ZonesStageStarRewardsDefine> starStageReward = Singleton<GameMainManager>.instance.config.ZonesStageStarRewards;

            foreach (ZonesStageStarRewardsDefine define in starStageReward)
            {
                StageStarReward data = new StageStarReward(define);
                // Unlike stages, chest IDs must be unique, because Add throws on a duplicate.
                starDic.Add(data.ID, data);
            }
        }

        /// <summary>
        /// 体力
        /// </summary>
        public int Common { get; set; }

        /// <summary>
        /// 活力量
        /// </summary>
        public int Elites { get; set; }

        public long CommonRecoverTime { get; set; }
        public long ElitesRecoverTime { get; set; }

        #region 所有关卡信息

        private Dictionary<int, StageData> stageDic;

        public ICollection<StageData> StageValues
        {
            // Returns the dictionary's live value collection, not a snapshot.
            get { return stageDic.Values; }
        }

        public StageData GetInstanceStageData(int stageID)
        {
            StageData data;
            stageDic.TryGetValue(stageID, out data);
            return data;
        }

        #endregion

        #region 星级宝箱

        private Dictionary<int, StageStarReward> starDic;

        public ICollection<StageStarReward> StarRewardValues
        {
            get { return starDic.Values; }
        }

        public StageStarReward GetStageStarReward(int id)
        {
            StageStarReward data;
            starDic.TryGetValue(id, out data);
            return data;
        }

        #endregion

        #region 关卡信息

        public class StageData
        {
            public StageData()
            {
            }


            public StageData(ZoneStageDefine def)
            {
                ID = def.ID;
                InstanceID = def.InstanceZoneID;
                StageType = def.StageType;
                ChapterID = def.ChapterID;
                Name = def.Name;
                ActorID = def.ActorID;
                BattleBg = def.BattleBg;

                FirstDrop = def.FirstDropClassID;
                Drop = def.DropClassID;
                // A new stage has no stars and starts locked until UpdateState opens it.
                StarCount = 0;

                

                state = State.Lock;
            }

            public int ID { get; set; }

            public int InstanceID { get; set; }

            public int StageType { get; set; }

            public int ChapterID { get; set; }

            public string Name { get; set; }

            public int ActorID { get; set; }

            public string BattleBg { get; set; }

            public int StarCount { get; set; }

            public int FirstDrop { get; set; }
            public int Drop { get; set; }

            public State state { get; set; }

            public enum State
            {
                Null,
                Lock,
                Open,
                Pass
            }
        }

        public void UpdateState()
        {
            List<StageData> stageDatas = new List<StageData>(stageDic.Values);

            // Sorts in ascending ID order. Each stage is compared only with the one just before
            // it, so the stages of one instance must have consecutive IDs. For example, with 101
            // and 102 in instance 1 and 201 in instance 2: 101 opens as the first stage, 102 opens
            // only after 101 is Pass, and 201 opens as the first stage of a new instance.
            stageDatas.Sort((l, r) => { return l.ID > r.ID ? 1 : l.ID == r.ID ? 0 : -1; });

            for (int i = 0; i < stageDatas.Count; ++i)
            {
                StageData cur = stageDatas[i];
                // Only Lock is ever changed, so Open and Pass stages keep their state.
                if (i > 0)
                {
                    StageData pre = stageDatas[i - 1];
                    if (cur.InstanceID == pre.InstanceID && cur.state == StageData.State.Lock &&
                        pre.state == StageData.State.Pass)
                    {
                        cur.state = StageData.State.Open;
                    }
                    else if (cur.InstanceID != pre.InstanceID && cur.state == StageData.State.Lock)
                    {
                        //第一个为解锁状态
                        cur.state = StageData.State.Open;
                    }
                }
                else if (cur.state == StageData.State.Lock)
                {
                    cur.state = StageData.State.Open;
                }
            }

            // Chests are refreshed after the stages, so they read the latest StarCount values.
            UpdateStarRewardState();
        }


        /// <summary>
        /// 返回已经获取的星级数量
        /// </summary>
        public int GetStar(int instanceID, int stageType)
        {
            // Sums the stars of all stages that match both the instance and the stage type. It
            // returns 0 if none match.
            int star = 0;
            foreach (StageData stageData in stageDic.Values)
            {
                if (stageData.InstanceID == instanceID && stageData.StageType == stageType)
                {
                    star += stageData.StarCount;
                }
            }

            return star;
        }

        public int GetStar(int ChapterID)
        {
            int star = 0;
            foreach (StageData stageData in stageDic.Values)
            {
                if (stageData.ChapterID == ChapterID)
                {
                    star += stageData.StarCount;
                }
            }

            return star;
        }

        #endregion

        #region 星级宝箱

        public void UpdateStarRewardState()
        {
            foreach (StageStarReward starRecord in starDic.Values)
            {
                // The chapter total adds up every stage's StarCount. For example, stages with 3, 2
                // and 0 stars give 5: a chest needing 5 becomes Receivable, and one needing 6
                // stays UnReceivable.
                int curStar = GetStar(starRecord.Chapter);
                // Only UnReceivable chests are promoted, so Receivable and Received never revert.
                if (starRecord.State == RewardState.UnReceivable && curStar >= starRecord.NeedStar)
                {
                    starRecord.State = RewardState.Receivable;
                }
            }
        }


        public class StageStarReward
        {
            public StageStarReward()
            {
            }

            public StageStarReward(ZonesStageStarRewardsDefine def)
            {
                ID = def.ID;
                Chapter = def.ChapterID;
                NeedStar = def.StarCount;
                Reward = Singleton<GameMainManager>.instance.config.GetRewardByID(def.Reward);
                State = RewardState.UnReceivable;
            }

            public int ID { get; set; }

            public int Chapter { get; set; }

            public int NeedStar { get; set; }

            public RewardDefine Reward { get; set; }

            public RewardState State { get; set; }
        }

        #endregion


        /// <summary>
        /// 返回一个大关下的所有关卡，按顺序排列
        /// </summary>
        public List<StageData> GetZoneStageList(int instanceID, int stageType)
        {
            List<StageData> list = new List<StageData>();

            foreach (StageData stageData in stageDic.Values)
            {
                if (stageData.InstanceID == instanceID && stageData.StageType == stageType)
                {
                    list.Add(stageData);
                }
            }

            // Uses the same ascending-ID order as UpdateState.
            list.Sort((l, r) => { return l.ID > r.ID ? 1 : l.ID == r.ID ? 0 : -1; });

            return list;
        }
    }
}
