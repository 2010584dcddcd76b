/*
 * Popup showing the running adventure's log and time left. On show it registers for the
 * explore-zone info message, takes the zone from data[0] and calls UpdateUI. If no exploration is
 * active, UpdateUI asks GameModel to start one for that zone. When the message arrives it runs
 * again and, now seeing an ExploreID, lists the logs. While the countdown state is numbered above
 * 2, Update shows the time left and refreshes the log at each multiple of 10 seconds. The handler
 * is removed after hiding.
 */
using UnityEngine;
using System;

public class UIAdventureLogViewCtr : pellanix.ui.UIBaseViewCtr
{
    public UnityEngine.UI.Text timeText;
    public UnityEngine.UI.Text logText;
    cfg.ExploreZoneDefine exploreZone;
    Game.Data.CountDownItem  countDownItem;
    public override pellanix.ui.UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new pellanix.ui.UIViewData
                {
                    id = pellanix.ui.UISettings.UIViewID.UIAdventureLogView,
                    type = pellanix.ui.UISettings.UIViewType.PopUp,
                    colliderMode = pellanix.ui.UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = pellanix.ui.UISettings.UIWindowColliderType.SemiTransparent,
                    showMode = pellanix.ui.UISettings.UIViewShowMode.DoNothing,
                };
            }
            return _viewData;
        }
    }

    void Start()
    {
        logText.text = string.Empty;
        timeText.text = string.Empty;
    }

    /// <summary>
    /// Last remaining value that triggered a log refresh, so each 10-second mark refreshes only
    /// once; Update's local of the same name shadows it.
    /// </summary>
    int remaining = 0;
    void Update()
    {
        if (countDownItem != null && ((int)countDownItem.ItemState > 2))
        {
            int remaining = Mathf.Max (0,(int)(countDownItem.EndTimeStemp - pellanix.Singleton<GameMainManager>.instance.gameInfo.Timestamp));
            if (remaining > 0)
            {
                TimeSpan span = new TimeSpan (0, 0, Mathf.FloorToInt (remaining));
                timeText.text = GameUtils.ToTimeNumStr (span);
                // Example: at 120 the log refreshes and 120 is stored, later frames still at 120
                // skip, and at 110 it refreshes again.
                if (remaining % 10 == 0 && this.remaining != remaining)
                {
                    this.remaining = remaining;
                    UpdateUI ();
                }
            }else
            {
                timeText.text = "已完成";
            }

            
        }
    }

    
    
    protected override void StartShowWindow (object[] data)
    {
        // Registered before UpdateUI so the reply to a StartAdventure call made there is caught.
        NetReceiveMgr.getInstance ().addHandle (MsgDef.GS2CExploreZoneInfoMsg_ID, OnNetHandle);
        // data[0] is expected to be an ExploreZoneDefine; the as cast gives null for anything
        // else.
        this.exploreZone= data[0] as cfg.ExploreZoneDefine  ;
        UpdateUI ();
    }
    

    protected override void EndHideWindow ()
    {
        base.EndHideWindow ();
        // Paired with the registration in StartShowWindow so the handler does not outlive the
        // window.
        NetReceiveMgr.getInstance ().removeHandle (MsgDef.GS2CExploreZoneInfoMsg_ID, OnNetHandle);
    }

    void OnNetHandle(MsgDef md,object msg)
    {
        UpdateUI ();
    }

    void UpdateUI()
    {
        Game.Data.HomeLandData.Adventure adventer = pellanix.Singleton<GameMainManager>.instance.gameInfo.HomeLandInfo.GetBuilding(HomeBuildingType.QiYu) as Game.Data.HomeLandData.Adventure;
        // An ExploreID of zero or less means nothing is being explored, so a start is requested
        // and the log waits for the server message.
        if (adventer.ExploreID <= 0)
        {
            pellanix.Singleton<GameMainManager>.instance.GameModel.StartAdventure(exploreZone.ID);
        }else
        {
            countDownItem = adventer.CountDown   ;

            System.Collections.Generic.List<cfg.ExploreZoneEventDefine> list = adventer.GetLogList();
            ShowLogs (list);
        }

    }

    public void OnClickBagBtn()
    {
        // Opened with no arguments; the bag view looks up the building itself.
        pellanix.Singleton<GameMainManager>.instance.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UIAdventureBagView, new object[0]);
    }

    void ShowLogs(System.Collections.Generic.List<cfg.ExploreZoneEventDefine> list)
    {
        string txt = string.Empty;
        for (int i = 0; i <list.Count; i++)
        {

            // Placeholder {1} is the ID and {0} the description. Example: ID 7 with description
            // "X" adds ">>7 X" and a newline.
            txt+= string.Format (">>{1} {0}\n", list [i].GetDesc (),list[i].ID );
        }
        logText.text = txt;
    }

}
