/*
 * Drives the hero equipment screen: equipped slots along the top, and below them a filtered,
 * sorted grid of pack equipment. StartShowWindow loads the default hero and a fresh filter, then
 * UpdateUI fills the slot cells from positions 1..Cells.Length and rebuilds the grid. It then
 * passes the grid list through GetDatasByFilter and SortEquipment. Server replies are handled only
 * between EndShowWindow and EndHideWindow, and most of them trigger a full UpdateUI. selectPos and
 * curTab are shared between the tab callbacks, slot selection and the strengthen panel, so the
 * panel always follows the last selected slot.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Game.UI;
using Game.Data;
using Pb;

using pellanix;
using System;
using pellanix.ui;

public class UIEquipmentViewCtr: UIBaseViewCtr
{
	public ItemCell[] Cells;
	public Text NameLabel;
	public Text LvLabel;
	public Image RoleImg;
	
	public Toggle FirstToggle;
	public Toggle DecomposeToogle;
	public DynamicGridLayoutGroup Gride;
	public UIEquipmentStrengthenPanel StrengthenPanel;
	
	public Sprite[] RoleSprites;
	
	HeroData hero;
	List<EquipData> allEquipment;
	
	/// <summary>
	/// Equipment slot position chosen last; positions are 1-based, so slot 1 is Cells[0].
	/// </summary>
	int selectPos;
	
	/// <summary>
	/// Kept across refreshes so UpdateUI reapplies it, and handed back to the filter window as its
	/// default.
	/// </summary>
	EquipmentFilter curFilter;

	/// <summary>
	/// 0 while the equipment tab is active and 1 while the strengthen tab is active; only 0 lets
	/// slot selection open the info window.
	/// </summary>
	int curTab;

    public override pellanix.ui.UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData();
                _viewData.id = UISettings.UIViewID.UIEquipmentView;
                _viewData.type = UISettings.UIViewType.Fixed;
                _viewData.showMode = UISettings.UIViewShowMode.HideOtherWindow;
            }
            return _viewData;
        }
    }
    /// <summary>
    /// Resets the filter on every show and turns the first tab on before the first refresh.
    /// </summary>
    protected override void StartShowWindow(object[] data)
    {
        hero = Singleton<GameMainManager>.instance.userData.defaultHero;
		curFilter = new EquipmentFilter();
		FirstToggle.isOn = true;
		
        UpdateUI();
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
		
		// Registered after the window finishes showing and removed in EndHideWindow, so replies
		// arriving while hidden never touch these widgets.
		NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CEquipEquipRetMsg_ID, OnNetMsgHandle);
		NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CRepairEquipRetMsg_ID, OnNetMsgHandle);
		NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CEquipUpLevRetMsg_ID, OnNetMsgHandle);
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CDecomEquipRetMsg_ID, OnNetMsgHandle);
	}

    protected override void EndHideWindow()
    {
        base.EndHideWindow();

		NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CEquipEquipRetMsg_ID, OnNetMsgHandle);
		NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CRepairEquipRetMsg_ID, OnNetMsgHandle);
		NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CEquipUpLevRetMsg_ID, OnNetMsgHandle);
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CDecomEquipRetMsg_ID, OnNetMsgHandle);
    }
    /// <summary>
    /// The decompose view is a separate window opened by the RongLian tab, so it is closed here or
    /// it would outlive this screen.
    /// </summary>
    protected override void StartHideWindow()
    {
        Singleton<GameMainManager>.instance.uiManager.CloseWindow(UISettings.UIViewID.UIDecomposeView);
    }
    public void OnEquipmentTabChange(bool isSelected)
	{
		if(isSelected)
		{
			curTab = 0;
		}
	}
	
	public void OnStrengthenTabChange(bool isSelected)
	{
		if(isSelected)
		{
			curTab = 1;
			// Re-targets the strengthen panel at the current slot, because selection may have
			// changed while another tab was active.
			StrengthenPanel.SetData(selectPos);
		}
	}

    public void OnRongLianTabChange(bool isSelected)
    {
        if (isSelected)
        {
            Singleton<GameMainManager>.instance.uiManager.OpenWindow(UISettings.UIViewID.UIDecomposeView);
        }
        else
        {
            Singleton<GameMainManager>.instance.uiManager.CloseWindow(UISettings.UIViewID.UIDecomposeView);
        }
    }

	public void OnClickFilterBtn()
	{
        Singleton<GameMainManager>.instance.uiManager.OpenWindow(UISettings.UIViewID.UIEquipmentFilterView, new UIEquipmentFilterData { 
			OnSelectComplate = OnSelectedFilter,
            DefaultFilter = curFilter
        });
	}
	
	public void OnClickEquip(ItemCell cell)
	{
        Singleton<GameMainManager>.instance.uiManager.OpenWindow(UISettings.UIViewID.UIEquipmentInfoView, cell.GetData());
	}
	
	/// <summary>
	/// Sends a level-up request only for an occupied slot with EquipPos above 0; the panel is
	/// refreshed when the GS2CEquipUpLevRetMsg reply arrives.
	/// </summary>
	public void OnClickStrengthenBtn()
	{
		EquipData data = Singleton<GameMainManager>.instance.userData.defaultHero.GetEquipByPos(selectPos);
		if(data != null && data.EquipPos > 0)
		{
			Singleton<GameMainManager>.instance.GameModel.EquipmentLevelUp(selectPos);
		}
	}
	
	public void OnSelectEquipedChange(int pos)
	{
        selectPos = pos;
        // Converts the 1-based position to a cell index; pos 3 reads Cells[2].
        ItemCell cell = Cells[pos - 1];
        Toggle tog = cell.GetComponentInParent<Toggle>();
        // Toggle groups also report the slot being switched off, so work is done only for the
        // toggle that is now on.
        if (tog != null && tog.isOn)
        {
            EquipData data = cell.GetData() as EquipData;
            if (curTab == 0 && data != null)
            {
                Singleton<GameMainManager>.instance.uiManager.OpenWindow(UISettings.UIViewID.UIEquipmentInfoView, data);
            }
            StrengthenPanel.SetData(pos);
        }
	}
	
	void OnNetMsgHandle(MsgDef msgid, object obj)
    {
		switch(msgid)
		{
			case MsgDef.GS2CEquipEquipRetMsg_ID:
				UpdateUI();
				break;
			// Repair replies are received but cause no refresh.
			case MsgDef.GS2CRepairEquipRetMsg_ID:
				break;
			case MsgDef.GS2CEquipUpLevRetMsg_ID:
				UpdateUI();
				StrengthenPanel.SetData(selectPos);
				break;
            case MsgDef.GS2CDecomEquipRetMsg_ID:
			UpdateUI();
			break;
 		}
	}
	
	void OnSelectedFilter(EquipmentFilter filter)
	{
		curFilter = filter;

		List<EquipData> filterList = GetDatasByFilter(allEquipment, filter);
		SortEquipment(filterList);
		Gride.SetData(filterList);
	}
	
	void UpdateUI()
	{
		// Sex 1 picks sprite 0 and Sex 2 picks sprite 1; a Sex of 0 is clamped to index 0 rather
		// than going negative.
		RoleImg.sprite = RoleSprites[Mathf.Max((int)hero.Sex - 1, 0)];
        // The decompose tab only appears once the hero reaches level 30.
        DecomposeToogle.gameObject.SetActive(Singleton<GameMainManager>.instance.userData.defaultHero.Lev >= 30);
		NameLabel.text = Singleton<GameMainManager>.instance.userData.Name;
		LvLabel.text = hero.Lev.ToString();
		for(int i=0; i<Cells.Length; ++i)
		{
			EquipData data = hero.GetEquipByPos(i+1);
			Cells[i].SetData(data);
		}
		
		// Rebuilt from the pack on every refresh, so the grid reflects equipment gained or
		// consumed by the last server reply.
		allEquipment = new List<EquipData>();
		
		ICollection<EquipData> datas = Singleton<GameMainManager>.instance.userData.EquipPackValues;
		foreach(EquipData data in datas)
		{
			allEquipment.Add(data);
		}
		
		List<EquipData> filterList = GetDatasByFilter(allEquipment, curFilter);
		
		SortEquipment(filterList);
		
		Gride.SetData(filterList);
	}
	
	/// <summary>
	/// Keeps equipment matching any listed quality AND any listed type; an empty list means that
	/// criterion is ignored. For example, Quas {Q1}, Types {} keeps every Q1 item of any type. When
	/// both lists are empty the input list itself is returned, not a copy, so the sort that follows
	/// reorders allEquipment.
	/// </summary>
	List<EquipData> GetDatasByFilter(List<EquipData> list, EquipmentFilter filter)
	{
		List<QualityType> quas = filter.Quas;
		List<EquipType> types = filter.Types;
		
		if(quas.Count == 0 && types.Count == 0)
		{
			return list;
		}
		
		List<EquipData> rs = new List<EquipData>();
		foreach(EquipData equip in list)
		{
			bool exist = false;
			
			if(quas.Count == 0)
			{
				exist = true;
			}
			
			foreach(QualityType q in quas)
			{
				if( q == equip.Qua)
				{
					exist = true;
					break;
				}
			}
			
			if(!exist)
			{
				continue;
			}
			
			// Reset before the type check so a quality match alone cannot let an item through.
			exist = false;
			
			if(types.Count == 0)
			{
				exist = true;
			}
		
			foreach(EquipType t in types)
			{
				if( t == equip.Type)
				{
					exist = true;
					break;
				}
			}
			
			if(exist)
			{
				rs.Add(equip);
			}
		}
		return rs;
	}
	
	/// <summary>
	/// Sorts in place: higher quality first, and among equal quality the lower type value first.
	/// For example, (Q2, T3), (Q3, T5) and (Q2, T1) come out as (Q3, T5), (Q2, T1), (Q2, T3).
	/// </summary>
	void SortEquipment(List<EquipData> list)
	{
		list.Sort((EquipData l, EquipData r)=>
		{
			if(l.Qua > r.Qua)
			{
				return -1;
			}
			else if(l.Qua < r.Qua)
			{
				return 1;
			}
			
			if(l.Type > r.Type)
			{
				return 1;
			}
			else if(l.Type < r.Type)
			{
				return -1;
			}
			
			return 0;
		});
	}
}
