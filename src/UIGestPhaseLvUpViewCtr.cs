/*
 * Pop-up for leveling one gest phase: it shows the current and next level, progress toward the
 * next level, the cost of one and of ten attempts, and current against next attribute values. It
 * takes the phase from data[0], redraws through UpDatePanel, and listens for
 * GS2CUpGestPhaseLevRetMsg only while shown. When the level has outgrown the break count, the
 * level-up button hands over to the break window instead of sending a request.
 */
using UnityEngine;
using pellanix.ui;
using pellanix;
using UnityEngine.UI;
using Game;
using Game.Data;
using cfg;

public class UIGestPhaseLvUpViewCtr : UIBaseViewCtr
{
    public Text nameLabel;
    public Text nextNameLabel;
    public Slider expSlider;
    public Text expLabel;
    public Text costOneLabel;
    public Text costTenLabel;
    public Text[] nameLabelList;
    public Text[] curentAttrLabelList;
    public Text[] nextAttrLabelList;

    Game.Data.GestPhaseData gestPhase;

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIGestPhaseLvUpWindow,
                    type = UISettings.UIViewType.PopUp,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent
                };
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow(object[] data)
    {
        gestPhase = data[0] as GestPhaseData;
        UpDatePanel(gestPhase);
    }

    protected override void EndShowWindow()
    { 
        base.EndShowWindow();
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CUpGestPhaseLevRetMsg_ID, OnLeveUpHandle); 
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CUpGestPhaseLevRetMsg_ID, OnLeveUpHandle); 
    }


    /// <summary>
    /// count is the number of attempts passed by the button, matching the one and ten costs shown.
    /// </summary>
    public void OnClickLvUpBtn(int count)
    { 
        // Integer division means one break per ten levels: Lev 10 with BreakCount 0 gives 1 > 0
        // and opens the break window, while Lev 19 with BreakCount 1 gives 1 > 1, false, and sends
        // the level-up.
        if (gestPhase.Lev / 10 > gestPhase.BreakCount)
        {
            // This window closes first, then the break window opens with the default hero and this
            // phase.
            this.OnClickClose();
            Singleton<GameMainManager>.instance.uiManager.OpenWindow(UISettings.UIViewID.UIGestPhaseBreakWindow, new object[] {
                Singleton<GameMainManager>.instance.userData.defaultHero,
                gestPhase
            });
        }
        else
        {
            Singleton<GameMainManager>.instance.GameModel.GestPhaseLvUp(gestPhase.Type, count);     
        }
    }

    private void OnLeveUpHandle(MsgDef mdg, object obj)
    {
        Pb.GS2CUpGestPhaseLevRetMsg msg = obj as Pb.GS2CUpGestPhaseLevRetMsg;
        // The phase is re-read from user data by the hero ID and type in the reply, replacing the
        // stored one so later clicks test the new level.
        gestPhase = Singleton<GameMainManager>.instance.userData.GetHero(msg.HeroID).GetGestPhase((ZhaoShiTag)msg.GestType);
        UpDatePanel(gestPhase);
    }

    private void UpDatePanel(GestPhaseData gp)
    {
        nameLabel.text = string.Format("{0}{1}级", GameDef.ZhaoShiTagToString(gp.Type), gp.Lev);

        // Every attribute row is hidden first; SetAttribute shows again only those the next level
        // defines.
        for (int i = 0; i < nameLabelList.Length; i++)
        {
            nameLabelList[i].transform.parent.gameObject.SetActive(false);
        }

        // Progress, cost and attributes all come from the definition of level Lev + 1.
        GestPhaseLevDefine gpld = Singleton<GameMainManager>.instance.config.GetGestPhaseLevByType(gp.Type, gp.Lev + 1);
        float level = 0;
        if (gpld != null)
        {
            level = gpld.NeedLingWu;
            nextNameLabel.text = string.Format("{0}{1}级", GameDef.ZhaoShiTagToString(gp.Type), gp.Lev + 1);
            // level is a float, so this is a fraction: Exp 30 of NeedLingWu 120 gives 0.25.
            expSlider.value = gp.Exp / level;
            expLabel.text = string.Format("{0}/{1}", gp.Exp, level);
            costOneLabel.text = gpld.OnceCostLingWu.ToString();
            // The ten-attempt cost is shown as ten times the single cost.
            costTenLabel.text = (gpld.OnceCostLingWu * 10).ToString();
            AttributeList nextList = gpld.GetAddAttributeList();
            {
                int i = 0;
                foreach (AttributeData attr in nextList.AttributeValues)
                {
                    // The current value is found in the phase's own attribute additions by the
                    // attribute's type and value type, so row i shows current and next values of
                    // the same attribute.
                    SetAttribute(i, gp.AttributeAdditions.GetAttribute(attr.Type, attr.ValueType), attr);
                    i++;
                }
            }
        }
        else
        {                    
            // Without a next level the bar is full and both costs read zero.
            expSlider.value = 1;
            expLabel.text = string.Format("{0}/{1}", 0, 0);
            nextNameLabel.text = string.Empty;
            costOneLabel.text = "0";
            costTenLabel.text = "0";
        }
    }


    /// <summary>
    /// Rows past the end of nameLabelList are skipped, so extra attributes are dropped.
    /// </summary>
    private void SetAttribute(int index, AttributeData curAttr, AttributeData nextAttr)
    {
        if (index < nameLabelList.Length)
        {
            nameLabelList[index].text = curAttr.Name;
            curentAttrLabelList[index].text = curAttr.ValueString;
            nextAttrLabelList[index].text = nextAttr.ValueString;
            nameLabelList[index].transform.parent.gameObject.SetActive(true);
        }
    }


}
