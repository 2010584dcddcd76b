/*
 * Runs a whole battle as an offline simulation, then serves the recorded frames for replay.
 * BattleRun seeds the random state and builds the self entity and the first opponent in
 * initBattle. simulationBattle then steps both entities in fixed ticks, swapping in queued
 * opponents as each dies, until self dies, the queue empties or the time limit passes. Skill use
 * flows through TryUseSkill, UseSkill, DoDefaultSkill, DoBatter and DoFanJiSkill, which roll hits
 * and counters with the static formula helpers and announce steps through EventDispatcher string
 * events. Results go out through SendVeritifyBattleMsg and CollectionBattleResultData, and
 * QuitBattle hands control back to GameMainManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using pellanix;
using Pb;
using Google.Protobuf;
using sj;
using BattleDebug;
using pellanix.ui;
using Debug = BattleDebug.Debug;

/// <summary>
/// Singleton that holds the state of the battle in progress; initBattle resets its per-battle
/// fields, so a new BattleRun replaces the previous battle's entities and queue.
/// </summary>
public class BattleManager : pellanix.MonoSingleton<BattleManager>
{
    /// <summary>
    /// Found and hidden by a non-quick initBattle and shown again by PlayBattle; it stays
    /// unassigned while only quick battles have run.
    /// </summary>
    private BattleScene _battleScene;

    /// <summary>
    /// Enemies still waiting behind the current oppEntity; simulationBattle dequeues the next one
    /// whenever oppEntity dies, and an empty queue at that moment means victory.
    /// </summary>
    private Queue<BattleHeroData> oppsQueue = new Queue<BattleHeroData>();
    /// <summary>
    /// Built from FriendsList[0] only and kept for the whole battle.
    /// </summary>
    private BattleEntity selfEntity; //自己的实体
    /// <summary>
    /// Replaced each time the current opponent dies and another is queued, so it always points at
    /// the opponent now fighting.
    /// </summary>
    private BattleEntity oppEntity; //对手的实体

    /// <summary>
    /// Taken from BattleRun and sent back as BattleID in the verify message.
    /// </summary>
    private int battleID;
    private int randSeed;
    /// <summary>
    /// Set by simulationBattle: true only when the last queued enemy dies; self death and time-out
    /// both leave it false.
    /// </summary>
    private bool isWin;
    /// <summary>
    /// Count of opponents killed in the last simulation; SendVeritifyBattleMsg overwrites it with
    /// the wave it is given, and CollectionBattleResultData picks rewards by it.
    /// </summary>
    public int WinWave { get; private set; }
    public bool QuickBattle { get; private set; }

    /// <summary>
    /// Raised by the tick size on each loop step; SendVeritifyBattleMsg divides it by 1000 for
    /// BattleSecs.
    /// </summary>
    public uint TotalBattleTime { get; private set; }

    public BattleBaseData OriginBattleBaseData { get; private set; }

    /// <summary>
    /// Null from initBattle until CollectionBattleResultData builds it.
    /// </summary>
    public BattleResultData ResultData { get; private set; }

    /// <summary>
    /// Run once after a quick BattleRun has sent its verify message.
    /// </summary>
    private UnityEngine.Events.UnityAction onQuickBattleComplate;

    /// <summary>
    /// initBattle overwrites this with the base data it receives.
    /// </summary>
    public void SetOriginData(BattleBaseData data)
    {
        OriginBattleBaseData = data;
    }

    /// <summary>
    /// BattleRun later replaces QuickBattle with the base data's QuickMode but keeps this callback.
    /// </summary>
    public void SetBattleMode(bool quick, UnityEngine.Events.UnityAction complate = null)
    {
        QuickBattle = quick;
        onQuickBattleComplate = complate;
    }
    
    /// <param name="_seed">战斗随机源</param>
    public void BattleRun(BattleBaseData _baseData, int _battleID, int _stageID, int _seed)
    {
        // The mode comes from the base data rather than SetBattleMode, and the render frame
        // manager is told it before initBattle asks it to prepare frames in non-quick mode.
        QuickBattle = _baseData.QuickMode;
        BattleRenderFrameManager.GetInstance().InitMode(_baseData.QuickMode);
        initBattle(_baseData, _battleID, _stageID, _seed);        
        // The whole fight runs synchronously inside this call, so once it returns, the outcome,
        // WinWave and TotalBattleTime are final.
        simulationBattle();

        //模拟快速战斗结束
        if(QuickBattle)
        {
            // Quick mode has no replay step, so the result goes out right away; for Practice
            // battles SendVeritifyBattleMsg calls QuitBattle instead of sending.
            BattleManager.instance.SendVeritifyBattleMsg(WinWave);
            if (onQuickBattleComplate != null)
                onQuickBattleComplate();
        }
    }

    #region 初始化战斗
    /// <summary>
    /// Resets per-battle state and builds both sides. Every enemy is queued and the first is
    /// dequeued at once, so an empty EnemyList makes Queue.Dequeue throw InvalidOperationException.
    /// Each entity's five subsystems get BattleProcessPrepare here. clearBattleData later calls
    /// BattleProcessEnd on all of them except GestSys.
    /// </summary>
    private void initBattle(BattleBaseData baseData, int _battleID, int _stageID, int _seed)
    {
        Debug.Log("[battle]--初始化战斗--");

        OriginBattleBaseData = baseData;
        ResultData = null;
        isWin = false;
        
        Debug.LogFormat("[battle]--设置随机数种子:{0}--", _seed);
        // Seeds UnityEngine.Random's shared state, so draws from it come in the same order for the
        // same seed.
        UnityEngine.Random.InitState(_seed);

        battleID = _battleID;
        randSeed = _seed;

        if(!QuickBattle)
        {
            // The scene stays hidden while the simulation runs; PlayBattle activates it again.
            _battleScene = FindObjectOfType<BattleScene>();
            _battleScene.gameObject.SetActive(false);
            BattleRenderFrameManager.GetInstance().BattleProcessPrepare();
        }
        
        selfEntity = new BattleEntity(baseData.FriendsList[0], BattleEntityType.Self);
        selfEntity.ExtraSys.BattleProcessPrepare();
        selfEntity.ExerciseSys.BattleProcessPrepare();
        selfEntity.GestSys.BattleProcessPrepare();
        selfEntity.BuffSys.BattleProcessPrepare();
        selfEntity.GSSys.BattleProcessPrepare();

        //爬塔血量设置
        if(OriginBattleBaseData.BattleType == BattleType.ClimbTowner)
        {
            // Climb battles start self at a share of QiXueMax and ZhenQiMax taken from the
            // friend's CurrHp and CurrMp through Utils.ToPerMill, not at full;
            // SendVeritifyBattleMsg reports the remaining share back.
            selfEntity.GSSys.QiXue = Convert.ToInt32(selfEntity.GSSys.QiXueMax * Utils.ToPerMill(baseData.FriendsList[0].CurrHp));
            selfEntity.GSSys.ZhenQi = Convert.ToInt32(selfEntity.GSSys.ZhenQiMax * Utils.ToPerMill(baseData.FriendsList[0].CurrMp));

            Debug.LogFormat("[battle]爬塔战斗: player curhp={0} , curmp={1}", selfEntity.GSSys.QiXue, selfEntity.GSSys.ZhenQi);
        }

        // The singleton keeps the queue between battles, so it is cleared before refilling.
        oppsQueue.Clear();
        for (int i = 0; i < baseData.EnemyList.Count; i++)
        {
            oppsQueue.Enqueue(baseData.EnemyList[i]);
        }
        oppEntity = new BattleEntity(oppsQueue.Dequeue(), BattleEntityType.Opp);
        oppEntity.ExtraSys.BattleProcessPrepare();
        oppEntity.GestSys.BattleProcessPrepare();
        oppEntity.BuffSys.BattleProcessPrepare();
        oppEntity.ExerciseSys.BattleProcessPrepare();
        oppEntity.GSSys.BattleProcessPrepare();
    }
    #endregion

    #region 模拟开始战斗
    /// <summary>
    /// Fixed-step loop of 100 time units per step. Each step updates self and checks both deaths,
    /// then updates the opponent and checks both again, then tests the time limit. Self death is
    /// tested first, so both falling on the same check counts as a loss. Example: with Time = 30000
    /// and no deaths, the loop stops once TotalBattleTime reaches 30100, after 301 steps.
    /// </summary>
    private void simulationBattle()
    {
        int battleTotalTime = OriginBattleBaseData.Time;
        isWin = false;
        WinWave = 0;
        Debug.LogFormat("[battle]--开始模拟战斗运算 ,敌人数量[{0}]--", OriginBattleBaseData.EnemyList.Count);

        Debug.Log("[battle]事件：/战斗开始");
        EventDispatcher.TriggerEvent("TriggerBattleBegin");

        //记录&表现初始化
        BattleRecordManager.GetInstance().InitRecord();
        // The frame buffer is cleared and seeded with an initial scene frame and a begin frame, so
        // a replay starts from the entities as initBattle built them.
        BattleRenderFrameManager.GetInstance().ClearBattleRenderFrame();
        BattleRenderFrameManager.GetInstance().PushInitSceneFrameData(selfEntity, oppEntity, OriginBattleBaseData.BackGroundName, battleTotalTime);
        BattleRenderFrameManager.GetInstance().PushBattleBeginFrameData();

        TotalBattleTime = 0;
        int tickTime = 100;
        while (true)
        {
            TotalBattleTime += (uint)tickTime;
            // UpdateCD advances self by one tick; any death it causes on either side shows in the
            // DeathFlag checks right below.
            selfEntity.UpdateCD(tickTime);
            //如果自己死
            if (selfEntity.DeathFlag)
            {
                Debug.Log("[battle]自己死亡,模拟结束");
                isWin = false;
                EventDispatcher.TriggerEvent("EntityDead", selfEntity);
                BattleEnd();
                break;
            }
            // A killed opponent counts as one wave. If another is queued, it replaces oppEntity
            // after its subsystems are prepared, and continue skips the rest of this step: the
            // newcomer gets no update and the time limit waits until the next step.
            if (oppEntity.DeathFlag)
            {
                Debug.Log("[battle]敌方死亡,检测是否有下一个敌人");
                EventDispatcher.TriggerEvent("EntityDead", oppEntity);

                WinWave += 1;
                if (oppsQueue.Count > 0)
                {
                    oppEntity = new BattleEntity(oppsQueue.Dequeue(), BattleEntityType.Opp);
                    oppEntity.GestSys.BattleProcessPrepare();
                    oppEntity.BuffSys.BattleProcessPrepare();
                    oppEntity.GSSys.BattleProcessPrepare();
                    oppEntity.ExerciseSys.BattleProcessPrepare();
                    oppEntity.ExtraSys.BattleProcessPrepare();

                    EventDispatcher.TriggerEvent("ChangeOpponent", oppEntity);
                    continue;
                }
                else
                {
                    Debug.Log("[battle]队列中没有敌人,模拟结束 ");
                    isWin = true;
                    BattleEnd();
                    break;
                }
            }

            // The opponent acts only after self survived this step and the opponent was still
            // alive; both deaths are checked again because its update can kill either side.
            oppEntity.UpdateCD(tickTime);
            //判断死亡
            if (selfEntity.DeathFlag)
            {
                Debug.Log("[battle]自己死亡,模拟结束");
                isWin = false;
                EventDispatcher.TriggerEvent("EntityDead", selfEntity);
                BattleEnd();
                break;
            }
            if (oppEntity.DeathFlag)
            {
                Debug.Log("[battle]敌方死亡,检测是否有下一个敌人");
                EventDispatcher.TriggerEvent("EntityDead", oppEntity);
                WinWave += 1;
                if (oppsQueue.Count > 0)
                {
                    oppEntity = new BattleEntity(oppsQueue.Dequeue(), BattleEntityType.Opp);
                    oppEntity.GestSys.BattleProcessPrepare();
                    oppEntity.BuffSys.BattleProcessPrepare();
                    oppEntity.GSSys.BattleProcessPrepare();
                    oppEntity.ExerciseSys.BattleProcessPrepare();
                    oppEntity.ExtraSys.BattleProcessPrepare();

                    EventDispatcher.TriggerEvent("ChangeOpponent", oppEntity);
                    continue;
                }
                else
                {
                    Debug.Log("[battle]队列中没有敌人,模拟结束 ");
                    isWin = true;
                    BattleEnd();
                    break;
                }
            }

            //判定战斗总时长.如果大于了 来定
            if (TotalBattleTime > battleTotalTime)
            {
                // Running out of time counts as a loss and fires EntityDead for self even though
                // self is still alive.
                Debug.Log("[battle]大于最大战斗时长,模拟结束");
                isWin = false;
                EventDispatcher.TriggerEvent("EntityDead", selfEntity);
                BattleEnd();
                break;
            }
        }

        Debug.Log("[battle]--结束模拟战斗运算--");
    }
    #endregion

    #region 开始表现战斗
    /// <summary>
    /// Starts replay of the simulated frames. _battleScene is assigned only by a non-quick
    /// initBattle, so this needs such a BattleRun first; once the scene is initialised, the
    /// callback posts a LoadingEvent and fires PlayBattleFrame.
    /// </summary>
    public void PlayBattle(MonoBehaviour mono)
    {
        _battleScene.gameObject.SetActive(true);
        _battleScene.InitBattleScene(mono, () =>
        {
            Singleton<pellanix.events.EventDispatcher>.instance.DispatchEvent<LoadingEvent>(new LoadingEvent(string.Empty, 2f, string.Empty));
            EventDispatcher.TriggerEvent("PlayBattleFrame");
        });
    }

    public void BattlePause()
    { }

    public void BattleResume()
    { }

    /// <summary>
    /// Shared ending for all three loop exits: it pushes the last render frame, fires
    /// TriggerBattleEnd, then ends the current entities' subsystems.
    /// </summary>
    private void BattleEnd()
    {
        Debug.Log("[battle]--战斗结束--");
        //模拟逻辑最后一帧动画
        BattleRenderFrameManager.GetInstance().PushBattleEndFrameData();

        Debug.Log("[battle]/事件:战斗结束");
        EventDispatcher.TriggerEvent("TriggerBattleEnd");

        clearBattleData();
    }
    #endregion

    #region 离开战斗
    /// <summary>
    /// Ends the subsystems again and closes the render session before GameMainManager.FinishBattle;
    /// the win flag passed on is false when CollectionBattleResultData was not called after
    /// initBattle.
    /// </summary>
    public void QuitBattle()
    {
        Debug.Log("[battle]--离开战斗--");
        clearBattleData();
        BattleRenderFrameManager.GetInstance().BattleProcessEnd();

        Singleton<GameMainManager>.instance.FinishBattle(OriginBattleBaseData, ResultData != null ? ResultData.Win : false);
    }

    /// <summary>
    /// Acts on the current selfEntity and oppEntity only, so both must exist, which means
    /// initBattle must have run.
    /// </summary>
    private void clearBattleData()
    {
        selfEntity.GSSys.BattleProcessEnd();
        selfEntity.BuffSys.BattleProcessEnd();
        selfEntity.ExerciseSys.BattleProcessEnd();
        selfEntity.ExtraSys.BattleProcessEnd();


        oppEntity.GSSys.BattleProcessEnd();
        oppEntity.BuffSys.BattleProcessEnd();
        oppEntity.ExerciseSys.BattleProcessEnd();
        oppEntity.ExtraSys.BattleProcessEnd();
    }
    #endregion

    #region 对外接口
    /// <summary>
    /// Returns a new one-element list holding the other side: oppEntity for Self and selfEntity for
    /// any other type.
    /// </summary>
    public List<BattleEntity> QueryOppEntity(BattleEntityType btp)
    {
        List<BattleEntity> list;
        if (btp == BattleEntityType.Self)
        {
            list = new List<BattleEntity>();
            list.Add(oppEntity);
            return list;
        }
        else
        {
            list = new List<BattleEntity>();
            list.Add(selfEntity);
            return list;
        }
    }
    #endregion

    #region 使用技能
    /// <summary>
    /// Checks only the sleep, dizziness and freeze states, not ZhenQi; the &amp;&amp; chain stops
    /// at the first state found.
    /// </summary>
    public bool TryUseSkill(BattleEntity entity, RuntimeSkill skill)
    {
        Debug.LogFormat("[battle]---{0} [尝试]使用技能 {1} ---", entity.Name, skill.SK.GetName());

        //检测是否可以执行技能
        return CheckEntitySleep(entity) == false
                && CheckEntityDizziness(entity) == false
                && CheckEntityFreeze(entity) == false;
    }
    /// <summary>
    /// Resolves one skill use inside a single record session. Too little ZhenQi, or a seal on a
    /// Gest skill, turns it into DoDefaultSkill and ends the record early. Otherwise the cost is
    /// paid, a hit is rolled, and on a hit the skill's Excute runs; combo hits are tried only when
    /// nobody died from it. Hit or miss, the skill source is advanced and the finish and shake
    /// events fire.
    /// </summary>
    public void UseSkill(BattleEntity entity, RuntimeSkill skill)
    {
        BattleRecordManager.GetInstance().StartRecord();
        Debug.LogFormat("[battle]---{0} UseSkill {1} ---", entity.Name, skill.SK.GetName());

        BattleRecordManager.GetInstance().Record(string.Format("{0}使用<color=#FF950FFF>{1}</color>.", entity.Name, skill.SK.GetName()));
        //真气是是否够
        if (CheckEntityUseSkillEnoughZhenQi(entity, skill.SK) == false)
        {
            //普通
            BattleRecordManager.GetInstance().Record("真气不足转为普通攻击.");
            DoDefaultSkill(entity, skill);
            BattleRecordManager.GetInstance().EndRecord();
            return;
        }
        // The seal check applies only to skills whose source is Gest; other sources ignore
        // FengZhaoVal.
        if (CheckEntityFengZhao(entity, skill.SK.FengZhaoVal) && skill.FromFlag == SkillFromFlag.Gest)
        {
            BattleRecordManager.GetInstance().Record("该技能被<color=#F25CE8FF>封招</color>转为普通攻击.");
            DoDefaultSkill(entity, skill);
            BattleRecordManager.GetInstance().EndRecord();
            return;
        }

        // QueryOppEntity puts exactly one entity in Opps, which is why Opps[0] is the defender
        // throughout below.
        BattleRuntimeData runData = new BattleRuntimeData();
        runData.CurSkill = skill;
        runData.Sender = entity;
        runData.Opps.AddRange(QueryOppEntity(entity.BEType));
        Debug.Log("[battle]/事件：技能释放开始");
        EventDispatcher.TriggerEvent("TriggerSkillBegin", runData);

        //扣掉额外消耗数量
        int costZQ = calcSkillCostZhenQi(runData.Sender, runData.CurSkill.SK);
        Debug.LogFormat("[battle]扣除技能消耗真气 entity={0} , skill={1} ,costZQ={2}", runData.Sender.Name, runData.CurSkill.SK.GetName(), costZQ);
        // ZhenQi is paid before the hit roll, so a missed skill still costs it.
        runData.Sender.GSSys.ZhenQi -= costZQ;

        //判断是否命中
        if (runData.CurSkill.SK.SureMingZhong() || CheckMingZhong(runData.Sender.GSSys.MingZhong, runData.Sender.GSSys.MingZhongPer, runData.Opps[0].GSSys.ShanBi, runData.Opps[0].GSSys.ShanBiPer))
        {
            //命中后技能产生效果 
            runData.CurSkill.SK.Excute(runData);
            // DeathEvt fires first and bEntityDead is rebuilt afterwards, so entityDeath is
            // reached only if someone is still marked dead after DeathEvt listeners have run.
            if (bEntityDead(runData))
            {               
                Debug.LogFormat("[battle]/事件：死亡");
                EventDispatcher.TriggerEvent("DeathEvt", runData);
                if (bEntityDead(runData))
                    entityDeath(runData);
            }
            else
            {
                //执行连击
                Debug.LogFormat("[battle]连击判定 : 触发概率：" + runData.CurSkill.SK.Data.BatterPer);
                // The combo chance is rolled once; on success DoBatter runs BatterCount times,
                // each with its own hit roll, and deaths are checked only after all of them.
                if (Utils.CheckPerMillByNum(runData.CurSkill.SK.Data.BatterPer))
                {
                    Debug.LogFormat("[battle]连击次数:" + runData.CurSkill.SK.Data.BatterCount);
                    for (int i = runData.CurSkill.SK.Data.BatterCount; i > 0; i--)
                    {
                        DoBatter(runData);
                    }
                    if (bEntityDead(runData))
                    {                        
                        Debug.LogFormat("[battle]/事件：死亡");
                        EventDispatcher.TriggerEvent("DeathEvt", runData);
                        if (bEntityDead(runData))
                            entityDeath(runData);
                    }
                }
            }
                     
        }
        else
        {
            //描述闪避
            Debug.Log("[battle]/事件:闪避事件");
            EventDispatcher.TriggerEvent("ShanBiEvt", runData.Sender, runData.Opps[0]);

            HudInfo hudInfo = new HudInfo(HUDType.StatusTip, string.Empty, VFXPos.Other);
            hudInfo.HudStatePic = GameDef.HudPic_Shanbi;
            EventDispatcher.TriggerEvent("ShowHud", runData.Opps[0], hudInfo);

            BattleRecordManager.GetInstance().Record(string.Format("{0}<color=#F25CE8FF>闪避</color>{1}.", runData.Opps[0].Name, skill.SK.GetName()));

            // A miss still runs the death check, using whatever DeathFlag values the entities hold
            // at this point.
            if (bEntityDead(runData))
            {
                Debug.LogFormat("[battle]/事件：死亡事件");
                EventDispatcher.TriggerEvent("DeathEvt", runData);
                if (bEntityDead(runData))
                    entityDeath(runData);
            }
        }

        //是否是技能，如果是技能则下一招，否则是运功
        if (skill.FromFlag == SkillFromFlag.Gest)
        {
            // Gest skills move their source on to the next skill; any other source restarts the
            // skill's own cooldown instead.
            runData.Sender.GestSys.NextSkill();
        }
        else
        {
            skill.ResetCD(false);
        }


        Debug.Log("[battle]/事件：技能释放完成");
        EventDispatcher.TriggerEvent("TriggerSkillFinish", runData);

        // Closes the session opened at the top; both early returns above close it themselves.
        BattleRecordManager.GetInstance().EndRecord();

        EventDispatcher.TriggerEvent<BattleEntity, int, int>("ActorShake", runData.Sender, runData.CurSkill.SK.GetSelfEffectID(), runData.CurSkill.SK.GetTargetEffectID());
        if (runData.CurSkill.FromFlag == SkillFromFlag.Gest)
        {
            EventDispatcher.TriggerEvent<BattleEntity, int, string>("SkillItemShake", runData.Sender, runData.CurSkill.FromUID, runData.CurSkill.SK.GetName());
        }
        else
        {
            EventDispatcher.TriggerEvent< BattleEntity,int>("ExerciseShake",runData.Sender,runData.CurSkill.FromUID);
        }

        
    }

    /// <summary>
    /// Fallback attack with the skill GameDef.DefaultSkillID that keeps the original skill's source
    /// flag and id. It costs no ZhenQi, runs each ability of the default skill directly and never
    /// tries combos. It still advances originSkill's source, so the failed skill uses up its turn.
    /// It does not open a record session of its own.
    /// </summary>
    public void DoDefaultSkill(BattleEntity entity, RuntimeSkill originSkill)
    {
        Debug.LogFormat("[battle]--{0} doDefaultSkill skill--", entity.Name);

        BattleRecordManager.GetInstance().Record(string.Format("{0}使用默认攻击.", entity.Name));

        BattleRuntimeData runData = new BattleRuntimeData();
        // FromFlag and FromUID are passed to the constructor and then assigned again on the next
        // two lines.
        runData.CurSkill = new RuntimeSkill(new SkillObject(GameDef.DefaultSkillID, 1), originSkill.FromFlag, originSkill.FromUID, originSkill.GestID);
        runData.CurSkill.FromFlag = originSkill.FromFlag;
        runData.CurSkill.FromUID = originSkill.FromUID;
        runData.Sender = entity;
        runData.Opps.AddRange(QueryOppEntity(entity.BEType));
        EventDispatcher.TriggerEvent("TriggerSkillBegin", runData);

        //判断是否命中
        if (runData.CurSkill.SK.SureMingZhong() || CheckMingZhong(runData.Sender.GSSys.MingZhong, runData.Sender.GSSys.MingZhongPer, runData.Opps[0].GSSys.ShanBi, runData.Opps[0].GSSys.ShanBiPer))
        {
            //默认攻击没消耗
            List<Ability> list = runData.CurSkill.SK.AbilityList;
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Excute(runData);
            }

            if (bEntityDead(runData))
            {
                EventDispatcher.TriggerEvent("DeathEvt", runData);
                if (bEntityDead(runData))
                    entityDeath(runData);
            }
        }
        else
        {

            Debug.LogFormat("[battle]/事件:闪避事件(默认攻击触发)");
            EventDispatcher.TriggerEvent("ShanBiEvt", runData.Sender, runData.Opps[0]);

            HudInfo hudInfo = new HudInfo(HUDType.StatusTip, string.Empty, VFXPos.Other);
            hudInfo.HudStatePic = GameDef.HudPic_Shanbi;
            EventDispatcher.TriggerEvent("ShowHud", runData.Opps[0], hudInfo);

            BattleRecordManager.GetInstance().Record(string.Format("{0}<color=#F25CE8FF>闪避</color>默认攻击.", runData.Opps[0].Name));
        }

        if (originSkill.FromFlag == SkillFromFlag.Gest)
        {
            runData.Sender.GestSys.NextSkill();
        }
        else
        {
            originSkill.ResetCD(false);
        }

        Debug.Log("[battle]/事件：技能释放完成");
        EventDispatcher.TriggerEvent("TriggerSkillFinish", runData);

        EventDispatcher.TriggerEvent<BattleEntity, int, int>("ActorShake", entity, runData.CurSkill.SK.GetSelfEffectID(), runData.CurSkill.SK.GetTargetEffectID());
        if (runData.CurSkill.FromFlag == SkillFromFlag.Gest)
        {
            EventDispatcher.TriggerEvent<BattleEntity, int, string>("SkillItemShake", entity, runData.CurSkill.FromUID, runData.CurSkill.SK.GetName());
        }
        else
        {
            EventDispatcher.TriggerEvent<BattleEntity, int>("ExerciseShake", entity, runData.CurSkill.FromUID);
        }
    }

    /// <summary>
    /// Counter-attack of sender on target using the default skill flagged as Actor. Unlike
    /// UseSkill, it fires no begin or finish events and advances no skill source; only the hit
    /// roll, the abilities and the death check run.
    /// </summary>
    public void DoFanJiSkill(BattleEntity sender, BattleEntity target)
    {
        Debug.LogFormat("[battle]--{0} DoFanJiSkill --", sender.Name);

        BattleRuntimeData runData = new BattleRuntimeData();
        runData.CurSkill = new RuntimeSkill(new SkillObject(GameDef.DefaultSkillID, 1), SkillFromFlag.Actor, GameDef.DefaultSkillID, GameDef.DefaultSkillID);
        runData.Sender = sender;
        runData.Opps.Add(target);


        //判断是否命中
        if (runData.CurSkill.SK.SureMingZhong() || CheckMingZhong(runData.Sender.GSSys.MingZhong, runData.Sender.GSSys.MingZhongPer, runData.Opps[0].GSSys.ShanBi, runData.Opps[0].GSSys.ShanBiPer))
        {
            List<Ability> list = runData.CurSkill.SK.AbilityList;
            for (int i = 0; i < list.Count; i++)
            {
                list[i].Excute(runData);
            }

            //判定死亡
            if (bEntityDead(runData))
            {
                EventDispatcher.TriggerEvent("DeathEvt", runData);
                if (bEntityDead(runData))
                    entityDeath(runData);
            }
        }
    }

    /// <summary>
    /// One extra combo hit. A null BatterArgs skips it; otherwise the list needs at least two
    /// entries. Entry [0] scales infoData.Damage through Utils.ToPerMill and entry [1] is added
    /// flat. Each call rerolls the hit and can then trigger both a counter and a reflect on the
    /// sender, each rolled on its own.
    /// </summary>
    public void DoBatter(BattleRuntimeData infoData)
    {
        List<int> damageArg = infoData.CurSkill.SK.Data.BatterArgs;
        if (damageArg == null)
        {
            return;
        }

        if (infoData.CurSkill.SK.SureMingZhong() || CheckMingZhong(infoData.Sender.GSSys.MingZhong, infoData.Sender.GSSys.MingZhongPer, infoData.Opps[0].GSSys.ShanBi, infoData.Opps[0].GSSys.ShanBiPer))
        {
            // Example: with Damage 200, ToPerMill(damageArg[0]) giving 0.5 and damageArg[1] = 30,
            // the hit deals 200*0.5+30 = 130, rounded to the nearest integer by Convert.ToInt32.
            int damage = Convert.ToInt32(infoData.Damage * Utils.ToPerMill(damageArg[0]) + damageArg[1]);
            Debug.Log("[battle]连击伤害damage: " + damage);

            infoData.Opps[0].FightSys.TakeDamageQiXue(damage);

            Debug.Log("[battle]/事件:攻击事件(连击触发)");
            EventDispatcher.TriggerEvent("AttackEvt", infoData.Sender, infoData.Opps[0]);
            Debug.Log("[battle]/事件:攻击信息事件(连击触发)");
            EventDispatcher.TriggerEvent("AttackInfoEvt", infoData.Sender, infoData.Opps[0], damage);

            //判断反击            
            if (CheckFanJi(infoData.Opps[0].GSSys.FanJiPer, infoData.Sender.GSSys.KangFanJiPer))
            {
                float fanjiPer = finalFanJiShangHaiPer(infoData.Opps[0].GSSys.FanJiShangHaiPer, infoData.Sender.GSSys.KangFanJiShangHaiPer);
                // Counter damage scales the defender's WaiGong, not the combo damage.
                int fanjiDam = Convert.ToInt32(infoData.Opps[0].GSSys.WaiGong * fanjiPer);

                infoData.Sender.FightSys.TakeDamageQiXue(fanjiDam);


                HudInfo hudInfo = new HudInfo(HUDType.StatusTip, string.Empty, VFXPos.Other);
                hudInfo.HudStatePic = GameDef.HudPic_Fanji;
                // The HUD tip appears over the defender although the damage lands on the sender.
                EventDispatcher.TriggerEvent("ShowHud", infoData.Opps[0], hudInfo);
                Debug.LogFormat("[battle]被攻击方反击(连击触发): [dam=wg * per] dam={0} , wg={1}, per={2} [{3}]"
                                , fanjiDam
                                , infoData.Opps[0].GSSys.WaiGong
                                , fanjiPer
                                , infoData.Sender.Name);

            }
            //判断反伤
            if (CheckFanShang(infoData.Opps[0].GSSys.FanShangPer, infoData.Sender.GSSys.KangFanShangPer))
            {
                float fanshangPer = finalFanShangShangHaiPer(infoData.Opps[0].GSSys.FanShangShangHaiPer, infoData.Sender.GSSys.KangFanShangShangHaiPer);
                // Reflect damage is a share of this combo hit: damage 130 with fanshangPer 0.2
                // sends 26 back to the sender.
                int fanshangDam = Convert.ToInt32(damage * fanshangPer);
                infoData.Sender.FightSys.TakeDamageQiXue(fanshangDam);

                HudInfo hudInfo = new HudInfo(HUDType.StatusTip, string.Empty, VFXPos.Other);
                hudInfo.HudStatePic = GameDef.HudPic_Fantan;
                EventDispatcher.TriggerEvent("ShowHud", infoData.Opps[0], hudInfo);

                Debug.LogFormat("[battle]被攻击方反伤(连击触发): dam=[atk * per] dam={0} , atk={1} , per={2} [{3}]"
                                , fanshangDam
                                , damage
                                , fanshangPer
                                , infoData.Sender.Name);
            }
        }
        else
        {
            Debug.Log("[battle]/事件:闪避事件(连击触发)");
            EventDispatcher.TriggerEvent("ShanBiEvt", infoData.Sender, infoData.Opps[0]);
        }
    }
    #endregion

    #region 状态检查
    /// <summary>
    /// A null entity reads as not asleep; otherwise any positive S_ShuiMian buff value means
    /// asleep. The dizziness and freeze checks below follow the same rule.
    /// </summary>
    public static bool CheckEntitySleep(BattleEntity entity)
    {
        if (entity == null)
        {
            return false;
        }
        return entity.BuffSys.GetAttr(PropTag.S_ShuiMian, ValueType.Num) > 0;
    }
    public static bool CheckEntityDizziness(BattleEntity entity)
    {
        if (entity == null)
        {
            return false;
        }
        return entity.BuffSys.GetAttr(PropTag.S_XuanYun, ValueType.Num) > 0;
    }
    public static bool CheckEntityFreeze(BattleEntity entity)
    {
        if (entity == null)
        {
            return false;
        }
        return entity.BuffSys.GetAttr(PropTag.S_BingDong, ValueType.Num) > 0;
    }

    /// <summary>
    /// S_FengZhao is read as a bit mask, and the entity is sealed for val when the two share a set
    /// bit. Example: mask 6 with val 2 gives 6 &amp; 2 = 2 &gt; 0, so sealed; with val 1 it gives
    /// 0, so not sealed.
    /// </summary>
    public static bool CheckEntityFengZhao(BattleEntity entity, FengZhaoValue val)
    {
        if (entity == null)
        {
            return false;
        }
        bool r = (entity.BuffSys.GetAttr(PropTag.S_FengZhao, ValueType.Num) & (int)val) > 0;
        if (r)
        {
            Debug.LogFormat("[battle][{0}]处于封招{1}状态", entity.Name, val);
        }
        return r;
    }

    /// <summary>
    /// A null entity or skill reads as not enough, which makes UseSkill fall back to the default
    /// attack; ZhenQi equal to the cost is enough.
    /// </summary>
    public static bool CheckEntityUseSkillEnoughZhenQi(BattleEntity entity, SkillObject sk)
    {
        if (entity == null || sk == null)
        {
            return false;
        }
        return entity.GSSys.ZhenQi >= calcSkillCostZhenQi(entity ,sk);
    }

    /// <summary>
    /// Cost = base + tag flat + Nune flat + base times ToPerMill of the summed tag and Nune
    /// percentages, rounded by Convert.ToInt32. The ZhaoShiTag.Nune modifiers are read for every
    /// skill on top of the skill's own tag. Example: base 100, flats 5 and -10, and ToPerMill
    /// giving 0.2 yield 100+5-10+20 = 115; negative modifiers can push the cost below base.
    /// </summary>
    private static int calcSkillCostZhenQi(BattleEntity entity, SkillObject sk)
    {
        int costVal = 0;

        int baseCostZQ = sk.GetCostZQ();
        int costPer = entity.GSSys.ZhaoShiCostZhenQiPer(sk.ZhaoshiTag);
        int allCostPer = entity.GSSys.ZhaoShiCostZhenQiPer(ZhaoShiTag.Nune);

        int costZQVal = entity.GSSys.ZhaoShiCostZhenQiValue(sk.ZhaoshiTag);
        int allCostZQVal = entity.GSSys.ZhaoShiCostZhenQiValue(ZhaoShiTag.Nune);
        costVal = baseCostZQ + costZQVal + allCostZQVal + System.Convert.ToInt32(baseCostZQ * Utils.ToPerMill(costPer + allCostPer));

        Debug.LogFormat("[battle][calcSkillCostZhenQi] base={0},zsCostPer={1},zsAllCostPer={2},zsCostVal={3},zsAllCostVal={4},cost={5}"
                        , baseCostZQ
                        , costPer
                        , allCostPer
                        , costZQVal
                        , allCostZQVal
                        , costVal);
        
        return costVal;
    }
    #endregion

    #region 死亡判定
    /// <summary>
    /// Judges by QiXue &gt; 0, whereas the rest of the class reads DeathFlag; a null entity reads
    /// as not alive.
    /// </summary>
    public bool CheckEntityLive(BattleEntity entity)
    {
        if (entity == null)
        {
            return false;
        }
        return entity.GSSys.QiXue > 0;
    }

    /// <summary>
    /// Rebuilds DeadActors from DeathFlag on the sender and on every opponent at each call, so a
    /// second call after DeathEvt reflects any flags its listeners changed.
    /// </summary>
    private bool bEntityDead(BattleRuntimeData infoData)
    {
        infoData.DeadActors.Clear();

        if (infoData.Sender.DeathFlag)
        {
            infoData.DeadActors.Add(infoData.Sender);
        }
        for (int i = 0; i < infoData.Opps.Count; i++)
        {
            if (infoData.Opps[i].DeathFlag)
            {
                infoData.DeadActors.Add(infoData.Opps[i]);
            }
        }
        Debug.Log("[battle]死亡数:" + infoData.DeadActors.Count);
        return infoData.DeadActors.Count > 0;
    }
    /// <summary>
    /// True when the dead entity is not the Self side.
    /// </summary>
    private bool judgeResult(BattleEntity deadEntity)
    {
        int r = (deadEntity.BEType == BattleEntityType.Self) ? 0 : 1;
        return r != 0;
    }
    private void entityDeath(BattleRuntimeData runData)
    {
    }
    #endregion

    #region 战斗属性计算
    /// <summary>
    /// 最终命中概率
    /// </summary>
    public static bool CheckMingZhong(int aMingZhong, int aMingZhongPer, int bShanBi, int bShanBiPer)
    {
        bool r = false;
        r = Utils.CheckPerMill(finalMingZhongPer(aMingZhong, aMingZhongPer, bShanBi, bShanBiPer));
        return r;
    }

    /// <summary>
    /// Hit chance: value1 = a*MingZhongFactor / (a*MingZhongFactor + bShanBi), plus LowMingZhongPer
    /// and the attacker's percentage, minus the defender's percentage, never below LowMingZhongPer.
    /// The same LowMingZhongPer is both added and used as the floor. Example with factor 1, a = 300
    /// and b = 100: value1 = 300/400 = 0.75 before the other terms.
    /// </summary>
    private static float finalMingZhongPer(int aMingZhong, int aMingZhongPer, int bShanBi, int bShanBiPer)
    {
        float value1 = aMingZhong * 1.0f * Singleton<GameMainManager>.instance.config.GlobalData.MingZhongFactor / (aMingZhong * Singleton<GameMainManager>.instance.config.GlobalData.MingZhongFactor + bShanBi);
        float value2 = Utils.ToPerMill(Singleton<GameMainManager>.instance.config.GlobalData.LowMingZhongPer);
        float value3 = Utils.ToPerMill(aMingZhongPer);
        float value4 = Utils.ToPerMill(bShanBiPer);
        float lowMingZhongPer = Utils.ToPerMill(Singleton<GameMainManager>.instance.config.GlobalData.LowMingZhongPer);
        float per = Mathf.Max(value1 + value2 + value3 - value4, lowMingZhongPer);
        Debug.LogFormat("[battle][finalMingZhong] aMingZhong={0} , aMingZhongPer={1} , bShanBi={2} , bShanBiPer={3}"
                                , aMingZhong
                                , aMingZhongPer
                                , bShanBi
                                , bShanBiPer);
        Debug.LogFormat("[battle][finalMingZhong] per = max(a+b+c-d,e) = {0} , a={1},b={2},c={3},d={4} "
                                , per
                                , value1
                                , value2
                                , value3
                                , value4);
        return per;
    }
    #endregion

    #region 暴击几率
    /// <summary>
    /// Rolls finalBaojiPer through Utils.CheckPerMill, in the same way as CheckMingZhong.
    /// </summary>
    public static bool CheckBaoji(int aBaoji, int aBaojiPer, int bKangBao, int bKangBaoPer)
    {
        bool r = false;
        r = Utils.CheckPerMill(finalBaojiPer(aBaoji, aBaojiPer, bKangBao, bKangBaoPer));
        return r;
    }
    /// <summary>
    /// Crit chance: value1 = (aBaoji - bKangBao) / (aBaoji*BaoJiFactor + BaoJiTiaoJieFactor), which
    /// turns negative when KangBao exceeds Baoji. LowBaoJiPer is added and also used as the floor.
    /// Example with factor 1 and TiaoJie 100: a = 300 and b = 100 give value1 = 200/400 = 0.5.
    /// </summary>
    private static float finalBaojiPer(int aBaoji, int aBaojiPer, int bKangBao, int bKangBaoPer)
    {
        float value1 = (aBaoji - bKangBao) * 1.0f / (aBaoji * Singleton<GameMainManager>.instance.config.GlobalData.BaoJiFactor + Singleton<GameMainManager>.instance.config.GlobalData.BaoJiTiaoJieFactor);
        float value2 = Utils.ToPerMill(aBaojiPer);
        float value3 = Utils.ToPerMill(bKangBaoPer);
        float lowBaojiPer = Utils.ToPerMill(Singleton<GameMainManager>.instance.config.GlobalData.LowBaoJiPer);
        float per = Mathf.Max(value1 + value2 + lowBaojiPer - value3, lowBaojiPer);
        Debug.LogFormat("[battle][finalBaojiPer] aBaoji={0} , aBaojiPer={1} , bKangBao={2} , bKangBaoPer={3}"
                                , aBaoji
                                , aBaojiPer
                                , bKangBao
                                , bKangBaoPer);
        Debug.LogFormat("[battle][finalBaojiPer] per = max(a+c+e-d,e) = {0} , a={1},c={2},d={3} "
                                , per
                                , value1
                                , value2
                                , value3);
        return per;
    }
    /// <summary>
    /// Crit damage share: (aBaoShang - bRenXing) / BaoShangFactor, plus LowBaoShangPer and the
    /// attacker's percentage, minus the defender's, floored at LowBaoShangPer. Example with factor
    /// 1000: a = 500 and b = 100 give value1 = 0.4.
    /// </summary>
    public static float FinalBaoShangPer(int aBaoShang, int aBaoShangPer, int bRenXing, int bJianBaoShangPer)
    {
        float value1 = (aBaoShang - bRenXing) * 1.0f / Singleton<GameMainManager>.instance.config.GlobalData.BaoShangFactor;
        float value2 = Utils.ToPerMill(Singleton<GameMainManager>.instance.config.GlobalData.LowBaoShangPer);
        float value3 = Utils.ToPerMill(aBaoShangPer);
        float value4 = Utils.ToPerMill(bJianBaoShangPer);
        float lowBaoShangPer = Utils.ToPerMill(Singleton<GameMainManager>.instance.config.GlobalData.LowBaoShangPer);
        float per = Mathf.Max(value1 + value2 + value3 - value4, lowBaoShangPer);
        Debug.LogFormat("[battle][FinalBaoShangPer] aBaoShang={0} , aBaoShangPer={1} , bRenXing={2} , bJianBaoShangPer={3}"
                                , aBaoShang
                                , aBaoShangPer
                                , bRenXing
                                , bJianBaoShangPer);
        Debug.LogFormat("[battle][FinalBaoShangPer] per = max(a+b+c-d,e) = {0} , a={1},b={2},c={3},d={4} "
                                , per
                                , value1
                                , value2
                                , value3
                                , value4);
        return per;
    }
    #endregion

    #region 反击反伤几率

    /// <summary>
    /// Rolls finalFanJiPer through Utils.CheckPerMill.
    /// </summary>
    public static bool CheckFanJi(int aFanJiPer, int bKangFanJiPer)
    {
        bool r = false;
        r = Utils.CheckPerMill(finalFanJiPer(aFanJiPer, bKangFanJiPer));
        return r;
    }
    /// <summary>
    /// The raw values are subtracted before ToPerMill and the result is clamped at 0, so resistance
    /// can cancel the chance but never make it negative.
    /// </summary>
    private static float finalFanJiPer(int aFanJiPer, int bKangFanJiPer)
    {

        return Math.Max(Utils.ToPerMill(aFanJiPer - bKangFanJiPer), 0);
    }

    /// <summary>
    /// Same clamp as finalFanJiPer, applied to the counter damage share used by DoBatter.
    /// </summary>
    public static float finalFanJiShangHaiPer(int aFanJiShangHaiPer, int bKangFanJiShangHaiPer)
    {
        float per = Math.Max(Utils.ToPerMill(aFanJiShangHaiPer - bKangFanJiShangHaiPer), 0);
        Debug.LogFormat("[battle][finalFanJiShangHaiPer] aFanJiShangHaiPer={0} , bKangFanJiShangHaiPer={1} , per={2}"
                                , aFanJiShangHaiPer
                                , bKangFanJiShangHaiPer
                                , per);

        return per;
    }

    /// <summary>
    /// Rolls finalFanShangPer through Utils.CheckPerMill.
    /// </summary>
    public static bool CheckFanShang(int aFanShangPer, int bKangFanShangPer)
    {
        bool r = false;
        r = Utils.CheckPerMill(finalFanShangPer(aFanShangPer, bKangFanShangPer));
        return r;
    }
    /// <summary>
    /// The reflect chance is clamped at 0 in the same way as the counter chance.
    /// </summary>
    public static float finalFanShangPer(int aFanShangPer, int bKangFanShangPer)
    {
        float per = Math.Max(Utils.ToPerMill(aFanShangPer - bKangFanShangPer), 0);
        Debug.LogFormat("[battle][finalFanShangPer] aFanShangPer={0} , bKangFanShangPer={1} , per={2}"
                                , aFanShangPer
                                , bKangFanShangPer
                                , per);
        return per;
    }
    /// <summary>
    /// The reflect damage share is clamped at 0; DoBatter multiplies the combo damage by it.
    /// </summary>
    public static float finalFanShangShangHaiPer(int aFanShangShangHaiPer, int bKangFanShangShangHaiPer)
    {
        return Math.Max(Utils.ToPerMill(aFanShangShangHaiPer - bKangFanShangShangHaiPer), 0);
    }
    #endregion

    #region 伤害区域
    /// <summary>
    /// Share of outer damage the defender avoids. up = bWaiFang*FangYuFactor*(1 -
    /// ToPerMill(aIgFangYuPer)) - aWaiGongChuanJia and low = bWaiFang*FangYuFactor + aLv*LvFactor +
    /// FangYuTiaoJieFactor. The result is up/low, or 0 when the penetration exceeds
    /// bWaiFang*FangYuFactor; aWaiFang is only logged. Example with factor 1, LvFactor 10, TiaoJie
    /// 0 and an ignore share of 0.25: bWaiFang 400, penetration 100 and level 10 give
    /// (300-100)/(400+100) = 0.4.
    /// </summary>
    public static float calcWaiShangHuoMianPer(int aWaiFang, int aIgFangYuPer, int aWaiGongChuanJia, int aLv, int bWaiFang)
    {
        float per = 0;
        float up = bWaiFang * Singleton<GameMainManager>.instance.config.GlobalData.FangYuFactor * (1 - Utils.ToPerMill(aIgFangYuPer)) - aWaiGongChuanJia;
        float low = bWaiFang * Singleton<GameMainManager>.instance.config.GlobalData.FangYuFactor + aLv * Singleton<GameMainManager>.instance.config.GlobalData.LvFactor
            + Singleton<GameMainManager>.instance.config.GlobalData.FangYuTiaoJieFactor;


        if (aWaiGongChuanJia > bWaiFang * Singleton<GameMainManager>.instance.config.GlobalData.FangYuFactor)
        {
            per = 0.0f;
        }
        else
        {
            per = up / low;
        }

        Debug.LogFormat("[battle][calcWaiShangHuoMianPer] aWaiFang={0},aIgFangYuPer={1},aWaiGongChuanJia={2},aLv={3},bWaiFang={4}"
                            , aWaiFang
                            , aIgFangYuPer
                            , aWaiGongChuanJia
                            , aLv
                            , bWaiFang);
        Debug.LogFormat("[battle][calcWaiShangHuoMianPer] v = {0} , a={1} , b={2}"
                            , per
                            , up
                            , low);
        return per;
    }

    /// <summary>
    /// Final outer damage = damage*(1 - avoided share)*(1 + attacker skill bonus - defender skill
    /// reduction)*(1 + attacker outer bonus - defender outer reduction) + net flat bonuses, never
    /// below 1. Example: damage 100, avoided 0.4, both multipliers 1.0 and net flat -10 give max(1,
    /// 60 - 10) = 50; a large flat reduction still leaves 1.
    /// </summary>
    public static int FinalWaiGongShangHai(int damage, int aZhaoShiJiaChengPer, int aZhaoShiJiaCheng, int aWaiGongHurtAddPer, int aWaiGongHurtAdd
        , int bZhaoShiJianMianPer, int bZhaoShiJianMian, int bWaiGongHurtSubPer, int bWaiGongHurtSub, float bWaiShangHuoMianPer)
    {
        int value = 0;

        float up = 1 - bWaiShangHuoMianPer;
        float low1 = 1 + Utils.ToPerMill(aZhaoShiJiaChengPer) - Utils.ToPerMill(bZhaoShiJianMianPer);
        float low2 = 1 + Utils.ToPerMill(aWaiGongHurtAddPer) - Utils.ToPerMill(bWaiGongHurtSubPer);
        float low3 = aZhaoShiJiaCheng + aWaiGongHurtAdd - bZhaoShiJianMian - bWaiGongHurtSub;

        value = Convert.ToInt32(Mathf.Max(1, damage * up * low1 * low2 + low3));

        Debug.LogFormat("[battle][FinalWaiGongShangHai] damage={0},aZhaoShiJiaChengPer={1},aZhaoShiJiaCheng={2},aWaiGongHurtAddPer={3},aWaiGongHurtAdd={4},bZhaoShiJianMianPer={5},bZhaoShiJianMian={6},bWaiGongHurtSubPer={7},bWaiGongHurtSub={8},bWaiShangHuoMianPer={9}"
                            , damage
                            , aZhaoShiJiaChengPer
                            , aZhaoShiJiaCheng
                            , aWaiGongHurtAddPer
                            , aWaiGongHurtAdd
                            , bZhaoShiJianMianPer
                            , bZhaoShiJianMian
                            , bWaiGongHurtSubPer
                            , bWaiGongHurtSub
                            , bWaiShangHuoMianPer);
        Debug.LogFormat("[battle][FinalWaiGongShangHai] v =max(1,damage*a*b*c+d)={0} , a={1},b={2},c={3},d={4}"
                            , value
                            , up
                            , low1
                            , low2
                            , low3);
        return value;
    }

    /// <summary>
    /// Inner counterpart of calcWaiShangHuoMianPer, using the same formula and config factors with
    /// NeiFang and NeiGongChuanJia; aNeiFang is only logged.
    /// </summary>
    public static float calcNeiShangHuoMianPer(int aNeiFang, int aIgFangYuPer, int aNeiGongChuanJia, int aLv, int bNeiFang)
    {
        float per = 0;
        float up = bNeiFang * Singleton<GameMainManager>.instance.config.GlobalData.FangYuFactor * (1 - Utils.ToPerMill(aIgFangYuPer)) - aNeiGongChuanJia;
        float low = bNeiFang * Singleton<GameMainManager>.instance.config.GlobalData.FangYuFactor + aLv * Singleton<GameMainManager>.instance.config.GlobalData.LvFactor
            + Singleton<GameMainManager>.instance.config.GlobalData.FangYuTiaoJieFactor;


        if (aNeiGongChuanJia > bNeiFang * Singleton<GameMainManager>.instance.config.GlobalData.FangYuFactor)
        {
            per = 0.0f;
        }
        else
        {
            per = up / low;
        }
        
            Debug.LogFormat("[battle][calcNeiShangHuoMianPer] aNeiFang={0},aIgFangYuPer={1},aNeiGongChuanJia={2},aLv={3},bNeiFang={4}"
                                , aNeiFang
                                , aIgFangYuPer
                                , aNeiGongChuanJia
                                , aLv
                                , bNeiFang);
            Debug.LogFormat("[battle][calcNeiShangHuoMianPer] v = {0} , a={1} , b={2}"
                                , per
                                , up
                                , low);
            return per;
    }

    /// <summary>
    /// Inner counterpart of FinalWaiGongShangHai, with the same formula and the same floor of 1.
    /// </summary>
    public static int FinalNeiGongShangHai(int damage, int aZhaoShiJiaChengPer, int aZhaoShiJiaCheng, int aNeiGongHurtAddPer, int aNeiGongHurtAdd
            , int bZhaoShiJianMianPer, int bZhaoShiJianMian, int bNeiGongHurtSubPer, int bNeiGongHurtSub, float bNeiShangHuoMianPer)
    {
        int value = 0;

        float up = 1 - bNeiShangHuoMianPer;
        float low1 = 1 + Utils.ToPerMill(aZhaoShiJiaChengPer) - Utils.ToPerMill(bZhaoShiJianMianPer);
        float low2 = 1 + Utils.ToPerMill(aNeiGongHurtAddPer) - Utils.ToPerMill(bNeiGongHurtSubPer);
        float low3 = aZhaoShiJiaCheng + aNeiGongHurtAdd - bZhaoShiJianMian - bNeiGongHurtSub;

        value = Convert.ToInt32(Mathf.Max(1, damage * up * low1 * low2 + low3));

        Debug.LogFormat("[battle][FinalNeiGongShangHai] damage={0},aZhaoShiJiaChengPer={1},aZhaoShiJiaCheng={2},aNeiGongHurtAddPer={3},aNeiGongHurtAdd={4},bZhaoShiJianMianPer={5},bZhaoShiJianMian={6},bNeiGongHurtSubPer={7},bNeiGongHurtSub={8},bNeiShangHuoMianPer={9}"
                            , damage
                            , aZhaoShiJiaChengPer
                            , aZhaoShiJiaCheng
                            , aNeiGongHurtAddPer
                            , aNeiGongHurtAdd
                            , bZhaoShiJianMianPer
                            , bZhaoShiJianMian
                            , bNeiGongHurtSubPer
                            , bNeiGongHurtSub
                            , bNeiShangHuoMianPer);
        Debug.LogFormat("[battle][FinalNeiGongShangHai] v =max(1,damage*a*b*c+d)={0} , a={1},b={2},c={3},d={4}"
                            , value
                            , up
                            , low1
                            , low2
                            , low3);
        return value;
    }

    /// <summary>
    /// Block share: gedangVal divided by GeDangFactor, plus ToPerMill(gedangPer); no floor or cap
    /// is applied.
    /// </summary>
    public static float FinalGeDangPer(int gedangVal, int gedangPer)
    {
        float v = 0.0f;
        float value1 = gedangVal / Singleton<GameMainManager>.instance.config.GlobalData.GeDangFactor * 1.0f;
        v = value1 + Utils.ToPerMill(gedangPer);
        Debug.LogFormat("[battle][FinalGeDangPer] gedangVal={0},gedangPer={1},v={2}", gedangVal, gedangPer, v);
        return v;
    }

    /// <summary>
    /// Same shape as FinalGeDangPer, dividing by HuaJinFactor.
    /// </summary>
    public static float FinalHuaJinPer(int huajinVal, int huajinPer)
    {
        float v = 0.0f;
        float value1 = huajinVal / Singleton<GameMainManager>.instance.config.GlobalData.HuaJinFactor * 1.0f;
        v = value1 + Utils.ToPerMill(huajinPer);
        Debug.LogFormat("[battle][FinalHuaJinPer] huajinVal={0},huajinPer={1},v={2}", huajinVal, huajinPer, v);
        return v;
    }

    /// <summary>
    /// Uses the same formula as FinalHuaJinPer, HuaJinFactor as divisor included.
    /// </summary>
    public static float FinalZhaoJiaPer(int zhaojiaVal, int zhaojiaPer)
    {
        float v = 0.0f;
        float value1 = zhaojiaVal / Singleton<GameMainManager>.instance.config.GlobalData.HuaJinFactor * 1.0f;
        v = value1 + Utils.ToPerMill(zhaojiaPer);
        Debug.LogFormat("[battle][FinalZhaoJiaPer] zhaojiaVal={0},zhaojiaPer={1},v={2}", zhaojiaVal, zhaojiaPer, v);
        return v;
    }

    #endregion

    #region SendMsg
    /// <summary>
    /// Copies the identifiers of the chosen battle into the start request. Several fields change
    /// name on the way: FavorID goes to FriendID, FavorEventID to EventIdx and ArenaID to
    /// ChallengeID.
    /// </summary>
    public void SendStartBattleMsg(BattleBaseData battleData)
    {
        C2GSStartBattleMsg msg = new C2GSStartBattleMsg();
        msg.StageID = battleData.StageID;
        msg.BattleType = (int)battleData.BattleType;
        msg.ResourcePointID = battleData.ResourcePointID;
        msg.NpcID = battleData.NpcID;
        msg.FriendID = battleData.FavorID;
        msg.EventIdx = battleData.FavorEventID;
        msg.ChallengeID = battleData.ArenaID;
        msg.Floor = battleData.Floor;
        msg.WantedID = battleData.WantedID;
        msg.PitID = battleData.PitID;

        NetSendMgr.getInstance().SendMsg(MsgDef.C2GSStartBattleMsg_ID, msg);
        UnityEngine.Debug.Log("=====send msg : " + Enum.GetName(typeof(MsgDef), MsgDef.C2GSStartBattleMsg_ID) + "\n data:" + msg);
    }

    /// <summary>
    /// Reports the outcome to the server, except for Practice battles, which go straight to
    /// QuitBattle with no message. escape forces AtkerWin to false whatever isWin holds. The wave
    /// argument overwrites WinWave, which CollectionBattleResultData then uses.
    /// </summary>
    public void SendVeritifyBattleMsg(int wave, bool escape = false)
    {
        if(OriginBattleBaseData.BattleType == BattleType.Practice)
        {
            QuitBattle();
            return;
        }

        C2GSVerifyBattleMsg msg = new C2GSVerifyBattleMsg();
        msg.BattleID = battleID;
        msg.AtkerWin = escape ? false : isWin;
        // The cast happens before the division, so 12345 time units become 12 seconds and the
        // remainder is dropped.
        msg.BattleSecs = (int)TotalBattleTime / 1000;

        if (OriginBattleBaseData.BattleType == BattleType.ClimbTowner)
        {
            // Climb battles report the remaining share scaled by 10000: QiXue 750 out of QiXueMax
            // 1000 gives 7500.
            msg.RemainQiXuePer = Convert.ToInt32(((selfEntity.GSSys.QiXue * 1.0f) / (selfEntity.GSSys.QiXueMax * 1.0f)) * 10000f);
            msg.RemainZhenQiPer = Convert.ToInt32(((selfEntity.GSSys.ZhenQi * 1.0f) / (selfEntity.GSSys.ZhenQiMax * 1.0f)) * 10000f);
        }
        WinWave = wave;
        msg.Wave = wave;

        NetSendMgr.getInstance().SendMsg(MsgDef.C2GSVerifyBattleMsg_ID, msg);
        UnityEngine.Debug.Log("=====send msg : " + Enum.GetName(typeof(MsgDef), MsgDef.C2GSVerifyBattleMsg_ID) + "\n data:" + msg);
    }

    /// <summary>
    /// Builds the result shown to the player from self's sex and skin, plus rewards the config
    /// picks for the base data and WinWave, then opens the result window with it; QuitBattle later
    /// reads its Win flag.
    /// </summary>
    public void CollectionBattleResultData(bool win)
    {
        ResultData = new BattleResultData();
        ResultData.Win = win;
        ResultData.heroSex = selfEntity.Sex;
        ResultData.Icon = selfEntity.Skin;
        int wave = WinWave;
        Debug.LogFormat("[battle]组织战斗结果数据: win={0} wave={1} , skin={2}", win, wave, ResultData.Icon);
        ResultData.Rewards = Singleton<GameMainManager>.instance.config.GetBattleRewards(OriginBattleBaseData, wave);

        Singleton<GameMainManager>.instance.uiManager.OpenWindow(UISettings.UIViewID.UIBattleResultView, ResultData);
    }
    #endregion
}
