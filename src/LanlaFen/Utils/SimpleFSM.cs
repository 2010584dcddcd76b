/*
 * A small state machine keyed by state name, where each State carries optional enter, tick and
 * exit callbacks. Callers register states by name and switch between them with ChangeState.
 * ChangeState runs the old state's exit, remembers it as the previous state, and then runs the new
 * state's enter. Excute is called each update to run the current state's tick.
 */
using System.Collections.Generic;
using UnityEngine;


namespace LanlaFen.Utils
{


    public class State
    {
        public delegate void OnStateDelegate();

        public string Name;
        public OnStateDelegate OnEnter;
        public OnStateDelegate OnExcute;
        public OnStateDelegate OnExit;

        public State(string stateName, OnStateDelegate enter, OnStateDelegate excute, OnStateDelegate exit)
        {
            Name = stateName;
            OnEnter = enter;
            OnExcute = excute;
            OnExit = exit;
        }
    }


    public class SimpleFSM
    {
        State CurState_;
        State PreState_;
        State GetState(string stateName)
        {
            if(StateDic_.ContainsKey(stateName))
            {
                return StateDic_[stateName];
            }
            return null;
        }

        public State RunningState { get { return CurState_; } }                 //当前正在运行的状态

        public State PreState { get { return PreState_; } }                     //上一个状态

        Dictionary<string, State> StateDic_ = new Dictionary<string, State>();

        public void AddState(string stateName, State state)
        {
            if (ContainState(stateName))
            {
                Debug.LogWarningFormat("{0} 状态已注册!", stateName);
            }
            // After the warning, Add still throws on a duplicate name, so the first registration
            // is kept.
            StateDic_.Add(stateName, state);
        }

        //移除状态                
        public void RemoveState(string stateName)
        {
            if (ContainState(stateName))
            {
                // Removing the running state does not clear CurState_, so that state keeps ticking
                // until the next change.
                StateDic_.Remove(stateName);
            }
        }

        //是否包含某个状态
        public bool ContainState(string stateName)
        {
            return StateDic_.ContainsKey(stateName);
        }

        //运行 FSM  
        public void Excute()
        {
            if (CurState_ != null && CurState_.OnExcute != null)
            {
                CurState_.OnExcute();
            }
        }

        //停止当前状态
        public void StopCurState()
        {
            // Only the exit callback runs here. CurState_ stays set, so Excute keeps ticking it
            // until ChangeState.
            if (CurState_ != null && CurState_.OnExit != null)
            {
                CurState_.OnExit();
            }
        }

        //更改状态
        public void ChangeState(string stateName)
        {
            if(!ContainState(stateName))
            {
                Debug.LogErrorFormat("{0} 状态不存在!",stateName);
                // An unknown name leaves both the current and the previous state unchanged.
                return;
            }
            // Exit runs before the swap so that the outgoing state is still current during OnExit.
            // Changing to the running state's own name runs its exit and enter again, and PreState
            // then equals RunningState.
            StopCurState();
            PreState_ = CurState_;
            CurState_ = StateDic_[stateName];
            // A null State registered under a name becomes current without any enter call.
            if(CurState_ != null && CurState_.OnEnter !=null)
            {
                CurState_.OnEnter();
            }
        }
    }
}
