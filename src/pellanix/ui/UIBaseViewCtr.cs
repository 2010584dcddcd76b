/*
 * Base class for UI windows with a show/hide lifecycle. Init hides the window at scale zero and
 * ensures a CanvasGroup. ShowWindow (a coroutine) and HideWindow run the subclass hooks
 * StartShowWindow/EndShowWindow and StartHideWindow/EndHideWindow around enter and exit animations
 * chosen by the view type. While an animation plays, input is blocked through blocksRaycasts and
 * then restored. canvasGroup is null until Init runs.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace pellanix.ui
{
    public abstract class UIBaseViewCtr : MonoBehaviour
    {
        public abstract UIViewData viewData { get; }

        protected UIViewData _viewData;

        private bool _isOpen;

        public bool isOpen
        {
            get { return _isOpen; }
        }

        //窗口显示时不能操作
        protected CanvasGroup canvasGroup;

        /// <summary>
        /// True while the window accepts input, meaning no transition animation is running.
        /// </summary>
        public bool isOperation
        {
            get { return canvasGroup.blocksRaycasts; }
        }

        /// <summary>
        /// 是否可以打开该界面，每次打开界面都可以调用此方法进行判断，例子：新功能开启界面
        /// </summary>
        /// <returns></returns>
        public virtual bool canOpen(params object[] data)
        {
            return true;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public virtual void Init()
        {
            this.transform.localScale = Vector3.zero;

            canvasGroup = this.GetComponent<CanvasGroup>();
            if(canvasGroup == null)
            {
                canvasGroup = this.gameObject.AddComponent<CanvasGroup>();
                // Only a newly added CanvasGroup starts transparent; an existing one keeps its
                // alpha.
                canvasGroup.alpha = 0;
            }
        }

        public virtual void OnDestroy()
        {   
            EndHideWindow();
        }

        /// <summary>
        /// Show Window.
        /// </summary>
        /// <param name="onComplate"></param>
        /// <param name="needTransform"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public IEnumerator ShowWindow(Action onComplate = null, bool needTransform = true, params object[] data)
        {
            if(isOpen)
            {
                // Reopening an already open window first runs the EndHideWindow hook.
                EndHideWindow();
            }
            
            _isOpen = true;

            // The window stays at scale zero until the end of this frame.
            yield return new WaitForEndOfFrame();
            this.transform.localScale = Vector3.one;
            StartShowWindow(data);

            canvasGroup.alpha = 1f;

            if (needTransform)
            {
                DisableOperation();

                // With a transition, EndShowWindow runs before the callback. Without one, the
                // callback runs first.
                EnterAnimation(() =>
                {
                    EndShowWindow();

                    EnableOperation();

                    if (onComplate != null)
                    {
                        onComplate();
                    }

                    //试玩剧情处理
                    var intros = Singleton<GameMainManager>.instance.config.GetIntroductionByViewID((int)viewData.id);

                    var dbintros = LocalDatasManager.IntroductionState;

                    bool everseen = dbintros.ContainsKey(((int)viewData.id).ToString());

                    // The introduction view opens only after an animated show. It needs the view's
                    // first introduction entry to be active and the view id, as a string key, to
                    // be absent from the stored introduction state.
                    if (intros != null && intros.Count > 0 && intros[0].Active && !everseen)
                    {
                        UIManager.Instance.OpenWindow(UISettings.UIViewID.UIIntroductionView, new object[] { viewData.id});
                    }
                    //试玩剧情处理
                });
            }
            else
            {
                if (onComplate != null)
                {
                    onComplate();
                }
                EndShowWindow();
            }
        }

        public void HideWindow(Action onComplate = null, bool needTransform = true)
        {
            _isOpen = false;
            StartHideWindow();

            if (needTransform)
            {
                DisableOperation();

                ExitAnimation(() =>
                {
                    // Alpha drops to 0 only after the exit animation, so the window stays drawn
                    // until it finishes.
                    canvasGroup.alpha = 0;
                    EndHideWindow();

                    EnableOperation();

                    if (onComplate != null)
                    {
                        onComplate();
                    }
                });
            }
            else
            {
                canvasGroup.alpha = 0;
                EndHideWindow();
                if (onComplate != null)
                {
                    onComplate();
                }
            }
        }

        protected virtual void StartShowWindow(object[] data)
        {

        }

        protected virtual void EnterAnimation(Action onComplete)
        {
            if (viewData.type == UISettings.UIViewType.PopUp)
            {
                canvasGroup.alpha = 0f;
                canvasGroup.DOFade(1f, 0.4f);
                this.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                // Completion follows the 0.2 s scale tween, so onComplete fires while the 0.4 s
                // fade is still running.
                this.transform.DOScale(Vector3.one, 0.2f).SetEase(Ease.OutCirc).OnComplete(() =>
                {
                    onComplete();
                });
            }
            else if (viewData.type == UISettings.UIViewType.Info)
            {
                canvasGroup.alpha = 0f;
                canvasGroup.DOFade(1f, 0.4f).OnComplete(() =>
                {
                    onComplete();
                });
            }
            else
            {
                // Other view types appear at once without animation.
                onComplete();
            }
        }

        protected virtual void EndShowWindow()
        {
            
        }

        protected virtual void StartHideWindow()
        {

        }

        protected virtual void ExitAnimation(Action onComplete)
        {
            if (viewData.type == UISettings.UIViewType.PopUp)
            {
                canvasGroup.DOFade(0f, 0.2f);
                // After a pop-up exit the scale stays at 0.2 until the next ShowWindow resets it.
                this.transform.DOScale(new Vector3(0.2f, 0.2f, 0.2f), 0.2f).SetEase(Ease.InCirc).OnComplete(() =>
                {
                    onComplete();
                });
            }
            else if (viewData.type == UISettings.UIViewType.Info)
            {
                canvasGroup.DOFade(0f, 0.4f).OnComplete(() =>
                {
                    onComplete();
                });
            }
            else
            {
                onComplete();
            }
        }
        
        protected virtual void EndHideWindow()
        {
            
        }

        /// <summary>
        /// 默认的返回按钮回调方法
        /// </summary>
        public virtual void OnClickClose()
        {
            // Reads the _viewData field rather than the viewData property. Tracked windows return
            // to the previous window, and others close by id.
            if (_viewData.isTrack)
            {
                UIManager.Instance.ReturnToLastWindow();
            }
            else
            {
                UIManager.Instance.CloseWindow(viewData.id);
            }
        }

        /// <summary>
        /// 打开操作权限
        /// </summary>
        public void EnableOperation()
        {
            canvasGroup.blocksRaycasts = true;
        }

        /// <summary>
        /// 关闭操作权限
        /// </summary>
        public void DisableOperation()
        {
            canvasGroup.blocksRaycasts = false;
        }
    }
}
