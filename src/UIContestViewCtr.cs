/*
 * Lists contest entries in a fixed window and switches between move entries, filtered by a move
 * category, and pet entries. The tab callbacks set isGest or gestTag and then call UpdateUI.
 * UpdateUI refreshes the contest item count, shows the category toggles only in move mode, fetches
 * the matching list from config and lays it out through the pool, sorted by ID. Clicking an entry
 * opens the target popup with that entry's data.
 */
using Game.Data;
using pellanix;
using System.Collections.Generic;
using pellanix.ui;
using UnityEngine;
using UnityEngine.UI;
using cfg;

public class UIContestViewCtr : UIBaseViewCtr {

    public GameObjectPool pool;
    public ToggleGroup gestTG;
    public Text lpCountText;

    /// <summary>
    /// These are the initial mode and category. StartShowWindow does not reset them, so a reopened
    /// window shows the last mode and category chosen.
    /// </summary>
    private ZhaoShiTag gestTag = ZhaoShiTag.Dao;
    private bool isGest = true;

    public override UIViewData viewData{
        get{
            if (_viewData == null){ _viewData = new UIViewData{
                    id = UISettings.UIViewID.UIContestView,
                    type = UISettings.UIViewType.Fixed,
                    showMode = UISettings.UIViewShowMode.HideOtherWindow
                };}
            return _viewData;
        }
    }
	
	public override bool canOpen(params object[] data)
	{
		// Opening is refused only when the condition exists and fails; if the condition is
		// missing, the window opens. The tip text comes from the out parameter of GetIsPass.
		var condition = GameMainManager.instance.config.GetConditionByID(100001);
        string tips = string.Empty;
        if(condition != null && !condition.GetIsPass(GameMainManager.instance.userData, GameMainManager.instance.gameInfo, GameMainManager.instance.config, out tips))
        {
            Tips.Show(tips);
            return false;
        }
		return true;
	}

    protected override void StartShowWindow(object[] data)
    {
        this.UpdateUI();
    }

    public void OnSelectedGestTab(bool isSelected)
    {
        if(isSelected)
        {
            this.isGest = true;
            this.UpdateUI();
        }
    }

    public void OnSelectedPetTab(bool isSelected)
    {
        if(isSelected)
        {
            this.isGest = false;
            this.UpdateUI();
        }
    }

    public void OnZhaoShiTabChanged(bool isSelected)
    {
        if(isSelected)
        {
            // The category comes from the last character of the active toggle's name, so a toggle
            // named Tab3 sets gestTag to (ZhaoShiTag)3. The toggle names must end in a single
            // digit for int.Parse to succeed.
            foreach(var toggle in this.gestTG.ActiveToggles())
            {
                if(toggle.isOn)
                {
                    var name = toggle.name;
                    int index = int.Parse(name.Substring(name.Length - 1, 1));
                    this.gestTag = (ZhaoShiTag)index;
                    this.UpdateUI();
                }
            }
        }
    }

    public void OnClickItem(UIContestItem item)
    {
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIContestTargetView, item.GetData());
    }

    private void UpdateUI()
    {
        var itemId = GameMainManager.instance.config.GlobalData.ContestItemID;
        var item = GameMainManager.instance.userData.GetItemByTypeID(itemId);
        lpCountText.text = item.Count.ToString();

        // The category toggle group is only meaningful for moves, so it is hidden while the pet
        // tab is active.
        gestTG.gameObject.SetActive(this.isGest);
        if(this.isGest)
        {
            var list = GameMainManager.instance.config.GetGestContestByZhaoshi(this.gestTag);
            ShowItems(list);
        }
        else
        {
            var list = GameMainManager.instance.config.GetPetContest();
            ShowItems(list);
        }
    }

    private void ShowItems(List<ContestDefine> list)
    {
        // Sorts the passed list in place by ascending ID before display.
        list.Sort((l, r)=>{
            return l.ID.CompareTo(r.ID);
        });
        // All pooled items are released before reuse, so entries from the previous tab or category
        // do not remain.
        pool.resetAllTarget();
        foreach(var info in list)
        {
            var item = pool.getIdleTarget<UIContestItem>() as UIContestItem;
            item.SetData(info);
        }
    }
}
