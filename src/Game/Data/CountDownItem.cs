/*
 * Holds one timed slot: what goods it holds, when its timer started and ends, a speed and a cached
 * profit. It derives a lock, free, countdown or complete state from those values and the game's
 * current timestamp. Callers set the timestamps and the lock flag and then call UpdateState. Clear
 * resets the slot to a locked, empty one.
 */
namespace Game.Data {
    using pellanix;

    /// <summary>
    /// 倒计时数据
    /// </summary>
    public class CountDownItem {
        public CountDownItem() {

        }

        #region 属性
        /// <summary>
        /// 实例ID
        /// </summary>
        public int InstanceID { get; set; }

        /// <summary>
        /// 物品类型
        /// </summary>
        public GoodsType GoodsType { get; set; }

        /// <summary>
        /// 静态ID
        /// </summary>
        public int TypeID { get; set; }
        /// <summary>
        /// 开始时间戳
        /// </summary>
        public long StartTimeStemp { get; set; }
        /// <summary>
        /// 持续时间
        /// </summary>
        public long Time { get; set; }
        /// <summary>
        /// 结束时间戳
        /// </summary>
        public long EndTimeStemp { get; set; }
        /// <summary>
        /// 锁
        /// </summary>
        public bool IsLock { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public State ItemState { get; set; }
        /// <summary>
        /// 速度
        /// </summary>
        public int Velocity { get; set; }
        /// <summary>
        /// 此时已产出收益
        /// </summary>
        public int CacheProfit { get; set; }
        #endregion

        /// <summary>
        /// 更新状态
        /// </summary>
        public void UpdateState() {
            // States are checked in priority order: a lock wins over everything, then a start of
            // zero or less means free, then the current time is compared with EndTimeStemp.
            // Example: with start 100 and end 200, the item is CountDown at time 150 and Complate
            // at 200 or later.
            long currTimestemp = Singleton<GameMainManager>.instance.gameInfo.Timestamp;
            if (IsLock) {
                ItemState = State.Lock;
            } else if (StartTimeStemp <= 0) {
                ItemState = State.Free;
            } else if (currTimestemp < EndTimeStemp) {
                ItemState = State.CountDown;
            } else if (currTimestemp >= EndTimeStemp) {
                ItemState = State.Complate;
            }
        }

        /// <summary>
        /// 清除数据 
        /// </summary>
        public void Clear() {
            this.InstanceID = 0;
            this.TypeID = 0;
            this.GoodsType = ET.GoodsType.Props;
            StartTimeStemp = 0;
            EndTimeStemp = 0;
            // Because IsLock is set to true here, the UpdateState call below always yields Lock.
            IsLock = true;
            Velocity = 0;
            CacheProfit = 0;
            UpdateState();
        }

        public enum State {
            Lock = 1,
            Free = 2,
            CountDown = 3,
            Complate = 4
        }
    }
}
