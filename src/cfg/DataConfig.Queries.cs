/*
 * Answers game-data queries against the config tables held by DataConfig. The grouping queries
 * (zones, talent points, home levels, explore levels, introductions, contests) build a dictionary
 * index from the raw table the first time they run, keep it in a field, and answer later calls
 * from that field. A null field is the only trigger for a build, so each index reflects the table
 * as it was on first use. The ByID lookups read dictionaries filled elsewhere and share one miss
 * rule: log an error unless the caller passed a default, then return that default. GetTowerReward
 * and the contest build chain several of these lookups, and the contest build also writes derived
 * fields back onto the Contest rows.
 */
namespace cfg {
    public partial class DataConfig {
        /// <summary>
        /// Returns the floor's configured reward only once winNum reaches the number of actor IDs
        /// on that floor, and an empty RewardDefine otherwise, so callers never receive null. For
        /// example, with 3 actors, winNum 2 yields an empty reward and winNum 3 yields the row
        /// named by RewardID.
        /// </summary>
        public RewardDefine GetTowerReward(int floor, int winNum)
        {
            // The floor must exist in the tower table. No default is passed, so a miss logs an
            // error and returns null, and the next line reads from that result.
            TowerDefine towerPlane = GetTowerByID(floor);
            int n = towerPlane.GetActorIDs().Count;
            // The comparison is strict, so a winNum equal to the actor count already qualifies for
            // the reward.
            if (winNum < n)
            {
                return new RewardDefine();
            }
            // A missing reward row is logged by GetRewardByID and then replaced by an empty reward
            // below, rather than passing null on.
            RewardDefine retReward = GetRewardByID(towerPlane.RewardID);
            if (retReward == null)
            {
                return new RewardDefine();
            }
    
            return retReward;
        }

        /// <summary>
        /// Groups ZonesScene rows by ZonesMapID on the first call, and each list keeps the rows in
        /// table enumeration order. A known map ID returns the cached list itself, so changes a
        /// caller makes to it show up in later calls. An unknown ID gets a fresh empty list each
        /// time, and that list is not cached.
        /// </summary>
        public System.Collections.Generic.List<ZonesSceneDefine> GetZonesScenesByMapID(int mapID)
        {
            // The index is built only while the field is null, so rows added to ZonesScene after
            // the first call do not appear.
            if (zonesScenesDic == null)
            {
                zonesScenesDic = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<ZonesSceneDefine>>();
                foreach (var item in ZonesScene)
                {
                    if (!zonesScenesDic.ContainsKey(item.ZonesMapID))
                    {
                        zonesScenesDic.Add(item.ZonesMapID, new System.Collections.Generic.List<ZonesSceneDefine>());
                    }
                    zonesScenesDic[item.ZonesMapID].Add(item);
                }
            }
            System.Collections.Generic.List<ZonesSceneDefine> result;
            // TryGetValue leaves result null on a miss, and the next check turns that into an
            // empty list.
            zonesScenesDic.TryGetValue(mapID, out result);
            if (result == null)
            {
                result = new System.Collections.Generic.List<ZonesSceneDefine>();
            }
            return result;
        }

        /// <summary>
        /// Same lazy grouping as GetZonesScenesByMapID, here over ZonesNpc keyed by ZonesPlaceID. A
        /// place with no NPCs yields a new empty list, never null.
        /// </summary>
        public System.Collections.Generic.List<ZonesNpcDefine> GetZonesNpcsByPlaceID(int placeID)
        {
            if (zonesNpcDic == null)
            {
                zonesNpcDic = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<ZonesNpcDefine>>();
                foreach (var item in ZonesNpc)
                {
                    if (!zonesNpcDic.ContainsKey(item.ZonesPlaceID))
                    {
                        zonesNpcDic.Add(item.ZonesPlaceID, new System.Collections.Generic.List<ZonesNpcDefine>());
                    }
                    zonesNpcDic[item.ZonesPlaceID].Add(item);
                }
            }
            System.Collections.Generic.List<ZonesNpcDefine> result;
            zonesNpcDic.TryGetValue(placeID, out result);
            if (result == null)
            {
                result = new System.Collections.Generic.List<ZonesNpcDefine>();
            }
            return result;
        }

        /// <summary>
        /// Groups ZonesPlace rows by their ZonesSceneID with the same build-once rule. A scene with
        /// no places returns a new, uncached empty list.
        /// </summary>
        public System.Collections.Generic.List<ZonesPlaceDefine> GetZonesPlacesBySceneID(int sceneID)
        {
            if (zonesPlaceDic == null)
            {
                zonesPlaceDic = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<ZonesPlaceDefine>>();
                foreach (var item in ZonesPlace)
                {
                    if (!zonesPlaceDic.ContainsKey(item.ZonesSceneID))
                    {
                        zonesPlaceDic.Add(item.ZonesSceneID, new System.Collections.Generic.List<ZonesPlaceDefine>());
                    }
                    zonesPlaceDic[item.ZonesSceneID].Add(item);
                }
            }
            System.Collections.Generic.List<ZonesPlaceDefine> result;
            zonesPlaceDic.TryGetValue(sceneID, out result);
            if (result == null)
            {
                result = new System.Collections.Generic.List<ZonesPlaceDefine>();
            }
            return result;
        }

        /// <summary>
        /// Groups ZonesItem rows by ZonesPlaceID. Together with GetZonesNpcsByPlaceID, one place ID
        /// gives both its items and its NPCs, each from a separate index.
        /// </summary>
        public System.Collections.Generic.List<ZonesItemDefine> GetZonesItemsByPlaceID(int placeID)
        {
            if (zonesItemDic == null)
            {
                zonesItemDic = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<ZonesItemDefine>>();
                foreach (var item in ZonesItem)
                {
                    if (!zonesItemDic.ContainsKey(item.ZonesPlaceID))
                    {
                        zonesItemDic.Add(item.ZonesPlaceID, new System.Collections.Generic.List<ZonesItemDefine>());
                    }
                    zonesItemDic[item.ZonesPlaceID].Add(item);
                }
            }
            System.Collections.Generic.List<ZonesItemDefine> result;
            zonesItemDic.TryGetValue(placeID, out result);
            if (result == null)
            {
                result = new System.Collections.Generic.List<ZonesItemDefine>();
            }
            return result;
        }

        /// <summary>
        /// Two-level index with PointID as the outer key and Lv as the inner key, filled from
        /// TalentPoint on the first call. Returns null when either the point or the level is
        /// absent, and unlike the ByID lookups it writes no log.
        /// </summary>
        public TalentPointDefine GetTalentPointByPointIdAndLv(int id, int lv)
        {
            if (talentPoints == null)
            {
                talentPoints = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, TalentPointDefine>>();
                foreach (var now in TalentPoint)
                {
                    if (!talentPoints.ContainsKey(now.PointID))
                    {
                        talentPoints.Add(now.PointID, new System.Collections.Generic.Dictionary<int, TalentPointDefine>());
                    }
                    // Dictionary.Add throws on a repeated key, so two TalentPoint rows with the
                    // same PointID and Lv make the build fail with an ArgumentException.
                    talentPoints[now.PointID].Add(now.Lv, now);
                }
            }
            if (talentPoints.ContainsKey(id))
            {
                System.Collections.Generic.Dictionary<int, TalentPointDefine> dic = talentPoints[id];
                if (dic.ContainsKey(lv))
                {
                    return dic[lv];
                }
            }
            return null;
        }

        /// <summary>
        /// TalentPointList maps each TalentID to its TalentPoint rows in table order. This index
        /// covers the same table as GetTalentPointByPointIdAndLv but is built separately. A known
        /// talent returns the shared cached list, and an unknown one gets a new empty list.
        /// </summary>
        public System.Collections.Generic.List<TalentPointDefine> GetTalentPointsByTalentID(int id)
        {
            if (TalentPointList == null)
            {
                TalentPointList = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<TalentPointDefine>>();
                foreach (var now in TalentPoint)
                {
                    if (!TalentPointList.ContainsKey(now.TalentID))
                    {
                        TalentPointList.Add(now.TalentID, new System.Collections.Generic.List<TalentPointDefine>());
                    }
                    TalentPointList[now.TalentID].Add(now);
                }
            }
            if (TalentPointList.ContainsKey(id))
            {
                System.Collections.Generic.List<TalentPointDefine> lst = TalentPointList[id];
                return lst;
            }
            return new System.Collections.Generic.List<TalentPointDefine>();
        }

        /// <summary>
        /// Linear scan of Compose with no index, so each call costs one pass over the table.
        /// Returns the first row whose target ID and target type both match, or null. The enum is
        /// compared by its int value, so it matches only when its number equals the row's
        /// TargetItemType.
        /// </summary>
        public ComposeDefine GetComposeByTargetID(int id, GoodsType type)
        {
            foreach (var now in Compose)
            {
                if (now.TargetItemTypeID == id && now.TargetItemType == ((int)type))
                {
                    return now;
                }
            }
            return null;
        }

        /// <summary>
        /// Keys each HomelandLev row by the string "BuildType_Lev", so BuildType 2 and Lev 5 give
        /// "2_5". The lookup builds the same string from the enum's integer value and lv. A
        /// duplicate pair throws during the build, and a missing pair returns null without logging.
        /// </summary>
        public HomelandLevDefine GetHomeLandLevByTypeAndLv(HomeBuildingType type, int lv)
        {
            if (homelandLevDefineList == null)
            {
                homelandLevDefineList = new System.Collections.Generic.Dictionary<string, HomelandLevDefine>();
                foreach (var now in HomelandLev)
                {
                    homelandLevDefineList.Add($"{now.BuildType}_{now.Lev}", now);
                }
            }
            HomelandLevDefine res;
            // Casting to int before interpolation makes the enum render as its number rather than
            // its name, which is the form the stored keys need in order to match.
            homelandLevDefineList.TryGetValue($"{(int)type}_{lv}", out res);
 
            return res;
        }

        /// <summary>
        /// Indexes ExploreZoneLev by Category, cast to AdventureLvUpType, and then by Lev. A
        /// category or level with no row returns null with no log, and a repeated Lev within one
        /// category throws during the build.
        /// </summary>
        public ExploreZoneLevDefine GetExploreZonesLevByCategory(AdventureLvUpType type, int lev)
        {
            if (exploreZonesLevList == null)
            {
                exploreZonesLevList = new System.Collections.Generic.Dictionary<AdventureLvUpType, System.Collections.Generic.Dictionary<int, ExploreZoneLevDefine>>();
                foreach (var now in ExploreZoneLev)
                {
                    if (!exploreZonesLevList.ContainsKey((AdventureLvUpType)now.Category))
                    {
                        exploreZonesLevList.Add((AdventureLvUpType)now.Category, new System.Collections.Generic.Dictionary<int, ExploreZoneLevDefine>());
                    }
                    exploreZonesLevList[(AdventureLvUpType)now.Category].Add(now.Lev, now);
                }
            }
            ExploreZoneLevDefine res = null;
            if (exploreZonesLevList.ContainsKey(type))
            {
                // TryGetValue keeps res null when the level is absent from a known category.
                exploreZonesLevList[type].TryGetValue(lev, out res);
            }
            return res;
        }

        /// <summary>
        /// Groups Introduction rows by ViewID. Unlike the zones queries, an unknown view ID returns
        /// null rather than an empty list, so callers must check for null before iterating.
        /// </summary>
        public System.Collections.Generic.List<IntroductionDefine> GetIntroductionByViewID(int id)
        {
            if (introduction == null)
            {
                introduction = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<IntroductionDefine>>();
                foreach (var now in Introduction)
                {
                    if (!introduction.ContainsKey(now.ViewID))
                    {
                        introduction.Add(now.ViewID, new System.Collections.Generic.List<IntroductionDefine>());
                    }
                    introduction[now.ViewID].Add(now);
                }
            }
            System.Collections.Generic.List<IntroductionDefine> lst;
            introduction.TryGetValue(id, out lst);
            return lst;
        }

        /// <summary>
        /// Returns the contests whose learned gest carries the given tag, and runs CalculatContest
        /// on first use. A tag with no contests returns null. CalculatContest fills both contest
        /// fields, so an earlier GetPetContest call makes this method skip the build, and the
        /// reverse holds too.
        /// </summary>
        public System.Collections.Generic.List<ContestDefine> GetGestContestByZhaoshi(ZhaoShiTag tag)
        {
            if (gestContestDic == null)
            {
                CalculatContest();
            }
            System.Collections.Generic.List<ContestDefine> res;
            gestContestDic.TryGetValue(tag, out res);
            return res;
        }
      
        /// <summary>
        /// Returns the shared list of contests whose reward teaches an exercise. After a build the
        /// list is empty, not null, when no row qualifies.
        /// </summary>
        public System.Collections.Generic.List<ContestDefine> GetPetContest()
        {
            if (petContestList == null)
            {
                CalculatContest();
            }
            return petContestList;
        }

        /// <summary>
        /// Classifies each Contest row by following its win reward through a chain. The first props
        /// entry of that reward names a compose, the compose's target is an item, and that item's
        /// own reward says what is learned. Each step reads the previous lookup's result, so every
        /// row needs a win reward with at least one props entry, plus existing compose, item and
        /// reward rows.
        /// </summary>
        private void CalculatContest()
        {
            // Both collections are replaced before the loop, so a rebuild discards earlier
            // groupings instead of appending to them.
            gestContestDic = new System.Collections.Generic.Dictionary<ZhaoShiTag, System.Collections.Generic.List<ContestDefine>>();
            petContestList = new System.Collections.Generic.List<ContestDefine>();
            foreach (var item in Contest)
            {
                // These lookups go through the GameMainManager singleton's config rather than this
                // instance, so that config must be loaded when the build runs.
                RewardDefine rd = pellanix.Singleton<GameMainManager>.instance.config.GetRewardByID(item.WinRewardID);
                System.Collections.Generic.List<Game.Data.PropsData> props = rd.GetPropsReward();
                // Only the first props entry is used. Any further entries in the win reward do not
                // affect classification.
                Game.Data.PropsData p = props[0];
                ComposeDefine compose = pellanix.Singleton<GameMainManager>.instance.config.GetComposeByID(p.ComposeID);
                ItemDefine item1 = pellanix.Singleton<GameMainManager>.instance.config.GetItemByID(compose.TargetItemTypeID);
                RewardDefine r = pellanix.Singleton<GameMainManager>.instance.config.GetRewardByID(item1.RewardID);
                // The derived IDs are written onto the Contest row itself. PieceTypeID and
                // MijiTypeID are set for every row, including rows that end up in neither
                // collection.
                item.PieceTypeID = p.TypeID;
                item.MijiTypeID = item1.ID;
                // LearnGest is checked first, so a reward with both LearnGest and LearnExercise
                // above zero is filed only under its gest tag. Rows with neither value above zero
                // stay out of both collections.
                if (r.LearnGest > 0)
                {
                    GestDefine gest = pellanix.Singleton<GameMainManager>.instance.config.GetGestByID(r.LearnGest);
                    item.RewardType = 1;
                    // The gest's GestType, cast to ZhaoShiTag, becomes the grouping key that
                    // GetGestContestByZhaoshi looks up.
                    item.GestTag = (ZhaoShiTag)gest.GestType;
                    item.GestTypeID = gest.ID;
                    if (!gestContestDic.ContainsKey(item.GestTag))
                    {
                        gestContestDic.Add(item.GestTag, new System.Collections.Generic.List<ContestDefine>());
                    }
                    gestContestDic[item.GestTag].Add(item);
                }
                else if(r.LearnExercise > 0)
                {
                    ExerciseDefine ex = pellanix.Singleton<GameMainManager>.instance.config.GetExerciseByID(r.LearnExercise);
                    // RewardType 1 marks gest rows and 2 marks exercise rows. Rows matching
                    // neither branch keep whatever RewardType they already had.
                    item.RewardType = 2;
                    item.PetTypeID = ex.ID;
                    petContestList.Add(item);
                }
            }
        }

        /// <summary>
        /// Standard ByID lookup over the prebuilt _ActorsByID dictionary: a hit is returned, and a
        /// miss returns def. TableLogger records an error only when def is null. For example, an
        /// absent ID with no default logs one line and returns null, while the same ID with a
        /// default object returns that object quietly.
        /// </summary>
        public ActorsDefine GetActorsByID(int ID, ActorsDefine def = null)
        {
            ActorsDefine v;
            var inRes = _ActorsByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetActorsByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// Same miss rule over _BuffsByID. A caller that treats a missing buff as normal can pass a
        /// default to avoid the error line.
        /// </summary>
        public BuffsDefine GetBuffsByID(int ID, BuffsDefine def = null)
        {
            BuffsDefine v;
            var inRes = _BuffsByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetBuffsByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// Reads _MapsByID. With no default, a miss produces one error line naming the ID and a
        /// null result.
        /// </summary>
        public MapsDefine GetMapsByID(int ID, MapsDefine def = null)
        {
            MapsDefine v;
            var inRes = _MapsByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetMapsByID failed, ID: {0}", ID);
            }
            return def;
        }

        public NodesDefine GetNodesByID(int ID, NodesDefine def = null)
        {
            NodesDefine v;
            var inRes = _NodesByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetNodesByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// Reads _RandomNameByID under the shared miss rule.
        /// </summary>
        public RandomNameDefine GetRandomNameByID(int ID, RandomNameDefine def = null)
        {
            RandomNameDefine v;
            var inRes = _RandomNameByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetRandomNameByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// Reads _EquipByID. The equip-related lookups that follow each read their own dictionary
        /// and do not consult one another.
        /// </summary>
        public EquipDefine GetEquipByID(int ID, EquipDefine def = null)
        {
            EquipDefine v;
            var inRes = _EquipByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetEquipByID failed, ID: {0}", ID);
            }
            return def;
        }

        public EquipDecomDefine GetEquipDecomByID(int ID, EquipDecomDefine def = null)
        {
            EquipDecomDefine v;
            var inRes = _EquipDecomByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetEquipDecomByID failed, ID: {0}", ID);
            }
            return def;
        }

        public EquipLevRateDefine GetEquipLevRateByID(int ID, EquipLevRateDefine def = null)
        {
            EquipLevRateDefine v;
            var inRes = _EquipLevRateByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetEquipLevRateByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// Reads _EquipRandomAttrByID. The attribute cost rows sit in a separate dictionary read by
        /// GetEquipRandomAttrCostByID.
        /// </summary>
        public EquipRandomAttrDefine GetEquipRandomAttrByID(int ID, EquipRandomAttrDefine def = null)
        {
            EquipRandomAttrDefine v;
            var inRes = _EquipRandomAttrByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetEquipRandomAttrByID failed, ID: {0}", ID);
            }
            return def;
        }

        public EquipExtAttrDefine GetEquipExtAttrByID(int ID, EquipExtAttrDefine def = null)
        {
            EquipExtAttrDefine v;
            var inRes = _EquipExtAttrByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetEquipExtAttrByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// CalculatContest calls this through the singleton config to resolve a compose's target
        /// item. A miss there logs here before the build reads the null result.
        /// </summary>
        public ItemDefine GetItemByID(int ID, ItemDefine def = null)
        {
            ItemDefine v;
            var inRes = _ItemByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetItemByID failed, ID: {0}", ID);
            }
            return def;
        }

        public EquipRandomAttrCostDefine GetEquipRandomAttrCostByID(int ID, EquipRandomAttrCostDefine def = null)
        {
            EquipRandomAttrCostDefine v;
            var inRes = _EquipRandomAttrCostByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetEquipRandomAttrCostByID failed, ID: {0}", ID);
            }
            return def;
        }

        public EquipStageCostDefine GetEquipStageCostByID(int ID, EquipStageCostDefine def = null)
        {
            EquipStageCostDefine v;
            var inRes = _EquipStageCostByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetEquipStageCostByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// Reads _HeroByID. The hero level and XiSui rows are in separate dictionaries read by the
        /// next two methods.
        /// </summary>
        public HeroDefine GetHeroByID(int ID, HeroDefine def = null)
        {
            HeroDefine v;
            var inRes = _HeroByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetHeroByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// CalculatContest uses this to read the GestType that decides a contest's grouping tag.
        /// </summary>
        public GestDefine GetGestByID(int ID, GestDefine def = null)
        {
            GestDefine v;
            var inRes = _GestByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetGestByID failed, ID: {0}", ID);
            }
            return def;
        }

        public HeroLevDefine GetHeroLevByID(int ID, HeroLevDefine def = null)
        {
            HeroLevDefine v;
            var inRes = _HeroLevByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetHeroLevByID failed, ID: {0}", ID);
            }
            return def;
        }

        public HeroXiSuiDefine GetHeroXiSuiByID(int ID, HeroXiSuiDefine def = null)
        {
            HeroXiSuiDefine v;
            var inRes = _HeroXiSuiByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetHeroXiSuiByID failed, ID: {0}", ID);
            }
            return def;
        }

        public GestPhaseDefine GetGestPhaseByID(int ID, GestPhaseDefine def = null)
        {
            GestPhaseDefine v;
            var inRes = _GestPhaseByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetGestPhaseByID failed, ID: {0}", ID);
            }
            return def;
        }

        public GestPhaseLevDefine GetGestPhaseLevByID(int ID, GestPhaseLevDefine def = null)
        {
            GestPhaseLevDefine v;
            var inRes = _GestPhaseLevByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetGestPhaseLevByID failed, ID: {0}", ID);
            }
            return def;
        }

        public AbilitysDefine GetAbilitysByID(int ID, AbilitysDefine def = null)
        {
            AbilitysDefine v;
            var inRes = _AbilitysByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetAbilitysByID failed, ID: {0}", ID);
            }
            return def;
        }

        public PassiveTemplatesDefine GetPassiveTemplatesByID(int ID, PassiveTemplatesDefine def = null)
        {
            PassiveTemplatesDefine v;
            var inRes = _PassiveTemplatesByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetPassiveTemplatesByID failed, ID: {0}", ID);
            }
            return def;
        }

        public SkillTemplatesDefine GetSkillTemplatesByID(int ID, SkillTemplatesDefine def = null)
        {
            SkillTemplatesDefine v;
            var inRes = _SkillTemplatesByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetSkillTemplatesByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// Keyed by row ID. GetGestLayerCostByLayer reads a second index over GestLayerCostDefine
        /// rows keyed by Layer.
        /// </summary>
        public GestLayerCostDefine GetGestLayerCostByID(int ID, GestLayerCostDefine def = null)
        {
            GestLayerCostDefine v;
            var inRes = _GestLayerCostByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetGestLayerCostByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// Secondary index keyed by Layer instead of ID, and its error line names the Layer
        /// argument. An ID passed here is looked up as a layer.
        /// </summary>
        public GestLayerCostDefine GetGestLayerCostByLayer(int Layer, GestLayerCostDefine def = null)
        {
            GestLayerCostDefine v;
            var inRes = _GestLayerCostByLayer.TryGetValue(Layer, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetGestLayerCostByLayer failed, Layer: {0}", Layer);
            }
            return def;
        }

        /// <summary>
        /// CalculatContest calls this for rewards whose LearnExercise is above zero, and stores the
        /// result's ID on the contest row.
        /// </summary>
        public ExerciseDefine GetExerciseByID(int ID, ExerciseDefine def = null)
        {
            ExerciseDefine v;
            var inRes = _ExerciseByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetExerciseByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// Keyed by row ID. GetGestUpLevByLev answers the same kind of row by level.
        /// </summary>
        public GestUpLevDefine GetGestUpLevByID(int ID, GestUpLevDefine def = null)
        {
            GestUpLevDefine v;
            var inRes = _GestUpLevByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetGestUpLevByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// Secondary index keyed by Lev, and its miss log reports the Lev value rather than an ID.
        /// </summary>
        public GestUpLevDefine GetGestUpLevByLev(int Lev, GestUpLevDefine def = null)
        {
            GestUpLevDefine v;
            var inRes = _GestUpLevByLev.TryGetValue(Lev, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetGestUpLevByLev failed, Lev: {0}", Lev);
            }
            return def;
        }

        public ExerciseLayerCostDefine GetExerciseLayerCostByID(int ID, ExerciseLayerCostDefine def = null)
        {
            ExerciseLayerCostDefine v;
            var inRes = _ExerciseLayerCostByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetExerciseLayerCostByID failed, ID: {0}", ID);
            }
            return def;
        }

        public ExerciseLevCostDefine GetExerciseLevCostByID(int ID, ExerciseLevCostDefine def = null)
        {
            ExerciseLevCostDefine v;
            var inRes = _ExerciseLevCostByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetExerciseLevCostByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// Returns one scene by its own ID. GetZonesScenesByMapID returns the list of scenes for a
        /// map.
        /// </summary>
        public ZonesSceneDefine GetZonesSceneByID(int ID, ZonesSceneDefine def = null)
        {
            ZonesSceneDefine v;
            var inRes = _ZonesSceneByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetZonesSceneByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// Single place by ID. Use GetZonesPlacesBySceneID for every place in a scene.
        /// </summary>
        public ZonesPlaceDefine GetZonesPlaceByID(int ID, ZonesPlaceDefine def = null)
        {
            ZonesPlaceDefine v;
            var inRes = _ZonesPlaceByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetZonesPlaceByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// Single NPC by ID. The place-based list comes from GetZonesNpcsByPlaceID, which never
        /// logs.
        /// </summary>
        public ZonesNpcDefine GetZonesNpcByID(int ID, ZonesNpcDefine def = null)
        {
            ZonesNpcDefine v;
            var inRes = _ZonesNpcByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetZonesNpcByID failed, ID: {0}", ID);
            }
            return def;
        }

        public ZonesMapDefine GetZonesMapByID(int ID, ZonesMapDefine def = null)
        {
            ZonesMapDefine v;
            var inRes = _ZonesMapByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetZonesMapByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// Single zones item by ID. Missing IDs log here, while GetZonesItemsByPlaceID returns an
        /// empty list silently.
        /// </summary>
        public ZonesItemDefine GetZonesItemByID(int ID, ZonesItemDefine def = null)
        {
            ZonesItemDefine v;
            var inRes = _ZonesItemByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetZonesItemByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// GetTowerReward and CalculatContest both go through this lookup. Neither passes a
        /// default, so a missing reward ID always produces an error line here.
        /// </summary>
        public RewardDefine GetRewardByID(int ID, RewardDefine def = null)
        {
            RewardDefine v;
            var inRes = _RewardByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetRewardByID failed, ID: {0}", ID);
            }
            return def;
        }

        public DialogGroupDefine GetDialogGroupByID(int ID, DialogGroupDefine def = null)
        {
            DialogGroupDefine v;
            var inRes = _DialogGroupByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetDialogGroupByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// Reads _ConditionByID under the shared miss rule.
        /// </summary>
        public ConditionDefine GetConditionByID(int ID, ConditionDefine def = null)
        {
            ConditionDefine v;
            var inRes = _ConditionByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetConditionByID failed, ID: {0}", ID);
            }
            return def;
        }

        public BattleEffectsDefine GetBattleEffectsByID(int ID, BattleEffectsDefine def = null)
        {
            BattleEffectsDefine v;
            var inRes = _BattleEffectsByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetBattleEffectsByID failed, ID: {0}", ID);
            }
            return def;
        }

        public InstanceZonesDefine GetInstanceZonesByID(int ID, InstanceZonesDefine def = null)
        {
            InstanceZonesDefine v;
            var inRes = _InstanceZonesByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetInstanceZonesByID failed, ID: {0}", ID);
            }
            return def;
        }

        public ZoneStageDefine GetZoneStageByID(int ID, ZoneStageDefine def = null)
        {
            ZoneStageDefine v;
            var inRes = _ZoneStageByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetZoneStageByID failed, ID: {0}", ID);
            }
            return def;
        }

        public ResourcePointDefine GetResourcePointByID(int ID, ResourcePointDefine def = null)
        {
            ResourcePointDefine v;
            var inRes = _ResourcePointByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetResourcePointByID failed, ID: {0}", ID);
            }
            return def;
        }

        public ResourcePointProduceDefine GetResourcePointProduceByID(int ID, ResourcePointProduceDefine def = null)
        {
            ResourcePointProduceDefine v;
            var inRes = _ResourcePointProduceByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetResourcePointProduceByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// Reads _QuestByID. A caller that must tell a missing quest from a present one should pass
        /// no default and test the result for null.
        /// </summary>
        public QuestDefine GetQuestByID(int ID, QuestDefine def = null)
        {
            QuestDefine v;
            var inRes = _QuestByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetQuestByID failed, ID: {0}", ID);
            }
            return def;
        }

        public StoryDefine GetStoryByID(int ID, StoryDefine def = null)
        {
            StoryDefine v;
            var inRes = _StoryByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetStoryByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// Reads _FriendByID. Per-level friend rows are a separate dictionary read by
        /// GetFriendLvByID.
        /// </summary>
        public FriendDefine GetFriendByID(int ID, FriendDefine def = null)
        {
            FriendDefine v;
            var inRes = _FriendByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetFriendByID failed, ID: {0}", ID);
            }
            return def;
        }

        public FriendLvDefine GetFriendLvByID(int ID, FriendLvDefine def = null)
        {
            FriendLvDefine v;
            var inRes = _FriendLvByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetFriendLvByID failed, ID: {0}", ID);
            }
            return def;
        }

        public NpcShopDefine GetNpcShopByID(int ID, NpcShopDefine def = null)
        {
            NpcShopDefine v;
            var inRes = _NpcShopByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetNpcShopByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// Reads _ArenaRewardByID. Arena robots sit in their own dictionary in the next method.
        /// </summary>
        public ArenaRewardDefine GetArenaRewardByID(int ID, ArenaRewardDefine def = null)
        {
            ArenaRewardDefine v;
            var inRes = _ArenaRewardByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetArenaRewardByID failed, ID: {0}", ID);
            }
            return def;
        }

        public ArenaRobotDefine GetArenaRobotByID(int ID, ArenaRobotDefine def = null)
        {
            ArenaRobotDefine v;
            var inRes = _ArenaRobotByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetArenaRobotByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// Reads _ZonesExploreByID. Its reward rows are resolved separately by
        /// GetZonesExploreRewardsByID.
        /// </summary>
        public ZonesExploreDefine GetZonesExploreByID(int ID, ZonesExploreDefine def = null)
        {
            ZonesExploreDefine v;
            var inRes = _ZonesExploreByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetZonesExploreByID failed, ID: {0}", ID);
            }
            return def;
        }

        public ZonesExploreRewardsDefine GetZonesExploreRewardsByID(int ID, ZonesExploreRewardsDefine def = null)
        {
            ZonesExploreRewardsDefine v;
            var inRes = _ZonesExploreRewardsByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetZonesExploreRewardsByID failed, ID: {0}", ID);
            }
            return def;
        }
        /// <summary>
        /// Reads _TalentByID. Talent points for a talent come from GetTalentPointsByTalentID
        /// instead.
        /// </summary>
        public TalentDefine GetTalentByID(int ID, TalentDefine def = null)
        {
            TalentDefine v;
            var inRes = _TalentByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetTalentByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// Looks up a talent point by its row ID. GetTalentPointByPointIdAndLv instead finds one by
        /// PointID and level, and returns null without logging.
        /// </summary>
        public TalentPointDefine GetTalentPointByID(int ID, TalentPointDefine def = null)
        {
            TalentPointDefine v;
            var inRes = _TalentPointByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetTalentPointByID failed, ID: {0}", ID);
            }
            return def;
        }

        public EquipIdentifyDefine GetEquipIdentifyByID(int ID, EquipIdentifyDefine def = null)
        {
            EquipIdentifyDefine v;
            var inRes = _EquipIdentifyByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetEquipIdentifyByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// GetTowerReward calls this with no default, so a missing floor logs here first.
        /// </summary>
        public TowerDefine GetTowerByID(int ID, TowerDefine def = null)
        {
            TowerDefine v;
            var inRes = _TowerByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetTowerByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// Reads _TowerBreakRewardByID, which is separate from the reward that GetTowerReward
        /// resolves through RewardID.
        /// </summary>
        public TowerBreakRewardDefine GetTowerBreakRewardByID(int ID, TowerBreakRewardDefine def = null)
        {
            TowerBreakRewardDefine v;
            var inRes = _TowerBreakRewardByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetTowerBreakRewardByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// Reads _ZonesMovePointByID under the shared miss rule.
        /// </summary>
        public ZonesMovePointDefine GetZonesMovePointByID(int ID, ZonesMovePointDefine def = null)
        {
            ZonesMovePointDefine v;
            var inRes = _ZonesMovePointByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetZonesMovePointByID failed, ID: {0}", ID);
            }
            return def;
        }

        /// <summary>
        /// Reads _GuideByID. As with every ByID lookup here, passing a default suppresses the error
        /// line and returns that default.
        /// </summary>
        public GuideDefine GetGuideByID(int ID, GuideDefine def = null)
        {
            GuideDefine v;
            var inRes = _GuideByID.TryGetValue(ID, out v);
            if (inRes) {
                return v;
            }
            if (def == null) {
                TableLogger.ErrorLine("GetGuideByID failed, ID: {0}", ID);
            }
            return def;
        }

    } // DataConfig

} // cfg
