/*
 * What the game asks of the window manager: open, close and go back through screens, restore
 * them after a scene change, and lock or unlock input on the whole UI.
 */
using System;
using UnityEngine;

namespace pellanix.ui
{
    public interface IUIManager
    {
        UIBaseViewCtr curWindow { get; }

        Canvas canvas { get; }

        void OpenWindow(UISettings.UIViewID id, params object[] data);

        void OpenWindow(UISettings.UIViewID id, bool needTransform, Action onComplate, params object[] data);

        void CloseWindow(UISettings.UIViewID id);

        void ReturnToLastWindow();

        void RestoreWindows();

        void ClearRestorableWindows();

        bool WindowIsOpen(UISettings.UIViewID id);

        void EnableOperation();

        void DisableOperation();
    }
}
