/*
 * ArenaEventData turns one challenge record into the local player's view of it: which side they
 * were on, whether they won, and how far the rank moved. ArenaInfoData keeps the player's arena
 * state. UpdateInfo copies the rank, reward time and challenge count from the server message and
 * rebuilds the defense lineup. On its first call it builds the rank reward table from config, and
 * on every call it recomputes each reward's state.
 */
using System;
using System.Collections.Generic;
using cfg;
using Pb;
using pellanix;
using UnityEngine;

namespace Game.Data
{
    public class ArenaEventData
    {
        public ArenaEventData()
        {
        }

        public string Attacker;
        public string Defenser;

        public bool IsAttacker;
        public bool IsVictory;
        public int Rank;
        public int RankChange;


        public static ArenaEventData Create(ChallengeHistoryMsg msg)
        {
            ArenaEventData data = new ArenaEventData();
            data.Attacker = msg.AtkerName;
            data.Defenser = msg.DeferName;
            // Which side the player was on is decided only by comparing the attacker's name with
            // the local user's name.
            data.IsAttacker = Singleton<GameMainManager>.instance.userData.Name == (msg.AtkerName);
            data.Rank = msg.NewRank;
            // A lower rank number is better, so a positive change means the player moved up. For
            // example, old rank 50 and new rank 42 give 8.
            data.RankChange = msg.OldRank - msg.NewRank;

            // An attacker wins only if their rank improved, while a defender wins if their rank
            // stayed the same. For example, a change of 0 is a win for the defender and a loss for
            // the attacker.
            if (data.IsAttacker)
            {
                data.IsVictory = data.RankChange > 0;
            }
            else
            {
                data.IsVictory = data.RankChange >= 0;
            }

            return data;
        }
    }

    public class ArenaInfoData
    {
        //排名 
        public int Rank;

        //上一次每日奖励时间
        public long LastDailyRewardTime;

        //已挑战次数
        public int AttackCount;

        //设定宠物  
        public List<PetData> DefPets = new List<PetData>();
        public List<GestData> DefGests = new List<GestData>();

        public class ArenaRankRewardData
        {
            public int ID;
            public Vector2 Range;
            public RewardState State;
            public RewardDefine Reward;

            public ArenaRankRewardData()
            {
            }
        }

        public Dictionary<int, ArenaRankRewardData> ArenaRewards;

        //可挑战玩家
        public List<PlayerData> TargetPlayers = new List<PlayerData>();

        //事件
        public List<ArenaEventData> Events = new List<ArenaEventData>();

        public List<PlayerData> TopRanking = new List<PlayerData>();

        public void UpdateInfo(GS2CReqArenaInfoRetMsg msg)
        {
            Rank = msg.Rank;
            LastDailyRewardTime = msg.AcquireDailyRewardTime;
            // AttackCount holds the server's remaining challenge count.
            AttackCount = msg.RemainChallengeCount;

            UpdateDefSkills(msg.SkillList);

            // The table is built only once, from config rows with RewardType 1, and then reused by
            // every later call.
            if (ArenaRewards == null)
            {
                ArenaRewards = new Dictionary<int, ArenaRankRewardData>();
                DataConfig config = Singleton<GameMainManager>.instance.config;
                List<ArenaRewardDefine> defines = config.ArenaReward;

                foreach (ArenaRewardDefine define in defines)
                {
                    if (define.RewardType == 1)
                    {
                        ArenaRankRewardData data = new ArenaRankRewardData();
                        data.ID = define.ID;
                        data.Range = (Vector2) define.GetRange();
                        data.Reward = config.GetRewardByID(define.RewardID);
                        ArenaRewards.Add(define.ID, data);
                    }
                }
            }

            foreach (ArenaRankRewardData data in ArenaRewards.Values)
            {
                // A reward is Receivable when Rank is at or below Range.y. For example, with
                // Range.y set to 100, rank 80 is Receivable and rank 120 is UnReceivable.
                if (Rank > data.Range.y)
                {
                    data.State = RewardState.UnReceivable;
                }
                else
                {
                    data.State = RewardState.Receivable;
                }
            }

            // This loop runs after the threshold loop, so rewards the server lists as already
            // received end up as Received. IDs that are not in the table are ignored.
            foreach (int id in msg.AcquiredRankRewardIDList)
            {
                if (ArenaRewards.ContainsKey(id))
                {
                    ArenaRewards[id].State = RewardState.Received;
                }
            }
        }

        public void UpdateDefSkills(IList<PlayerSkillMsg> list)
        {
            DefPets = new List<PetData>();
            DefGests = new List<GestData>();
            foreach (var tmp in list)
            {
                if (tmp.SkillType == 1)
                {
                    // Each defense entry is looked up by instance ID on the default hero, and
                    // entries that are not found are dropped. The copy keeps only the InstanceID,
                    // the TypeID and the slot position.
                    GestData gestData = Singleton<GameMainManager>.instance.userData.defaultHero.GetGestByID(tmp.SKillID);
                    if (gestData != null)
                    {
                        GestData gest = new GestData()
                        {
                            InstanceID = tmp.SKillID,
                            TypeID = gestData.TypeID,
                            Pos = tmp.Pos,
                        };

                        DefGests.Add(gest);
                    }
                }
                else if (tmp.SkillType == 2)
                {
                    PetData petData = Singleton<GameMainManager>.instance.userData.defaultHero.GetPetByID(tmp.SKillID);
                    if (petData != null)
                    {
                        PetData pet = new PetData()
                        {
                            InstanceID = tmp.SKillID,
                            TypeID = petData.TypeID,
                            Pos = tmp.Pos,
                        };
                        DefPets.Add(pet);
                    }
                }
            }
        }
    }
}
