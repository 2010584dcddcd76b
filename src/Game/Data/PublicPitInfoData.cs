/*
 * Loads each public pit row from config into a PitData keyed by ID at construction, then answers
 * lookups by ID or by player level. StartTime, PitID, RemainCount and Logs are plain properties
 * that callers set.
 */
namespace Game.Data {
    using System.Collections.Generic;
    using UnityEngine;
    using cfg;
    using pellanix;

    /// <summary>
    /// 公共矿脉数据
    /// </summary>
    public class PublicPitInfoData {
        /// <summary>
        /// 开始时间
        /// </summary>
        public long StartTime { get; set; }
        /// <summary>
        /// 工作的矿脉ID
        /// </summary>
        public int PitID { get; set; }
        /// <summary>
        /// 剩余次数
        /// </summary>
        public int RemainCount { get; set; }
        /// <summary>
        /// 时间日志
        /// </summary>
        public List<string> Logs { get; set; }
        Dictionary<int, PitData> pits;

        public PublicPitInfoData() {
            // Built once per instance from the config list; a repeated ID in config makes
            // Dictionary.Add throw.
            pits = new Dictionary<int, PitData>();
            List<cfg.PublicPitDefine> list = Singleton<GameMainManager>.instance.config.PublicPit;
            foreach (PublicPitDefine define in list) {
                PitData data = new PitData(define);
                pits.Add(define.ID, data);
            }
        }

        public List<PitData> GetPitListByLv(int lv) {
            List<PitData> list = new List<PitData>();
            foreach (PitData data in pits.Values) {
                // Both ends are inclusive: a pit with LvRange (10, 20) is listed for levels 10
                // through 20. Result order follows the dictionary's enumeration.
                if ((lv >= data.LvRange.x) && (lv <= data.LvRange.y)) {
                    list.Add(data);
                }
            }
            return list;
        }

        public PitData GetPitData(int pitID) {
            PitData data = null;
            // Returns null for an unknown ID.
            pits.TryGetValue(pitID, out data);
            return data;
        }

        public class PitData {
            public PitData() {

            }
            /// <summary>
            /// Copies fields from the config row, storing the level bounds as the x and y of a
            /// Vector2. Player is left unset.
            /// </summary>
            public PitData(cfg.PublicPitDefine define) {
                ID = define.ID;
                Type = (PublicPitType)define.Type;
                LvRange = new Vector2(define.MinLv, define.MaxLv);
                Time = define.WorkSeconds;
                Reward = new PropsData(define.ItemID, define.ItemCount);
                Icon = define.Icon;
                Pos = define.GetPos();
                Name = define.Name;
            }
            /// <summary>
            /// ID
            /// </summary>
            public int ID { get; set; }
            /// <summary>
            /// 名称
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// 图标
            /// </summary>
            public string Icon { get; set; }
            /// <summary>
            /// Work duration, copied from the config's WorkSeconds.
            /// </summary>
            public int Time { get; set; }
            /// <summary>
            /// 类型
            /// </summary>
            public PublicPitType Type { get; set; }
            /// <summary>
            /// 等级范围
            /// </summary>
            public Vector2 LvRange { get; set; }
            /// <summary>
            /// 位置
            /// </summary>
            public Vector2 Pos { get; set; }
            /// <summary>
            /// 奖励
            /// </summary>
            public PropsData Reward { get; set; }
            /// <summary>
            /// 玩家
            /// </summary>
            public PlayerData Player { get; set; }
        }
    }
}
