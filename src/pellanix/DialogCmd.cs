/*
 * Runs one dialog-style tutorial step. On execute it opens the guide window with the step's data,
 * then waits for a signal chosen by HandleType: a matching NEXT_GUIDE event for types 0 and 1, a
 * tap on Target for type 2, or a drop onto Target2 for type 3. Once the signal arrives it calls
 * Continue. Skip and next listeners exist only between OnEnter and OnExit. The tap or drop hooks
 * added in OnExcute come off in OnClear, which also closes the guide window.
 */
using System.Collections.Generic;
using UnityEngine;
using pellanix.events;
using pellanix.ui;

namespace pellanix
{
    /// <summary>
    /// 对话类引导
    /// </summary>
    public class DialogCmd:GuideCmd
    {
        public DialogCmd()
        {

        }

        /// <summary>
        /// 进入
        /// </summary>
        protected override void OnEnter()
        {
            base.OnEnter();
            // Each listener added here has a matching removal in OnExit, so this step reacts to
            // skip and next events only while it is entered.
            EventDispatcher.instance.AddEventListener<int>("JUMP_GUIDE", OnJumpOut);
            EventDispatcher.instance.AddEventListener<int>("NEXT_GUIDE", OnNext);
        }

        /// <summary>
        /// 退出
        /// </summary>
        protected override void OnExit()
        {
            base.OnExit();
            EventDispatcher.instance.RemoveEventListener<int>("JUMP_GUIDE", OnJumpOut);
            EventDispatcher.instance.RemoveEventListener<int>("NEXT_GUIDE", OnNext);
        }

        /// <summary>
        /// 执行
        /// </summary>
        protected override void OnExcute()
        {
            Debug.LogFormat("[guide] 执行引导 id = {0}", data.ID);
            GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIGuideView, data);
            if (data.HandleType == 2) {
                // Find returns null when no active object has this name, and AddEventTrigger then
                // hooks nothing.
                GameObject target = GameObject.Find(data.Target);
                AddEventTrigger(target, UnityEngine.EventSystems.EventTriggerType.PointerClick, OnClickHandle);
            }
            else if (data.HandleType == 3)
            {
                // The drop hook goes on Target2, and ItemCell clicks on both Target and Target2
                // stay off until OnClear turns them back on.
                GameObject target = GameObject.Find(data.Target2);

                AddEventTrigger(target, UnityEngine.EventSystems.EventTriggerType.Drop, OnClickHandle);
                ExcuteItemCellClick(GameObject.Find(data.Target), false);
                ExcuteItemCellClick(GameObject.Find(data.Target2), false);
            }
        }

        /// <summary>
        /// 清除
        /// </summary>
        protected override void OnClear()
        {
            // The objects are looked up by name again, so they must still be findable here for
            // their hooks to come off and their clicks to return.
            if (data.HandleType == 2)
            {
                GameObject target = GameObject.Find(data.Target);
                RemoveEventTrigger(target, UnityEngine.EventSystems.EventTriggerType.PointerClick, OnClickHandle);
            }
            else if (data.HandleType == 3)
            {
                GameObject target = GameObject.Find(data.Target2);
                RemoveEventTrigger(target, UnityEngine.EventSystems.EventTriggerType.Drop, OnClickHandle);
                ExcuteItemCellClick(GameObject.Find(data.Target), true);
                ExcuteItemCellClick(GameObject.Find(data.Target2), true);
            }
            GameMainManager.instance.uiManager.CloseWindow(UISettings.UIViewID.UIGuideView);
        }

        /// <summary>
        /// 跳过
        /// </summary>
        private void OnJumpOut(int id)
        {
            // A skip is ignored unless this step is executing; the int argument is not checked.
            if (data.GuideState != GuideData.State.Executing)
                return;
            JumpOut();
            GameMainManager.instance.uiManager.CloseWindow(UISettings.UIViewID.UIGuideView);
        }

        /// <summary>
        /// 下一步
        /// </summary>
        private void OnNext(int id)
        {
            // Only HandleType 0 or 1 advances here, and only for an event whose id equals this
            // step's ID; for example, id 12 advances step 12 but not step 13.
            if ((data.HandleType == 0 || data.HandleType == 1) && data.ID == id)
            {
                Continue();
            }
        }
        /// <summary>
        /// Shared by the click and drop hooks; the event data is unused, and this parameter hides
        /// the step's data field inside the method.
        /// </summary>
        private void OnClickHandle(UnityEngine.EventSystems.BaseEventData data)
        {
            Continue();
        }
        /// <summary>
        /// Objects that are null or lack an ItemCell are skipped.
        /// </summary>
        private void ExcuteItemCellClick( GameObject target, bool activeClick) {
            if (target != null)
            {
                var itemCell = target.GetComponent<ItemCell>();
                if (itemCell != null)
                {
                    itemCell.isClick = activeClick;
                }
            }
        }
        /// <summary>
        /// Adds an EventTrigger when it is missing, then appends the callback to the first entry
        /// already bound to this event type, or creates one; repeated calls add more listeners
        /// rather than more entries.
        /// </summary>
        private void AddEventTrigger(GameObject target, UnityEngine.EventSystems.EventTriggerType id, UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> callBack) {
            if (target != null)
            {
                
                var eventTrigger = target.GetComponent<UnityEngine.EventSystems.EventTrigger>();
                if (eventTrigger == null)
                {
                    eventTrigger = target.AddComponent<UnityEngine.EventSystems.EventTrigger>();
                }
               
                foreach (var entry in eventTrigger.triggers)
                {
                    if (entry != null && entry.eventID == id)
                    {
                        entry.callback.AddListener(callBack);
                        return;
                    }
                }
                var e = new UnityEngine.EventSystems.EventTrigger.Entry();
                e.eventID = id;
                e.callback.AddListener(callBack);
                eventTrigger.triggers.Add(e);
            }
        }
        /// <summary>
        /// Walks a copy of the trigger list and removes the callback from the first entry of this
        /// type only. The component is destroyed only when it holds no entries at all.
        /// </summary>
        private void RemoveEventTrigger(GameObject target, UnityEngine.EventSystems.EventTriggerType id, UnityEngine.Events.UnityAction<UnityEngine.EventSystems.BaseEventData> callBack) {
            if (target != null) {
                
                var eventTrigger = target.GetComponent<UnityEngine.EventSystems.EventTrigger>();
                if (eventTrigger != null)
                {
                    var entryList = new List<UnityEngine.EventSystems.EventTrigger.Entry>(eventTrigger.triggers);
                    foreach (var entry in entryList)
                    {
                        if (entry != null && entry.eventID == id)
                        {
                            entry.callback.RemoveListener(callBack);
                            break;
                        }
                    }
                    if (eventTrigger.triggers.Count == 0)
                    {
                        Object.Destroy(eventTrigger);
                    }
                }
            }
        }
    }
}
