/*
 * Pop-up that shows a gest phase's current break stage beside the following one, with level cap,
 * added attributes and item costs, and sends the break request. StartShowWindow takes the hero
 * from data[0] and the GestPhaseData from data[1] and fills the view through UpDateUI. The reply
 * handler is registered only between EndShowWindow and EndHideWindow. A successful reply redraws
 * the panel from the user data's default hero and then closes the window.
 */
using UnityEngine;
using pellanix.ui;
using pellanix;
using UnityEngine.UI;
using Game;
using Game.Data;
using cfg;

public class UIGestPhaseBreakViewCtr : UIBaseViewCtr {
    public Text titleCrrLabel;
    public Text titleNextLabel;
    public Text[] nameLabelList;
    public Text[] curentAttrLabelList;
    public Text[] nextAttrLabelList;

    public GameObjectPool costPool;

    /// <summary>
    /// Phase shown by the window; its Type is what OnClickBreakUpBtn sends with the request.
    /// </summary>
    private Game.Data.GestPhaseData gestPhase;
    private HeroData hero;

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIGestPhaseBreakWindow,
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
        // Callers pass the hero first and the phase second, as UIGestPhaseLvUpViewCtr and
        // UIRoleViewCtr do once the phase's level has reached the next break.
        hero = data[0] as HeroData;
        gestPhase = data[1] as GestPhaseData;
        UpDateUI(hero, gestPhase);
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CUpGestPhaseRetMsg_ID, OnBreakUpHandle);
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CUpGestPhaseRetMsg_ID, OnBreakUpHandle);
    }

    public void OnClickBreakUpBtn()
    {
        // Only sends the request; the view changes when the GS2CUpGestPhaseRetMsg reply reaches
        // OnBreakUpHandle.
        Singleton<GameMainManager>.instance.GameModel.GestPhaseBreakUp(gestPhase.Type);     
    }

    private void OnBreakUpHandle(MsgDef mdg, object obj)
    {
        Pb.GS2CUpGestPhaseRetMsg msg = obj as Pb.GS2CUpGestPhaseRetMsg;
        // A nonzero error code leaves the window open and unchanged.
        if (msg.ErrorCode == 0)
        {
            HeroData hero = Singleton<GameMainManager>.instance.userData.defaultHero;
            // The phase is looked up again by the type in the reply, so the redraw uses the
            // updated break count.
            GestPhaseData gp = hero.GetGestPhase((ZhaoShiTag)msg.GestType);
            UpDateUI(hero, gp);
            OnClickClose();
        }
    }

    private void UpDateUI(HeroData hero, GestPhaseData gp)
    { 
        // Rows describe the stage at the current BreakCount and the one after it; with BreakCount
        // 2, stages 2 and 3 are read.
        GestPhaseDefine crrgp = Singleton<GameMainManager>.instance.config.GetGestPhaseByType(gp.Type, gp.BreakCount);
        GestPhaseDefine nextgp = Singleton<GameMainManager>.instance.config.GetGestPhaseByType(gp.Type, gp.BreakCount + 1);
        titleCrrLabel.text = gp.Title;
        titleCrrLabel.color = ConfigTools.GetGestPhaseColor(gp.BreakCount);
        // Attribute rows start at index 1 because row 0 holds the level cap; they stay hidden
        // unless an attribute fills them.
        for (int i = 1; i < nameLabelList.Length; i++)
        {
            nameLabelList[i].transform.parent.gameObject.SetActive(false);
        }

        nameLabelList[0].text = string.Format("{0}等级上限", GameDef.ZhaoShiTagToString(gp.Type));
        // Before any break the cap is the fixed text 10 instead of a value from the current
        // stage's config.
        curentAttrLabelList[0].text = gp.BreakCount <= 0 ? "10" : crrgp.MaxGestLev.ToString();
        // With no config for the current stage, no attribute rows are shown.
        AttributeList attributeList = crrgp != null ? crrgp.GetAddAttributeList() : null;
        int index = 1;
        if (attributeList != null)
        foreach (AttributeData attr in attributeList.AttributeValues)
        {
            // Attributes beyond the number of rows are counted but not drawn.
            if (index < nameLabelList.Length)
            { 
                nameLabelList[index].text = attr.Name;
                curentAttrLabelList[index].text = attr.ValueString;
                nameLabelList[index].transform.parent.gameObject.SetActive(true);
            }
            index++;
        }
        if (nextgp != null)
        {             
            titleNextLabel.text = nextgp.Title;
            titleNextLabel.color = ConfigTools.GetGestPhaseColor(gp.BreakCount + 1);
            nextAttrLabelList[0].text = nextgp.MaxGestLev.ToString();

            // Next-stage values are written in the same order as the current ones, so row i pairs
            // the same attribute position.
            attributeList = nextgp.GetAddAttributeList();
            index = 1;
            foreach (AttributeData attr in attributeList.AttributeValues)
            {
                if (index < nameLabelList.Length)
                {
                    nextAttrLabelList[index].text = attr.ValueString;
                }
                index++;
            }
            // Cost cells go back to the pool first, then one cell is taken for each cost slot
            // whose item ID is not 0, so at most two appear.
            costPool.resetAllTarget();
            if (nextgp.NeedItemTypeID != 0)
            {
                ItemCell costCell = costPool.getIdleTarget<ItemCell>();
                costCell.SetData(new PropsData(nextgp.NeedItemTypeID){Count = nextgp.NeedItemCount});
            }
            if (nextgp.NeedItemTypeID2 != 0)
            {
                ItemCell costCell = costPool.getIdleTarget<ItemCell>();
                costCell.SetData(new PropsData(nextgp.NeedItemTypeID2){Count = nextgp.NeedItemCount2});
            }
        }
        else
        {           
            // No following stage exists, so the next title and the first four next-value labels
            // are blanked.
            titleNextLabel.text = string.Empty;
            nextAttrLabelList[0].text = string.Empty;
            nextAttrLabelList[1].text = string.Empty;
            nextAttrLabelList[2].text = string.Empty;
            nextAttrLabelList[3].text = string.Empty;
        }
    }
}
