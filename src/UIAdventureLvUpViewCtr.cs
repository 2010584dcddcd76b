/*
 * Popup with three upgrade rows for the QiYu adventure: duration, interval and drop, each at its
 * current level. A row's button passes that row to OnClickLvUpBtn, which asks GameModel to upgrade
 * the row's category. When the explore-zone info message arrives, the rows are rebuilt. The
 * building is looked up once on show. The message handler is added after showing finishes and
 * removed after hiding finishes.
 */
using UnityEngine;
public class UIAdventureLvUpViewCtr : pellanix.ui.UIBaseViewCtr
{
    public GameObjectPool pool;
    Game.Data.HomeLandData.Adventure adventer;
    public override pellanix.ui.UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new pellanix.ui.UIViewData
                {
                    id = pellanix.ui.UISettings.UIViewID.UIAdventureLvUpView,
                    type = pellanix.ui.UISettings.UIViewType.PopUp,
                    colliderMode = pellanix.ui.UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = pellanix.ui.UISettings.UIWindowColliderType.SemiTransparent,
                    showMode = pellanix.ui.UISettings.UIViewShowMode.DoNothing,
                };
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow(object[] data)
    {
        adventer = pellanix.Singleton<GameMainManager>.instance.gameInfo.HomeLandInfo.GetBuilding(HomeBuildingType.QiYu) as Game.Data.HomeLandData.Adventure;
        UpdateUI();
    }

    protected override void EndShowWindow ()
    {
        base.EndShowWindow ();
        // Added only once the show has finished and removed in EndHideWindow, so updates arrive
        // only while the window is up.
        NetReceiveMgr.getInstance ().addHandle (MsgDef.GS2CExploreZoneInfoMsg_ID, OnNetHandle);
    }

    protected override void EndHideWindow ()
    {
        base.EndHideWindow ();
        NetReceiveMgr.getInstance ().removeHandle (MsgDef.GS2CExploreZoneInfoMsg_ID, OnNetHandle);
    }

    public void OnClickLvUpBtn(UIAdventureLvUpItem item)
    {
        // The row itself reports which category it holds, so one handler serves all three buttons.
        pellanix.Singleton<GameMainManager>.instance.GameModel.UpLvAdventure (item.GetData ());
    }

    void OnNetHandle(MsgDef md,object msg)
    {
        UpdateUI ();
    }

    void UpdateUI()
    {
        // Cells return to the pool first, so each refresh reuses three cells in the fixed order
        // Time, TimeSpan, Drop.
        pool.resetAllTarget();
         pool.getIdleTarget<UIAdventureLvUpItem>().SetData(AdventureLvUpType.Time,adventer.TimeLv);
        pool.getIdleTarget<UIAdventureLvUpItem>().SetData(AdventureLvUpType.TimeSpan,adventer.SpanLv );
        pool.getIdleTarget<UIAdventureLvUpItem>().SetData(AdventureLvUpType.Drop,adventer.DropLv );
         
    }


}
