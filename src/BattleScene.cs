/*
 * Replays a precomputed battle as a timed run of render frames onto a hero panel and a monster
 * panel. InitBattleScene takes the frame queue and applies its first frame to lay out both sides.
 * It counts pending asset loads in preInitRef and, on a coroutine, waits for them before hiding
 * the loading panel and calling back. Playback starts when the PlayBattleFrame event arrives: a
 * TimerHeap timer, ticked from Update, calls _playTick, which advances the tempCD clock and hands
 * each frame whose tick has been reached to an onDo handler by type. Death and opponent-change
 * handlers set bPause, which holds back later frames and the clock until their tweens finish.
 */
using DG.Tweening;
using eProto;
using pellanix;
using pellanix.assets;
using sj;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Timers;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.U2D;
using UnityEngine.UI;

public class BattleScene : MonoBehaviour
{
    public Image Background;

    [Header("英雄面板")]
    public HeroPanel heroPanel;
    [Header("怪物面板")]
    public MonsterPanel monsterPanel;

    public HudController hudController;
    public EffectController effectController;

    public Button LoseBtn;                 //战败按钮

    /// <summary>
    /// Passed to TimerHeap.AddTimer in onPlayBattleFrame, whose last argument is interval *
    /// playRate, so 10 at the default rate of 1.
    /// </summary>
    int interval = 10;                   //播放的帧频
    int playRate = 1;                    //播放的倍速

    public DG.Tweening.DOTweenAnimation CameraTween;                //屏幕震动动画
    public Text BattleTime;
    public Text BattleWave;

    public RecordPanel recordPanel;
    public RecordPanel recordPanel2;

    public GameObject LoadingPanel;

    /// <summary>
    /// Id of the running play timer, 0 after init or once the battle has ended; onPlayBattleFrame
    /// deletes the old id before storing a new one.
    /// </summary>
    uint playClockID;                       //播放战斗序列帧时钟

    /// <summary>
    /// Frames not yet played, assumed to be in ascending FrameTick order by queryCanPlayFrames;
    /// played frames are removed from the front.
    /// </summary>
    List<BattleRenderFrame> playQueue;      //战斗序列帧播放队列
    /// <summary>
    /// Playback clock in FrameTick units; it grows by the timer's dt on each tick that isn't paused
    /// and is compared with FrameTick to release frames.
    /// </summary>
    int tempCD;                                     //当前战斗进行的时间

    /// <summary>
    /// Hero side; every frame handler routes any EntityID that isn't this entity's to otherEntity.
    /// </summary>
    BattleRenderEntity myEntity;
    /// <summary>
    /// Current opponent, replaced by each ChangeOpp frame.
    /// </summary>
    BattleRenderEntity otherEntity;

    StringBuilder recordSb;

    /// <summary>
    /// Hurt-message HUDs waiting to be shown; Update releases one every hudshow_duration seconds so
    /// bursts of damage numbers are spread out.
    /// </summary>
    Queue<HudInfo2> hudQueue = new Queue<HudInfo2>();

    int maxBattleTime;
    /// <summary>
    /// Set by death and opponent-change frames; while true _playTick plays no frames and advances
    /// neither tempCD nor skill cooldowns.
    /// </summary>
    bool bPause;                            //播放是否暂停
    /// <summary>
    /// Seconds gathered since the last hurt HUD was released.
    /// </summary>
    float hudtemp;
    SpriteAtlas hudSpAtlas;

    /// <summary>
    /// Rest local positions of the skill slots for each side, captured in InitBattleScene;
    /// gestSwitchAnimation reads indices 0 to 5.
    /// </summary>
    List<Vector3> heroSkPosList = new List<Vector3>();
    List<Vector3> monsterSkPosList = new List<Vector3>();

    /// <summary>
    /// Scale, alpha and duration of the opponent icon's attack pulse in onDoEntityAction; the
    /// hero-action shake also uses EntityScaleTime.
    /// </summary>
    float EntityScaleFactor = 2f;
    float EntityFadeFactor = 0.25f;
    float EntityScaleTime = 0.25f;

    float hudshow_duration = 0.2f;

    /// <summary>
    /// Asset loads still pending during init; each load adds one before its request and subtracts
    /// one in its callback, and _checkPreInitRef waits for zero.
    /// </summary>
    int preInitRef;
    /// <summary>
    /// 1-based wave being fought; raised after each opponent change and used for the retreat
    /// result.
    /// </summary>
    int curWave;
    int totalWave;

    void OnEnable()
    {
        // Playback begins only when this event fires, so InitBattleScene must have filled
        // playQueue before it is raised.
        EventDispatcher.AddEventListener("PlayBattleFrame", onPlayBattleFrame);
    }

    void OnDisable()
    {
        EventDispatcher.RemoveEventListener("PlayBattleFrame", onPlayBattleFrame);
    }

    /// <summary>
    /// 初始化战斗场景
    /// </summary>
    public void InitBattleScene(MonoBehaviour mono, UnityAction onComplate)
    {
        // Resets playback state, starts the counted asset loads and applies the first frame;
        // onComplate runs only after every counted load has called back, plus one more second.
        BattleDebug.Debug.Log("[battle_scene]开始播放战斗序列帧前 预处理中...");

        preInitRef = 0;

        this.LoadingPanel.SetActive(true);

        tempCD = 0;
        playClockID = 0;
        bPause = false;
        hudQueue.Clear();
        recordSb = new StringBuilder();

        curWave = 1;
        // Each entry of the enemy list counts as one wave.
        totalWave = BattleManager.instance.OriginBattleBaseData.EnemyList.Count;

        // Only instance-zone battles show a wave label such as 第1波/3波; other battle types clear
        // it.
        if (BattleManager.instance.OriginBattleBaseData.BattleType == BattleType.InstanceZones)
        {
            BattleWave.text = string.Format("第{0}波/{1}波", curWave, totalWave);
        }
        else
        {
            BattleWave.text = string.Empty;
        }

        effectController.InitEffectController();

        // Raised before the request so the count covers the load even if its callback runs at
        // once.
        preInitRef++;
        string hudspatlaspath = FilePathTools.GetSpriteAtlasPath("Battle_DamageFont");
        AssetsManager.instance.LoadAsset<SpriteAtlas>(hudspatlaspath, (sa) =>
        {
            hudSpAtlas = sa;
            hudController.SetAtlas(hudSpAtlas);
            preInitRef--;
        });

        //初始化战斗序列帧
        playQueue = BattleRenderFrameManager.GetInstance().BattleFrameQueue();
        // The first queued frame must carry InitSceneFrameData; an empty queue throws here. It is
        // applied now and removed so _playTick never sees it.
        BattleRenderFrame start_frame = playQueue[0];
        onDoFrameInitScene(start_frame.Data as InitSceneFrameData);
        playQueue.Remove(start_frame);

        // Captured after the init frame has filled the slots and before any switch animation moves
        // them.
        for (int i = 0; i < heroPanel.SkillItems.Count; i++)
        {
            heroSkPosList.Add(heroPanel.SkillItems[i].transform.localPosition);
        }
        for (int i = 0; i < monsterPanel.SkillItems.Count; i++)
        {
            monsterSkPosList.Add(monsterPanel.SkillItems[i].transform.localPosition);
        }

        // The wait runs as a coroutine on the behaviour passed in, not on this component.
        mono.StartCoroutine(_checkPreInitRef(onComplate));
    }


    private void onPlayBattleFrame()
    {
        // The previous timer id is deleted before a new timer is added, so a repeated event leaves
        // playClockID naming only the latest timer.
        TimerHeap.DelTimer(playClockID);
        playClockID = TimerHeap.AddTimer(0, interval, _playTick, interval * playRate);
    }

    private IEnumerator _checkPreInitRef(UnityAction onComplate)
    {
        // One WaitForEndOfFrame instance is reused for every poll.
        WaitForEndOfFrame waitFrame = new WaitForEndOfFrame();
        while (preInitRef > 0)
        {
            yield return waitFrame;
        }
        // After the loads finish, the loading panel stays up one more second before control is
        // handed back.
        yield return new WaitForSeconds(1f);
        BattleDebug.Debug.Log("[battle_scene]预处理完成,开始播放战斗帧!");
        preInitRef = 0;
        this.LoadingPanel.SetActive(false);
        onComplate?.Invoke();
    }

    void Update()
    {
        // The play timer is driven from here, so playback advances only while this component is
        // updating.
        TimerHeap.Tick();
        hudtemp += Time.deltaTime;
        // Subtracting keeps the remainder: with a 0.5 s frame hudtemp drops to 0.3 and one HUD is
        // shown; at most one is shown per Update even when several intervals have passed.
        if (hudtemp >= hudshow_duration)
        {
            hudtemp -= hudshow_duration;
            if (hudQueue.Count > 0)
            {
                var t = hudQueue.Dequeue();
                hudController.ShowHud(t.trans, t.info);
            }
        }
    }

    void _playTick(int dt)
    {
        // While paused or once the queue is empty nothing below runs, so the clock and countdown
        // label freeze too.
        if (playQueue.Count > 0 && !bPause)
        {
            // Gets the leading frames with FrameTick <= tempCD; an empty list plays nothing and
            // removes nothing.
            var frames = queryCanPlayFrames(tempCD);

            //开始播放战斗帧 遍历播放
            if (frames != null)
            {
                for (int i = 0; i < frames.Count; i++)
                {
                    var frame = frames[i];
                    BattleDebug.Debug.LogFormat("[battle_scene] playFrame: {0}", frame.ToString());
                    if (frame.FrameTick <= tempCD)
                    {
                        switch (frame.FrameType)
                        {
                            case BattleRenderFrameType.InitScene:
                                break;
                            case BattleRenderFrameType.BattleBegin:
                                break;
                            case BattleRenderFrameType.ChangeOpp:
                                // Playback stays paused until the new opponent has faded in.
                                onDoChangeOpp(frame.Data as ChangeOppFrameData);
                                break;
                            case BattleRenderFrameType.UpdateSlider:
                                onDoUpdateSlider(frame.Data as UpdateSliderFrameData);
                                break;
                            case BattleRenderFrameType.UpdateBuff:
                                onDoUpdateBuff(frame.Data as UpdateBuffFrameData);
                                break;
                            case BattleRenderFrameType.UpdateGest:
                                onDoUpdateGest(frame.Data as UpdateGestFrameData);
                                break;
                            case BattleRenderFrameType.HudAction:
                                onDoHudAction(frame.Data as HudActionFrameData);
                                break;
                            case BattleRenderFrameType.GestUseAction:
                                onDoGestUseAction(frame.Data as GestUseActionFrameData);
                                break;
                            case BattleRenderFrameType.ExerciseUseAction:
                                onDoExerciseUseAction(frame.Data as ExerciseUseActionFrameData);
                                break;
                            case BattleRenderFrameType.EntityAction:
                                onDoEntityAction(frame.Data as EntityActionFrameData);
                                break;
                            case BattleRenderFrameType.UpdateEntityPauseGestCD:
                                onDoUpdateEntityPauseGestCD(frame.Data as UpdateEntityPauseGestCDFrameData);
                                break;
                            case BattleRenderFrameType.UpdateEntityFengZhaoFlag:
                                onDoEntityFengZhaoFlag(frame.Data as UpdateEntityFengZhaoFlagFrameData);
                                break;
                            case BattleRenderFrameType.EntityDead:
                                BattleDebug.Debug.Log("playQueue count:" + playQueue.Count);
                                // Sets bPause, which holds back the rest of this tick's frames.
                                onDoEntityDead(frame.Data as EntityDeadFrameData);
                                break;
                            case BattleRenderFrameType.Record:
                                RecordFrameData r_fd = frame.Data as RecordFrameData;
                                // Each record line is appended to the whole log, and the full text
                                // is pushed to the record panel.
                                recordSb.Append("\n" + r_fd.Record);
                                recordPanel.UpdateRecord(recordSb.ToString());
                                break;
                            case BattleRenderFrameType.BattleEnd:
                                // Returning here skips the cooldown, shield and queue updates
                                // below; the BattleEnd frame stays in playQueue, but onDoBattleEnd
                                // has already deleted the timer.
                                onDoBattleEnd();
                                return;

                            default:
                                break;
                        }
                    }
                    // A frame that pauses the play (a fall, the next opponent) holds back the frames after it.
                    if (bPause)
                    {
                        // Example: five frames with the pause set at i = 1 leave two in the list,
                        // the loop ends, and only those two are removed from playQueue below, so
                        // the other three play on a later tick.
                        frames.RemoveRange(i + 1, frames.Count - i - 1);
                    }
                }

                // Cooldowns count down by the same dt as the clock, only for active skills, and
                // stop while that side's PauseGestCD is set or playback is paused.
                if (!myEntity.PauseGestCD && !bPause)
                {
                    foreach (var gest in myEntity.GestList)
                    {
                        if (gest.Active)
                        {
                            gest.RemainCD -= dt;
                        }
                    }
                }

                if (!otherEntity.PauseGestCD && !bPause)
                {
                    foreach (var gest in otherEntity.GestList)
                    {
                        if (gest.Active)
                        {
                            gest.RemainCD -= dt;
                        }
                    }
                }

                // The shield bar and second health bar show only while that side has shield left,
                // checked after this tick's frames have been applied.
                heroPanel.HDSld.gameObject.SetActive(myEntity.HuDunData.CurValue > 0);
                heroPanel.QXSld2.gameObject.SetActive(myEntity.HuDunData.CurValue > 0);
                monsterPanel.HDSld.gameObject.SetActive(otherEntity.HuDunData.CurValue > 0);
                monsterPanel.QXSld2.gameObject.SetActive(otherEntity.HuDunData.CurValue > 0);

                // frames is a prefix of playQueue, so removing its count from the front drops
                // exactly the frames just handled.
                playQueue.RemoveRange(0, frames.Count);
            }

            tempCD += dt;
            // Ticks are read as milliseconds here: with maxBattleTime 60000 and tempCD 15000 the
            // label shows 45s. Convert.ToInt32 rounds to the nearest integer.
            BattleTime.text = string.Format("倒计时:{0}s", System.Convert.ToInt32((maxBattleTime - tempCD) * 0.001f));

        }
    }

    /// <summary>
    /// 查询当前播放时间需要生效的战斗帧
    /// </summary>
    /// <param name="curTick"></param>
    /// <returns></returns>
    List<BattleRenderFrame> queryCanPlayFrames(int curTick)
    {
        // Stops at the first later frame, which relies on the queue being sorted by FrameTick;
        // with ticks 0, 0, 20, 40 and curTick 20 it returns the first three. It never returns
        // null.
        List<BattleRenderFrame> list = new List<BattleRenderFrame>();
        for (int i = 0; i < playQueue.Count; i++)
        {
            if (playQueue[i].FrameTick <= curTick)
            {
                list.Add(playQueue[i]);
            }
            else
            {
                break;
            }
        }
        return list;
    }

    #region   //战斗序列帧处理
    /// <summary>
    /// 处理战斗序列桢初始化
    /// </summary>
    /// <param name="data"></param>
    void onDoFrameInitScene(InitSceneFrameData data)
    {
        BattleDebug.Debug.Log("[battle_scene]-----onDoFrameInitScene  start");
        // Sets the range the countdown label in _playTick counts down from.
        maxBattleTime = data.MaxBattleTime;

        // The effect components stay hidden until the background load callback turns them on; with
        // no BackgroundIcon they remain off.
        monsterPanel.EffCompt.gameObject.SetActive(false);
        heroPanel.EffCompt.gameObject.SetActive(false);
        BattleTime.transform.parent.gameObject.SetActive(true);
        BattleTime.text = string.Empty;

        // Only the first friend and the first opponent are shown.
        myEntity = data.Friends[0];
        var GestList = myEntity.SortGestList();
        // Sorted skill i goes to slot 5 - i, so the first sorted skill sits in slot 5; with four
        // skills slots 2 to 5 are filled and slots 0 and 1 keep their contents. More than six
        // skills would index below zero.
        for (int i = GestList.Count - 1; i >= 0; i--)
        {
            heroPanel.SkillItems[5 - i].Entity = myEntity;
            heroPanel.SkillItems[5 - i].UpdateSkillItem(GestList[i]);
        }

        var Exs = myEntity.ExerciseList;
        // Every exercise slot is hidden, then the first Exs.Count are filled and shown, so the
        // panel needs at least that many slots.
        foreach (var item in heroPanel.ExItems)
        {
            item.gameObject.SetActive(false);
        }

        for (int i = 0; i < Exs.Count; i++)
        {
            heroPanel.ExItems[i].InitExerciseItem(Exs[i].ExID, Exs[i].Icon, Exs[i].CurLv, Exs[i].CurLayer, Exs[i].CurLayerLv);
            heroPanel.ExItems[i].gameObject.SetActive(true);
        }

        heroPanel.BuffGird.resetAllTarget();

        if (!string.IsNullOrEmpty(myEntity.Skin))
        {
            preInitRef++;
            string path = FilePathTools.GetRoleSpritePath(myEntity.Skin);
            AssetsManager.instance.LoadAsset<Sprite>(path, (sp) =>
            {
                heroPanel.Iocn.sprite = sp;
                preInitRef--;
            });
        }

        // Both health bars and the shield bar are bound to the entity's data objects; the shield
        // and second health bars start hidden until _playTick finds shield above zero.
        heroPanel.QXSld1.InitHudSlider(myEntity.QiXueData);
        heroPanel.QXSld2.InitHudSlider(myEntity.QiXueData);
        heroPanel.ZQSld.InitHudSlider(myEntity.ZhenQiData);
        heroPanel.HDSld.InitHudSlider(myEntity.HuDunData);
        heroPanel.HDSld.gameObject.SetActive(false);
        heroPanel.QXSld2.gameObject.SetActive(false);
        heroPanel.Lv.text = myEntity.Lv.ToString();

        otherEntity = data.Opponents[0];
        var GestListE = otherEntity.SortGestList();
        for (int i = GestListE.Count - 1; i >= 0; i--)
        {
            monsterPanel.SkillItems[5 - i].Entity = otherEntity;
            monsterPanel.SkillItems[5 - i].UpdateSkillItem(GestListE[i]);
        }

        var Exs2 = otherEntity.ExerciseList;
        foreach (var item in monsterPanel.ExItems)
        {
            item.gameObject.SetActive(false);
        }

        for (int i = 0; i < Exs2.Count; i++)
        {
            monsterPanel.ExItems[i].InitExerciseItem(Exs2[i].ExID, Exs2[i].Icon, Exs2[i].CurLv, Exs2[i].CurLayer, Exs2[i].CurLayerLv);
            monsterPanel.ExItems[i].gameObject.SetActive(true);
        }

        monsterPanel.BuffGird.resetAllTarget();

        monsterPanel.QXSld1.InitHudSlider(otherEntity.QiXueData);
        monsterPanel.QXSld2.InitHudSlider(otherEntity.QiXueData);
        monsterPanel.ZQSld.InitHudSlider(otherEntity.ZhenQiData);
        monsterPanel.HDSld.InitHudSlider(otherEntity.HuDunData);
        monsterPanel.HDSld.gameObject.SetActive(false);
        monsterPanel.QXSld2.gameObject.SetActive(false);

        if (!string.IsNullOrEmpty(otherEntity.Skin))
        {
            preInitRef++;
            string path = FilePathTools.GetRoleSpritePath(otherEntity.Skin);
            AssetsManager.instance.LoadAsset<Sprite>(path, (sp) =>
            {
                monsterPanel.Iocn.sprite = sp;
                preInitRef--;
            });
        }
        monsterPanel.Name.text = otherEntity.Name;
        monsterPanel.GestCp.gameObject.SetActive(false);
        monsterPanel.Lv.text = otherEntity.Lv.ToString();


        //背景处理
        if (!string.IsNullOrEmpty(data.BackgroundIcon))
        {
            preInitRef++;
            string path = FilePathTools.GetBattleBGSpritePath(data.BackgroundIcon);
            // A null sprite keeps the current background, but the effect components are still
            // shown and the count still drops.
            AssetsManager.instance.LoadAsset<Sprite>(path, (sp) =>
            {
                if (sp != null)
                {
                    Background.sprite = sp;
                }
                monsterPanel.EffCompt.gameObject.SetActive(true);
                heroPanel.EffCompt.gameObject.SetActive(true);
                preInitRef--;
            });
        }

        BattleDebug.Debug.Log("[battle_scene]-----onDoFrameInitScene  end");
    }

    void onDoChangeOpp(ChangeOppFrameData data)
    {
        // Set first so _playTick stops handing out frames and advancing the clock while the panel
        // is swapped.
        bPause = true;
        CanvasGroup cav = monsterPanel.EffCompt.GetComponent<CanvasGroup>();
        // The opponent panel is hidden at once and faded back in below over 0.3 s.
        cav.alpha = 0f;

        otherEntity = data.Opponent;
        var GestListE = otherEntity.SortGestList();
        for (int i = GestListE.Count - 1; i >= 0; i--)
        {
            monsterPanel.SkillItems[5 - i].Entity = otherEntity;
            monsterPanel.SkillItems[5 - i].UpdateSkillItem(GestListE[i]);
        }

        var Exs2 = otherEntity.ExerciseList;
        foreach (var item in monsterPanel.ExItems)
        {
            item.gameObject.SetActive(false);
        }

        for (int i = 0; i < Exs2.Count; i++)
        {
            monsterPanel.ExItems[i].InitExerciseItem(Exs2[i].ExID, Exs2[i].Icon, Exs2[i].CurLv, Exs2[i].CurLayer, Exs2[i].CurLayerLv);
            monsterPanel.ExItems[i].gameObject.SetActive(true);
        }

        monsterPanel.BuffGird.resetAllTarget();

        monsterPanel.QXSld1.InitHudSlider(otherEntity.QiXueData);
        monsterPanel.QXSld2.InitHudSlider(otherEntity.QiXueData);
        monsterPanel.ZQSld.InitHudSlider(otherEntity.ZhenQiData);
        monsterPanel.HDSld.InitHudSlider(otherEntity.HuDunData);

        monsterPanel.Lv.text = otherEntity.Lv.ToString();
        monsterPanel.Name.text = otherEntity.Name;

        // This skin load isn't counted in preInitRef, since the loading wait is over; playback
        // resumes on the fade, not on the sprite.
        if (!string.IsNullOrEmpty(otherEntity.Skin))
        {
            string path = FilePathTools.GetRoleSpritePath(otherEntity.Skin);
            AssetsManager.instance.LoadAssetAsync<Sprite>(path, (sp) =>
            {
                monsterPanel.Iocn.sprite = sp;
            });
        }

        // Only when the fade completes is the wave raised and playback resumed; with three waves
        // the label goes from 第1波/3波 to 第2波/3波.
        cav.DOFade(1f, 0.3f).OnComplete(() =>
        {
            curWave++;
            if (BattleManager.instance.OriginBattleBaseData.BattleType == BattleType.InstanceZones)
            {
                BattleWave.text = string.Format("第{0}波/{1}波", curWave, totalWave);
            }
            else
            {
                BattleWave.text = string.Empty;
            }

            bPause = false;
        });
    }

    void onDoEntityDead(EntityDeadFrameData data)
    {
        BattleDebug.Debug.Log("[battle_scene]Entity死亡++暂停!!");
        // Playback stays paused for at least the 0.5 s interval below.
        bPause = true;

        CanvasGroup cav = monsterPanel.EffCompt.GetComponent<CanvasGroup>();
        var seq = DOTween.Sequence();
        seq.AppendInterval(0.5f).OnComplete(() =>
        {
            // Only the opponent's death plays the death effect and hides its panel, which stays
            // hidden until a ChangeOpp frame fades it back in; after the hero's death playback
            // resumes right after the interval.
            if (data.EntityID == otherEntity.EntityID)
            {
                //播放死亡序列帧
                cav.alpha = 0;
                // Playback resumes only in this effect's completion callback.
                effectController.PlayEffect(monsterPanel.EffectBodyPos, 10086, data.EntityID, true, () =>
                {
                    bPause = false;
                });
            }
            else
            {
                bPause = false;
            }
        });
    }

    void onDoUpdateSlider(UpdateSliderFrameData data)
    {
        // Any EntityID that isn't the hero's updates the current opponent.
        var ent = data.EntityID != myEntity.EntityID ? otherEntity : myEntity;
        switch (data.SliderTag)
        {
            case RefreshHudSldTag.QiXue:
                ent.QiXueData.CurValue = data.CurValue;
                ent.QiXueData.MaxValue = data.MaxValue;
                break;
            case RefreshHudSldTag.ZhenQi:
                ent.ZhenQiData.CurValue = data.CurValue;
                ent.ZhenQiData.MaxValue = data.MaxValue;
                break;
            case RefreshHudSldTag.HuDun:
                ent.HuDunData.CurValue = data.CurValue;
                ent.HuDunData.MaxValue = data.MaxValue;
                break;
            // Exp updates are ignored.
            case RefreshHudSldTag.Exp:
                break;

            default:
                break;
        }
    }

    void onDoUpdateBuff(UpdateBuffFrameData data)
    {
        var ent = data.EntityID != myEntity.EntityID ? otherEntity : myEntity;
        // The buff grid is chosen by the same hero-or-opponent test as the entity.
        var buffGrid = data.EntityID != myEntity.EntityID ? monsterPanel.BuffGird : heroPanel.BuffGird;
        ent.BuffList = data.BuffList;
        buffGrid.InitBuffGird(data);
    }

    void onDoUpdateGest(UpdateGestFrameData data)
    {
        var ent = data.EntityID != myEntity.EntityID ? otherEntity : myEntity;
        // The new list replaces the old one before sorting, even for an id matching neither side,
        // which lands on otherEntity.
        ent.GestList = data.GestList;

        if (data.EntityID == myEntity.EntityID)
        {
            var gestList = myEntity.SortGestList();
            // A change in the first sorted skill triggers the rotation animation, with slots
            // refreshed when it finishes; otherwise slots refresh at once. An empty list would
            // throw on gestList[0].
            if (heroPanel.SkillItems[5].GestUID != gestList[0].GestUID)
            {
                gestSwitchAnimation(heroPanel.SkillItems, heroSkPosList, () =>
                {
                    for (int i = gestList.Count - 1; i >= 0; i--)
                    {
                        heroPanel.SkillItems[5 - i].UpdateSkillItem(gestList[i]);
                    }
                });
            }
            else
            {
                for (int i = gestList.Count - 1; i >= 0; i--)
                {
                    heroPanel.SkillItems[5 - i].UpdateSkillItem(gestList[i]);
                }
            }
        }
        else if (data.EntityID == otherEntity.EntityID)
        {
            var gestList = otherEntity.SortGestList();
            if (monsterPanel.SkillItems[5].GestUID != gestList[0].GestUID)
            {
                gestSwitchAnimation(monsterPanel.SkillItems, monsterSkPosList, () =>
                {
                    for (int i = gestList.Count - 1; i >= 0; i--)
                    {
                        monsterPanel.SkillItems[5 - i].UpdateSkillItem(gestList[i]);
                    }
                });
            }
            else
            {
                for (int i = gestList.Count - 1; i >= 0; i--)
                {
                    monsterPanel.SkillItems[5 - i].UpdateSkillItem(gestList[i]);
                }
            }
        }
    }

    void onDoHudAction(HudActionFrameData data)
    {
        // trans stays null if ShowPos is none of Head, Body or Other.
        Transform trans = null;
        if (data.EntityID == myEntity.EntityID)
        {
            if (data.Info.ShowPos == VFXPos.Head)
            {
                trans = heroPanel.EffectHeadPos.transform;
            }
            else if (data.Info.ShowPos == VFXPos.Body)
            {
                trans = heroPanel.EffectBodyPos.transform;
            }
            else if (data.Info.ShowPos == VFXPos.Other)
            {
                trans = heroPanel.EffectOtherPos.transform;
            }
        }
        else
        {
            if (data.Info.ShowPos == VFXPos.Head)
            {
                trans = monsterPanel.EffectHeadPos.transform;
            }
            else if (data.Info.ShowPos == VFXPos.Body)
            {
                trans = monsterPanel.EffectBodyPos.transform;
            }
            else if (data.Info.ShowPos == VFXPos.Other)
            {
                trans = monsterPanel.EffectOtherPos.transform;
            }
        }

        // Hurt messages go through hudQueue for paced display; every other HUD type shows at once.
        if (data.Info.HudType == HudTipType.HurtMsg)
        {
            hudQueue.Enqueue(new HudInfo2(trans, data.Info));
        }
        else
        {
            hudController.ShowHud(trans, data.Info);
        }
    }

    void onDoGestUseAction(GestUseActionFrameData data)
    {
        if (data.EntityID == myEntity.EntityID)
        {
            // Only the hero side shakes a skill slot, the first with a matching GestUID; both
            // sides show the skill name.
            foreach (var item in heroPanel.SkillItems)
            {
                if (item.GestUID == data.GestUID)
                {
                    item.Shake();
                    break;
                }
            }
            heroPanel.GestName.text = data.GestName;
            heroPanel.GestCp.gameObject.SetActive(true);
        }
        else if (data.EntityID == otherEntity.EntityID)
        {
            monsterPanel.GestName.text = data.GestName;
            monsterPanel.GestCp.gameObject.SetActive(true);
        }
    }

    void onDoExerciseUseAction(ExerciseUseActionFrameData data)
    {
        if (data.EntityID == myEntity.EntityID)
        {
            foreach (var item in heroPanel.ExItems)
            {
                // Hidden slots are skipped, so slots beyond the current exercise list never match.
                if (item.gameObject.activeSelf && item.ExerciseUID == data.UID)
                {
                    item.PlayAnimation();
                    break;
                }
            }
        }
        else if (data.EntityID == otherEntity.EntityID)
        {
            foreach (var item in monsterPanel.ExItems)
            {
                if (item.gameObject.activeSelf && item.ExerciseUID == data.UID)
                {
                    item.PlayAnimation();
                    break;
                }
            }
        }
    }

    void onDoEntityAction(EntityActionFrameData data)
    {
        // Hero acts: effects play on both bodies with true as the last argument, and the opponent
        // icon shakes 20 units in x and y for EntityScaleTime.
        if (data.EntityID == myEntity.EntityID)
        {
            effectController.PlayEffect(heroPanel.EffectBodyPos, data.SelfEffectID, data.EntityID, true);
            effectController.PlayEffect(monsterPanel.EffectBodyPos, data.TargetEffectID, data.EntityID, true);
            monsterPanel.Iocn.transform
                .DOShakePosition(EntityScaleTime, new Vector3(20f, 20f, 0), 20, 90, false, true)
                .SetEase(Ease.Linear)
                .OnComplete(() =>
                {

                });
        }
        else if (data.EntityID == otherEntity.EntityID)
        {
            // Tweens on the icon Image are stopped before the new pulse starts.
            monsterPanel.Iocn.DOKill();

            // The opponent's attack pulses its icon to scale 2 and alpha 0.25 over 0.25 s; both
            // callbacks reset scale to one and the fade also restores alpha 1, so the icon ends
            // normal whichever finishes last.
            monsterPanel.Iocn.transform
                .DOScale(EntityScaleFactor, EntityScaleTime)
                .SetEase(Ease.Linear)
                .OnComplete(() =>
                {
                    monsterPanel.Iocn.transform.localScale = Vector3.one;
                });

            monsterPanel.Iocn
                .DOFade(EntityFadeFactor, EntityScaleTime)
                .SetEase(Ease.Linear)
                .OnComplete(() =>
                {
                    monsterPanel.Iocn.transform.localScale = Vector3.one;
                    var cc = monsterPanel.Iocn.color;
                    monsterPanel.Iocn.color = new Color(cc.r, cc.g, cc.b, 1);
                });

            //震屏表现
            CameraTween.DORestart();
            CameraTween.DOPlay();
            // The hero icon shakes 40 units vertically for 0.3 s.
            heroPanel.Iocn.transform
                .DOShakePosition(0.300f, new Vector3(0, 40, 0), 20, 90, false, true)
                .SetEase(Ease.Linear)
                .OnComplete(() =>
                {
                });

            // Here the acting and target effects swap panels and pass false as the last argument.
            effectController.PlayEffect(monsterPanel.EffectBodyPos, data.SelfEffectID, data.EntityID, false);
            effectController.PlayEffect(heroPanel.EffectBodyPos, data.TargetEffectID, data.EntityID, false);
        }
    }

    void onDoUpdateEntityPauseGestCD(UpdateEntityPauseGestCDFrameData data)
    {
        if (data.EntityID == myEntity.EntityID)
        {
            // _playTick reads this flag to stop or resume this side's skill cooldowns.
            myEntity.PauseGestCD = data.Pause;
        }
        else
        {
            otherEntity.PauseGestCD = data.Pause;
        }
    }

    void onDoEntityFengZhaoFlag(UpdateEntityFengZhaoFlagFrameData data)
    {
        if (data.EntityID == myEntity.EntityID)
        {
            // Stored on the entity; any id other than the hero's goes to the opponent.
            myEntity.FengZhaoFlag = data.flag;
        }
        else
        {
            otherEntity.FengZhaoFlag = data.flag;
        }
    }

    void onDoBattleEnd()
    {
        BattleDebug.Debug.Log("[battle_scene]结束播放战斗序列帧!");
        // Deleting the timer ends _playTick calls; frames still queued are never played.
        TimerHeap.DelTimer(playClockID);
        playClockID = 0;
        BattleTime.transform.parent.gameObject.SetActive(false);
        // Reports BattleManager.WinWave with false; the retreat path passes true.
        BattleManager.instance.SendVeritifyBattleMsg(BattleManager.instance.WinWave, false);
    }
    #endregion

    public void onClickReturnBtn()
    {
        BattleDebug.Debug.Log("[battle_scene]点击撤退 结束播放战斗序列帧!");
        TimerHeap.DelTimer(playClockID);
        playClockID = 0;
        BattleTime.transform.parent.gameObject.SetActive(false);
        // Reports the waves finished before retreating: with curWave 3 the value is 2.
        BattleManager.instance.SendVeritifyBattleMsg(curWave - 1, true);
    }

    void gestSwitchAnimation(List<SkillItem> skItemList, List<Vector3> posList, UnityAction onComplate = null)
    {
        // All six slots are snapped to their rest positions first, so a switch started during
        // another one begins from a known layout; both lists need at least six entries.
        skItemList[0].transform.localPosition = posList[0];
        skItemList[1].transform.localPosition = posList[1];
        skItemList[2].transform.localPosition = posList[2];
        skItemList[3].transform.localPosition = posList[3];
        skItemList[4].transform.localPosition = posList[4];
        skItemList[5].transform.localPosition = posList[5];

        float dur = 0.35f;
        // Each slot slides one place along, slot k to position k + 1, and slot 5 wraps to position
        // 0, all over 0.35 s.
        var t1 = skItemList[5].transform.DOLocalMove(posList[0], dur).OnComplete(() =>
        {
            // On completion each slot snaps back to its own rest position; slot 5's callback also
            // runs onComplate, which refreshes the contents so the rotation appears to have moved
            // them.
            skItemList[5].transform.localPosition = posList[5];
            onComplate?.Invoke();
        });

        var t2 = skItemList[4].transform.DOLocalMove(posList[5], dur).OnComplete(() =>
        {
            skItemList[4].transform.localPosition = posList[4];

        });

        var t3 = skItemList[3].transform.DOLocalMove(posList[4], dur).OnComplete(() =>
        {
            skItemList[3].transform.localPosition = posList[3];

        });

        var t4 = skItemList[2].transform.DOLocalMove(posList[3], dur).OnComplete(() =>
        {
            skItemList[2].transform.localPosition = posList[2];

        });

        var t5 = skItemList[1].transform.DOLocalMove(posList[2], dur).OnComplete(() =>
        {
            skItemList[1].transform.localPosition = posList[1];

        });

        var t6 = skItemList[0].transform.DOLocalMove(posList[1], dur).OnComplete(() =>
        {
            skItemList[0].transform.localPosition = posList[0];

        });
    }
}
