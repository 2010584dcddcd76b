/*
 * Records a battle as an ordered list of render frames for the front end to replay.
 * BattleProcessPrepare clears the list and subscribes eleven handlers to EventDispatcher events.
 * Each handler reads the battle clock and the entity's current systems, builds a typed FrameData,
 * wraps it in a BattleRenderFrame with a frame type and tick, and appends it. InitMode should be
 * called before a battle, because quick mode makes every Push method return without recording
 * anything. BattleProcessEnd removes the listeners but keeps the list, so BattleFrameQueue can
 * still copy the frames out after the battle ends.
 */
using System.Collections.Generic;
using BattleDebug;
using System;
using sj;

/// <summary>
/// 战斗渲染器的管理器
/// 前端收集战斗信息生成PB
/// </summary>
public class BattleRenderFrameManager : Singleton<BattleRenderFrameManager>, IBattleProcess
{
    /// <summary>
    /// Frames are kept in the order the Push calls arrive, not sorted by tick. Scene, begin, end,
    /// death and opponent-change frames carry tick 0 whatever the battle time. The list grows until
    /// ClearBattleRenderFrame or BattleProcessPrepare empties it.
    /// </summary>
    private List<BattleRenderFrame> battleFrameList = new List<BattleRenderFrame> ();

    //bool是否为快速战斗模式
    private bool quickMode = false;

    //初始化模式
    public void InitMode(bool quick)
    {
        // The flag persists across battles until InitMode is called again. While it is true, every
        // Push method below returns before it allocates anything.
        this.quickMode = quick;
    }

    //推送渲染帧
    public void PushBattleRenderFrame(BattleRenderFrame frame)
    {
        if (this.quickMode)
            return;
        // The caller's frame is stored as given, with its own tick and type, and without the
        // quick-mode data building the other methods do.
        battleFrameList.Add(frame);
    }


    //推送初始化基本信息
    public void PushInitSceneFrameData(BattleEntity myEntity, BattleEntity otherEntity, string background, int maxBattleTime)
    {
        if (this.quickMode)
            return;
        // The scene frame always uses tick 0 and holds a full snapshot of both sides.
        BattleRenderFrame brf = new BattleRenderFrame();
        brf.FrameTick = 0;
        brf.FrameType = BattleRenderFrameType.InitScene;
        InitSceneFrameData data = new InitSceneFrameData();
        data.BackgroundIcon = background;
        data.MaxBattleTime = maxBattleTime;

        // Friends receives exactly one entry here, built from myEntity.
        data.Friends = new List<BattleRenderEntity>();

        ///////////////////////
        BattleRenderEntity entity = new BattleRenderEntity();
        entity.EntityID = myEntity.UID;
        entity.Name = myEntity.Name;
        entity.Lv = myEntity.Lv;
        entity.TTpye = TarType.Self;
        entity.Skin = myEntity.Skin;
        entity.Sex = myEntity.Sex;
        // The wind-sign flag is read from the entity's BuffSystem as a numeric attribute of
        // S_FengZhao.
        entity.FengZhaoFlag = myEntity.QuerySystem<BuffSystem>().GetAttr(PropTag.S_FengZhao, ValueType.Num);
        // These three slider records hold current/max snapshots of the entity's GSSys pools. Their
        // own EntityID stays 0, so the owning entity identifies them.
        entity.QiXueData = new UpdateSliderFrameData();
        entity.QiXueData.SliderTag = RefreshHudSldTag.QiXue;
        entity.QiXueData.CurValue = myEntity.GSSys.QiXue;
        entity.QiXueData.MaxValue = myEntity.GSSys.QiXueMax;

        entity.ZhenQiData = new UpdateSliderFrameData();
        entity.ZhenQiData.SliderTag = RefreshHudSldTag.ZhenQi;
        entity.ZhenQiData.CurValue = myEntity.GSSys.ZhenQi;
        entity.ZhenQiData.MaxValue = myEntity.GSSys.ZhenQiMax;

        entity.HuDunData = new UpdateSliderFrameData();
        entity.HuDunData.SliderTag = RefreshHudSldTag.HuDun;
        entity.HuDunData.CurValue = myEntity.GSSys.HuDun;
        entity.HuDunData.MaxValue = myEntity.GSSys.HuDumMax;

        Dictionary<GestPos, RuntimeSkill> rTmp = myEntity.GestSys.RuntimeSkillDic;
        Dictionary<GestPos, Gest> gTmp = myEntity.GestSys.GestDic;


        // Each GestPos value except GP_PASSIVE yields one render gest, in enum declaration order.
        // Both dictionaries are read with the indexer, so a missing position throws
        // KeyNotFoundException and no frame is recorded. For example, if the enum were A, B and
        // GP_PASSIVE, GestList would get entries for A and then B.
        foreach (GestPos pos in Enum.GetValues(typeof(GestPos)))
        {
            if (pos != GestPos.GP_PASSIVE)
            {
                BattleRenderGest rGest = new BattleRenderGest();
                rGest.Active = rTmp[pos].Active;
                rGest.CanUse = rTmp[pos].CanUse;
                // The full cooldown comes from GetCD evaluated against this entity. The remaining
                // time comes from the runtime skill's Tempcd.
                rGest.CD = rTmp[pos].GetCD(myEntity);
                rGest.RemainCD = rTmp[pos].Tempcd;
                rGest.Icon = gTmp[pos].GetIcon();
                rGest.GestUID = rTmp[pos].FromUID;
                rGest.GestID = rTmp[pos].GestID;
                rGest.ZhaoshiTag = rTmp[pos].SK.ZhaoshiTag;
                rGest.FengZhaoVal = rTmp[pos].SK.FengZhaoVal;
                rGest.CurLv = gTmp[pos].CurLv;
                rGest.CurLayer = gTmp[pos].CurLayer;
                entity.GestList.Add(rGest);
            }
        }

        // BuffList starts empty. Buff state only reaches the front end later, through UpdateBuff
        // frames pushed by onRefreshBuff.
        entity.BuffList = new List<BattleRenderBuff>();
        //练功
        entity.ExerciseList = new List<BattleRenderExercise>();
        // Every exercise is copied in list order. An entity with no exercises gets an empty
        // ExerciseList rather than null.
        List<Exercise> unitExerList = myEntity.ExerciseSys.AllExercise;
        for (int i = 0; i < unitExerList.Count; i++)
        {
            BattleRenderExercise rExer = new BattleRenderExercise();
            rExer.UID = unitExerList[i].UID;
            rExer.ExID = unitExerList[i].ExerciseID;
            rExer.Icon = unitExerList[i].GetIcon();
            rExer.CurLv = unitExerList[i].CurLv;
            rExer.CurLayer = unitExerList[i].CurLayer;
            rExer.CurLayerLv = unitExerList[i].CurLayerLv;
            entity.ExerciseList.Add(rExer);
        }
        data.Friends.Add(entity);



        // Opponents gets one entry, built from otherEntity with the same steps used for the
        // friendly side.
        data.Opponents = new List<BattleRenderEntity>();
        ///////////////////////
        BattleRenderEntity tarent = new BattleRenderEntity();
        tarent.EntityID = otherEntity.UID;
        tarent.Name = otherEntity.Name;
        tarent.Lv = otherEntity.Lv;
        tarent.TTpye = TarType.Self;
        tarent.Skin = otherEntity.Skin;
        tarent.Sex = otherEntity.Sex;
        tarent.FengZhaoFlag = otherEntity.QuerySystem<BuffSystem>().GetAttr(PropTag.S_FengZhao, ValueType.Num);
        tarent.QiXueData = new UpdateSliderFrameData();
        tarent.QiXueData.SliderTag = RefreshHudSldTag.QiXue;
        tarent.QiXueData.CurValue = otherEntity.GSSys.QiXue;
        tarent.QiXueData.MaxValue = otherEntity.GSSys.QiXueMax;

        tarent.ZhenQiData = new UpdateSliderFrameData();
        tarent.ZhenQiData.SliderTag = RefreshHudSldTag.ZhenQi;
        tarent.ZhenQiData.CurValue = otherEntity.GSSys.ZhenQi;
        tarent.ZhenQiData.MaxValue = otherEntity.GSSys.ZhenQiMax;

        tarent.HuDunData = new UpdateSliderFrameData();
        tarent.HuDunData.SliderTag = RefreshHudSldTag.HuDun;
        tarent.HuDunData.CurValue = otherEntity.GSSys.HuDun;
        tarent.HuDunData.MaxValue = otherEntity.GSSys.HuDumMax;

        Dictionary<GestPos, RuntimeSkill> rtTmp = otherEntity.GestSys.RuntimeSkillDic;
        Dictionary<GestPos, Gest> gtTmp = otherEntity.GestSys.GestDic;


        // The same rule applies as on the friendly side: both of the opponent's gest dictionaries
        // must hold every position except the passive one.
        foreach (GestPos pos in Enum.GetValues(typeof(GestPos)))
        {
            if (pos != GestPos.GP_PASSIVE)
            {
                BattleRenderGest rGest = new BattleRenderGest();
                rGest.Active = rtTmp[pos].Active;
                rGest.CanUse = rtTmp[pos].CanUse;
                rGest.CD = rtTmp[pos].GetCD(otherEntity);
                rGest.RemainCD = rtTmp[pos].Tempcd;
                rGest.Icon = gtTmp[pos].GetIcon();
                rGest.GestUID = rtTmp[pos].FromUID;
                rGest.GestID = rtTmp[pos].GestID;
                rGest.ZhaoshiTag = rtTmp[pos].SK.ZhaoshiTag;
                rGest.FengZhaoVal = rtTmp[pos].SK.FengZhaoVal;
                rGest.CurLv = gtTmp[pos].CurLv;
                rGest.CurLayer = gtTmp[pos].CurLayer;
                tarent.GestList.Add(rGest);
            }
        }

        tarent.BuffList = new List<BattleRenderBuff>();
        //练功
        tarent.ExerciseList = new List<BattleRenderExercise>();
        List<Exercise> oppExerList = otherEntity.ExerciseSys.AllExercise;
        for (int i = 0; i < oppExerList.Count; i++)
        {
            BattleRenderExercise rExer = new BattleRenderExercise();
            rExer.UID = oppExerList[i].UID;
            rExer.ExID = oppExerList[i].ExerciseID;
            rExer.Icon = oppExerList[i].GetIcon();
            rExer.CurLv = oppExerList[i].CurLv;
            rExer.CurLayer = oppExerList[i].CurLayer;
            rExer.CurLayerLv = oppExerList[i].CurLayerLv;
            tarent.ExerciseList.Add(rExer);
        }
        data.Opponents.Add(tarent);

        ///////////////
        brf.Data = data;
        // The frame is appended only after both sides are built. An exception thrown part way
        // through therefore leaves no partial scene frame in the list.
        battleFrameList.Add(brf);

    }

    //推送战斗开始信息
    public void PushBattleBeginFrameData()
    {

        if (this.quickMode)
            return;
        // The begin marker carries a bare FrameData with no payload.
        BattleRenderFrame brf = new BattleRenderFrame();
        brf.FrameTick = 0;
        brf.FrameType = BattleRenderFrameType.BattleBegin;
        brf.Data = new FrameData();
        battleFrameList.Add(brf);
    }



    //推送切换对象信息
    public void PushChangeOppFrameData(BattleEntity oppEntity)
    {
        if (this.quickMode)
            return;
        BattleRenderFrame brf = new BattleRenderFrame();
        brf.FrameTick = 0;
        brf.FrameType = BattleRenderFrameType.ChangeOpp;
        ChangeOppFrameData data = new ChangeOppFrameData();
        // The data object is attached before it is filled. Because it is a reference, the fields
        // set below still reach the frame.
        brf.Data = data;

        BattleRenderEntity entity = new BattleRenderEntity();
        entity.EntityID = oppEntity.UID;
        entity.Name = oppEntity.Name;
        entity.Lv = oppEntity.Lv;
        entity.TTpye = TarType.Self;
        entity.Skin = oppEntity.Skin;
        entity.Sex = oppEntity.Sex;
        entity.FengZhaoFlag = oppEntity.QuerySystem<BuffSystem>().GetAttr(PropTag.S_FengZhao, ValueType.Num);
        entity.QiXueData = new UpdateSliderFrameData();
        entity.QiXueData.SliderTag = RefreshHudSldTag.QiXue;
        entity.QiXueData.CurValue = oppEntity.GSSys.QiXue;
        entity.QiXueData.MaxValue = oppEntity.GSSys.QiXueMax;

        entity.ZhenQiData = new UpdateSliderFrameData();
        entity.ZhenQiData.SliderTag = RefreshHudSldTag.ZhenQi;
        entity.ZhenQiData.CurValue = oppEntity.GSSys.ZhenQi;
        entity.ZhenQiData.MaxValue = oppEntity.GSSys.ZhenQiMax;

        entity.HuDunData = new UpdateSliderFrameData();
        entity.HuDunData.SliderTag = RefreshHudSldTag.HuDun;
        entity.HuDunData.CurValue = oppEntity.GSSys.HuDun;
        entity.HuDunData.MaxValue = oppEntity.GSSys.HuDumMax;

        Dictionary<GestPos, RuntimeSkill> rRt = oppEntity.GestSys.RuntimeSkillDic;
        Dictionary<GestPos, Gest> rGt = oppEntity.GestSys.GestDic;


        foreach (GestPos pos in Enum.GetValues(typeof(GestPos)))
        {
            // The opponent's gest list follows the same enumeration and dictionary-key rules as
            // the scene frame.
            if (GestPos.GP_PASSIVE != pos)
            {
                BattleRenderGest rGest = new BattleRenderGest();
                rGest.Active = rRt[pos].Active;
                rGest.CanUse = rRt[pos].CanUse;
                rGest.CD = rRt[pos].GetCD(oppEntity);
                rGest.RemainCD = rRt[pos].Tempcd;
                rGest.Icon = rGt[pos].GetIcon();
                rGest.GestUID = rRt[pos].FromUID;
                rGest.GestID = rRt[pos].GestID;
                rGest.ZhaoshiTag = rRt[pos].SK.ZhaoshiTag;
                rGest.FengZhaoVal = rRt[pos].SK.FengZhaoVal;
                rGest.CurLv = rGt[pos].CurLv;
                rGest.CurLayer = rGt[pos].CurLayer;
                entity.GestList.Add(rGest);
            }
        }
        entity.BuffList = new List<BattleRenderBuff>();
        //练功
        entity.ExerciseList = new List<BattleRenderExercise>();
        List<Exercise> unExerList = oppEntity.ExerciseSys.AllExercise;
        for (int i = 0; i < unExerList.Count; i++)
        {
            BattleRenderExercise rExer = new BattleRenderExercise();
            rExer.UID = unExerList[i].UID;
            rExer.ExID = unExerList[i].ExerciseID;
            rExer.Icon = unExerList[i].GetIcon();
            rExer.CurLv = unExerList[i].CurLv;
            rExer.CurLayer = unExerList[i].CurLayer;
            rExer.CurLayerLv = unExerList[i].CurLayerLv;
            entity.ExerciseList.Add(rExer);
        }
        // Only Opponent is filled in. The EntityID of the change frame itself stays 0.
        data.Opponent = entity;
        battleFrameList.Add(brf);

    }


    //推送血蓝盾更新
    public void PushUpdateSliderFrameData(int tick, int entityID, RefreshHudSldTag tag, int curV, int maxV)
    {
        if (this.quickMode)
            return;
        BattleRenderFrame brf = new BattleRenderFrame();
        // Unlike the scene frames, this one uses the tick passed in by the caller, which the event
        // handlers take from the battle clock.
        brf.FrameTick = tick;
        brf.FrameType = BattleRenderFrameType.UpdateSlider;
        UpdateSliderFrameData data = new UpdateSliderFrameData();
        data.EntityID = entityID;
        data.SliderTag = tag;
        data.CurValue = curV;
        data.MaxValue = maxV;
        brf.Data = data;
        battleFrameList.Add(brf);
    }



    //推送buff列表更新
    public void PushUpdateBuffFrameData(int tick, int entityID, List<BattleRenderBuff> buffList)
    {
        if (this.quickMode)
            return;
        BattleRenderFrame brf = new BattleRenderFrame();
        brf.FrameTick = tick;
        brf.FrameType = BattleRenderFrameType.UpdateBuff;
        UpdateBuffFrameData bufdata = new UpdateBuffFrameData();
        bufdata.EntityID = entityID;
        // The list is stored by reference. If the caller changes it after this call, the stored
        // frame changes too, until BattleFrameQueue copies it out.
        bufdata.BuffList = buffList;
        brf.Data = bufdata;
        battleFrameList.Add(brf);
    }

    /// <summary>
    /// Records the complete gest list of one entity at the given tick. The list is stored by
    /// reference, as with buffs.
    /// </summary>
    public void PushUpdateGestFrameData(int tick, int entityID, List<BattleRenderGest> gestList)
    {
        if (this.quickMode)
            return;
        BattleRenderFrame brf = new BattleRenderFrame();
        brf.FrameTick = tick;
        brf.FrameType = BattleRenderFrameType.UpdateGest;
        UpdateGestFrameData ugfd = new UpdateGestFrameData();
        ugfd.EntityID = entityID;
        ugfd.GestList = gestList;
        brf.Data = ugfd;
        battleFrameList.Add(brf);
    }

    /// <summary>
    /// Records a HUD display event for an entity at the given tick. The constructor builds the
    /// payload from the entity ID and HudInfo.
    /// </summary>
    public void PushHudActionFrameData(int tick, int entityID, HudInfo info)
    {
        if (this.quickMode)
            return;
        BattleRenderFrame brf = new BattleRenderFrame();
        brf.FrameTick = tick;
        brf.FrameType = BattleRenderFrameType.HudAction;
        brf.Data = new HudActionFrameData(entityID, info);
        battleFrameList.Add(brf);
    }

    /// <summary>
    /// Records an entity action with the IDs of the effects on itself and on its target.
    /// </summary>
    public void PushEntityActionFrameData(int tick,int entityID,int selfEffectID,int targetEffectID)
    {
        if (this.quickMode)
            return;
        BattleRenderFrame brf = new BattleRenderFrame();
        brf.FrameTick = tick;
        brf.FrameType = BattleRenderFrameType.EntityAction;
        brf.Data = new EntityActionFrameData(entityID,selfEffectID,targetEffectID);
        battleFrameList.Add(brf);
    }
    /// <summary>
    /// Records that an entity used a gest, identified by its UID and display name.
    /// </summary>
    public void PushGestUseActionFrameData(int tick,int entityID,int gestUID,string gestName)
    {
        if (this.quickMode)
            return;
        BattleRenderFrame brf = new BattleRenderFrame();
        brf.FrameTick = tick;
        brf.FrameType = BattleRenderFrameType.GestUseAction;
        brf.Data = new GestUseActionFrameData(entityID,gestUID,gestName);
        battleFrameList.Add(brf);
    }

    /// <summary>
    /// Records that an entity triggered an exercise by its ID.
    /// </summary>
    public void PushExerciseUseActionFrameData(int tick,int entityID,int exerciseID)
    {
        if (this.quickMode)
            return;
        BattleRenderFrame brf = new BattleRenderFrame();
        brf.FrameTick = tick;
        brf.FrameType = BattleRenderFrameType.ExerciseUseAction;
        brf.Data = new ExerciseUseActionFrameData(entityID,exerciseID);
        battleFrameList.Add(brf);
    }

    /// <summary>
    /// Records whether an entity's gest cooldowns are paused as of the given tick.
    /// </summary>
    public void PushUpdateEntityPauseGestCDFrameData(int tick,int entityID,bool pause)
    {
        if (this.quickMode)
            return;
        BattleRenderFrame brf = new BattleRenderFrame();
        brf.FrameTick = tick;
        brf.FrameType = BattleRenderFrameType.UpdateEntityPauseGestCD;
        brf.Data = new UpdateEntityPauseGestCDFrameData(entityID,pause);
        battleFrameList.Add(brf);
    }

    /// <summary>
    /// Records a new wind-sign flag value for an entity.
    /// </summary>
    public void PushUpdateEntityFengZhaoFlagFrameData(int tick, int entityID, int flag)
    {
        if (this.quickMode)
            return;
        BattleRenderFrame brf = new BattleRenderFrame();
        brf.FrameTick = tick;
        brf.FrameType = BattleRenderFrameType.UpdateEntityFengZhaoFlag;
        brf.Data = new UpdateEntityFengZhaoFlagFrameData(entityID, flag);
        battleFrameList.Add(brf);
    }

    //推送战斗结束信息
    public void PushBattleEndFrameData()
    {
        if (this.quickMode)
            return;
        BattleRenderFrame brf = new BattleRenderFrame();
        // The end marker is stamped with tick 0, like the begin marker.
        brf.FrameTick = 0;
        brf.FrameType = BattleRenderFrameType.BattleEnd;
        brf.Data = new FrameData();
        battleFrameList.Add(brf);
    }

    /// <summary>
    /// Death frames always carry tick 0, whatever the current battle time.
    /// </summary>
    public void PushEntityDeadFrameData(int entityID)
    {
        if (this.quickMode)
            return;

        BattleRenderFrame brf = new BattleRenderFrame();
        brf.FrameTick = 0;
        brf.FrameType = BattleRenderFrameType.EntityDead;
        brf.Data = new EntityDeadFrameData(entityID);
        battleFrameList.Add(brf);
    }

    /// <summary>
    /// No listener in BattleProcessPrepare leads here, so Record frames come only from direct
    /// calls.
    /// </summary>
    public void PushBattleRecordFrameData(int tick,int entityID,string content)
    {
        if (this.quickMode)
            return;
        BattleRenderFrame brf = new BattleRenderFrame();
        brf.FrameTick = tick;
        brf.FrameType = BattleRenderFrameType.Record;
        brf.Data = new RecordFrameData(entityID,content);
        battleFrameList.Add(brf);
    }


    public void ClearBattleRenderFrame()
    {
        // This runs even in quick mode. It is also the first step of BattleProcessPrepare.
        battleFrameList.Clear();
    }


    public List<BattleRenderFrame> BattleFrameQueue()
    {
        // The result is a new list of clones, so callers can keep it while this manager goes on
        // appending or clears its own list. The as cast stores null for any frame whose Clone
        // returns a different type.
        List<BattleRenderFrame> rstList = new List<BattleRenderFrame>();
        for (int i = 0; i < battleFrameList.Count; i++)
        {
            rstList.Add(battleFrameList[i].Clone() as BattleRenderFrame);
        }
        return rstList;
    }


    /// <summary>
    /// 以下为生成渲染帧的事件响应
    /// </summary>
    private void onShowHudAction(BattleEntity e,HudInfo info)
    {
        // The cast truncates a fractional battle time. For example, 12.9 becomes tick 12.
        int totalBattleTime = (int)BattleManager.instance.TotalBattleTime;
        this.PushHudActionFrameData(totalBattleTime, e.UID, info);
    }
 

    private void onRefreshBuff(BattleEntity e)
    {
        int totalBattleTime = (int)BattleManager.instance.TotalBattleTime;
        // Every buff currently on the entity is converted. An entity with no buffs still produces
        // an UpdateBuff frame with an empty list.
        List<Buff> resultList = e.BuffSys.GetBuffList();

        List <BattleRenderBuff>rstBuffList = new List<BattleRenderBuff>();
        foreach (Buff bb in resultList)
        {
            BattleRenderBuff vrb = new BattleRenderBuff();
            vrb.Icon = bb.GetIcon();
            vrb.RemainCD = bb.RemainCD;
            vrb.CD = bb.GetDuration();
            vrb.Floor = bb.GetCurFloor();
            vrb.BuffID = bb.BuffID;
            vrb.BuffDesc = bb.GetDesc();
            vrb.BuffName = bb.GetName();
            rstBuffList.Add(vrb);
        }
        // Logs the number of buffs sent in each update.
        Debug.LogFormat("PushUpdateBuffFrameData : bufflistlen ={0}",rstBuffList.Count);
        this.PushUpdateBuffFrameData(totalBattleTime, e.UID, rstBuffList);
    }

    private void onRefreshHudSlider(BattleEntity e, RefreshHudSldTag tag)
    {
        int totalBattleTime = (int)BattleManager.instance.TotalBattleTime;
        int curValue = 0;
        int maxValue = 0;
        // Only QiXue, ZhenQi and HuDun read real values. Exp, or any other tag, pushes a frame
        // with CurValue 0 and MaxValue 0.
        switch (tag)
        {
            case RefreshHudSldTag.QiXue:
                curValue = e.GSSys.QiXue;
                maxValue = e.GSSys.QiXueMax;
                break;
            case RefreshHudSldTag.ZhenQi:
                curValue = e.GSSys.ZhenQi;
                maxValue = e.GSSys.ZhenQiMax;
                break;
            case RefreshHudSldTag.HuDun:
                curValue = e.GSSys.HuDun;
                maxValue = e.GSSys.HuDumMax;
                break;
            case RefreshHudSldTag.Exp:
                break;
        }
        this.PushUpdateSliderFrameData(totalBattleTime, e.UID, tag, curValue, maxValue);
    }

    private void onRefreshGest(BattleEntity e)
    {
        int totalBattleTime = (int)BattleManager.instance.TotalBattleTime;

        // The whole gest list is rebuilt on every refresh, not only the position that changed. The
        // dictionaries must hold every non-passive position, as in the scene frame.
        Dictionary<GestPos, RuntimeSkill> rTmp = e.GestSys.RuntimeSkillDic;
        Dictionary<GestPos, Gest> gTmp = e.GestSys.GestDic;

        List<BattleRenderGest> rstList = new List<BattleRenderGest>();
        foreach (GestPos pos in Enum.GetValues(typeof(GestPos)))
        {
            if (pos != GestPos.GP_PASSIVE)
            {
                BattleRenderGest rGest = new BattleRenderGest();
                rGest.Active = rTmp[pos].Active;
                rGest.CanUse = rTmp[pos].CanUse;
                rGest.CD = rTmp[pos].GetCD(e);
                rGest.RemainCD = rTmp[pos].Tempcd;
                rGest.Icon = gTmp[pos].GetIcon();
                rGest.GestUID = rTmp[pos].FromUID;
                rGest.GestID = rTmp[pos].GestID;
                rGest.ZhaoshiTag =rTmp[pos].SK.ZhaoshiTag;
                rGest.FengZhaoVal = rTmp[pos].SK.FengZhaoVal;
                rGest.CurLv = gTmp[pos].CurLv;
                rGest.CurLayer = gTmp[pos].CurLayer;
                rstList.Add(rGest);
            }
        }
        // The gest frame is stamped with the truncated battle time computed at the start.
        this.PushUpdateGestFrameData(totalBattleTime, e.UID, rstList);
    }


    /// <summary>
    /// Forwards the entity's action effects with the current battle time as the tick.
    /// </summary>
    private void onShowEntityAction(BattleEntity e, int selfEffectID, int targetEffectID)
    {
        int totalBattleTime = (int)BattleManager.instance.TotalBattleTime;
        this.PushEntityActionFrameData(totalBattleTime, e.UID, selfEffectID, targetEffectID);
    }

    /// <summary>
    /// Forwards a gest use with the current battle time as the tick.
    /// </summary>
    private void onShowGestUseAction(BattleEntity e, int gestUID, string gestName)
    {
        int totalBattleTime = (int)BattleManager.instance.TotalBattleTime;
        this.PushGestUseActionFrameData(totalBattleTime, e.UID, gestUID, gestName);
    }

    /// <summary>
    /// Forwards an exercise use with the current battle time as the tick.
    /// </summary>
    private void onShowExerciseUseAction(BattleEntity e, int exerciseID)
    {
        int totalBattleTime = (int)BattleManager.instance.TotalBattleTime;
        this.PushExerciseUseActionFrameData(totalBattleTime,e.UID, exerciseID);
    }

    /// <summary>
    /// Forwards a cooldown pause change with the current battle time as the tick.
    /// </summary>
    private void onRefreshEntityPauseGestCD(BattleEntity e,bool pause)
    {
        int totalBattleTime = (int)BattleManager.instance.TotalBattleTime;
        this.PushUpdateEntityPauseGestCDFrameData(totalBattleTime, e.UID, pause);
    }

    /// <summary>
    /// Forwards a new wind-sign flag with the current battle time as the tick.
    /// </summary>
    private void onRefreshEntityFengZhaoFlag(BattleEntity e,int flag)
    {
        int totalBattleTime = (int)BattleManager.instance.TotalBattleTime;
        this.PushUpdateEntityFengZhaoFlagFrameData(totalBattleTime, e.UID, flag);
    }

    /// <summary>
    /// The pushed frame carries tick 0, because PushChangeOppFrameData sets the tick itself. It
    /// contains a fresh snapshot of the new opponent.
    /// </summary>
    private void onChangeOppAction(BattleEntity opp)
    {
        int totalBattleTime = (int)BattleManager.instance.TotalBattleTime;
        this.PushChangeOppFrameData(opp);
    }

    /// <summary>
    /// The death frame records only the entity's UID, at tick 0.
    /// </summary>
    private void onEntityDead(BattleEntity be)
    {
        int totalBattleTime = (int)BattleManager.instance.TotalBattleTime;
        this.PushEntityDeadFrameData(be.UID);
    }



    #region 实现IBattleProcess接口

    /// <summary>
    /// 实现李战斗渲染帧管理器的接口
    /// </summary>
    public void BattleProcessPrepare()
    {
        // Clearing first drops any frames left from the previous battle before the new listeners
        // begin adding frames.
        Debug.Log("--战斗渲染帧管理器初始化--");
        this.ClearBattleRenderFrame();
        //注册事件
        EventDispatcher.AddEventListener<BattleEntity, HudInfo>("ShowHud", this.onShowHudAction);
        EventDispatcher.AddEventListener<BattleEntity, RefreshHudSldTag>("RefreshHudSlider", this.onRefreshHudSlider);
        EventDispatcher.AddEventListener<BattleEntity>("RefreshGest", this.onRefreshGest);
        EventDispatcher.AddEventListener<BattleEntity>("RefreshBuffItem", this.onRefreshBuff);
        EventDispatcher.AddEventListener<BattleEntity, int, int>("ActorShake", this.onShowEntityAction);
        EventDispatcher.AddEventListener<BattleEntity, int>("ExerciseShake", this.onShowExerciseUseAction);
        EventDispatcher.AddEventListener<BattleEntity, int, string>("SkillItemShake", this.onShowGestUseAction);
        EventDispatcher.AddEventListener<BattleEntity,bool>("EntityPauseGestCD", this.onRefreshEntityPauseGestCD);
        EventDispatcher.AddEventListener<BattleEntity, int>("RefreshFengZhaoFlag", this.onRefreshEntityFengZhaoFlag);
        EventDispatcher.AddEventListener<BattleEntity>("ChangeOpponent", this.onChangeOppAction);

        EventDispatcher.AddEventListener<BattleEntity>("EntityDead", this.onEntityDead);
    }

    /// <summary>
    /// Start, pause and resume do nothing. The listeners stay registered and the handlers do not
    /// check pause state, so frames are still recorded while paused.
    /// </summary>
    public void BattleProcessStart()
    {
    }

    public void BattleProcessPause()
    {
    
    }

    public void BattleProcessResume()
    {
    
    }

    public void BattleProcessEnd()
    {
        // Removes the same eleven listeners that BattleProcessPrepare added. The frame list is
        // kept, so BattleFrameQueue still works after the battle ends.
        EventDispatcher.RemoveEventListener<BattleEntity, HudInfo>("ShowHud", this.onShowHudAction);
        EventDispatcher.RemoveEventListener<BattleEntity>("RefreshBuffItem", this.onRefreshBuff);
        EventDispatcher.RemoveEventListener<BattleEntity, RefreshHudSldTag>("RefreshHudSlider", this.onRefreshHudSlider);
        EventDispatcher.RemoveEventListener<BattleEntity>("RefreshGest", this.onRefreshGest);
        EventDispatcher.RemoveEventListener<BattleEntity, int, int>("ActorShake", this.onShowEntityAction);
        EventDispatcher.RemoveEventListener<BattleEntity, int>("ExerciseShake", this.onShowExerciseUseAction);
        EventDispatcher.RemoveEventListener<BattleEntity, int, string>("SkillItemShake", this.onShowGestUseAction);
        EventDispatcher.RemoveEventListener<BattleEntity, bool>("EntityPauseGestCD", this.onRefreshEntityPauseGestCD);
        EventDispatcher.RemoveEventListener<BattleEntity, int>("RefreshFengZhaoFlag", this.onRefreshEntityFengZhaoFlag);
        EventDispatcher.RemoveEventListener<BattleEntity>("ChangeOpponent", this.onChangeOppAction);


        EventDispatcher.RemoveEventListener<BattleEntity>("EntityDead", this.onEntityDead);
    }
    #endregion
}
