/*
 * Keeps the home area's level and one lazily built object per building type, each owning numbered
 * timed slots. Setting Lev unlocks the buildings listed in the level config. Each building's own
 * UpdateData then decides how many slots are unlocked and recomputes end times from config.
 * Planting, smelting and adventure buildings also reschedule local notifications for running
 * timers, and the adventure building builds a weighted event table that GetLogList samples. The
 * training room derives output speeds from furniture placed in unlocked slots, with most values
 * read from the GameMainManager singleton's config and current timestamp.
 */
namespace Game.Data {

    using System.Collections.Generic;
    using UnityEngine;
    using cfg;
    using pellanix;
    using pellanix.platform;

    /// <summary>
    /// 洞府信息
    /// </summary>
    public class HomeLandData {
        private int _lev = 0;

        #region 属性
        /// <summary>
        /// 洞府等级
        /// </summary>
        public int Lev {
            get {
                return _lev;
            }
            set {
                // Every assignment reruns UpdateData, even when the level does not change.
                _lev = value;
                UpdateData();
            }
        }
        #endregion

        #region 建筑信息
        /// <summary>
        /// Filled on demand by GetBuilding, with one entry per building type; entries are never
        /// removed here.
        /// </summary>
        Dictionary<HomeBuildingType, Building> homeBuildings = new Dictionary<HomeBuildingType, Building>();

        public Building GetBuilding(HomeBuildingType type) {
            Building b = null;
            homeBuildings.TryGetValue(type, out b);
            // A missing type is created once and cached, with the subclass chosen by type:
            // TrainingRoom gets PracticeRoom, DrugGarden and Refine share Plantation, QiYu gets
            // Adventure, and any other type gets a plain Building that starts locked.
            if (b == null) {
                if (type == HomeBuildingType.TrainingRoom) {
                    b = new PracticeRoom();
                } else if (type == HomeBuildingType.DrugGarden || type == HomeBuildingType.Refine) {
                    b = new Plantation(type);
                } else if (type == HomeBuildingType.QiYu) {
                    b = new Adventure();
                } else {
                    b = new Building(type);
                }
                homeBuildings.Add(type, b);
            }
            return b;
        }
        #endregion
        /// <summary>
        /// 根据洞府等级数据来更新建筑信息
        /// </summary>
        public void UpdateData() {
            List<cfg.HomelandDefine> list = Singleton<GameMainManager>.instance.config.Homeland;
            // Home is unlocked at any level. This method only ever clears Lock, so lowering Lev
            // does not lock anything again.
            GetBuilding(HomeBuildingType.Home).Lock = false;
            foreach (HomelandDefine define in list) {
                // Unlocks are cumulative: at level 3, the buildings of every row whose Lev is 3 or
                // lower are unlocked.
                if (define.Lev <= _lev) {
                    List<HomeBuildingType> unLockBuilding = define.GetUnLockBuildings();
                    foreach (HomeBuildingType type in unLockBuilding) {
                        Building bs = GetBuilding(type);
                        bs.Lock = false;
                    }
                }
            }
        }
        /// <summary>
        /// 洞府建筑数据
        /// </summary>
        public class Building {
            /// <summary>
            /// A new building starts locked at level 0 with no slots; GetCountDownItem creates
            /// slots later.
            /// </summary>
            public Building(HomeBuildingType type) {
                this.Lock = true;
                this.Lev = 0;
                this.Type = type;
                this.CountDownItems = new Dictionary<int, CountDownItem>();
            }

            /// <summary>
            /// 建筑类型
            /// </summary>
            public HomeBuildingType Type { get; set; }

            /// <summary>
            /// 是否已锁
            /// </summary>
            public bool Lock { get; set; }
            /// <summary>
            /// 建筑名称
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// 建筑等级
            /// </summary>
            public int Lev { get; set; }
            /// <summary>
            /// 最大格子数量
            /// </summary>
            public int MaxPlace { get; set; }
            /// <summary>
            /// 建筑当前解锁最大格子数量
            /// </summary>
            public int UnLockPlace { get; set; }
            /// <summary>
            /// 计时数据（k：块）
            /// </summary>
            protected Dictionary<int, CountDownItem> CountDownItems { get; set; }

            /// <summary>
            /// 根据等级解锁块
            /// </summary>
            public virtual void UpdateData() {
                // Creates slots 0 to MaxPlace-1 if they are absent and locks every index at or
                // above UnLockPlace. Example: with MaxPlace 12 and UnLockPlace 5, slots 0 to 4 are
                // open and slots 5 to 11 are locked. Slots at MaxPlace or above are left
                // untouched.
                for (int i = 0; i < MaxPlace; i++) {
                    CountDownItem item = GetCountDownItem(i);
                    item.IsLock = i >= UnLockPlace;
                    item.UpdateState();
                }
            }

            /// <summary>
            /// 计时数据（块数据集合）
            /// </summary>
            public virtual ICollection<CountDownItem> CountDownValues {
                get {
                    // Returns a live view of the dictionary's values. Callers iterating it must
                    // not create new slots during the loop, because the dictionary would then
                    // throw on the next step.
                    return CountDownItems.Values;
                }
            }

            /// <summary>
            /// 添加块数据
            /// </summary>
            /// <param name="index">块索引</param>
            /// <param name="data">块数据</param>
            public virtual void AddCountDownItem(int index, CountDownItem data) {
                // Null is ignored. An existing index is overwritten, so the item previously stored
                // at that index is dropped from this building.
                if (data == null) { return; }
                if (CountDownItems.ContainsKey(index)) {
                    CountDownItems[index] = data;
                } else {
                    CountDownItems.Add(index, data);
                }
            }

            /// <summary>
            /// 获取块数据
            /// </summary>
            /// <param name="index"></param>
            /// <returns></returns>
            public virtual CountDownItem GetCountDownItem(int index) {
                CountDownItem item = null;
                CountDownItems.TryGetValue(index, out item);
                // Reading a missing index creates and stores an empty CountDownItem, so lookups
                // also grow the slot set and the result is never null.
                if (item == null) {
                    item = new CountDownItem();
                    AddCountDownItem(index, item);
                }
                return item;
            }

            /// <summary>
            /// 根据块数据来获取块索引
            /// </summary>
            /// <param name="item"></param>
            /// <returns></returns>
            public virtual int GetIndex(CountDownItem item) {
                // Linear search by reference equality; returns -1 when this exact object is not
                // stored here.
                foreach (int index in CountDownItems.Keys) {
                    if (CountDownItems[index] == item) {
                        return index;
                    }
                }
                return -1;
            }
        }

        /// <summary>
        /// 种植（草药园\熔炼厂）
        /// </summary>
        public class Plantation : Building {


            public Plantation(HomeBuildingType type) : base(type) {
            }
            /// <summary>
            /// 已购买栏位数
            /// </summary>
            public int BoughtPlace { get; set; }

            public override void UpdateData() {
                int grid = 0;
                float rate = 0f;
                // The slot count is fixed at 12; only UnLockPlace changes with level and
                // purchases.
                MaxPlace = 12;
                if (this.Type == HomeBuildingType.DrugGarden) {
                    int len = Singleton<GameMainManager>.instance.config.HerbalGarden.Count;
                    // Lev is capped at the table's row count, so a level above it reads the ID
                    // equal to that count.
                    HerbalGardenDefine define = Singleton<GameMainManager>.instance.config.GetHerbalGardenByID(Mathf.Min(Lev, len));
                    grid = define.Grid;
                    // ReduceTimePer is in ten-thousandths: 2500 becomes 0.25, a quarter off each
                    // running timer.
                    rate = define.ReduceTimePer / 10000f;
                } else if (Type == HomeBuildingType.Refine) {
                    int len = Singleton<GameMainManager>.instance.config.Smelter.Count;
                    SmelterDefine define = Singleton<GameMainManager>.instance.config.GetSmelterByID(Mathf.Min(Lev, len));
                    grid = define.Grid;
                    rate = define.ReduceTimePer / 10000f;
                }
                // Unlocked slots are the level's base grid plus purchased ones; for example, grid
                // 4 and BoughtPlace 2 open slots 0 to 5. base.UpdateData applies this and creates
                // all 12 slots before the loop below iterates them.
                UnLockPlace = grid + BoughtPlace;
                base.UpdateData();
                foreach (CountDownItem item in CountDownValues) {
                    if (item.StartTimeStemp > 0) {
                        // The end time is recomputed from the stored full Time on every call, so
                        // the reduction does not compound. Example: start 1000, Time 600 and rate
                        // 0.25 give an end of 1000 + 450 = 1450.
                        item.EndTimeStemp = item.StartTimeStemp + (long)(item.Time * (1 - rate));
                        var itemDefine = Singleton<GameMainManager>.instance.config.GetItemByID(item.TypeID);
                        int seconds = Mathf.Max(0,(int)(item.EndTimeStemp - Singleton<GameMainManager>.instance.gameInfo.Timestamp));
                        if (seconds>0) {
                            // The notification ID is the start timestamp cast to int. Cancelling
                            // it first leaves one pending notification per running timer when
                            // UpdateData runs repeatedly, and timers already due get no
                            // notification.
                            Singleton<LocalNotification>.instance.CancelNotification((int)item.StartTimeStemp);
                            Singleton<LocalNotification>.instance.SendNotification((int)item.StartTimeStemp, seconds, "江湖侠客行", string.Format("{0}{1}已经结束", itemDefine.Name, Type == HomeBuildingType.DrugGarden ? "种植" : "熔炼"), false);
                        }
                    }

                    // State is refreshed after the end time changes, so a shorter duration can
                    // move a slot straight to Complate.
                    item.UpdateState();
                }
            }
        }

        /// <summary>
        /// 奇遇
        /// </summary>
        public class Adventure : Building {
            /// <summary>
            /// 处于开启奇遇等级且已开启的奇遇ID（1.落云关1-落云区）
            /// </summary>
            public int ExploreID { get; set; }
            /// <summary>
            /// 随机种子
            /// </summary>
            public int Seed { get; set; }
            /// <summary>
            /// 时效升级等级，默认Lv.1
            /// </summary>
            public int TimeLv { get; set; }
            /// <summary>
            /// 事件升级等级，默认Lv.1
            /// </summary>
            public int SpanLv { get; set; }
            /// <summary>
            /// 掉落升级等级，默认Lv.1
            /// </summary>
            public int DropLv { get; set; }
            /// <summary>
            /// 奇遇倒计时
            /// </summary>
            public CountDownItem CountDown {
                get {
                    // The adventure timer is always slot 0 of the inherited slot dictionary, and
                    // reading it creates that slot if it is absent.
                    return GetCountDownItem(0);
                }
                set {
                    AddCountDownItem(0, value);
                }
            }

            /// <summary>
            /// Cached by UpdateData and read by GetLogList and FindEventByWeight. UpdateData must
            /// run before GetLogList; otherwise timeSpan is 0 and the division there throws
            /// whenever a timer is running.
            /// </summary>
            int time;
            int timeSpan;
            float dropWeight;
            RandomGenerator random;
            int totalWeight;
            List<cfg.ExploreZoneEventDefine> eventList;
            /// <summary>
            /// 奇遇
            /// </summary>
            public Adventure() : base(HomeBuildingType.QiYu) {
                ExploreID = 1;
                TimeLv = 1;
                SpanLv = 1;
                DropLv = 1;
                random = RandomGenerator.GetInstance();
            }

            public override void UpdateData() {
                base.UpdateData();
                // Duration, event interval and drop weight come from the upgrade tables at the
                // current TimeLv, SpanLv and DropLv. The drop value is in ten-thousandths, so
                // 15000 becomes 1.5.
                time = Singleton<GameMainManager>.instance.config.GetExploreZonesLevByCategory(AdventureLvUpType.Time, TimeLv).EffectValue;
                timeSpan = Singleton<GameMainManager>.instance.config.GetExploreZonesLevByCategory(AdventureLvUpType.TimeSpan, SpanLv).EffectValue;
                dropWeight = Singleton<GameMainManager>.instance.config.GetExploreZonesLevByCategory(AdventureLvUpType.Drop, DropLv).EffectValue / 10000f;
                foreach (CountDownItem item in CountDownValues) {
                    if (item.StartTimeStemp > 0) {
                        // Time is overwritten with the current duration and the end is rebuilt
                        // from the start, so a TimeLv change also affects a running adventure.
                        item.Time = time;
                        item.EndTimeStemp = item.StartTimeStemp + time;
                        int seconds = Mathf.Max(0, (int)(item.EndTimeStemp - Singleton<GameMainManager>.instance.gameInfo.Timestamp));
                        if (seconds > 0) {
                            Singleton<LocalNotification>.instance.CancelNotification((int)item.StartTimeStemp);
                            Singleton<LocalNotification>.instance.SendNotification((int)item.StartTimeStemp, seconds, "江湖侠客行", "奇遇已经结束", false);
                        }
                    }
                    item.UpdateState();
                }

                // Builds a cumulative weight table over this zone's events in config order, where
                // each event owns the range (WeightRangeMin, WeightRangeMax]. Example: weights 10,
                // 20 and 5 give (0,10], (10,30] and (30,35], with a total of 35. The ranges are
                // written onto the shared config define objects, so the last UpdateData call
                // decides their values.
                eventList = new List<ExploreZoneEventDefine>();
                totalWeight = 0;
                List<cfg.ExploreZoneEventDefine> list = Singleton<GameMainManager>.instance.config.ExploreZoneEvent;
                for (int i = 0; i < list.Count; i++) {
                    cfg.ExploreZoneEventDefine define = list[i];
                    if (define.ExploreZoneID == this.ExploreID) {
                        eventList.Add(define);
                        define.WeightRangeMin = totalWeight;
                        int weight = define.Weight;
                        if (define.DropType == 2) {
                            // Only DropType 2 events are scaled by the drop upgrade and floored;
                            // for example, weight 50 at 1.5 becomes 75. A result of 0 gives an
                            // empty range that is never picked.
                            weight = Mathf.FloorToInt(weight * dropWeight);
                        }
                        totalWeight += weight;
                        define.WeightRangeMax = totalWeight;
                    }
                }
            }
            /// <summary>
            /// 计算奇遇期间发生的事件
            /// </summary>
            /// <returns></returns>
            public List<cfg.ExploreZoneEventDefine> GetLogList() {
                // The generator is reseeded with the stored Seed on every call, before any draw.
                random.SetSeed(Seed);
                List<cfg.ExploreZoneEventDefine> logs = new List<ExploreZoneEventDefine>();
                CountDownItem item = this.CountDown;
                if (item.StartTimeStemp > 0) {
                    // Elapsed time is capped at the full duration, and one event occurs per whole
                    // interval. Example: Time 3600, 1000 seconds elapsed and timeSpan 300 give
                    // min(3600, 1000) = 1000, then 1000 / 300 = 3 events.
                    int time = Mathf.Min((int)item.Time, (int)(Singleton<GameMainManager>.instance.gameInfo.Timestamp - item.StartTimeStemp));
                    int count = time / timeSpan;
                    for (int i = 0; i < count; i++) {
                        // An event's chance is proportional to the width of its range. A drawn
                        // value that falls in no range makes FindEventByWeight return null, and
                        // that null is still added to the log.
                        int weight = GetRandomNum(1, totalWeight);
                        cfg.ExploreZoneEventDefine define = FindEventByWeight(weight);
                        logs.Add(define);
                    }
                }
                return logs;
            }

            /// <summary>
            /// 对搜索范围取其中间值，中间值与条件进行比较，直到搜索范围为0
            /// 应用在有序搜索中，时间复杂度为O（log2n),若采用其他方式是O(n)。在这里由于有序表w是非严格递增，所以可以采用2分法查找。
            /// </summary>
            /// 二分查询法：采用分治的思想，重复周期，把规模缩小一半，直到达到顶点条件。
            /// <param name="weight"></param>
            /// <returns></returns>
            cfg.ExploreZoneEventDefine FindEventByWeight(int weight) {
                // Binary search works here because the ranges are contiguous and ascending in list
                // order. Example with (0,10], (10,30] and (30,35]: weight 31 checks index 1, finds
                // it above 30, moves low to 2, and then matches the third event.
                int low = 0;
                int hight = eventList.Count - 1;
                while (low <= hight) { //循环处理，即重复周期 
                    int mid = (low + hight) / 2;
                    cfg.ExploreZoneEventDefine define = eventList[mid];
                    if (weight <= define.WeightRangeMax && weight > define.WeightRangeMin) {
                        return define;
                    } else if (weight <= define.WeightRangeMin) { //取中间值与索引条件进行比较 
                        hight = mid - 1; //改变搜索范围
                    } else {
                        low = mid + 1; //改变搜索范围
                    }
                }
                return null; //搜索范围为0，表示没有找到 
            }

            int GetRandomNum(int min, int max) {
                return random.Range(min, max);
            }
        }

        /// <summary>
        /// 修炼之地
        /// </summary>
        public class PracticeRoom : Building {
            /// <summary>
            /// 修炼室
            /// </summary>
            public PracticeRoom() : base(HomeBuildingType.TrainingRoom) {
            }
            /// <summary>
            /// 静态产出数据(cpType=key)
            /// </summary>
            Dictionary<FurnitureAdditionType, CountDownItem> ProfitData { get; set; }

            public override void UpdateData() {
                // Unlocked slots equal the number of furniture types that the current level's
                // config unlocks, out of a fixed 4.
                cfg.TrainingRoomDefine define = Singleton<GameMainManager>.instance.config.GetTrainingRoomByID(Lev);
                List<FurnitureType> unLockType = define.GetUnLockFurniture();
                MaxPlace = 4;
                UnLockPlace = unLockType.Count;
                // Speeds are computed before base.UpdateData refreshes the lock flags, so they use
                // the lock state left by the previous update. Running slots get end = start +
                // Time, with no reduction.
                CalculateVelocity();
                foreach (CountDownItem item in CountDownValues) {
                    if (item.StartTimeStemp > 0) {
                        item.EndTimeStemp = item.StartTimeStemp + item.Time;
                    }
                    item.UpdateState();
                }
                base.UpdateData();
            }
            /// <summary>
            /// 持续产出设置
            /// </summary>
            /// <param name="type"></param>
            /// <param name="startTimeStemp"></param>
            /// <param name="cache"></param>
            public void SetProfitData(FurnitureAdditionType type, long startTimeStemp, int cache) {
                // Both SetProfitData and GetProfitData create the profit map lazily.
                if (ProfitData == null) {
                    ProfitData = new Dictionary<FurnitureAdditionType, CountDownItem>();
                }
                // Types other than the three listed keep item ID 0.
                int itemID = 0;
                switch (type) {
                    case FurnitureAdditionType.Exp:
                        itemID = 100003;
                        break;
                    case FurnitureAdditionType.LingWu:
                        itemID = 100004;
                        break;
                    case FurnitureAdditionType.XiuWei:
                        itemID = 100005;
                        break;
                }
                // The new item always replaces any earlier one for this type. Its end is start
                // plus 7 * 24 * 3600 = 604800, one week when timestamps are in seconds. Velocity
                // stays 0 until SetVelocity sets it.
                CountDownItem data = new CountDownItem {
                    GoodsType = GoodsType.Props,
                    TypeID = itemID,
                    StartTimeStemp = startTimeStemp,
                    EndTimeStemp = startTimeStemp + 7 * 24 * 3600,
                    ItemState = CountDownItem.State.CountDown,
                    CacheProfit = cache
                };
                if (ProfitData.ContainsKey(type)) {
                    ProfitData[type] = data;
                } else {
                    ProfitData.Add(type, data);
                }
            }
            /// <summary>
            /// 获取静态产出数据
            /// </summary>
            /// <param name="type"></param>
            /// <returns></returns>
            public CountDownItem GetProfitData(FurnitureAdditionType type) {
                if (ProfitData == null) {
                    ProfitData = new Dictionary<FurnitureAdditionType, CountDownItem>();
                }
                CountDownItem data = null;
                ProfitData.TryGetValue(type, out data);
                // Returns null when no profit entry has been set for the type.
                return data;
            }
            /// <summary>
            /// 计算修炼室数据
            /// </summary>
            void CalculateVelocity() {
                cfg.TrainingRoomDefine define = Singleton<GameMainManager>.instance.config.GetTrainingRoomByID(Lev);
                AttributeList attrList = new AttributeList();
                foreach (CountDownItem item in CountDownValues) {
                    // Only occupied, unlocked slots count, and the additions of every such
                    // furniture item are summed into one attribute list.
                    if (item != null && !item.IsLock && item.TypeID > 0) {
                        FurnitureData data = new FurnitureData(item.TypeID);
                        foreach (FurnitureData.FurnitureAddition addition in data.Addition) {
                            attrList.AddValue(addition);
                        }
                    }
                }
                SetVelocity(FurnitureAdditionType.Exp, define.Exp, attrList);
                SetVelocity(FurnitureAdditionType.LingWu, define.LingWu, attrList);
                SetVelocity(FurnitureAdditionType.XiuWei, define.XiuWei, attrList);
            }

            /// <summary>
            /// 设置速度
            /// </summary>
            /// <param name="type"></param>
            /// <param name="baseValue"></param>
            /// <param name="addition"></param>
            void SetVelocity(FurnitureAdditionType type, int baseValue, AttributeList addition) {
                // Percentage additions are in ten-thousandths, and flat additions are added after
                // scaling. Example: base 100, Per 1500 and Num 5 give floor(100 * 1.15 + 5) = 120.
                float per = addition.GetAttribute((PropTag)type, ValueType.Per).Value / 10000f;
                int num = addition.GetAttribute((PropTag)type, ValueType.Num).Value;
                int value = Mathf.FloorToInt(baseValue * (1 + per) + num);
                CountDownItem data = GetProfitData(type);
                // The result is stored only when SetProfitData has created an entry for this type;
                // otherwise it is discarded.
                if (data != null) {
                    data.Velocity = value;
                }
            }
        }
    }
}
