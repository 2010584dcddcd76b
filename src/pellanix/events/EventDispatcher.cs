/*
 * Routes events by string key: each key maps to one multicast delegate, and listeners taking up to
 * four arguments are chained onto it or taken off it. Adding makes sure the key exists before
 * combining, and removing drops the key once its chain is empty. Dispatching looks up the chain,
 * captures it together with the arguments, and hands the call to Loom.QueueOnMainThread instead of
 * invoking it directly. The BaseEvent overload dispatches an event object under its own type
 * string.
 */
using System;
using System.Collections.Generic;

namespace pellanix.events
{
    public class EventDispatcher : Singleton<EventDispatcher>, IEventDispatcher
    {
        #region 属性
        /// <summary>
        /// 事件集合
        /// </summary>
        private Dictionary<string, Delegate> dicEvent;
        #endregion

        /// <summary>
        /// 实现构造方法
        /// </summary>
        public EventDispatcher() : base() {
            this.dicEvent = new Dictionary<string, Delegate>();
        }


        /// <summary>
        /// 清除所有事件
        /// </summary>
        public void ClearEvent() {
            // Drops every listener of every key at once; dispatches already queued keep the
            // delegates they captured.
            this.dicEvent.Clear();
        }

        #region 添加事件
        public void AddEventListener(string type, Action listener) {
            this.OnListenerAdding(type, listener);
            // The cast throws if the key already holds a chain of another signature, so each key
            // must stay with one argument list. Combine with a null chain yields just listener.
            // Adding the same listener twice makes it run twice per dispatch.
            this.dicEvent[type] = (Action)Delegate.Combine((Action)this.dicEvent[type], listener);
        }

        /// <summary>
        /// Same steps as the parameterless version, with the listener's signature as the chain's
        /// type.
        /// </summary>
        public void AddEventListener<T>(string type, Action<T> listener) {
            this.OnListenerAdding(type, listener);
            this.dicEvent[type] = (Action<T>)Delegate.Combine((Action<T>)this.dicEvent[type], listener);
        }

        public void AddEventListener<T, U>(string type, Action<T, U> listener) {
            this.OnListenerAdding(type, listener);
            this.dicEvent[type] = (Action<T, U>)Delegate.Combine((Action<T, U>)this.dicEvent[type], listener);
        }

        public void AddEventListener<T, U, V>(string type, Action<T, U, V> listener) {
            this.OnListenerAdding(type, listener);
            this.dicEvent[type] = (Action<T, U, V>)Delegate.Combine((Action<T, U, V>)this.dicEvent[type], listener);
        }

        public void AddEventListener<T, U, V, W>(string type, Action<T, U, V, W> listener) {
            this.OnListenerAdding(type, listener);
            this.dicEvent[type] = (Action<T, U, V, W>)Delegate.Combine((Action<T, U, V, W>)this.dicEvent[type], listener);
        }
        #endregion

        #region 删除事件
        public void RemoveEventListener(string type, Action listener) {
            if(this.dicEvent.ContainsKey(type)) {
                // Remove takes off only the last matching occurrence and leaves the chain
                // unchanged if nothing matches. Removing the only listener turns the chain into
                // null. A key that was never added makes the call do nothing.
                this.dicEvent [type] = (Action)Delegate.Remove ((Action)this.dicEvent [type], listener);
                // Deletes the key when Remove left its chain null, so an emptied key does not
                // linger.
                this.OnListenerRemoveing (type);
            }
        }

        public void RemoveEventListener<T>(string type, Action<T> listener) {
            if(this.dicEvent.ContainsKey(type)) {
                this.dicEvent [type] = (Action<T>)Delegate.Remove ((Action<T>)this.dicEvent [type], listener);
                OnListenerRemoveing (type);
            }
        }

        public void RemoveEventListener<T, U> (string type, Action<T, U> listener) {
            if(this.dicEvent.ContainsKey(type)) {
                this.dicEvent [type] = (Action<T, U>)Delegate.Remove ((Action<T, U>)this.dicEvent [type], listener);
                OnListenerRemoveing (type);
            }
        }

        public void RemoveEventListener<T, U, V>(string type, Action<T, U, V> listener) {
            if(this.dicEvent.ContainsKey(type)) {
                this.dicEvent [type] = (Action<T, U, V>)Delegate.Remove ((Action<T, U, V>)this.dicEvent [type], listener);
                OnListenerRemoveing (type);
            }
        }

        public void RemoveEventListener<T, U, V, W> (string type, Action<T, U, V, W> listener) {
            if(this.dicEvent.ContainsKey(type)) {
                this.dicEvent [type] = (Action<T, U, V, W>)Delegate.Remove ((Action<T, U, V, W>)this.dicEvent [type], listener);
                OnListenerRemoveing (type);
            }
        }
        #endregion

        #region 派发事件
        public void DispatchEvent(string type) {
            // A missing key or an empty chain makes dispatch do nothing. The argument types must
            // match the signature the listeners were registered with, or the as-cast gives null.
            if(this.dicEvent.ContainsKey(type) && this.dicEvent[type] != null) {
                var fun = (this.dicEvent [type] as Action);
                Loom.QueueOnMainThread (fun);
            }
        }

        public void DispatchEvent<T>(string type, T arg1) {
            if (this.dicEvent.ContainsKey (type) && this.dicEvent [type] != null) {
                var fun = (this.dicEvent [type] as Action<T>);
                // The delegate and arg1 are captured now, so listeners added or removed after this
                // call do not change who receives this dispatch.
                Loom.QueueOnMainThread (() => {
                    fun(arg1);
                });
            }
        }

        public void DispatchEvent<T, U>(string type, T arg1, U arg2) {
            if (this.dicEvent.ContainsKey (type) && this.dicEvent [type] != null) {
                var fun = (this.dicEvent [type] as Action<T, U>);
                Loom.QueueOnMainThread (() => {
                    fun(arg1,arg2);
                });
            }
        }

        public void DispatchEvent<T, U, V>(string type, T arg1, U arg2, V arg3) {
            if (this.dicEvent.ContainsKey (type) && this.dicEvent [type] != null) {
                var fun = (this.dicEvent [type] as Action<T, U, V>);
                Loom.QueueOnMainThread (() => {
                    fun(arg1,arg2,arg3);
                });
            }
        }

        public void DispatchEvent<T, U, V, W>(string type, T arg1, U arg2, V arg3, W arg4) {
            if (this.dicEvent.ContainsKey (type) && this.dicEvent [type] != null) {
                var fun = (this.dicEvent [type] as Action<T, U, V, W>);
                Loom.QueueOnMainThread (() => {
                    fun(arg1,arg2,arg3,arg4);
                });
            }
        }
        #endregion

        #region 派发监听 （一般用于直接发送对象）
        /// <summary>
        /// Uses the event's own type as the key and T as the argument type. For example, a
        /// BattleEvent goes out under BATTLE_EVENT to listeners registered as
        /// Action&lt;BattleEvent&gt;. e must not be null.
        /// </summary>
        public void DispatchEvent<T>(T e) where T : BaseEvent {
            this.DispatchEvent<T> (e.type, e);
        }
        #endregion

        #region 检查相应函数是否已经存在
        /// <summary>
        /// Registers the key with a null chain so the indexer read in the caller finds it instead
        /// of throwing KeyNotFoundException.
        /// </summary>
        private void OnListenerAdding(string id, Delegate listener) {
            if(!this.dicEvent.ContainsKey(id)) {
                this.dicEvent.Add (id, null);
            }
        }

        //指定的类型是否包含有注册的方法，没有就删除
        private void OnListenerRemoveing(string id) {
            // Removes the key only when its chain is empty; a key that still holds listeners
            // stays.
            if(this.dicEvent.ContainsKey(id)) {
                if(this.dicEvent[id] == null) {
                    this.dicEvent.Remove (id);
                }
            } else {
                throw new Exception(string.Format("OnListenerRemoveing null id = {0}",id));
            }
        }
        #endregion
    }
}
