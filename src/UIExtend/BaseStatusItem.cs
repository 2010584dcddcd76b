/*
 * Base for tab items: Awake forwards to OnAwake so subclasses set up there, and assigning IsOn
 * stores the flag and calls switchStatus so subclasses can update their visuals.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;

namespace UIExtend
{
    //页签基类
    public abstract class BaseStatusItem : MonoBehaviour
    {
        public int ItemTag
        {
            get;
            set;
        }

        private bool _isOn = false;
        public bool IsOn
        {
            get
            {
                return _isOn;
            }
            set
            {
                // switchStatus runs on every assignment, even when the value is unchanged.
                _isOn = value;
                switchStatus(_isOn);
            }
        }

        void Awake()
        {
            OnAwake();
        }

        protected virtual void OnAwake() { }

        public virtual void InitStatusItem(params object[] args) { }

        protected virtual void switchStatus(bool bStatus) { }
   }
}
