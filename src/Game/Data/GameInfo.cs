/*
 * Holds the client's running game state: per-ID tables for zone item use, resource points, NPC
 * favor and shop goods, plus quest, dialog, wanted and other sub-records. The constructors fill
 * their tables from the config on the GameMainManager singleton, so that config must be loaded
 * first. Later calls overwrite entries with supplied values, and some raise EventDispatcher events
 * such as UPDATE_QUEST. Timestamp is a clock anchored to a value that is set on it, and
 * ResourcePointState uses it to turn remaining seconds into an end time and back. QuestInfoData
 * refreshes quest states only after an init call, then rebuilds its NPC index and explore states.
 */
using Game;
using Game.Data;
using Game.Model;
using Pb;
using pellanix;
using pellanix.events;
using System.Collections.Generic;
using UnityEngine;

namespace Game.Data
{
    /// <summary>
    /// ResourcePointState and QuestInfoData reach the live instance through
    /// Singleton&lt;GameMainManager&gt;.instance.gameInfo, so they see this instance's clock and
    /// tables only once it is stored there.
    /// </summary>
    public class GameInfo
    {
        /// <summary>
        /// 开场对白信息
        /// </summary>
        public DialogInfoData DialogInfo;

        /// <summary>
        /// 任务信息
        /// </summary>
        public QuestInfoData QuestInfo;

        /// <summary>
        /// 悬赏令信息
        /// </summary>
        public WantedInfoData wantedeInfoData;

        /// <summary>
        /// 近期事件信息
        /// </summary>
        public PublicPitInfoData PublicPitInfo;

        /// <summary>
        /// 闯关信息
        /// </summary>
        public StageInfoData StageInfo;

        /// <summary>
        /// 竞技信息
        /// </summary>
        public ArenaInfoData ArenaInfo = new ArenaInfoData();

        /// <summary>
        /// 剑塔信息
        /// </summary>
        public TowerInfoData TowerInfo = new TowerInfoData();

        public HomeLandData HomeLandInfo = new HomeLandData();

        /// <summary>
        /// 道具使用记录
        /// </summary>
        private Dictionary<int, int> ZonesItemUseHistory = new Dictionary<int, int>();

        /// <summary>
        /// 采集点状态
        /// </summary>
        private Dictionary<int, ResourcePointState> ResourcePointState = new Dictionary<int, ResourcePointState>();

        /// <summary>
        /// npc好感度
        /// </summary>
        private Dictionary<int, NpcFavorData> npcFavors = new Dictionary<int, NpcFavorData>();

        /// <summary>
        /// 商店数据
        /// </summary>
        private Dictionary<int, ShopGoods> shopGoods = new Dictionary<int, ShopGoods>();

        /// <summary>
        /// 时间戳
        /// </summary>
        private long _timeStamp = 0;
        /// <summary>
        /// _timeStamp is the last value assigned to Timestamp and _timeTag is Time.unscaledTime at
        /// that moment; together they let Timestamp keep counting without further updates.
        /// </summary>
        private float _timeTag = 0;
        public long Timestamp
        {
            get
            {
                // Adds the whole seconds of unscaled time since the last set and drops the
                // fraction: set to 1000 at unscaledTime 5.0 and read at 7.9, this returns 1000 +
                // (long)2.9 = 1002. Because unscaled time is used, the clock keeps running when
                // Time.timeScale changes.
                return this._timeStamp + (long)(Time.unscaledTime - this._timeTag);
            }
            set
            {
                this._timeStamp = value;
                // Recording the anchor here resets the elapsed part of the getter to zero.
                this._timeTag = Time.unscaledTime;
            }
        }

        public GameInfo()
        {
            var config = Singleton<GameMainManager>.instance.config;
            QuestInfo = new QuestInfoData();
            DialogInfo = new DialogInfoData();
            PublicPitInfo = new PublicPitInfoData();
            StageInfo = new StageInfoData();

            //NPC仇恨度
           var friendData = Singleton<GameMainManager>.instance.config.Friend;
            // One NpcFavorData per Friend config row, keyed by its ID; a repeated ID makes
            // Dictionary.Add throw and aborts the constructor.
            foreach (cfg.FriendDefine friend in friendData)
            {
                NpcFavorData favr = new NpcFavorData(friend);
                npcFavors.Add(friend.ID, favr);
            }

            //商店数据初始化
            var shopsData = Singleton<GameMainManager>.instance.config.NpcShop;
            foreach (var shop in shopsData)
            {
                var goods = new ShopGoods(shop);
                // Keyed by the ShopGoods ID taken from each NpcShop row, and duplicates throw as
                // above; ChangeShopGoodsCount can only change goods created here.
                shopGoods.Add(goods.ID, goods);
            }
        }

        #region 道具使用历史记录

        public void AddZonesItemUseCount(int zoneItemID, int count)
        {
            // Stores count as the item's value and replaces any earlier one rather than summing;
            // both branches raise UPDATE_USE_ZONES_ITEM_INFO.
            if (ZonesItemUseHistory.ContainsKey(zoneItemID))
            {
                ZonesItemUseHistory[zoneItemID] = count;
                Singleton<EventDispatcher>.instance.DispatchEvent("UPDATE_USE_ZONES_ITEM_INFO");
            }
            else
            {
                ZonesItemUseHistory.Add(zoneItemID, count);
                Singleton<EventDispatcher>.instance.DispatchEvent("UPDATE_USE_ZONES_ITEM_INFO");
            }
        }

        /// <summary>
        /// 获取道具使用次数
        /// </summary>
        /// <param name="zoneItemID"></param>
        /// <returns></returns>
        public int GetZonesItemUseCount(int zoneItemID)
        {
            // Items with no recorded use read as 0 instead of throwing.
            if (ZonesItemUseHistory.ContainsKey(zoneItemID))
                return ZonesItemUseHistory[zoneItemID];

            return 0;
        }
        #endregion

        #region 采集点

        /// <summary>
        /// 采集点放入
        /// </summary>
        /// <param name="state"></param>
        public void AddResourcePointState(ResourcePointState state)
        {
            // Inserts or replaces by ResourcePointID, so at most one state is kept per point and
            // the latest call wins.
            if (!this.ResourcePointState.ContainsKey(state.ResourcePointID))
            {
                this.ResourcePointState.Add(state.ResourcePointID, state);
            }
            else
            {
                this.ResourcePointState[state.ResourcePointID] = state;
            }
        }

        /// <summary>
        /// 采集点取得
        /// </summary>
        /// <param name="pointID"></param>
        public ResourcePointState GetResourcePointState(int pointID)
        {
            ResourcePointState state;
            // Returns null when the point has no state, because TryGetValue leaves the out value
            // at its default.
            ResourcePointState.TryGetValue(pointID, out state);
            return state;
        }

        /// <summary>
        /// 采集点删除
        /// </summary>
        /// <param name="pointID"></param>
        public ResourcePointState RemoveResourcePointState(int pointID)
        {
            // Hands back the removed state so the caller can still use it, or null when nothing
            // was stored for that ID.
            if (ResourcePointState.ContainsKey(pointID))
            {
                var state = ResourcePointState[pointID];
                ResourcePointState.Remove(pointID);
                return state;
            }
            return null;
        }

        /// <summary>
        /// 清除采集数据
        /// </summary>
        public void ClearResourcePointState()
        {
            ResourcePointState.Clear();
        }

        /// <summary>
        /// 采集点所有数据
        /// </summary>
        /// <value>The resource point state values.</value>
        public ICollection<ResourcePointState> ResourcePointStateValues
        {
            // This is the dictionary's live value collection: it reflects later adds and removes,
            // and changing the dictionary while enumerating this makes the enumeration throw.
            get { return ResourcePointState.Values; }
        }
        #endregion

        #region 悬赏相关
        /// <summary>
        /// 通过npc获取对应悬吊令列表
        /// </summary>
        public List<WantedData> GetWantedDataByNpcID(int npcID)
        {
            List<WantedData> lists = new List<WantedData>();

            // No wanted message has arrived yet, so there is nothing to filter.
            if (wantedeInfoData == null)
                return lists;

            foreach (var data in wantedeInfoData.m_Infos.Values)
            {
                // Only accepted entries count; each one is matched to an NPC through the NpcID of
                // its config row, which is looked up and dereferenced for every accepted entry.
                if (data.State == QuestState.Accepted)
                {
                    var dataInfo = Singleton<GameMainManager>.instance.config.GetWantedByID(data.WantedID);
                    if (dataInfo.NpcID == npcID)
                    {
                        lists.Add(data);
                    }
                }
            }

            return lists;
        }
        #endregion

        #region 好感度相关

        public NpcFavorData GetNpcFavorInfo(int id)
        {
            NpcFavorData npcFavorData;
            npcFavors.TryGetValue(id, out npcFavorData);
            return npcFavorData;
        }

        /// <summary>
        /// 更新好感度信息
        /// </summary>
        /// <param name="favorID"></param>
        /// <param name="lv"></param>
        /// <param name="exp"></param>
        public void UpdateFavorInfo(int favorID,int lv, int exp)
        {
            if (npcFavors.ContainsKey(favorID))
            {
                var favrData = npcFavors[favorID];
                // Level and experience are both written before UpdateData runs, so it sees the new
                // pair together; an unknown favorID is ignored.
                favrData.FavorLv = lv;
                favrData.FavorExp = exp;

                favrData.UpdateData();
            }
        }

        /// <summary>
        /// 更新好感度达到或取得
        /// </summary>
        /// <param name="favorID"></param>
        /// <param name="lv"></param>
        /// <param name="state"></param>
        public void ChangeFavorRewardState(int favorID, int lv, RewardState state)
        {
            if (npcFavors.ContainsKey(favorID))
            {
                var favrData = npcFavors[favorID];
                // Every reward entry whose Lv equals lv takes the new state, so several entries at
                // one level all change; unknown favor IDs do nothing.
                favrData.FavorRewards.ForEach(favorReward =>
                {
                    if (lv == favorReward.Lv)
                    {
                        favorReward.State = state;
                    }
                });
            }
        }
        #endregion

        #region 商店相关
        public void ChangeShopGoodsCount(int goodsID, int count)
        {
            ShopGoods data;
            shopGoods.TryGetValue(goodsID, out data);
            // Unknown goods IDs are ignored; no new entry is added.
            if (data != null)
            {
                data.Count = count;
            }
        }

        /// <summary>
        /// 通过商品ID取得商店物品信息
        /// </summary>
        /// <param name="goodsID"></param>
        /// <returns></returns>
        public ShopGoods GetShopGoods(int goodsID)
        {
            ShopGoods value = null;
            shopGoods.TryGetValue(goodsID, out value);
            return value;
        }

        /// <summary>
        /// 通过类别获得对应物品
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        public List<ShopGoods> GetShopGoodsList(ShopCategory category)
        {
            List<ShopGoods> value = new List<ShopGoods>();
            // Scans all goods in a linear pass and builds a new list on each call; the result is
            // empty, never null, when nothing matches.
            foreach(var goods in shopGoods.Values)
            {
                if (goods.Category == category)
                {
                    value.Add(goods);
                }
            }
            return value;
        }

        public List<ShopGoods> GetNpcShopGoodsList(int npcID)
        {
            List<ShopGoods> value = new List<ShopGoods>();
            foreach (var goods in shopGoods.Values)
            {
                // Same scan as GetShopGoodsList, filtered on the goods' NpcID instead.
                if (goods.NpcID == npcID)
                {
                    value.Add(goods);
                }
            }
            return value;
        }
        #endregion

        #region 悬赏

        public void UpdateWantedInfoData(GS2CWantedInfoMsg msg)
        {
            // The first message builds the whole record; later ones only update the refresh count
            // and pass each listed entry to UpdateData, so entries missing from a later message
            // are left as they were.
            if (wantedeInfoData == null)
            {
                wantedeInfoData = new WantedInfoData(msg);
            }
            else
            {
                wantedeInfoData.RemainRefresh = msg.RemainRefreshCount;
                foreach (var data in msg.InfoList)
                {
                    wantedeInfoData.UpdateData(data);
                }
            }

            // Raised on both paths, so UPDATE_QUEST listeners also run after the first message.
            Singleton<EventDispatcher>.instance.DispatchEvent("UPDATE_QUEST");
        }

        #endregion
    }

    /// <summary>
    /// Gathering state per point: a point carries either a timed product (second constructor) or a
    /// boss flag (third), and the other fields stay at their defaults.
    /// </summary>
    public class ResourcePointState
    {
        public int ResourcePointID;
        /// <summary>
        /// 产物ID
        /// </summary>
        public int ProductID;
        /// <summary>
        /// 采集截止时间点
        /// </summary>
        public long EndTimeStamps;
        /// <summary>
        /// 虎符采集点的BOSS
        /// </summary>
        public bool HasBoss;

        public ResourcePointState()
        {
        }

        public ResourcePointState(int pointID, int productID, int RemainSecs)
        {
            ResourcePointID = pointID;
            ProductID = productID;
            // Turns a relative countdown into an absolute end time on the shared GameInfo clock:
            // RemainSecs 60 at Timestamp 1000 gives EndTimeStamps 1060.
            EndTimeStamps = pellanix.Singleton<GameMainManager>.instance.gameInfo.Timestamp + RemainSecs;
        }

        public ResourcePointState(int pointID, bool hasBoss)
        {
            ResourcePointID = pointID;
            HasBoss = hasBoss;
        }

        public int GetRemainingTime()
        {
            // Measured against the same clock as the end time, so EndTimeStamps 1060 at Timestamp
            // 1015 gives 45; once the end has passed, the negative difference is clamped to 0.
            int remainingTime = (int)(EndTimeStamps - pellanix.Singleton<GameMainManager>.instance.gameInfo.Timestamp);
            remainingTime = Mathf.Max(remainingTime, 0);
            return remainingTime;
        }
    }


    /// <summary>
    /// Quest and zone exploration tables are built once from config; UpdateAcceptableQuests
    /// recomputes quest states and rebuilds the NPC-to-quest index and the explore states.
    /// </summary>
    public class QuestInfoData
    {
        /// <summary>
        /// This latch is set by the first UpdateAcceptableQuests(true); passing false never clears
        /// it.
        /// </summary>
        bool questIsInit;

        /// <summary>
        /// 任务数据
        /// </summary>
        private Dictionary<int, QuestData> Quests = new Dictionary<int, QuestData>();

        /// <summary>
        /// npc和任务的映射关系
        /// </summary>
        private Dictionary<int, List<QuestData>> npcQuests = new Dictionary<int, List<QuestData>>();
        /// <summary>
        /// 已经完成的任务，只有完成的任务可探索
        /// </summary>
        private Dictionary<int, QuestData> complateQuests = new Dictionary<int, QuestData>();
        /// <summary>
        /// 探索数据
        /// </summary>
        private Dictionary<int, ZonesExploreData> exploreDatas = new Dictionary<int, ZonesExploreData>();

        public QuestInfoData()
        {
            var config = Singleton<GameMainManager>.instance.config;
            // 任务数据
            var quests = Singleton<GameMainManager>.instance.config.Quest;
            foreach (var quest in quests)
            {
                QuestData data = new QuestData(quest);
                // Every configured quest gets a QuestData up front, so GetQuest returns null only
                // for IDs absent from the Quest config.
                Quests.Add(data.ID, data);
            }

            // 探索数据
            var speloreRewards = Singleton<GameMainManager>.instance.config.ZonesExploreRewards;
            var exploreItems = Singleton<GameMainManager>.instance.config.ZonesExplore;

            foreach (var reward in speloreRewards)
            {
                // 加载完全图奖励
                if (!exploreDatas.ContainsKey(reward.ZonesMapID))
                {
                    // The map record is created on the first reward that names the ZonesMapID,
                    // using the map's config name; the result of the map lookup is dereferenced.
                    var zonesMap = config.GetZonesMapByID(reward.ZonesMapID);
                    exploreDatas.Add(reward.ZonesMapID,
                        new ZonesExploreData()
                        {
                            ZonesMapID = reward.ZonesMapID,
                            Name = zonesMap.Name,
                        });
                }
                var data = exploreDatas[reward.ZonesMapID];
                // Rewards are appended in config order and start as UnReceivable.
                data.RewardList.Add(new ZonesExploreData.ExploreRewardData()
                {
                    ID = reward.ID,
                    ZonesMapID = reward.ZonesMapID,
                    ExploreValue = reward.ExploreValue,
                    RewardID = reward.Reward,
                    State = RewardState.UnReceivable
                });
            }

            // 加载探索数据
            foreach (var reward in exploreItems)
            {
                // Same create-on-first-sight step as above, so a map that has explore items but no
                // rewards still gets a record.
                if (!exploreDatas.ContainsKey(reward.ZonesMapID))
                {
                    var zonesMap = config.GetZonesMapByID(reward.ZonesMapID);
                    exploreDatas.Add(reward.ZonesMapID,
                       new ZonesExploreData()
                       {
                           ZonesMapID = reward.ZonesMapID,
                           Name = zonesMap.Name
                       });
                }
                var data = exploreDatas[reward.ZonesMapID];
                // Items start as UnVisable and carry their QuestID, which links each story entry
                // to a quest.
                data.ItemList.Add(new ZonesExploreData.ExploreItemData()
                {
                    ID = reward.ID,
                    ZonesMapID = reward.ZonesMapID,
                    StoryName = reward.StoryName,
                    ExploreValue = reward.ExploreValue,
                    Desc = reward.Desc,
                    QuestID = reward.QuestID,
                    RewardID = reward.Reward,
                    State = ExploreState.UnVisable
                });
            }
        }

        #region 任务


        /// <summary>
        /// 取得一个任务
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public QuestData GetQuest(int id)
        {
            QuestData quest;
            Quests.TryGetValue(id, out quest);
            return quest;
        }

        /// <summary>
        /// 所有数据
        /// </summary>
        /// <value>The quest attrs.</value>
        public ICollection<QuestData> QuestValues
        {
            get { return Quests.Values; }
        }

        public void UpdateNpcQuests()
        {
            // Rebuilt from scratch on each call, so quests that have left the Accepted state drop
            // out of the index.
            npcQuests.Clear();

            foreach (var quest in Quests.Values)
            {
                if (quest.State == QuestState.Accepted)
                {
                    // Only accepted dialog and battle quests are indexed, under the NPC ID taken
                    // from their first target parameter.
                    if (quest.TargetType == QuestTargetType.Dialog || quest.TargetType == QuestTargetType.Battle)
                    {
                        AddNpcQuest(quest.QuestTargetPar[0], quest);
                    }
                }
            }
        }

        public void UpdateAcceptableQuests(bool isInit = false)
        {
            if (isInit)
            {
                questIsInit = isInit;
            }
            // Calls made before any init call are dropped, not queued; after the latch is set,
            // calls with the default false run normally.
            if (!questIsInit) return;

            Debug.Log("[任务] 刷新任务状态");
            var changed = false;
            var hasAccepableQuest = false;
            var hasDeliverableQuest = false;
            foreach (var quest in Quests.Values)
            {
                var oldState = quest.State;
                // Each quest recomputes its own state from the user data, the shared GameInfo and
                // the config.
                quest.UpdateState(Singleton<GameMainManager>.instance.userData, Singleton<GameMainManager>.instance.gameInfo, Singleton<GameMainManager>.instance.config);
                if (quest.State != oldState)
                {
                    changed = true;
                }
                if (quest.State == QuestState.Acceptable)
                {
                    hasAccepableQuest = true;
                }
                else if (quest.State == QuestState.Deliverable)
                {
                    hasDeliverableQuest = true;
                }
                else if (quest.State == QuestState.Complate && !complateQuests.ContainsKey(quest.ID))
                {
                    // complateQuests only grows: a quest recorded once stays in it even if its
                    // state changes later.
                    complateQuests.Add(quest.ID, quest);
                }
            }

            // The NPC index and explore states are rebuilt after every quest state is final, so
            // they read the updated states.
            UpdateNpcQuests();
            UpdateExploreState();

            // Dispatched on every refresh, whether or not any state changed.
            Singleton<EventDispatcher>.instance.DispatchEvent("UPDATE_QUEST");

            // Acceptance and delivery are each requested once per refresh, after the event and
            // only when at least one quest is in that state, not once per quest.
            if (hasAccepableQuest)
            {
                Singleton<GameMainManager>.instance.GameModel.AcceptAllQuest();
            }

            if (hasDeliverableQuest)
            {
                Singleton<GameMainManager>.instance.GameModel.DeliverAllQuest();
            }

        }

        /// <summary>
        /// 通过npc ID 取得对应任务
        /// </summary>
        /// <returns></returns>
        public List<QuestData> GetQuestsByNpcID(int npcID)
        {
            List<QuestData> quests;
            npcQuests.TryGetValue(npcID, out quests);
            // Returns the index's own list when one exists, so changes to it alter the index until
            // the next rebuild; otherwise returns a fresh empty list.
            if (quests == null)
                quests = new List<QuestData>();
            return quests;
        }

        private void AddNpcQuest(int npcID, QuestData quest)
        {
            if (!npcQuests.ContainsKey(npcID))
            {
                npcQuests.Add(npcID, new List<QuestData>());
            }
            npcQuests[npcID].Add(quest);
        }

        #endregion

        #region 探索

        /// <summary>
        /// 探索列表
        /// </summary>
        /// <value>The exploration attrs.</value>
        public ICollection<ZonesExploreData> ExploreValues
        {
            get { return exploreDatas.Values; }
        }

        /// <summary>
        /// 取得某张地图的探索信息
        /// </summary>
        /// <returns>The exploration.</returns>
        /// <param name="zonesID">Zones I.</param>
        public ZonesExploreData GetExploreData(int zonesID)
        {
            ZonesExploreData exploration;
            exploreDatas.TryGetValue(zonesID, out exploration);
            // Returns null for maps that have neither explore rewards nor items in config.
            return exploration;
        }

        /// <summary>
        /// 刷新探索状态
        /// </summary>
        public void UpdateExploreState()
        {
            // Calls UpdateState on every map record; UpdateAcceptableQuests runs this after quest
            // states change.
            foreach (var exploration in exploreDatas.Values)
            {
                exploration.UpdateState();
            }
        }
        #endregion

    }
}
