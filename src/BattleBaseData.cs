/*
 * Describes one battle before it starts: the battle type, the per-type IDs that locate its
 * content, the background, the time limit and the hero lists for each side. GetID turns the type
 * and the one ID that matters for it into a string key. The ID fields default to 0, and GetID
 * reads only the ID that belongs to the current BattleType.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

//战斗
public class BattleBaseData
{
    public BattleType BattleType;                                 //战斗类型
    public int ResourcePointID = 0;                               //资源点ID
    public int StageID = 0;                                       //副本ID
    public int NpcID = 0;                                         //npcid
    public int FavorID = 0;                                       //骨灰盒Boss战id
    public int FavorEventID = 0;                                  //骨灰盒小
    public int ArenaID = 0;                                       //切磋ID
    public int Floor = 0;                                         //塔
    public Game.Data.QuestData quest;                             //任务
    public int StoryID = 0;                                       //剧情ID

    public int DialogID = 0;                                      //对话
    public int WantedID = 0;                                      //武林令
    public int PitID = 0;                                         //地牢
    public bool QuickMode = false;                                // 快捷违和

    public string BackGroundName = "bg_battle_zhulin";             //背景图名字
    /// <summary>
    /// 180000 is read as three minutes in the comment, so the value is in milliseconds.
    /// </summary>
    public int Time = 180000;                                      //战斗时间，默认3分钟，战斗结束时间
    public List<BattleHeroData> EnemyList = new List<BattleHeroData>(); //敌方数据
    public List<BattleHeroData> FriendsList = new List<BattleHeroData>(); //友方数据

    /// <summary>
    /// Builds "Battle_" plus the enum name, then adds "_" and an ID for six of the types. For
    /// example, InstanceZones with StageID 12 gives "Battle_InstanceZones_12".
    /// </summary>
    public string GetID()
    {
        string id = "Battle_";
        // Enum.GetName returns null for a value the enum does not define, and concatenating null
        // adds nothing, so such a value yields just "Battle_".
        id += Enum.GetName(typeof(BattleType), BattleType);
        // Types without a case here get no ID suffix. Two battles of such a type, for example two
        // with different WantedID, produce the same key.
        switch (BattleType)
        {
            case BattleType.InstanceZones:
                id = id + "_" + StageID.ToString();
                break;
            case BattleType.Contest:
                id = id + "_" + NpcID.ToString();
                break;
            case BattleType.ResourcePointBoss:
                id = id + "_" + ResourcePointID.ToString();
                break;
            case BattleType.FavorBoss:
                id = id + "_" + FavorID.ToString();
                break;
            case BattleType.Arena:
                id = id + "_" + ArenaID.ToString();
                break;
            case BattleType.ClimbTowner:
                id = id + "_" + Floor.ToString();
                break;
        }
        return id;
    }
}
