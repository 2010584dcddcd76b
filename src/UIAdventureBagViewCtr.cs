/*
 * Popup listing the rewards gathered so far by the QiYu building's adventure. Rewards from every
 * log entry are merged by prop type into item cells. StartShowWindow looks up the building, then
 * UpdateUI fills the list and enables the collect button only when the adventure countdown is in
 * the Complate state. Collecting asks GameModel for the rewards and steps back two windows.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAdventureBagViewCtr : pellanix.ui.UIBaseViewCtr
{
    public GameObjectPool pool;
    public UnityEngine.UI.Button btn;
    Game.Data.HomeLandData.Adventure adventer;
    public override pellanix.ui.UIViewData viewData
    {
        get
        {
            // Built on first access and reused afterwards.
            if (_viewData == null)
            {
                _viewData = new pellanix.ui.UIViewData
                {
                    id = pellanix.ui.UISettings.UIViewID.UIAdventureBagView,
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

    public void OnClickGetBtn()
    {
        pellanix.Singleton<GameMainManager>.instance.GameModel.ReceiveAdventureRewards();
        // Called twice, so both this popup and the window beneath it, such as the log view that
        // opens it, are left.
        pellanix.Singleton<GameMainManager>.instance.uiManager.ReturnToLastWindow();
        pellanix.Singleton<GameMainManager>.instance.uiManager.ReturnToLastWindow();
    }

    void UpdateUI()
    {
        // Returns all cells to the pool so a refresh does not append duplicates.
        pool.resetAllTarget();
        List<cfg.ExploreZoneEventDefine> logs = adventer.GetLogList();
        // Keyed by TypeID. Example: two logs giving 3 and 2 of type 5 end up as one PropsData of
        // type 5 with Count 5.
        Dictionary<int, Game.Data.PropsData> dic = new Dictionary<int, Game.Data.PropsData>();
        foreach (var log in logs)
        {
            foreach (var item in log.GetProps())
            {
                if(!dic.ContainsKey(item.TypeID))
                {
                    dic.Add(item.TypeID, new Game.Data.PropsData(item.TypeID,item.Count ));
                }else
                {
                    dic[item.TypeID].Count+= item.Count;
                }
            }
        }
        foreach (var item in dic.Values)
        {
            ItemCell cell = pool.getIdleTarget<ItemCell>();
            cell.SetData (item );
        }
        // Refreshes the state before it is read, so the button reflects the current time.
        adventer.CountDown.UpdateState();
        btn.interactable = adventer.CountDown.ItemState == Game.Data.CountDownItem.State.Complate;
    }
}
