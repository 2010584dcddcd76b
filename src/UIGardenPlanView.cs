/*
 * Lets the player pick what to put into one herb-garden or refinery slot. The controller receives
 * the building type and slot index as data[0] and data[1] and filters the Compose config down to
 * the matching group. It then fills a pool with one UIGardenPlanItem per recipe, and each item
 * shows its recipe and disables its toggle when the player cannot afford the cost. The plan button
 * reads the checked toggle from the group and sends the plant or refine request for the stored
 * slot. It then closes this window and reopens the slot view for the same building.
 */
using Game;
using Game.Data;
using static Game.Data.HomeLandData;
using GameProto;
using pellanix;
using pellanix.ui;

using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class UIGardenPlanItem : MonoBehaviour
{
    public ItemCell cell;
    public Text nameText;
    public Text getText;
    public Text costText;
    public Text timeText;
    public Toggle toggle;

    private cfg.ComposeDefine data;

    /// <summary>
    /// Label tints for unaffordable and affordable recipes, written as 0–255 hex channels scaled to
    /// Unity's 0–1 range.
    /// </summary>
    private Color disableColor = new Color(0x5f / 255.0f, 0x5e / 255.0f, 0x5d / 255.0f);
    private Color normalColor = new Color(0x37 / 255.0f, 0x28 / 255.0f, 0x23 / 255.0f);

    public void SetData(cfg.ComposeDefine data)
    {
        // Cleared on every bind so a pooled item never carries an earlier selection into a new
        // list.
        toggle.isOn = false;

        this.data = data;

        List<IItemCellData> getCells = data.GetComposeCells();

        // The first compose cell is treated as the single cost item, and its count is the amount
        // checked against the player's stock below.
        PropsData propsData = getCells[0] as PropsData;
        // Labels are filled only for TargetItemType 1 in the Farm or Melting group; the two
        // branches differ only in the time label.
        if (data.TargetItemType == 1)
        {
            if (data.GroupType == (int)ComposeGroup.Farm)
            {
                PropsData herbs = new PropsData(data.TargetItemTypeID, 0);

                cell.SetData(herbs);
                nameText.text = herbs.Name;

                getText.text = string.Format("产量：{0}", data.TargetItemCount);
                costText.text = string.Format("消耗：{0} x{1}", propsData.Name, propsData.Count);
                // Time is read as seconds: a Time of 3661 becomes a TimeSpan of 1 hour, 1 minute
                // and 1 second before formatting.
                timeText.text = string.Format("种植耗时：{0}", GameUtils.ToTimeStr(new System.TimeSpan(0, 0, data.Time)));
            }
            else if (data.GroupType == (int)ComposeGroup.Melting)
            {
                PropsData materiel = new PropsData(data.TargetItemTypeID, 0);

                cell.SetData(materiel);
                nameText.text = materiel.Name;
                getText.text = string.Format("产量：{0}", data.TargetItemCount);
                costText.text = string.Format("消耗：{0} x{1}", propsData.Name, propsData.Count);
                timeText.text = string.Format("打铁耗时：{0}", GameUtils.ToTimeStr(new System.TimeSpan(0, 0, data.Time)));
            }
        }


        PropsData userItem = GameMainManager.instance.userData.GetItemByTypeID(propsData.TypeID);
        // A recipe costing 5 is disabled when the player holds 3 or holds none; holding exactly 5
        // enables it.
        if (userItem == null || userItem.Count < propsData.Count)
        {
            toggle.interactable = false;
            cell.SetGray(true);

            nameText.color = disableColor;
            getText.color = disableColor;
            costText.color = disableColor;
            timeText.color = disableColor;
        }
        else
        {
            toggle.interactable = true;
            cell.SetGray(false);

            nameText.color = normalColor;
            getText.color = normalColor;
            costText.color = normalColor;
            timeText.color = normalColor;
        }
    }

    public cfg.ComposeDefine GetData()
    {
        return data;
    }
}

public class UIGardenPlanViewCtr : UIBaseViewCtr
{
    public GameObjectPool pool;
    public ToggleGroup toggleGroup;
    public Text titleText;
    public Image planBtnImg;
    public Image refineBtnImg;

    private List<cfg.ComposeDefine> datas;

    private HomeBuildingType building;
    private int index;

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIGardenPlanView,
                    type = UISettings.UIViewType.PopUp,
                    showMode = UISettings.UIViewShowMode.DoNothing,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                };
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow(object[] data)
    {
        building = (HomeBuildingType)data[0];
        index = (int)data[1];

        // Drug is the default group and is used only if the building is neither the garden nor the
        // refinery.
        ComposeGroup group = ComposeGroup.Drug;
        if (building == HomeBuildingType.DrugGarden)
        {
            group = ComposeGroup.Farm;

            titleText.text = "选择种子";

            planBtnImg.gameObject.SetActive(true);
            refineBtnImg.gameObject.SetActive(false);
        }
        else if (building == HomeBuildingType.Refine)
        {
            group = ComposeGroup.Melting;

            titleText.text = "选择材料";

            planBtnImg.gameObject.SetActive(false);
            refineBtnImg.gameObject.SetActive(true);
        }


        List<cfg.ComposeDefine> list = GameMainManager.instance.config.Compose;
        datas = new List<cfg.ComposeDefine>();
        foreach (cfg.ComposeDefine item in list)
        {
            if (item.GroupType == (int)group)
            {
                datas.Add(item);
            }
        }
        SetList(datas);
    }

    private void SetList(List<cfg.ComposeDefine> list)
    {
        pool.resetAllTarget();
        foreach (cfg.ComposeDefine item in list)
        {
            UIGardenPlanItem planItem = pool.getIdleTarget<UIGardenPlanItem>();
            planItem.SetData(item);
        }
    }

    public void OnClickPlanBtn()
    {
        cfg.ComposeDefine targetComopse = null;
        // Only active toggles are checked, and the first one that is on is used. With nothing
        // selected, targetComopse stays null and a tip is shown instead of a request.
        IEnumerable<Toggle> toggles = toggleGroup.ActiveToggles();
        foreach (Toggle toggle in toggles)
        {
            if (toggle.isOn)
            {
                UIGardenPlanItem item = toggle.GetComponent<UIGardenPlanItem>();
                targetComopse = item.GetData();
                break;
            }
        }

        if (building == HomeBuildingType.DrugGarden)
        {
            if (targetComopse == null)
            {
                Tips.Show("请选择要种植的种子");
                return;
            }

            GameMainManager.instance.GameModel.PlantingHerbs(targetComopse.ID, index);
        }
        else if (building == HomeBuildingType.Refine)
        {
            if (targetComopse == null)
            {
                Tips.Show("请选择要熔炼的材料");
                return;
            }

            GameMainManager.instance.GameModel.RefiningMaterial(targetComopse.ID, index);
        }

        // Closing before reopening returns the player to the slot view for the same building after
        // the request is sent.
        OnClickClose();
        GameMainManager.instance.uiManager.OpenWindow(pellanix.ui.UISettings.UIViewID.UIDrugGardenView, building);
    }
}
