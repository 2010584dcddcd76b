/*
 * Opens screens by id. A screen's prefab (UISettings.GetWindowName, FilePathTools.GetUIPath) is
 * loaded through AssetsManager once, placed under the canvas and kept; each open asks the view's
 * canOpen, then runs its ShowWindow with the data, and each close runs HideWindow and deactivates
 * it. The open screens are kept in order in a list of UIWindowState: the last shown one is
 * curWindow, a screen whose showMode is HideOtherWindow hides the shown ones under it until it
 * closes, and RestoreWindows reopens the list after a scene change has removed the canvas.
 * OPEN_UI and CLOSE_UI are dispatched with the id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using pellanix.assets;
using pellanix.events;

namespace pellanix.ui
{
    public class UIManager : MonoSingleton<UIManager>, IUIManager
    {
        public static UIManager Instance
        {
            get { return instance; }
        }

        private Canvas _canvas;

        // Loaded screens by id; an entry compares equal to null once its scene is gone.
        private Dictionary<UISettings.UIViewID, UIBaseViewCtr> windows = new Dictionary<UISettings.UIViewID, UIBaseViewCtr>();

        // Open screens, oldest first.
        private List<UIWindowState> windowStates = new List<UIWindowState>();

        /// <summary>
        /// The canvas lives in the active scene, like a scene's UI root, so a scene change takes it
        /// and its screens away; the next use makes a new one. It draws over the screen, so it has
        /// no worldCamera.
        /// </summary>
        public Canvas canvas
        {
            get
            {
                if (_canvas == null)
                {
                    GameObject go = new GameObject("UICanvas");
                    _canvas = go.AddComponent<Canvas>();
                    go.AddComponent<CanvasGroup>();
                }
                return _canvas;
            }
        }

        public UIBaseViewCtr curWindow
        {
            get
            {
                for (int i = windowStates.Count - 1; i >= 0; i--)
                {
                    if (windowStates[i].active)
                    {
                        return GetWindow(windowStates[i].id);
                    }
                }
                return null;
            }
        }

        public void OpenWindow(UISettings.UIViewID id, params object[] data)
        {
            OpenWindow(id, true, null, data);
        }

        public void OpenWindow(UISettings.UIViewID id, bool needTransform, Action onComplate, params object[] data)
        {
            UIWindowState state = new UIWindowState
            {
                id = id,
                data = data,
                needTransform = needTransform,
                onComplate = onComplate,
            };
            LoadWindow(id, (view) =>
            {
                if (!view.canOpen(data))
                {
                    Debug.LogFormat("[UI] {0} 不能打开", id);
                    return;
                }
                int at = windowStates.FindIndex(s => s.id == id);
                if (at >= 0 && windowStates[at].active && view.isOpen)
                {
                    // A screen shown already keeps its place among the others and shows the new data.
                    windowStates[at] = state;
                    ShowView(view, state, onComplate);
                    EventDispatcher.instance.DispatchEvent<UISettings.UIViewID>(EventEnum.OPEN_UI, id);
                    return;
                }
                windowStates.RemoveAll(s => s.id == id);
                if (view.viewData.showMode == UISettings.UIViewShowMode.HideOtherWindow)
                {
                    foreach (var other in windowStates.ToArray())
                    {
                        if (other.active)
                        {
                            other.active = false;
                            HideView(GetWindow(other.id), false);
                        }
                    }
                }
                windowStates.Add(state);
                ShowView(view, state, onComplate);
                EventDispatcher.instance.DispatchEvent<UISettings.UIViewID>(EventEnum.OPEN_UI, id);
            });
        }

        public void CloseWindow(UISettings.UIViewID id)
        {
            int index = windowStates.FindIndex(s => s.id == id);
            UIBaseViewCtr view = GetWindow(id);
            if (index >= 0)
            {
                UIWindowState state = windowStates[index];
                windowStates.RemoveAt(index);
                // Closing a screen that hid the others shows again those it hid: the hidden ones
                // under it, down to the one that hid the rest itself.
                if (state.active && view != null && view.viewData.showMode == UISettings.UIViewShowMode.HideOtherWindow)
                {
                    for (int i = index - 1; i >= 0; i--)
                    {
                        UIWindowState under = windowStates[i];
                        if (under.active)
                        {
                            break;
                        }
                        under.active = true;
                        UIBaseViewCtr underView = GetWindow(under.id);
                        if (underView != null)
                        {
                            ShowView(underView, under, null);
                        }
                        if (underView != null && underView.viewData.showMode == UISettings.UIViewShowMode.HideOtherWindow)
                        {
                            break;
                        }
                    }
                }
            }
            if (index < 0 && (view == null || !view.isOpen))
            {
                return;
            }
            HideView(view, true);
            EventDispatcher.instance.DispatchEvent<UISettings.UIViewID>(EventEnum.CLOSE_UI, id);
        }

        /// <summary>
        /// Closes the last shown screen that keeps track (viewData.isTrack); the one under it is
        /// shown again if it had hidden it.
        /// </summary>
        public void ReturnToLastWindow()
        {
            for (int i = windowStates.Count - 1; i >= 0; i--)
            {
                UIBaseViewCtr view = GetWindow(windowStates[i].id);
                if (windowStates[i].active && view != null && view.viewData.isTrack)
                {
                    CloseWindow(windowStates[i].id);
                    return;
                }
            }
        }

        /// <summary>
        /// Shows again every screen of the list that was shown, in its order, after a scene change.
        /// </summary>
        public void RestoreWindows()
        {
            foreach (var state in windowStates.ToArray())
            {
                if (!state.active)
                {
                    continue;
                }
                UISettings.UIViewID id = state.id;
                LoadWindow(id, (view) =>
                {
                    if (!view.isOpen && windowStates.Contains(state))
                    {
                        ShowView(view, state, null);
                        EventDispatcher.instance.DispatchEvent<UISettings.UIViewID>(EventEnum.OPEN_UI, id);
                    }
                });
            }
        }

        public void ClearRestorableWindows()
        {
            windowStates.Clear();
        }

        public bool WindowIsOpen(UISettings.UIViewID id)
        {
            UIBaseViewCtr view = GetWindow(id);
            return view != null && view.isOpen;
        }

        public void EnableOperation()
        {
            canvas.GetComponent<CanvasGroup>().blocksRaycasts = true;
        }

        public void DisableOperation()
        {
            canvas.GetComponent<CanvasGroup>().blocksRaycasts = false;
        }

        private UIBaseViewCtr GetWindow(UISettings.UIViewID id)
        {
            UIBaseViewCtr view;
            if (windows.TryGetValue(id, out view) && view != null)
            {
                return view;
            }
            return null;
        }

        private void LoadWindow(UISettings.UIViewID id, Action<UIBaseViewCtr> onLoad)
        {
            UIBaseViewCtr view = GetWindow(id);
            if (view != null)
            {
                onLoad(view);
                return;
            }
            string name = UISettings.GetWindowName(id);
            if (string.IsNullOrEmpty(name))
            {
                Debug.LogErrorFormat("[UI] {0} 没有预制体", id);
                return;
            }
            AssetsManager.instance.LoadAssetAsync<GameObject>(FilePathTools.GetUIPath(name), (prefab) =>
            {
                // Requests made while the prefab was loading share it, and only the first builds
                // the screen.
                view = GetWindow(id);
                if (view == null)
                {
                    if (prefab == null)
                    {
                        Debug.LogErrorFormat("[UI] 加载 {0} 失败", name);
                        return;
                    }
                    GameObject go = Instantiate(prefab, canvas.transform, false);
                    go.name = name;
                    view = go.GetComponent<UIBaseViewCtr>();
                    view.Init();
                    go.SetActive(false);
                    windows[id] = view;
                }
                onLoad(view);
            });
        }

        private void ShowView(UIBaseViewCtr view, UIWindowState state, Action onComplate)
        {
            view.gameObject.SetActive(true);
            view.transform.SetAsLastSibling();
            view.StartCoroutine(view.ShowWindow(onComplate, state.needTransform, state.data));
        }

        private void HideView(UIBaseViewCtr view, bool needTransform)
        {
            if (view == null || !view.isOpen)
            {
                return;
            }
            view.HideWindow(() =>
            {
                if (!view.isOpen)
                {
                    view.gameObject.SetActive(false);
                }
            }, needTransform);
        }
    }
}
