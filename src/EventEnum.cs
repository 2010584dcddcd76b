/*
 * Holds the string keys that events are registered and dispatched under. Each value equals its
 * constant's name, so a key in a log reads the same as in code.
 */
using UnityEngine;
using UnityEngine.UI;
using DOTWeen = DG.Tweening;
using pellanix.ui;

/// <summary>
/// EventDispatcher keeps one delegate chain per string, so every value here must stay distinct; two
/// constants with the same text would share one listener list.
/// </summary>
public class EventEnum {
    /// <summary>
    /// Type of every UpdateAppEvent.
    /// </summary>
    public const string NEED_UPDATE_APP = "NEED_UPDATE_APP";
    /// <summary>
    /// Type of every LoadingEvent.
    /// </summary>
    public const string LOADING_PROGRESS = "LOADING_PROGRESS";
    public const string UPDATE_ASSETS_COMPLATE = "UPDATE_ASSETS_COMPLATE";
    /// <summary>
    /// Type of every NetErrorEvent.
    /// </summary>
    public const string NET_ERROR = "NET_ERROR";
    /// <summary>
    /// Type of every ConnectEvent.
    /// </summary>
    public const string CONNECT_ERROR = "CONNECT_ERROR";
    public const string NOT_SELECTED_DIALOG = "NOT_SELECTED_DIALOG";
    public const string UPDATE_REDDOT = "UPDATE_REDDOT";
    public const string ACCOUNT_REMOTE_LOGIN = "ACCOUNT_REMOTE_LOGIN";

    /// <summary>
    /// Type of every BattleEvent; entering and quitting are told apart by its Evt field, not by
    /// separate keys.
    /// </summary>
    public const string BATTLE_EVENT = "BATTLE_EVENT";

    public const string UPDATE_QUEST = "UPDATE_QUEST";
    public const string QUEST_COMPLATE = "QUEST_COMPLATE";
    public const string UPDATE_LV = "UPDATE_LV";

    public const string UPDATE_EXP = "UPDATE_EXP";
    public const string UPDATE_SILVER = "UPDATE_SILVER";
    public const string UPDATE_DIAMOND = "UPDATE_DIAMOND";
    public const string UPDATE_LINGWU = "UPDATE_LINGWU";
    public const string UPDATE_XIUWEI = "UPDATE_XIUWEI";
    public const string UPDATE_GONGXUN = "UPDATE_GONGXUN";
    public const string UPDATE_GEST_PHASE = "UPDATE_GEST_PHASE";
 
    public const string UPDATE_USE_ZONES_ITEM_INFO = "UPDATE_USE_ZONES_ITEM_INFO";
    public const string UPDATE_INSTANCE_STAGE_INFO = "UPDATE_INSTANCE_STAGE_INFO";
    public const string ARENA_RANK_CHANGED = "ARENA_RANK_CHANGED";

    public const string CONDITION_CHANGED = "CONDITION_CHANGED";

    public const string SHOW_TIPS = "SHOW_TIPS";
    public const string SHOW_ITEM_TIPS = "SHOW_ITEM_TIPS";
    public const string HIDE_ITEM_TIPS = "HIDE_ITEM_TIPS";
    public const string OPEN_UI = "OPEN_UI";
    public const string CLOSE_UI = "CLOSE_UI";
       
    public const string SHOWING_DIALOG = "SHOWING_DIALOG";
    public const string JUMP_DIALOG = "JUMP_DIALOG";
    public const string JUMP_GUIDE = "JUMP_GUIDE";
    public const string NEXT_GUIDE = "NEXT_GUIDE";

}
