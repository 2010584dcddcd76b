/*
 * Shows a pop-up with the next level of a homeland building and lets the player ask for the
 * upgrade. The window opens with the building type as data[0]. StartShowWindow stores that type,
 * and UpdateUI reads the current level, treats the target as one level higher, and shows exactly
 * one sub-panel or the unlock text for that type. The upgrade button only sends the request
 * through the game model. The screen is redrawn when the level-up reply arrives, because the reply
 * handler is added when showing ends and removed when hiding ends.
 */
using cfg;
using Game.Data;
using Google.Protobuf.Protocol;
using pellanix;
using UnityEngine;
using UnityEngine.Internal;
using UnityEngine.UI;
using pellanix.ui;
using static UnityEngine.UI.CanvasScaler;


public class UIHomeLvUpViewCtr : UIBaseViewCtr
{
    public UIHomeLvUpPracticeRoomPanel practiceRoomPanel;
    public UIHomeLvUpWorkShopPanel workShopPanel;
    public UIHomeLvUpGardenPanel gardenPanel;
    public Text titleText;
    public Text unlockText;
    public Text tipsText;
    public Text costText;

    private HomeBuildingType type;

    public override UIViewData viewData
    {
        get
        {
            if (null == _viewData)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIHomeLvUpView,
                    type = UISettings.UIViewType.PopUp,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                    showMode = UISettings.UIViewShowMode.DoNothing,
                };
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow(object[] data)
    {
        // The opener must pass a HomeBuildingType as the first element; the pharmacy and practice
        // room views pass Pharmacy and TrainingRoom.
        type = (HomeBuildingType)data[0];
        UpdateUI();
    } 

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CHomeFactoryUpLevRetMsg_ID, OnNetHandle);
    }
    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CHomeFactoryUpLevRetMsg_ID, OnNetHandle);
    }
    public void OnClickLvUpBtn()
    {
        // No local state changes here; the view refreshes only when GS2CHomeFactoryUpLevRetMsg
        // comes back and OnNetHandle runs UpdateUI.
        GameMainManager.instance.GameModel.HomeLvUp(type);
    }
    private void OnNetHandle(MsgDef md, object msg)
    {
        UpdateUI();
    }
    private void UpdateUI()
    {
        int cur = 0;
        int to = 0;
        // The homeland keeps its level on HomeLandInfo itself, while every other type is looked up
        // as a building; a current level of 3 gives cur 3 and to 4.
        if (type == HomeBuildingType.Home)
        {
            cur = GameMainManager.instance.gameInfo.HomeLandInfo.Lev;
            to = cur + 1;
        }
        else
        {
            var building = GameMainManager.instance.gameInfo.HomeLandInfo.GetBuilding(type);
            cur = building.Lev;
            to = cur + 1;
        }
        titleText.text = string.Format("{0}升级Lv.{1}", GameDef.HomeBuildingToString(type), cur);
        // Everything is hidden first, so a panel made visible for an earlier type does not stay on
        // screen after a refresh.
        ResetPanel();
        switch (type)
        {
            case HomeBuildingType.Home:
                SetHomeUnLockBuildingText(to);
                break;
            case HomeBuildingType.TrainingRoom:
                practiceRoomPanel.gameObject.SetActive(true);
                practiceRoomPanel.SetData(cur, to);
                break;
            case HomeBuildingType.Pharmacy:
            // Pharmacy and Workshop share the list panel, which chooses its own title and recipe
            // groups from the type.
            case HomeBuildingType.Workshop:
                workShopPanel.gameObject.SetActive(true);
                workShopPanel.SetData(type, to);
                break;
            case HomeBuildingType.Refine:
            case HomeBuildingType.DrugGarden:
                gardenPanel.gameObject.SetActive(true);
                gardenPanel.SetData(type, cur, to);
                break;
            default:break;
        }
        var def = GameMainManager.instance.config.GetHomeLandLevByTypeAndLv(type, to);
        // When no config row exists for the target level, tips and cost keep whatever text they
        // had before.
        if (null != def)
        {
            if (type != HomeBuildingType.Home)
            {
                // Only non-home buildings show the homeland level that the target row requires.
                tipsText.text = string.Format("需要家园等级{0}", def.NeedHomelandLev);
            }
            else
            {
                tipsText.text = string.Empty;
            }
            costText.text = GameUtils.GetCurrencyString(def.NeedSilver);
        }
    }
    private void ResetPanel()
    {
        practiceRoomPanel.gameObject.SetActive(false);
        workShopPanel.gameObject.SetActive(false);
        gardenPanel.gameObject.SetActive(false);
        unlockText.gameObject.SetActive(false);
    }
    /// <summary>
    /// Builds the list of buildings unlocked when the homeland reaches lv, with names separated by
    /// spaces. Every config row with that level appends its own label and names. When no row
    /// matches, only the header stays.
    /// </summary>
    private void SetHomeUnLockBuildingText(int lv)
    {
        unlockText.gameObject.SetActive(true);
        unlockText.text = "升级家园等级\n";
        var homeLandConfig = GameMainManager.instance.config.Homeland;
        foreach (var item in homeLandConfig)
        {
            if (item.Lev == lv)
            {
                var info = item.GetUnLockBuildings();
                unlockText.text += "解锁建筑：";
                foreach (var buiding in info)
                {
                    unlockText.text += GameDef.HomeBuildingToString(buiding) + " ";
                }
            }
        }
    }

}
