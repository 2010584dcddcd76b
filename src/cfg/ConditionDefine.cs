/*
 * Decides whether a player meets an unlock condition described by one config row, and gives a
 * message for the first requirement that fails. The text fields hold raw requirement lists, and
 * the lazy properties parse each one once and cache it. GetIsPass walks the checks in a fixed
 * order: time of day, hero level, cleared stages, quests, gest phases, used scene items, NPC
 * favor, then silver and gold. Caches are built on first read, so changing a text field afterwards
 * does not change its parsed list.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;
using Game.Data;
using LitJson;
using Stage = Game.Data.StageInfoData.StageData;

namespace cfg
{
    [Serializable]
    public class ConditionDefine
    {
        /// <summary>
        /// Parsed caches for the matching text fields below. Each is null until its property is
        /// first read.
        /// </summary>
        List<int> _clearStageList;
        List<int> _clearQuestList;

        List<List<int>> _gestPhasesList;
        List<int> _useSceneItemList;
        List<List<int>> _npcFavorList;
        List<int> _overcomeNpcList;

        public int ID;
        public string Desc = string.Empty;
        public string TimeRanges = string.Empty;
        public int Level;
        public string ClearInstanceStages = string.Empty;
        public string ClearQuests = string.Empty;
        public string GestPhases = string.Empty;
        public string UseItems = string.Empty;
        public string Reputation = string.Empty;
        public string OvercomeNPCs = string.Empty;
        public int Silver;
        public int Gold;

        public ConditionDefine()
        {
        }

        /// <summary>
        /// Stage ids from ClearInstanceStages, parsed by ConfigTools on first read and reused
        /// afterwards.
        /// </summary>
        public List<int> ClearStageList
        {
            get
            {
                if (this._clearStageList == null)
                {
                    this._clearStageList = ConfigTools.AnalyzeComplexDataToList(ClearInstanceStages);
                }
                return this._clearStageList;
            }
        }

        /// <summary>
        /// Splits ClearQuests on both "||" and "&amp;&amp;", dropping empty parts and any part that
        /// is not an integer, so "101&amp;&amp;102" and "101||102" both give [101, 102]. The
        /// operator itself is read back from the text in GetIsPass.
        /// </summary>
        public List<int> ClearQuestList
        {
            get
            {
                if (this._clearQuestList == null)
                {
                    this._clearQuestList = new List<int>();
                    string[] array = ClearQuests.Split(new string[] { "||", "&&" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string s in array)
                    {
                        int id;
                        if (int.TryParse(s, out id))
                        {
                            this._clearQuestList.Add(id);
                        }
                    }
                }
                return this._clearQuestList;
            }
        }

        /// <summary>
        /// GetIsPass reads each inner list as [gest tag, required level].
        /// </summary>
        public List<List<int>> GestPhasesList
        {
            get
            {
                if (this._gestPhasesList == null)
                {
                    this._gestPhasesList = ConfigTools.AnalyzeComplexData(GestPhases);
                }
                return this._gestPhasesList;
            }
        }

        public List<int> UseSceneItemList
        {
            get
            {
                if (this._useSceneItemList == null)
                {
                    this._useSceneItemList = ConfigTools.AnalyzeComplexDataToList(UseItems);
                }
                return this._useSceneItemList;
            }
        }

        /// <summary>
        /// GetIsPass reads each inner list as [NPC id, required favor level].
        /// </summary>
        public List<List<int>> NpcFavorList
        {
            get
            {
                if (this._npcFavorList == null)
                {
                    this._npcFavorList = ConfigTools.AnalyzeComplexData(Reputation);
                }
                return this._npcFavorList;
            }
        }

        public List<int> OvercomeNpcList
        {
            get
            {
                if (this._overcomeNpcList == null)
                {
                    this._overcomeNpcList = ConfigTools.AnalyzeComplexDataToList(OvercomeNPCs);
                }
                return this._overcomeNpcList;
            }
        }

        /// <summary>
        /// Overload for callers that need only the pass flag and not the message.
        /// </summary>
        public bool GetIsPass(UserData user, GameInfo info, DataConfig cfg)
        {
            string msg;
            return GetIsPass(user, info, cfg, out msg);
        }

        /// <summary>
        /// Returns true only when every configured requirement holds; otherwise msg is empty. On
        /// the first failure it returns false and msg names that requirement. An empty text field
        /// or a zero Level skips its check, while Silver and Gold are always compared.
        /// </summary>
        public bool GetIsPass(UserData user, GameInfo info, DataConfig cfg, out string msg)
        {
            // All later checks read the hero, the game info or the config, so missing data fails
            // at once with a generic message.
            if (user == null || user.defaultHero == null || info == null || cfg == null)
            {
                msg = "数据错误";
                return false;
            }
            msg = string.Empty;
            //时间段
            if (!string.IsNullOrEmpty(TimeRanges))
            {
                // Expects "start-end" with each part readable by DateTime.Parse, e.g.
                // "08:00-22:00".
                var time_range = TimeRanges.Split('-');
                // 格林尼治时间 + 8小时 = 北京的时间
                var start = time_range[0];
                var end = time_range[1];
                DateTime curtime = DateTime.UtcNow;
                // The current time is taken as UTC plus eight hours, and only its time of day is
                // compared.
                DateTime curtime1 = curtime.AddHours(8);
                TimeSpan nowTime = curtime1.TimeOfDay;
                TimeSpan startTime = DateTime.Parse(start).TimeOfDay;
                TimeSpan endTime = DateTime.Parse(end).TimeOfDay;
                // Both bounds are inclusive and the span is read within a single day: with
                // 08:00-22:00, 07:59 fails and 22:00 passes.
                if (nowTime < startTime || nowTime > endTime)
                {
                    msg = string.Format("时间不在{0}范围内", TimeRanges);
                    return false;
                }
            }
            //等级
            if (Level != 0 && user.defaultHero.Lev < Level)
            {
                msg = string.Format("等级达到{0}", Level);
                return false;
            }
            //副本
            if (!string.IsNullOrEmpty(ClearInstanceStages))
            {
                foreach (var item in ClearStageList)
                {
                    Stage stage = info.StageInfo.GetInstanceStageData(item);
                    // Stages missing from the player's stage info are skipped. Only a known stage
                    // whose state is not Pass blocks, and the message gives its zone name followed
                    // by the stage name.
                    if (stage != null && stage.state != Stage.State.Pass)
                    {
                        var temp = cfg.GetInstanceZonesByID(stage.InstanceID);
                        msg = string.Format("通关副本{0}{1}", temp.Name, stage.Name);
                        return false;
                    }
                }
            }
            //任务
            if (!string.IsNullOrEmpty(ClearQuests))
            {
                // One "&&" anywhere makes every quest required. Otherwise any one completed quest
                // is enough.
                bool is_and = ClearQuests.Contains("&&");
                var quests = ClearQuestList;
                // Starting from true in AND mode and false in OR mode lets the loop fold each
                // quest state in. For example, "101||102" with only 102 complete ends true.
                bool is_complate = is_and;
                foreach (var item in quests)
                {
                    QuestData quest = info.QuestInfo.GetQuest(item);
                    // Both modes ignore quests the player has no record of.
                    if (quest != null)
                    {
                        if (is_and)
                        {
                            is_complate = is_complate && quest.State == QuestState.Complate;
                            // In AND mode the first incomplete quest fails at once, and the
                            // message shows its name in green.
                            if (!is_complate)
                            {
                                msg = string.Format("完成任务[{0}]", RichTextUtil.AddColor(quest.Name, "#06FF00"));
                                return false;
                            }
                        }
                        else
                        {
                            is_complate = is_complate || quest.State == QuestState.Complate;
                        }
                    }
                }
                // Reached in OR mode when no known quest is complete. The message names the first
                // listed quest, or gives its id if the player has no record of it.
                if (!is_complate)
                {
                    QuestData quest = info.QuestInfo.GetQuest(quests[0]);
                    msg = string.Format("完成任务[{0}]", RichTextUtil.AddColor(quest != null ? quest.Name : quests[0].ToString(), "#06FF00"));
                    return false;
                }
            }
            //境界
            if (!string.IsNullOrEmpty(GestPhases))
            {
                foreach (var item in GestPhasesList)
                {
                    // item[0] is cast to ZhaoShiTag, and item[1] is the lowest phase level the
                    // default hero must have for that tag.
                    ZhaoShiTag type = (ZhaoShiTag)item[0];
                    int lev = item[1];
                    if (user.defaultHero.GetGestPhase(type).Lev < lev)
                    {
                        msg = string.Format("[{0}]等级达到{1}", GameDef.ZhaoShiTagToString(type), lev);
                        return false;
                    }
                }
            }
            //场景物件
            if (!string.IsNullOrEmpty(UseItems))
            {
                foreach (var item in UseSceneItemList)
                {
                    // Each listed scene item must have been used at least once.
                    int count = info.GetZonesItemUseCount(item);
                    if (count <= 0)
                    {
                        msg = string.Format("需要使用场景物件{0}", item);
                        return false;
                    }
                }
            }
            //好感
            if (!string.IsNullOrEmpty(Reputation))
            {
                foreach (var item in NpcFavorList)
                {
                    int npcid = item[0];
                    int lev = item[1];
                    // The NPC config row links to its favor record through FriendId, and that
                    // favor level must reach item[1].
                    var npc = cfg.GetZonesNpcByID(npcid);
                    NpcFavorData npcFavor = info.GetNpcFavorInfo(npc.FriendId);
                    if (npcFavor.FavorLv < lev)
                    {
                        msg = string.Format("{0}的好感度达到{1}级", npc.Name, lev);
                        return false;
                    }
                }
            }
            //需要银两
            if (user.Silver < Silver)
            {
                msg = "银两不足";
                return false;
            }
            //需要金币
            if (user.Gold < Gold)
            {
                msg = "宝石不足";
                return false;
            }
            return true;
        }
    }
}
