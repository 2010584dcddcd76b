/*
 * Popup that shows up to three bounty missions, one per fixed slot. canOpen blocks opening until a
 * config condition passes and shows the condition's tip on failure. updateView reads the shared
 * wanted-info data. For each slot, it either initialises the item with its mission ID and state or
 * shows that item's empty panel. It runs on show and again whenever UpdateWantedMissionAll fires
 * while the window is shown.
 */
using UnityEngine;
using UnityEngine.UI;

using pellanix;
using pellanix.ui;
using cfg;

public class UIWantedMissionView : UIBaseViewCtr {
    public WantedMissionItem Item_1;
    public WantedMissionItem Item_2;
    public WantedMissionItem Item_3;


    public override UIViewData viewData {
        get {
            if (_viewData == null)
                _viewData = new UIViewData() {
                    id = UISettings.UIViewID.UIWantedMissionView,
                    type = UISettings.UIViewType.PopUp,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                };
            return _viewData;
        }
    }


    public override bool canOpen(params object[] data) {
        // If the config has no such condition, the view may open.
        ConditionDefine condition = GameMainManager.instance.config.GetConditionByID(100007);
        string failedTips = string.Empty;
        if (condition != null) {
            if (!condition.GetIsPass(GameMainManager.instance.userData, GameMainManager.instance.gameInfo, GameMainManager.instance.config,out failedTips)) {
                Tips.Show(failedTips);

                return false;
            }
        }
        return true;
    }

    protected override void StartShowWindow(params object[] data) {
        updateView();
    }

    protected override void EndShowWindow() {
        base.EndShowWindow();

        // The listener is added after showing and removed in EndHideWindow, so refresh events only
        // reach a shown window.
        dordetec.EventDispatcher.AddEventListener("UpdateWantedMissionAll", updateView);

    }
    protected override void EndHideWindow() {
        base.EndHideWindow();
        dordetec.EventDispatcher.RemoveEventListener("UpdateWantedMissionAll", updateView);

    }

    private void updateView() {
        var wantedInfo = GameMainManager.instance.gameInfo.wantedeInfoData;
        Debug.Log(" wanted mission data count:" + wantedInfo.m_Infos.Count);
        // A slot is filled only when the dictionary has its key; a missing key shows the empty
        // panel in place of older mission data.
        if (wantedInfo.m_Infos.ContainsKey(Game.Data.WantedInfoData.WantedType.Pos1)) {
            Item_1.InitItem(wantedInfo.m_Infos[Game.Data.WantedInfoData.WantedType.Pos1].WantedID, wantedInfo.m_Infos[Game.Data.WantedInfoData.WantedType.Pos1].State);
        } else {
            Item_1.ShowEmptyPanel();
        }
        if (wantedInfo.m_Infos.ContainsKey(Game.Data.WantedInfoData.WantedType.Pos2)) {
            Item_2.InitItem(wantedInfo.m_Infos[Game.Data.WantedInfoData.WantedType.Pos2].WantedID, wantedInfo.m_Infos[Game.Data.WantedInfoData.WantedType.Pos2].State);
        } else {
            Item_2.ShowEmptyPanel();
        }
        if (wantedInfo.m_Infos.ContainsKey(Game.Data.WantedInfoData.WantedType.Pos3)) {
            Item_3.InitItem(wantedInfo.m_Infos[Game.Data.WantedInfoData.WantedType.Pos3].WantedID, wantedInfo.m_Infos[Game.Data.WantedInfoData.WantedType.Pos3].State);
        } else {
            Item_3.ShowEmptyPanel();
        }

    }
}
