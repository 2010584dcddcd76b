/*
 * Runs scripted tutorial guides as an event-driven singleton. Init subscribes to UI open and close
 * events and to a NextStep event. parseStep turns a GuideDefine's StepArgs into a queue of step
 * objects once the guide view has opened, and stepTick executes one queued step per call. Steps
 * move the guide on either by raising NextStep or, for WaitUIOpenStep, by setting waitUIOpenID,
 * which onViewOpen compares with the current window. When the queue runs dry the guide view is
 * closed, completion is saved, curGuideID, curGuideSteps and waitUIOpenID are reset, and
 * CheckGuide is called.
 */
using System;
using System.Collections.Generic;
using cfg;
using Game.Data;
using pellanix.events;
using static pellanix.ui.UISettings;
using UnityEngine;

public class GuideManager : pellanix.MonoSingleton<GuideManager>
{
    /// <summary>
    /// A guide counts as running only while curGuideID is positive; both teardown paths set it back
    /// to 0.
    /// </summary>
    public bool IsRunning
    {
        get
        {
            return curGuideID > 0;
        }
    }

    /// <summary>
    /// Steps of the running guide in execution order; null while idle, and empty from the start of
    /// parseStep until the guide view's open callback fills it.
    /// </summary>
    private Queue<BaseStep> curGuideSteps;
    private int curGuideID;
    /// <summary>
    /// View a WaitUIOpenStep is blocked on, with Nune meaning no wait; set by
    /// WaitUIOpenStep.Excute, cleared by onViewOpen on a match and by both teardown paths.
    /// </summary>
    public UIViewID waitUIOpenID;

    /// <summary>
    /// Must run before any guide can advance, since it hooks stepTick to NextStep and the view
    /// handlers to OPEN_UI and CLOSE_UI.
    /// </summary>
    public void Init()
    {
        Debug.Log("[guide]-init");
        pellanix.Singleton<EventDispatcher>.instance.AddEventListener<UIViewID>("OPEN_UI", onViewOpen);
        pellanix.Singleton<EventDispatcher>.instance.AddEventListener<UIViewID>("CLOSE_UI", onViewClose);
        dordetec.EventDispatcher.AddEventListener("NextStep", stepTick);
        curGuideID = 0;
        curGuideSteps = null;
    }

    //查询 引导
    public void CheckGuide()
    {
    }

    //保存当前引导的完成信息。
    public void SaveCurGuideDoneData()
    {
        // Does nothing when no guide is set; SetGuideDoneStep calls this mid-guide, and stepTick
        // calls it again when the queue empties.
        if (curGuideID != 0)
        {
            setLocalGuideData(curGuideID, true);   
        }
    }

    public void Debug_MotifyLocalGuideData(int id, bool done)
    {
        setLocalGuideData(id, done);
        Debug.LogFormat("[guide][debug]修改成功 id={0} , value={1}", id, done);
    }


    //跳过当前引导
    public void SkipCurGuide()
    {
        // Ends the guide without running its remaining steps, with the same teardown as the end of
        // stepTick, including saving it as done, but without calling CheckGuide afterwards.
        var inst = GameMainManager.instance;
        inst.uiManager.CloseWindow(UIViewID.UIGuideView);

        Debug.Log("[guide]引导 完成 id:" + this.curGuideID);

        SaveCurGuideDoneData();
        curGuideID = 0;
        curGuideSteps = null;
        waitUIOpenID = UIViewID.Nune;
    }

    private void setLocalGuideData(int id, bool done)
    {
    }

    private void removeEventListener()
    {
        pellanix.Singleton<EventDispatcher>.instance.RemoveEventListener<UIViewID>("OPEN_UI", onViewOpen);
        pellanix.Singleton<EventDispatcher>.instance.RemoveEventListener<UIViewID>("CLOSE_UI", onViewClose);
        dordetec.EventDispatcher.RemoveEventListener("NextStep", stepTick);
    }

    private void onViewOpen(UIViewID viewID)
    {
        // During a guide, an opened view only matters for a pending WaitUIOpenStep, and the match
        // is tested against the UI manager's current window rather than the viewID argument; the
        // wait is cleared before stepTick runs. Outside a guide every opened view triggers
        // CheckGuide.
        if (IsRunning)
        {
            Debug.Log("[guide][onViewOpen]正在引导中...id:" + this.curGuideID + " waitUIID=" + waitUIOpenID);
            //检测 WaitUIOpenStep
            if (curGuideSteps != null && waitUIOpenID != UIViewID.Nune &&
                GameMainManager.instance.uiManager.curWindow != null &&
                waitUIOpenID == GameMainManager.instance.uiManager.curWindow.viewData.id)
            {
                Debug.Log("[guide]WaitUIOpen步骤 完成 , id = " + waitUIOpenID);
                Debug.Log("[guide] -- waitUIOpenID = nune");
                this.waitUIOpenID = UIViewID.Nune;
                stepTick();
            }
            return;
        }
        CheckGuide();
    }

    private void onViewClose(UIViewID viewID)
    {
        if (IsRunning)
        {
            Debug.Log("[guide]正在引导中...id:" + this.curGuideID);
            return;
        }
        CheckGuide();
    }

    //收集未完成的 引导 ID
    private List<int> queryUndoneGuides()
    {
        List<int> undoneIDs = new List<int>();
        return undoneIDs;
    }
    /// <summary>
    /// Reached from the NextStep event, from onViewOpen and from parseStep's callback; returns at
    /// once when curGuideSteps is null or curGuideID is 0.
    /// </summary>
    private void stepTick()
    {
        if (curGuideSteps == null || curGuideID == 0) return;

        // Exactly one step runs per call; the following one runs only when something calls
        // stepTick again.
        if (curGuideSteps.Count > 0)
        {
            IGuideStep step = curGuideSteps.Dequeue();
            Debug.Log("[guide]stepTick excute :" + step.ToString());
            step.Excute();
        }
        else
        {
            // Queue exhausted: close the guide view, record completion, reset all guide state,
            // then look for the next guide.
            var inst = GameMainManager.instance;
            inst.uiManager.CloseWindow(UIViewID.UIGuideView);

            Debug.Log("[guide]引导 完成 id:" + this.curGuideID);

            SaveCurGuideDoneData();
            curGuideID = 0;
            curGuideSteps = null;

            Debug.Log("[guide] -- waitUIOpenID = nune");
            this.waitUIOpenID = UIViewID.Nune;

            CheckGuide();
        }
    }
    private void excuteGuide(GuideDefine def)
    {
        Debug.Log("[guide]excuteGuide : id=" + def.ID);
        parseStep(def);
    }

    //解析 步骤
    private void parseStep(GuideDefine def)
    {
        var inst = GameMainManager.instance;

        // curGuideID is set before the window opens, so IsRunning is already true while the guide
        // view loads and the view handlers skip CheckGuide meanwhile.
        curGuideSteps = new Queue<BaseStep>();
        this.curGuideID = def.ID;
        // Each inner list is one step: element 0 is the GuideStepType as an integer and the rest
        // are that step's arguments.
        List<List<string>> stepArgs = StringHelper.ParseListStringList(def.StepArgs);
        // Steps are built and the first one executed only inside the open callback, so no step
        // runs before the guide view exists.
        inst.uiManager.OpenWindow(UIViewID.UIGuideView, true, () => {

            Debug.Log("[guide]生成引导步骤 count = "+stepArgs.Count);
            for (int i = 0; i < stepArgs.Count; i++)
            {
                GuideStepType tp = (GuideStepType)Convert.ToInt32(stepArgs[i][0]);
                BaseStep step = null;
                switch (tp)
                {
                    case GuideStepType.ItemClickedMask:
                        {
                            step = new ItemClickedMaskStep(tp, stepArgs[i][1]);
                        }
                        break;
                    case GuideStepType.ItemDragMask:
                        {
                            step = new ItemDragMaskStep(tp, stepArgs[i][1], stepArgs[i][2]);
                        }
                        break;
                    case GuideStepType.Delay:
                        {
                            // Invariant culture makes a value such as 0.5 parse the same whatever
                            // the system locale's decimal separator.
                            step = new DelayStep(tp, Convert.ToSingle(stepArgs[i][1], System.Globalization.CultureInfo.InvariantCulture));
                        }
                        break;
                    case GuideStepType.SetDone:
                        {
                            step = new SetGuideDoneStep(tp);
                        }
                        break;
                    case GuideStepType.WaitUIOpen:
                        {
                            step = new WaitUIOpenStep(tp, (UIViewID)Convert.ToSingle(stepArgs[i][1]));
                        }
                        break;
                    case GuideStepType.BlockOffsetMask:
                        {
                            step = new BlcokMaskStep(tp, stepArgs[i][1],
                                Convert.ToInt32(stepArgs[i][2]),
                                Convert.ToInt32(stepArgs[i][3]),
                                Convert.ToInt32(stepArgs[i][4]),
                                Convert.ToInt32(stepArgs[i][5]));
                        }
                        break;
                    case GuideStepType.GuideInfo:
                        {
                            step = new GuideInfoStep(tp, stepArgs[i][1], (GuideInfoPoint)Convert.ToInt32(stepArgs[i][2]));
                        }
                        break;
                    default:
                        {
                            break;
                        }
                }
                curGuideSteps.Enqueue(step);
                Debug.Log("[guide]create guide step : " + step.ToString());
            }

            stepTick();
        });
    }

    //是否满足触发条件
    private bool checkTriggerCondition(int id)
    {
        // Passes only if three gates hold in order: the prerequisite guide is done, the trigger
        // condition is met, and the current window is the trigger view; a missing config row
        // fails.
        var inst = GameMainManager.instance;
        GuideDefine def = inst.config.GetGuideByID(id);
        if (def != null)
        {
            bool preGuideDone = true;
            // TriggerID 0 means no prerequisite guide.
            if (def.TriggerID != 0)
            {
                preGuideDone = queryGuideDone(def.TriggerID);
            }
            if (!preGuideDone) return false;

            bool conditionOK = false;
            // Lev passes when the default hero's level is at least TriggerArgs, e.g. level 7
            // against 5; Mission passes when quest TriggerArgs exists and is Accepted; any other
            // type fails.
            GuideTriggerType triType = (GuideTriggerType)def.TriggerType;
            switch (triType)
            {
                case GuideTriggerType.Lev:
                    {
                        conditionOK = inst.userData.defaultHero.Lev >= def.TriggerArgs;
                    }
                    break;
                case GuideTriggerType.Mission:
                    {
                        QuestData data = inst.gameInfo.QuestInfo.GetQuest(def.TriggerArgs);
                        conditionOK = data != null && data.State == QuestState.Accepted;
                    }
                    break;
                default:
                    {
                    }
                    break;
            }
            if (!conditionOK) return false;

            bool viewOpen = inst.uiManager.curWindow != null && (int)(inst.uiManager.curWindow.viewData.id) == def.TriggerUI;

            if (preGuideDone && conditionOK)
            {
                if (viewOpen)
                {
                    Debug.LogFormat("[guide]引导{0}满足触发条件! type:{1} , args:{2} , preID:{3} ,triggerUI:{4}",
                        id, (GuideTriggerType)def.TriggerType, def.TriggerArgs,
                        def.TriggerID, (UIViewID)def.TriggerUI);
                    return true;
                }
            }
        }

        return false;
    }

    //查询某个引导 是否已经完成
    private bool queryGuideDone(int id)
    {
        return false;
    }
}
