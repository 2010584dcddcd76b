/*
 * Maps message ids to multicast handler delegates and passes each dispatched message's payload to
 * them. Listeners for one id are chained with Delegate.Combine in registration order. At dispatch
 * they run in that order, and the first one that returns true stops the rest, so earlier handlers
 * can claim a message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using pellanix.events;

namespace TalnoTor.net {
    /// <summary>
    /// 负责消息与逻辑系统间的对接,用于Logic层
    /// </summary>
    public class NetworkRouter
    {
        Dictionary<int, NetMsgHander> Router_ = new Dictionary<int, NetMsgHander>();

        public NetworkRouter()
        {
        }

        /// <summary>
        /// 增加监听
        /// 只能增加同类型委托.
        /// NetworkRouter上的监听函数格式是统一的，CSharp中Delegate的类型一样,可以使用Delegate.DynamicInvoke动态调用.
        /// </summary>
        /// <param name="msgId">Message的Id</param>
        /// <param name="hander">监听的响应函数</param>
        public void AddListener(int msgId, NetMsgHander hander)
        {
            // The null placeholder lets Delegate.Combine below start a new chain, since combining
            // null with a handler yields that handler.
            if (!Router_.ContainsKey(msgId))
            {
                Router_.Add(msgId, null);
            }
            var existHander = Router_[msgId];
            if (null != existHander)
            {
                // This check runs only when a chain already exists, and it calls hander.GetType(),
                // so the handler must be non-null here.
                if (existHander.GetType() != hander.GetType())
                {
                    throw new Exception(string.Format("NetworkRouter Add listener hander type({0}) not equal NetMsgHander!",
                        hander.GetType().Name ));
                }
            }
            Router_[msgId] = (NetMsgHander)Delegate.Combine(existHander, hander);
        }

        public void RemoveListener(int msgId, NetMsgHander hander)
        {
            if (Router_.ContainsKey(msgId))
            {
                var existHander = Router_[msgId];
                if (null != existHander)
                {
                    if (existHander.GetType() != hander.GetType())
                    {
                        throw new Exception(string.Format("NetworkRouter Remove listener hander type({0}) not equal NetMsgHander!",
                            hander.GetType().Name ));
                    }
                }
                // Delegate.Remove drops the last matching occurrence; removing a handler that was
                // never added leaves the chain unchanged.
                Router_[msgId] = (NetMsgHander)Delegate.Remove(existHander, hander);
                // When the last handler is gone the chain is null, and the key is removed so
                // DispatchMsg's lookup misses.
                if (Router_.ContainsKey(msgId)
                    && null == Router_[msgId])
                {
                    Router_.Remove(msgId);
                }
            }
        }

        public void ClearListenerByMsgId(int msgId)
        {
            if (Router_.ContainsKey(msgId))
            {
                Router_.Remove(msgId);
            }
        }

        public void ClearListener()
        {
            Router_.Clear();
        }

        /// <summary>
        /// 将消息分发给相应的处理入口
        /// </summary>
        /// <param name="msg"></param>
        public void DispatchMsg(NetMessage msg)
        {
            //如果消息为空
            if(null == msg)
                return;
            NetMsgHander handers;
            if (Router_.TryGetValue(msg.MsgId, out handers))
            {
                // Handlers are invoked one by one instead of through the multicast delegate,
                // because a multicast call would run all of them and return only the last result.
                var actionList = handers.GetInvocationList();
                foreach(var act in actionList)
                {
                    NetMsgHander realFunc = act as NetMsgHander;
                    if(null == realFunc)
                    {
                        throw new Exception(string.Format("NetworkRouter DispatchMsg error : NetMsgHander == null"));
                    }
                    try {
                        // An exception from a handler propagates to the caller and skips the
                        // remaining handlers for this message.
                        bool findHander = realFunc(msg.Data);
                        if (findHander)
                        {
                            break;
                        }
                    }
                    catch(Exception ex)
                    {
                        throw ex;
                    }
                    
                }
            }
        }
    }
}
