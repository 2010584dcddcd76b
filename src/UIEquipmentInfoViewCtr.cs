/*
 * Drives a pop-up that shows one equipment item and lets the player equip or unequip it, repair
 * it, raise its stage, identify it and reroll or replace its random attributes. StartShowWindow
 * stores the item passed in and renders it through UpdateUI, which fills the header labels and
 * hands the same item to the equip, stage and random-attribute sub-panels. Each button only sends
 * a request through the game model. The view then redraws when a server response arrives in
 * OnNetMsgHandle, which is subscribed when the window finishes showing and unsubscribed when it
 * finishes hiding. Only one sub-panel is visible at a time, chosen by OnChangePanel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

using pellanix;
using pellanix.ui;

using Game.Data;

public class UIEquipmentInfoViewCtr : UIBaseViewCtr
{
    public Text[] Labels;
    public ItemCell Cell;
    public GameObject EquipedState;
    public UIStarCtr StarCtr;

    public Toggle curTab;
    public Toggle xiLianTab;
    public Toggle jinJieTab;
    public UIEquipmentEquipPanel EquipPanel;
    public UIEquipmentStagePanel StagePanel;
    public UIEquipmentRandomPanel RandomPanel;

    /// <summary>
    /// The item being shown, set once per opening from the first window argument and used by every
    /// button and response handler.
    /// </summary>
    EquipData equip;

    /// <summary>
    /// Built once and cached: a pop-up that closes on a touch outside it, over a semi-transparent
    /// backdrop.
    /// </summary>
    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIEquipmentInfoView,
                    type = UISettings.UIViewType.PopUp,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
					colliderType = UISettings.UIWindowColliderType.SemiTransparent,
				};
            }
            return _viewData;

        }
    }

    /// <summary>
    /// Expects data[0] to be an EquipData. Any other type yields a null equip, and UpdateUI would
    /// then fail.
    /// </summary>
    protected override void StartShowWindow(object[] data)
    {
        //刷新UI界面
        equip = data[0] as EquipData;

        UpdateUI(equip);

        // Resets to the first panel on every opening so a panel left open last time does not carry
        // over.
        OnChangePanel(0);
        curTab.isOn = true;
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
        //显示界面之后的逻辑

        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CEquipEquipRetMsg_ID, OnNetMsgHandle);                 // 装备
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CRepairEquipRetMsg_ID, OnNetMsgHandle);                 // 修理装备
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CEquipUpStageRetMsg_ID, OnNetMsgHandle);				// 装备进阶回应
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CIdentifyEquipRetMsg_ID, OnNetMsgHandle);               // 装备精炼回应
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CRandGetEquipAttrMsg_ID, OnNetMsgHandle);				// 装备随机属性回应
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CReplaceRandattrRetMsg_ID, OnNetMsgHandle);			// 装备替换随机属性回应
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        //隐藏界面之后的逻辑
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CEquipEquipRetMsg_ID, OnNetMsgHandle);               // 装备
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CRepairEquipRetMsg_ID, OnNetMsgHandle);              // 修理装备
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CEquipUpStageRetMsg_ID, OnNetMsgHandle);				// 装备进阶回应
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CIdentifyEquipRetMsg_ID, OnNetMsgHandle);            // 装备精炼回应
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CRandGetEquipAttrMsg_ID, OnNetMsgHandle);			// 装备随机属性回应
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CReplaceRandattrRetMsg_ID, OnNetMsgHandle);			// 装备替换随机属性回应

    }

    /// <summary>
    /// Hides all three panels, then shows one: 0 shows the equip panel, 1 the random-attribute
    /// panel and 2 the stage panel. Any other index leaves all three hidden.
    /// </summary>
    public void OnChangePanel(int index)
    {
        EquipPanel.gameObject.SetActive(false);
        StagePanel.gameObject.SetActive(false);
        RandomPanel.gameObject.SetActive(false);
        switch (index)
        {
            case 0:
                EquipPanel.gameObject.SetActive(true);
                break;
            case 1:
                RandomPanel.gameObject.SetActive(true);
                break;
            case 2:
                StagePanel.gameObject.SetActive(true);
                break;
        }
    }

    public void OnClickEquipEquipmentBtn()
    {
        // A positive EquipPos means the item is worn, so the same button toggles between unequip
        // and equip.
        if (equip.EquipPos > 0)
        {
            GameMainManager.instance.GameModel.UnEquipEquipment(equip.InstanceID);
        }
        else
        {
            GameMainManager.instance.GameModel.EquipEquipment(equip.InstanceID);
        }
        // The window closes right after the request is sent instead of waiting for the response.
        OnClickClose();
    }

    public void OnClickRepairBtn()
    {
        var cfg = GameMainManager.instance.config.GlobalData;
        // Cost grows with missing durability below 1000. For example, Dura 600 with a per-point
        // cost of 2 for its quality gives (1000 - 600) * 2 = 800 silver.
        int silver = (1000 - equip.Dura) * cfg.GetRepairCostSilver(equip.Qua);

        Alert.Show("修复装备", string.Format("确定要花费 {0} 银两修复 {1} 的耐久吗？", silver, equip.Name),
            3, (flag) =>
            {
                // The repair request is sent only when the dialog callback reports 1. Any other
                // result does nothing.
                if (flag == 1)
                {
                    GameMainManager.instance.GameModel.RepairEquipment(equip.InstanceID);
                }
            });
    }

    public void OnClickStageUpBtn()
    {
        GameMainManager.instance.GameModel.EquipmentStageUp(equip.InstanceID);
    }

    public void OnClickRandomAttrBtn()
    {
        // Sends the 1-based positions of the attributes the player locked, so the server rerolls
        // only the rest.
        List<int> lockedIndexs = RandomPanel.GetLockedItems();
        GameMainManager.instance.GameModel.RandomEquipmentAttr(equip.InstanceID, lockedIndexs);
    }

    public void OnClickReplaceRandomAttrBtn()
    {
        GameMainManager.instance.GameModel.ReplaceRandomAttr(equip.InstanceID);
    }
    public void OnClickIdentifyBtn()
    {
        GameMainManager.instance.GameModel.IdentifyEquipment(equip.InstanceID);
    }

    /// <summary>
    /// Equip, repair and stage responses redraw everything, while identify and replace responses
    /// refresh only the affected panels. All of these read the held equip object, not the payload.
    /// Only the reroll response uses its payload, and only when ErrorCode is 0. It converts each
    /// returned attribute into a preview for RandomPanel; the stored attributes stay unchanged
    /// until the replace request succeeds.
    /// </summary>
    void OnNetMsgHandle(MsgDef msgid, object obj)
    {
        switch (msgid)
        {
            case MsgDef.GS2CEquipEquipRetMsg_ID:
            case MsgDef.GS2CRepairEquipRetMsg_ID:
            case MsgDef.GS2CEquipUpStageRetMsg_ID: //装备进阶回应
                {
                    UpdateUI(equip);
                }
                break;

            case MsgDef.GS2CIdentifyEquipRetMsg_ID: // 装备精炼回应
                {
                    EquipPanel.SetData(equip);
                    RandomPanel.SetData(equip);
                }
                break;

            case MsgDef.GS2CRandGetEquipAttrMsg_ID: // 装备随机属性回应
                {
                    var msg = obj as Pb.GS2CRandGetEquipAttrMsg;
                    if (msg.ErrorCode == 0)
                    {
                        List<EquipRandomAttrData> attrValues = new List<EquipRandomAttrData>();
                        foreach (var i in msg.AttrList)
                        {
                            attrValues.Add(EquipRandomAttrData.Create(i));
                        }
                        RandomPanel.SetRandomAttrs(attrValues);
                    }
                }
                break;

            case MsgDef.GS2CReplaceRandattrRetMsg_ID: // 装备替换随机属性回应
                {
                    RandomPanel.SetData(equip);
                }
                break;
        }

    }

    void UpdateUI(EquipData data)
    {
        // Tabs are shown or hidden on every redraw from the default hero's level: the first at
        // level 25 and above, the second at level 40 and above.
        xiLianTab.gameObject.SetActive(GameMainManager.instance.userData.defaultHero.Lev >= 25);
        jinJieTab.gameObject.SetActive(GameMainManager.instance.userData.defaultHero.Lev >= 40);

        Cell.SetData(data);//装备Icon
        EquipedState.SetActive(data.EquipPos > 0);// 已经装备状态
        // Labels needs at least six entries, in this fixed order.
        Labels[0].text = data.Name;
        Labels[1].text = "类型：" + GameDef.EquipTypeToString(data.Type);
        Labels[2].text = "穿戴等级：" + data.NeedLev;
        // Dura is divided as an int before flooring, so 605 shows as 60.
        Labels[3].text = "耐久："+ (Mathf.FloorToInt(data.Dura/10)).ToString();
        Labels[4].text = "性别要求：" + GameDef.SexTypeToString(data.NeedSex);
        Labels[5].text = "门派要求：无";

        StarCtr.SetData(data.StageLev, data.MaxStageLev);

        // Each sub-panel is refreshed with the same item so all of them stay consistent after any
        // response.
        EquipPanel.SetData(data);
        StagePanel.SetData(data);
        RandomPanel.SetData(data);
    }
}
