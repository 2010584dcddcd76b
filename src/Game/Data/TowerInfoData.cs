/*
 * Holds a player's tower-climb progress and the floor rewards derived from it. UpdateInfo builds
 * the reward table from config on its first call, then marks each reward as not reachable,
 * claimable or received from HighestFloor and ReceivedReward. HasReceiveableReward reads those
 * states, so UpdateInfo must run first. UpdateSettingSkills replaces the chosen gestures and pets
 * from a server message.
 */
namespace Game.Data {
    using System.Collections.Generic;
    using pellanix;

    /// <summary>
    /// 爬塔数据
    /// </summary>
    public class TowerInfoData {

        public TowerInfoData() {
            // CurrFloor -1 marks no current floor; FloorRewards and ReceivedReward start out null.
            CurrFloor = -1;
            CurrHp = 0;
            CurrMp = 0;
            HighestFloor = 0;
            SettingPets = new List<PetData>();
            SettingGest = new List<GestData>();
        }

        /// <summary>
        /// 当前楼层
        /// </summary>
        public int CurrFloor { get; set; }

        /// <summary>
        /// 当前HP
        /// </summary>
        public int CurrHp { get; set; }

        /// <summary>
        /// 当前MP
        /// </summary>
        public int CurrMp { get; set; }

        /// <summary>
        /// 最大楼层 
        /// </summary>
        public int MaxFloor { get; set; }

        /// <summary>
        /// 最高楼层
        /// </summary>
        public int HighestFloor { get; set; }

        /// <summary>
        /// 可挑战楼层
        /// </summary>
        public int JumpToFloor { get { return HighestFloor - HighestFloor % 10; } }

        public List<PetData> SettingPets { get; set; }

        public List<GestData> SettingGest { get; set; }

        public Dictionary<int, FloorRewardData> FloorRewards { get; set; }

        /// <summary>
        /// 已经领取的楼层奖励ID
        /// </summary>
        public List<int> ReceivedReward { get; set; }

        public class FloorRewardData {
            public int ID;
            public int Floor;
            public RewardState State;
            public cfg.RewardDefine Reward;
        }

        public void UpdateInfo() {
            // The reward table is built only once, and later calls only recompute states. MaxFloor
            // is the number of tower config rows.
            if (FloorRewards == null) {
                FloorRewards = new Dictionary<int, FloorRewardData>();
                cfg.DataConfig config = Singleton<GameMainManager>.instance.config;
                MaxFloor = config.Tower.Count;
                List<cfg.TowerBreakRewardDefine> rewards = config.TowerBreakReward;
                foreach (cfg.TowerBreakRewardDefine reward in rewards) {
                    FloorRewardData grd = new FloorRewardData();
                    grd.ID = reward.ID;
                    grd.Floor = reward.Floor;
                    grd.Reward = config.GetRewardByID(reward.Reward);
                    FloorRewards.Add(reward.ID, grd);
                }
            }

            foreach (FloorRewardData grd in FloorRewards.Values) {
                // A reward becomes claimable once HighestFloor reaches its floor. For example,
                // with HighestFloor 20, a floor-20 reward is Receivable and a floor-30 reward is
                // UnReceivable.
                if (HighestFloor < grd.Floor) {
                    grd.State = RewardState.UnReceivable;
                } else {
                    grd.State = RewardState.Receivable;
                }
            }

            // Runs after the floor pass so that claimed rewards end up as Received. IDs not in the
            // table are ignored, and ReceivedReward must be set before this call.
            foreach (int rewardId in ReceivedReward) {
                if (FloorRewards.ContainsKey(rewardId)) {
                    FloorRewards[rewardId].State = RewardState.Received;
                }
            }
        }

        /// <summary>
        /// 更新设置的技能
        /// </summary>
        /// <param name="list"></param>
        public void UpdateSettingSkills(IList<Pb.PlayerSkillMsg> list) {
            // Both lists are replaced, not appended to. SkillType 1 entries become gestures and
            // type 2 entries become pets, each looked up on the default hero by ID, and other
            // types or IDs the hero lacks are skipped. Each kept entry is a new object holding the
            // message's ID, the hero's type ID and the message's position.
            SettingPets = new List<PetData>();
            SettingGest = new List<GestData>();
            foreach (var msg in list) {
                if (msg.SkillType == 1) { //手势
                    GestData gest = Singleton<GameMainManager>.instance.userData.defaultHero.GetGestByID(msg.SKillID);
                    if (gest != null) {
                        GestData sd = new GestData() {
                            InstanceID = msg.SKillID,
                            TypeID = gest.TypeID,
                            Pos = msg.Pos
                        };
                        SettingGest.Add(sd);
                    }
                } else if (msg.SkillType == 2) { //宠物
                    PetData pet = Singleton<GameMainManager>.instance.userData.defaultHero.GetPetByID(msg.SKillID);
                    if (pet != null) {
                        PetData sp = new PetData() {
                            InstanceID = msg.SKillID,
                            TypeID = pet.TypeID,
                            Pos = msg.Pos,
                        };
                        SettingPets.Add(sp);
                    }
                }
            }
        }

        public bool HasReceiveableReward() {
                foreach (FloorRewardData grd in FloorRewards.Values) {
                if(grd.State == RewardState.Receivable) {
                    return true;
                }
            }
            return false;
        }
    }
}
