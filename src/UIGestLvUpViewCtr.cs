/*
 * Popup that shows one gest's details and its level-up and layer-breakthrough requirements and
 * costs. StartShowWindow takes the GestData from the first open argument, then UpdateUI rebuilds
 * every label from it. The buttons only send requests through GameModel; the view refreshes when
 * the matching GS2C reply arrives, with handlers registered in EndShowWindow and removed in
 * EndHideWindow. The helpers compose rich-text color tags, and each requirement text picks one of
 * several conditions from the gest level, layer and hero level.
 */
using UnityEngine;
using UnityEngine.UI;

using Game.UI;
using Game.Data;
using pellanix;
using Pb;
using pellanix.ui;
using cfg;

public class UIGestLvUpViewCtr : UIBaseViewCtr
{
	public UIGestCell gestCell;

	public Text gestNameLabel;
	public Text gestCDLabel;
	public Text gestTypeLabel;
	public Text gestZhenQiCostLabel;
	public Text gestDescLabel;
	
	public Text curSkillDescLabel;
	public Text nextSkillDescLabel;
	
	public Text lvUpLimitLabel;
	public Text lvUpCostCoinLabel;
    public Text lvUpCostGanWuLabel;
	
	public UIStarCtr layerCount;
	public Text layerDescLabel;
	public Text layerLimitLabel;
	
	public GameObjectPool layerCostItemPool;
	
	GestData data;

	HeroData hero;

    public override pellanix.ui.UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData();
                _viewData.id = UISettings.UIViewID.UIGestLvUpView;
                // Popup that closes when the semi-transparent backdrop is touched.
                _viewData.type = UISettings.UIViewType.PopUp;
                _viewData.colliderMode = UISettings.UIWindowColliderMode.TouchClose;
                _viewData.colliderType = UISettings.UIWindowColliderType.SemiTransparent;
            }
            return _viewData;
        }
    }
    protected override void StartShowWindow(object[] data)
    {
        // data[0] must be a GestData; any other argument leaves data null, and UpdateUI then fails
        // on its first access.
        this.data = data[0] as GestData;
        hero = Singleton<GameMainManager>.instance.userData.defaultHero;
		
        UpdateUI();
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
		
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CGestLvUpRetMsg_ID, OnGestLvUpHandle);
		NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CGestLayerUpRetMsg_ID, OnGestLayerUpHandle);
	}

    protected override void EndHideWindow()
    {
        base.EndHideWindow();
		
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CGestLvUpRetMsg_ID, OnGestLvUpHandle);
		NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CGestLayerUpRetMsg_ID, OnGestLayerUpHandle);
    }
	
	public void OnClickLvUpBtn()
	{
		// Only sends the request; the labels change when GS2CGestLvUpRetMsg arrives.
		Singleton<GameMainManager>.instance.GameModel.GestLvUp(data.InstanceID);
	}
	
	public void OnClickLayerUpBtn()
	{
		Singleton<GameMainManager>.instance.GameModel.GestLayerUp(data.InstanceID);
	}
	
	void OnGestLvUpHandle(MsgDef md, object msg)
	{
		GS2CGestLvUpRetMsg retMsg = msg as GS2CGestLvUpRetMsg;
		
        // Refreshes from the same GestData instance, so the new level and costs appear only once
        // it has been updated from the reply.
        UpdateUI();
	}

	void OnGestLayerUpHandle(MsgDef md, object msg)
	{
		GS2CGestLayerUpRetMsg retMsg = msg as GS2CGestLayerUpRetMsg;

		UpdateUI();
	}
	
	void UpdateUI()
	{
		gestCell.SetData(data);
		
		gestNameLabel.text = GetColorRichText(data.Name, "#372823");
		// CD is in milliseconds; 1500 is shown as "1.50" seconds.
		gestCDLabel.text = GetColorRichText("出招时间：", "#372823") + GetColorRichText( ((float)data.CD/1000).ToString("F2") + "秒", "#875032");
		gestTypeLabel.text = GetColorRichText("类型：", "#372823") + GetColorRichText(GameDef.ZhaoShiTagToString(data.Type), "#875032");
		
		gestZhenQiCostLabel.text = GetColorRichText("真气消耗：", "#372823") + GetColorRichText(data.CostZQ.ToString(), "#875032");
		gestDescLabel.text = GetColorRichText(data.Desc, "#d4d0bb");
		curSkillDescLabel.text = GetColorRichText("<当前等级>\n", "#372823") + GetColorRichText(data.GetActiveSkillDesc(data.GestLv), "#591e00");
		// A next-level description exists only while GestLv is below the number of GestUpLev
		// config entries.
		if(data.GestLv < Singleton<GameMainManager>.instance.config.GestUpLev.Count)
		{
			nextSkillDescLabel.text = GetColorRichText("<下一等级>\n", "#372823") + GetColorRichText(data.GetActiveSkillDesc(data.GestLv + 1), "#591e00");
		}
		else
		{
			nextSkillDescLabel.text = GetColorRichText("<下一等级>\n", "#372823") + GetColorRichText("已达到最高等级", "#591e00");
		}
		
		lvUpLimitLabel.text = GetActiveSkillLvUpDesc();
		lvUpCostCoinLabel.text = data.LvUpCostCoin.ToString();
        lvUpCostGanWuLabel.text = data.LvUpCostGanWu.ToString();
		
		layerCount.SetData(data.GestLayer);
		layerDescLabel.text = GetGestLayerDesc();
		layerLimitLabel.text = GetPassiveSkillLvUpDesc();
		
		// Returns all pooled cost cells before filling in up to two new ones, so costs from an
		// earlier refresh do not remain.
		layerCostItemPool.resetAllTarget();
		
		if(data.LayerUpCostGanWuDan > 0)
		{
            // Item type 110701 is the one whose owned count is compared against
            // LayerUpCostGanWuDan.
            PropsData costGW = new PropsData(110701);
            costGW.Count = data.LayerUpCostGanWuDan;
			PropsData hasGW = Singleton<GameMainManager>.instance.userData.GetItemByTypeID(110701);
			ItemCell gwCell = layerCostItemPool.getIdleTarget<ItemCell>();
			gwCell.SetData(costGW);
			gwCell.Text = UITools.GetItemCountText(data.LayerUpCostGanWuDan, (int)hasGW.Count);
		}
		
		if(data.LayerUpCostMiJi > 0)
		{
            // The book cost uses the gest's own LearnProps item type.
            PropsData costMJ = new PropsData(data.LearnProps);
            costMJ.Count = data.LayerUpCostMiJi;
			PropsData hasMJ = Singleton<GameMainManager>.instance.userData.GetItemByTypeID(data.LearnProps);
			ItemCell mjCell = layerCostItemPool.getIdleTarget<ItemCell>();
			mjCell.SetData(costMJ);
			mjCell.Text = UITools.GetItemCountText(data.LayerUpCostMiJi, (int)hasMJ.Count);
		}
	}
	
	/// <summary>
	/// Wraps str in a Unity rich-text color tag; tags can be nested, which the labels below rely
	/// on.
	/// </summary>
	string GetColorRichText(string str, string color)
	{
		return string.Format("<color={0}>{1}</color>", color, str);
	}
	
	/// <summary>
	/// Shows "can level up" while GestLv is below MaxLv. Otherwise, if the cap equals the hero
	/// level, it asks for hero level Lev+1, for example 31 at level 30. In any other case it asks
	/// for the next phase of this gest type (BreakCount+1) and shows the max-level text when no
	/// such phase is configured.
	/// </summary>
	string GetActiveSkillLvUpDesc()
	{
		string str = GetColorRichText("<升级条件>", "#372823");
		if(data.GestLv < data.MaxLv)
		{
			str += GetColorRichText("可升级", "#591e00");
		}
		else
		{
			if(hero.Lev == data.MaxLv)
			{
				str += string.Format("<color={0}>角色等级达到<color={1}>{2}级</color></color>", "#591e00", "#ff0000", hero.Lev+1);
			}
			else
			{
				GestPhaseDefine phase = Singleton<GameMainManager>.instance.config.GetGestPhaseByType(data.Type, hero.GetGestPhase(data.Type).BreakCount+1);
				if(phase != null)
				{
					str += string.Format("<color={2}>{0}</color><color={1}>境界达到<color={3}>{4}</color></color>", GameDef.ZhaoShiTagToString(data.Type), "#591e00", "#44e8f7", "#ff0000", phase.Title);
				}
				else
				{
					str += GetColorRichText("已达到最高等级", "#591e00");
				}
			}
		}
		
		return str;
	}
	
	/// <summary>
	/// Breakthrough is available while GestLayer is below MaxLayer; otherwise the text requires
	/// gest level (GestLayer+1)*10, so layer 2 needs level 30.
	/// </summary>
	string GetPassiveSkillLvUpDesc()
	{
		string str = GetColorRichText("<突破条件>", "#372823");
		if(data.GestLayer < data.MaxLayer)
		{
			str += GetColorRichText("可突破", "#591e00");
		}
		else
		{
			int lv = (data.GestLayer+1) * 10;
			str += GetColorRichText("武功等级达到"+GetColorRichText(lv.ToString(), "#ff0000"), "#591e00");
		}
		return str;
	}
	
	/// <summary>
	/// Lists one line per passive skill, with the first GestLayer entries highlighted as unlocked.
	/// With GestLayer 2 and four skills, layers 1 and 2 are highlighted and layers 3 and 4 are
	/// gray; no newline follows the last line.
	/// </summary>
	string GetGestLayerDesc()
	{
		string str = string.Empty;
		
		str += GetColorRichText("<突破效果>\n", "#372823");
		for(int i = 0; i<data.PassiveSkills.Count; ++i)
		{
			string color = "#64554b";
			if(i < data.GestLayer)
			{
				color = "#44e8f7";
			}
			str += GetColorRichText(string.Format("<{0}层效果>", i+1) + data.GetPassiveSkillDesc(i+1), color) + (i != data.PassiveSkills.Count - 1 ? "\n" : string.Empty);
		}
		
		return str;
	}
}
