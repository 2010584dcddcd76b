/*
 * Static helpers that decide whether a zone map, scene or place has a quest to show, turn a
 * quest's target into coloured rich-text instructions, and open the windows that lead the player
 * to that target. The has-quest checks nest: a map asks each of its scenes, a scene asks each of
 * its places, and a place checks the quests of each of its NPCs, stopping at the first hit.
 * GetTargetDesc and GoToTarget branch on the same target types and read the same QuestTargetPar
 * slots, while CurQuestTargetPar holds progress. Static config lookups and live quest data both
 * come through GameMainManager.Instance.
 */
using UnityEngine;
using cfg;
using Game.Data;
using pellanix;
using System.Collections.Generic;
using pellanix.ui;

public class QuestTools  {
    //是否有任务的地图
    public static bool HasQuestInZonesMap(int mapID)
    {
        // Returns on the first scene that reports a quest; a map with no scenes in config gives
        // false.
        List<ZonesSceneDefine> scenes = GameMainManager.Instance.config.GetZonesScenesByMapID(mapID);
        foreach (ZonesSceneDefine scene in scenes)
        {
            bool has = HasQuestInZonesScene(scene.ID);
            if (has)
            {
                return true;
            }
        }
        return false;
    }

    //是否有任务的场景
    public static bool HasQuestInZonesScene(int sceneID)
    {
        // Same early exit one level down: any place with a quest makes the whole scene count.
        List<ZonesPlaceDefine> places = GameMainManager.Instance.config.GetZonesPlacesBySceneID(sceneID);
        foreach (ZonesPlaceDefine place in places)
        {
            bool has = HasQuestInZonesPlace(place.ID);
            if (has)
            {
                return true;
            }
        }
        return false;
    }

    //是否有任务的地点
    public static bool HasQuestInZonesPlace(int placeID)
    {
        // The NPC list comes from static config, while the quests per NPC come from the player's
        // live quest info.
        List<ZonesNpcDefine> npcs = GameMainManager.Instance.config.GetZonesNpcsByPlaceID(placeID);
        foreach (ZonesNpcDefine npc in npcs)
        {
            List<QuestData> quests = GameMainManager.Instance.gameInfo.QuestInfo.GetQuestsByNpcID(npc.ID);
            foreach (QuestData quest in quests)
            {
                // Hidden quests never count. Daily and side quests count only when they have a
                // parent quest that is Complate and of the same type; every other visible type
                // counts at once. Example: a side quest with ParentQuestID 12 counts only if quest
                // 12 is a completed side quest, and a daily quest with ParentQuestID 0 never
                // counts.
                if (quest.Type != QuestType.Hide)
                {
                    if (quest.Type == QuestType.EveryDay || quest.Type == QuestType.Side)
                    {
                        if (quest.ParentQuestID > 0)
                        {
                            QuestData parentQuest = GameMainManager.Instance.gameInfo.QuestInfo.GetQuest(quest.ParentQuestID);
                            if (parentQuest.State == QuestState.Complate && parentQuest.Type == quest.Type)
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Only accepted quests get target text; every other state gives an empty string.
    /// </summary>
    public static string GetQuestDesc(QuestData quest)
    {
        string desc = string.Empty;
        if (quest.State == QuestState.Accepted)
        {
            desc = GetTargetDesc(quest);
        }
        return desc;
    }

    /// <summary>
    /// Builds Unity rich text for the quest target. The trailing format arguments are the colour
    /// strings placed into the color tags, so in the Dialog case {4} colours the location and {5}
    /// the NPC name. Empty, and any target type without a branch, give an empty string.
    /// </summary>
    public static string GetTargetDesc(QuestData quest)
    {
        string desc = string.Empty;
        if (quest.TargetType == QuestTargetType.Empty)
        {
        }
        else if (quest.TargetType == QuestTargetType.Dialog)
        {
            // For Dialog and Battle targets, slot 0 of QuestTargetPar is an NPC ID, resolved to
            // map, scene, place and NPC names in that order to fill {0} to {3}.
            var npcID = quest.QuestTargetPar[0];
            string[] zonePosDescs = GetNpcPositionNames(npcID);
            desc = string.Format("前往<color={4}>{0}</color>的<color={4}>{1}{2}</color>与<color={5}>{3}</color>交谈。", zonePosDescs[0], zonePosDescs[1], zonePosDescs[2], zonePosDescs[3],"#44e8f7", "#06FF00");
        }
        else if (quest.TargetType == QuestTargetType.Battle)
        {
            var npcID = quest.QuestTargetPar[0];
            string[] zonePosDescs = GetNpcPositionNames(npcID);
            desc = string.Format("前往<color={4}>{0}</color>的<color={4}>{1}{2}</color>找<color={5}>{3}</color>。", zonePosDescs[0], zonePosDescs[1], zonePosDescs[2], zonePosDescs[3],"#44e8f7", "#06FF00");
        }
        else if (quest.TargetType == QuestTargetType.UpProps)
        {
            int itemID = quest.QuestTargetPar[0];
            int targetCount = quest.QuestTargetPar[1];
            // UpProps reads the item ID from slot 0 and the required count from slot 1. Progress
            // is capped at the target, so 7 collected of 5 shows as 5/5.
            int count = Mathf.Min(quest.CurQuestTargetPar[0], targetCount);
            PropsData item = new PropsData(itemID);
            desc = string.Format("搜集<color={3}>{0}</color><color={4}>{1}</color>个(<color=#167600>{2}/{1}</color>)。", item.Name, targetCount, count,"#06FF00","#44e8f7");
        }
        else if (quest.TargetType == QuestTargetType.InstanceStage)
        {
            int stageID = quest.QuestTargetPar[0];
            // Slot 0 is a stage ID; the stage's InstanceZoneID leads to the instance whose name is
            // printed beside the stage name.
            ZoneStageDefine stage = GameMainManager.Instance.config.GetZoneStageByID(stageID);
            InstanceZonesDefine instance = GameMainManager.Instance.config.GetInstanceZonesByID(stage.InstanceZoneID);
            desc = string.Format("通关副本【<color={2}>{0}</color>】的【<color={3}>{1}</color>】关卡。", instance.Name, stage.Name,"#44e8f7", "#06FF00");
        }
        else if (quest.TargetType == QuestTargetType.Level)
        {
            int lv = quest.QuestTargetPar[0];
            desc = string.Format("角色等级达到<color={1}>{0}</color>级。", lv,"#44e8f7");
        }
        else if (quest.TargetType == QuestTargetType.GestBreakLayer)
        {
            // Slot 0 is the break layer and slot 1 the number of skills; {2} is the one colour
            // used for both numbers.
            int layer = quest.QuestTargetPar[0];
            int count = quest.QuestTargetPar[1];
            desc = string.Format("将<color={2}>{0}</color>个技能突破到<color={2}>{1}</color>阶。", count, layer, "#44e8f7", GameMainManager.Instance.userData.defaultHero);
        }
        else if (quest.TargetType == QuestTargetType.PetBreakLayer)
        {
            int rank = quest.QuestTargetPar[0];
            int layer = quest.QuestTargetPar[1];
            int count = quest.QuestTargetPar[2];
            // Slots are rank, layer and count; GameDef turns the rank into text, which is printed
            // just before the layer number.
            string rankStr = GameDef.PetRankToString(rank);
            desc = string.Format("将<color={3}>{0}</color>个内功突破到<color={4}>{1}{2}</color>重。", count, rankStr, layer, "#44e8f7", "#06FF00");
        }
        else if (quest.TargetType == QuestTargetType.GestLvUp)
        {
            int count = quest.QuestTargetPar[0];
            // The four repeat-count targets share one layout: slot 0 is the required count and
            // CurQuestTargetPar[0] the current count, capped so it never shows above the target.
            // For example, 3 of 10 upgrades shows 3/10, and 12 of 10 shows 10/10.
            int val = Mathf.Min(quest.CurQuestTargetPar[0], count);
            desc = string.Format("升级<color={2}>{0}</color>次武功。(<color=#167600>{1}/{0}</color>)",  count, val, "#44e8f7");
        }
        else if (quest.TargetType == QuestTargetType.PetLvUp)
        {
            int count = quest.QuestTargetPar[0];
            int val = Mathf.Min(quest.CurQuestTargetPar[0], count);
            desc = string.Format("升级<color={2}>{0}</color>次内功。(<color=#167600>{1}/{0}</color>)", count, val, "#44e8f7");
        }
        else if (quest.TargetType == QuestTargetType.Strengthen)
        {
            int count = quest.QuestTargetPar[0];
            int val = Mathf.Min(quest.CurQuestTargetPar[0], count);
            desc = string.Format("强化<color={2}>{0}</color>次装备。(<color=#167600>{1}/{0}</color>)", count, val, "#44e8f7");
        }
        else if (quest.TargetType == QuestTargetType.RandomAttr)
        {
            int count = quest.QuestTargetPar[0];
            int val = Mathf.Min(quest.CurQuestTargetPar[0], count);
            desc = string.Format("洗炼<color={2}>{0}</color>次装备。(<color=#167600>{1}/{0}</color>)", count, val, "#44e8f7");
        }
        else if (quest.TargetType == QuestTargetType.GestPhaseUpTo)
        {
            // Slot 0 holds the target level and slot 1 how many items must reach it.
            int phase = quest.QuestTargetPar[0];
            int count = quest.QuestTargetPar[1];
            desc = string.Format("将<color={2}>{0}</color>个境界提升到<color={3}>{1}</color>级。", count, phase, "#44e8f7", "#06FF00");
        }
        else if (quest.TargetType == QuestTargetType.StrengthenUpTo)
        {
            int lv = quest.QuestTargetPar[0];
            int count = quest.QuestTargetPar[1];
            desc = string.Format("将<color={2}>{0}</color>个装备部位提升到<color={3}>{1}</color>级。", count, lv, "#44e8f7", "#06FF00");
        }
        else if (quest.TargetType == QuestTargetType.GestUpTo)
        {
            int count = quest.QuestTargetPar[0];
            int lv = quest.QuestTargetPar[1];
            desc = string.Format("将<color={2}>{0}</color>个武功提升到<color={3}>{1}</color>级。", lv, count, "#44e8f7", "#06FF00");

        }
        else if (quest.TargetType == QuestTargetType.PetUpTo)
        {
            int count = quest.QuestTargetPar[0];
            int lv = quest.QuestTargetPar[1];
            desc = string.Format("将<color={2}>{0}</color>个内功提升到<color={3}>{1}</color>级。", lv, count, "#44e8f7", "#06FF00");
        }
        return desc;
    }

    /// <summary>
    /// Walks the config chain from NPC to place to scene to map and returns the names as map,
    /// scene, place, NPC; the Dialog and Battle formats depend on that order.
    /// </summary>
    private static string[] GetNpcPositionNames(int npcID)
    {
        ZonesNpcDefine npcDef = GameMainManager.Instance.config.GetZonesNpcByID(npcID);
        ZonesPlaceDefine placeDef = GameMainManager.Instance.config.GetZonesPlaceByID(npcDef.ZonesPlaceID);
        ZonesSceneDefine sceneDef = GameMainManager.Instance.config.GetZonesSceneByID(placeDef.ZonesSceneID);
        ZonesMapDefine mapDef = GameMainManager.Instance.config.GetZonesMapByID(sceneDef.ZonesMapID);
        return new string[] { mapDef.Name, sceneDef.Name, placeDef.Name, npcDef.Name };
    }


    /// <summary>
    /// Entry point for the quest go-to action: a null quest is ignored, and only accepted quests
    /// lead anywhere.
    /// </summary>
    public static void OnQuestAction(QuestData quest)
    {
        if (quest == null)
        {
            return;
        }

        if (quest.State == QuestState.Accepted)
        {
            GoToTarget(quest);
        }
    }

    //前往Npc
    private static void GoToNpc(int npcID)
    {
        // Resolves the same chain as GetNpcPositionNames, but keeps the definitions so they can be
        // passed as window arguments.
        ZonesNpcDefine npcDef = GameMainManager.Instance.config.GetZonesNpcByID(npcID);
        ZonesPlaceDefine placeDef = GameMainManager.Instance.config.GetZonesPlaceByID(npcDef.ZonesPlaceID);
        ZonesSceneDefine sceneDef = GameMainManager.Instance.config.GetZonesSceneByID(placeDef.ZonesSceneID);
        ZonesMapDefine mapDef = GameMainManager.Instance.config.GetZonesMapByID(sceneDef.ZonesMapID);

        // Opens the map view for the NPC's map with an empty callback, then the scene view for the
        // NPC's scene.
        GameMainManager.Instance.uiManager.OpenWindow(UISettings.UIViewID.UIZonesMapView, true, () => { }, mapDef);
        GameMainManager.Instance.uiManager.OpenWindow(UISettings.UIViewID.UIZonesSceneView, sceneDef);
    }

    //前往目标
    private static void GoToTarget(QuestData quest)
    {
        // Dialog and Battle both send the player to the target NPC. UpProps and Level do nothing,
        // and target types with no branch here also open nothing.
        if (quest.TargetType == QuestTargetType.Dialog)
        {
            var npcID = quest.QuestTargetPar[0];
            GoToNpc(npcID);
        }
        else if (quest.TargetType == QuestTargetType.Battle)
        {
            var npcID = quest.QuestTargetPar[0];
            GoToNpc(npcID);
        }
        else if (quest.TargetType == QuestTargetType.UpProps)
        {
        }
        else if (quest.TargetType == QuestTargetType.InstanceStage)
        {
            // Instance-stage targets open the map view of the instance's map, then the instance
            // view itself.
            int stageID = quest.QuestTargetPar[0];
            ZoneStageDefine stage = GameMainManager.Instance.config.GetZoneStageByID(stageID);
            InstanceZonesDefine instance = GameMainManager.Instance.config.GetInstanceZonesByID(stage.InstanceZoneID);
            ZonesMapDefine zoneMapDef = GameMainManager.Instance.config.GetZonesMapByID(instance.ZonesMapID);

            GameMainManager.Instance.uiManager.OpenWindow(UISettings.UIViewID.UIZonesMapView, true, () => { }, zoneMapDef);
            GameMainManager.Instance.uiManager.OpenWindow(UISettings.UIViewID.UIInstanceZonesView, instance);
        }
        else if (quest.TargetType == QuestTargetType.Level)
        {

        }
        else if (quest.TargetType == QuestTargetType.GestBreakLayer)
        {
            // For the skill-break, upgrade, strengthen and refine targets the slot values are
            // read, but only the target type picks the window: UIGestView, UIPetView or
            // UIEquipmentView.
            int layer = quest.QuestTargetPar[0];
            int count = quest.QuestTargetPar[1];
            GameMainManager.Instance.uiManager.OpenWindow(UISettings.UIViewID.UIGestView);

        }
        else if (quest.TargetType == QuestTargetType.PetBreakLayer)
        {
            int rank = quest.QuestTargetPar[0];
            int layer = quest.QuestTargetPar[1];
            int count = quest.QuestTargetPar[2];
            GameMainManager.Instance.uiManager.OpenWindow(UISettings.UIViewID.UIPetView);

        }
        else if (quest.TargetType == QuestTargetType.GestLvUp)
        {
            int count = quest.QuestTargetPar[0];
            int val = quest.CurQuestTargetPar[0];
            GameMainManager.Instance.uiManager.OpenWindow(UISettings.UIViewID.UIGestView);
        }
        else if (quest.TargetType == QuestTargetType.PetLvUp)
        {
            int count = quest.QuestTargetPar[0];
            int val = quest.CurQuestTargetPar[0];
            GameMainManager.Instance.uiManager.OpenWindow(UISettings.UIViewID.UIPetView);
        }
        else if (quest.TargetType == QuestTargetType.Strengthen)
        {
            int count = quest.QuestTargetPar[0];
            int val = quest.CurQuestTargetPar[0];
            GameMainManager.Instance.uiManager.OpenWindow(UISettings.UIViewID.UIEquipmentView);
        }
        else if (quest.TargetType == QuestTargetType.RandomAttr)
        {
            int count = quest.QuestTargetPar[0];
            int val = quest.CurQuestTargetPar[0];
            GameMainManager.Instance.uiManager.OpenWindow(UISettings.UIViewID.UIEquipmentView);
        }
    }
}
