/*
 * Acts as the fixed home-land screen, which hides other windows and routes each building label to
 * its own view. canOpen gates entry on a config condition. OnClickLabel either explains why a
 * building is locked or opens the window for that building type.
 */
using Game;
using pellanix;
using pellanix.ui;

using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class UIHomeLandViewCtr : UIBaseViewCtr
{
    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIHomeLandView,
                    type = UISettings.UIViewType.Fixed,
                    showMode = UISettings.UIViewShowMode.HideOtherWindow,
                };
            }
            return _viewData;
        }
    }
    public override bool canOpen(params object[] data)
    {
        // If the condition row is absent, the screen opens without a check. When the condition
        // fails, the reason text from GetIsPass is shown and opening is refused.
        cfg.ConditionDefine define = GameMainManager.instance.config.GetConditionByID(100000);

        string text = string.Empty;
        if (define != null && !define.GetIsPass(GameMainManager.instance.userData, GameMainManager.instance.gameInfo, GameMainManager.instance.config, out text))
        {
            Tips.Show(text);
            return false;
        }

        return true;
    }

    protected override void StartShowWindow(object[] data)
    {
        base.StartShowWindow(data);
    }

    public void OnClickLabel(int index)
    {
        // The label index is cast straight to the enum, so each button's index must equal its
        // building's HomeBuildingType value.
        HomeBuildingType type = (HomeBuildingType)index;
        Game.Data.HomeLandData.Building building = GameMainManager.instance.gameInfo.HomeLandInfo.GetBuilding(type);

        if (building.Lock)
        {
            // Scans home-land levels in config order and reports the first level whose unlock list
            // contains this building. If no level lists it, a generic locked tip is shown.
            List<cfg.HomelandDefine> list = GameMainManager.instance.config.Homeland;
            foreach (cfg.HomelandDefine item in list)
            {
                List<HomeBuildingType> weiJie2 = item.GetUnLockBuildings();
                foreach (HomeBuildingType weiJie in weiJie2)
                {
                    if (weiJie == building.Type)
                    {
                        Tips.Show(string.Format("家园等级达到Lv.{0}解锁", item.Lev));
                        return;
                    }
                }
            }
            Tips.Show("此建筑还未解锁");
            return;
        }

        switch (type)
        {
            // Home opens the level-up view for itself. The garden and refinery both open
            // UIDrugGardenView, told apart by the building type passed along. Types without a case
            // do nothing.
            case HomeBuildingType.Home:
                {
                    GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIHomeLvUpView, HomeBuildingType.Home);
                }
                break;
            case HomeBuildingType.TrainingRoom:
                {
                    GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIPracticeRoomView);
                }
                break;
            case HomeBuildingType.FishPond:
                {
                    GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIFishPondView);
                }
                break;
            case HomeBuildingType.Refine:
                {
                    GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIDrugGardenView, HomeBuildingType.Refine);
                }
                break;
            case HomeBuildingType.Pharmacy:
                {
                    GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIPharmacyView);
                }
                break;
            case HomeBuildingType.Workshop:
                {
                    GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIWorkshopView);
                }
                break;
            case HomeBuildingType.DrugGarden:
                {
                    GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIDrugGardenView, HomeBuildingType.DrugGarden);
                }
                break;
            case HomeBuildingType.QiYu:
                {
                    GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIAdventureView);
                }
                break;
        }
    }
}
