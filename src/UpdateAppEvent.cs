/*
 * Defines an event tagged NEED_UPDATE_APP that carries a message and an Action stored for the
 * receiver to invoke.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DOTWeen = DG.Tweening;
using pellanix.ui;

/// <summary>
/// 更新APP
/// </summary>
public class UpdateAppEvent : BaseEvent {
    public string msg;
    public Action updateHandle;
    public UpdateAppEvent(string msg, Action updateHandle)
        : base (EventEnum.NEED_UPDATE_APP) {
        this.msg = msg;
        this.updateHandle = updateHandle;
    }
}
