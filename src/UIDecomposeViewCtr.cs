/*
 * Runs the equipment smelting screen. UpdateUI collects pack equipment with quality above 1, sorts
 * it and fills the grid, while a fixed row of selected cells and a reward pool mirror the current
 * selection. The selection changes through OnSelecteValueChange and OnClickCancleSelected, and
 * filtering goes through OnSelectedFilter, which a separate filter popup calls back with a new
 * EquipmentFilter. Decomposing sends one request per selected item. The network handler,
 * registered after showing and removed after hiding, counts the replies until they match the
 * selection size and then rebuilds the screen.
 */
using System.Collections.Generic;
using UnityEngine;
using pellanix.ui;
using Game.Data;
using cfg;

public class UIDecomposeViewCtr : UIBaseViewCtr {

    public DynamicGridLayoutGroup Gride;
    public UIDecomposeItem[] SelectedCells;
    public GameObjectPool RewardPool;

    private List<UIEquipmentSelectData> allEquipment;
    private EquipmentFilter curFilter;
    private List<UIEquipmentSelectData> selectedItems;
    /// <summary>
    /// Counts the decompose replies received for the current batch; OnNetMsgHandle compares it
    /// against selectedItems.Count.
    /// </summary>
    private int count;

    public override UIViewData viewData
    {
        get
        {
            if(_viewData == null)
            {
                _viewData = new UIViewData{
                    id = UISettings.UIViewID.UIDecomposeView,
                    type = UISettings.UIViewType.Fixed,
                    isTrack = false,
                };
            }
            return _viewData;
        }
    }

    public override bool canOpen(params object[] data)
    {
        // Access requires the default hero to be at least level 30; below that, the tip is shown
        // and the window does not open.
        if(GameMainManager.instance.userData.defaultHero.Lev < 30)
        {
            Tips.Show("熔炼30级开放");
            return false;
        }
        return true;
    }

    protected override void StartShowWindow(object[] data)
    {
        // A fresh filter is created on each open, so no quality or type restriction applies until
        // the player picks one.
        this.curFilter = new EquipmentFilter();
        this.UpdateUI();
    }

    protected override void EndShowWindow()
    {
        base.EndShowWindow();
        NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CDecomEquipRetMsg_ID, OnNetMsgHandle);
    }

    protected override void EndHideWindow()
    {
        base.EndHideWindow();
        NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CDecomEquipRetMsg_ID, OnNetMsgHandle);
    }

    /// <summary>
    /// The enter and exit animations complete immediately, so showing and hiding proceed without a
    /// transition.
    /// </summary>
    protected override void EnterAnimation(System.Action onComplete)
    {
        onComplete();
    }

    protected override void ExitAnimation(System.Action onComplete)
    {
        onComplete();
    }

    
    public void OnClickFilterBtn()
    {
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIEquipmentFilterView, new UIEquipmentFilterData{
            OnSelectComplate = OnSelectedFilter,
            DefaultFilter = curFilter
        });
    }

    public void OnClickDecomposeBtn()
    {
        foreach(var item in this.selectedItems)
        {
            count = 0;
            // Sends one request per selected item; the replies arrive through OnNetMsgHandle.
            GameMainManager.instance.GameModel.DecomposeEquipment(item.Data.InstanceID);
        }

    }

    public void OnClickCancleSelected(UIDecomposeItem item)
    {
        if(item.Data != null)
        {
            this.selectedItems.Remove(item.Data);
            item.Data.IsSelected = false;
            this.UpdateSelectedItems();
            // Re-applying the current filter rebuilds the grid, so the removed equipment no longer
            // appears selected there.
            this.OnSelectedFilter(this.curFilter);
        }
    }

    public void OnSelecteValueChange(UIDecomposeItem item)
    {
        if(item.IsSelected)
        {
            // At most 12 items can be selected. A thirteenth is unticked again, and its IsSelected
            // setter clears the data flag, so the grid and the list agree.
            if(this.selectedItems.Count < 12)
            {
                this.selectedItems.Add(item.Data);
            }
            else
            {
                item.IsSelected = false;
            }
        }
        else
        {
            this.selectedItems.Remove(item.Data);
        }
        this.UpdateSelectedItems();
    }

    private void OnNetMsgHandle(MsgDef id, object obj)
    {
        var msg = obj as Pb.GS2CDecomEquipRetMsg;
        // Each reply counts one finished item. When every selected item has answered, UpdateUI
        // rebuilds the lists and clears the selection; for example, with 3 selected, the third
        // reply triggers the refresh.
        count++;
        if(count == this.selectedItems.Count)
        {
            this.UpdateUI();
        }
    }

    private void UpdateSelectedItems()
    {
        var list = this.selectedItems;
        int index = 0;
        // Selected items fill the slots in selection order, and the remaining slots are emptied
        // with null.
        foreach(var item in this.SelectedCells)
        {
            if(index < list.Count)
            {
                item.SetData(list[index]);
            }
            else
            {
                item.SetData(null);
            }
            index++;
        }

        this.RewardPool.resetAllTarget();

        // Rewards are recomputed from the whole selection and shown as one cell per reward item
        // type.
        var rewards = this.GetReward(list);
        foreach(var info in rewards.Values)
        {
            var item = this.RewardPool.getIdleTarget<ItemCell>() as ItemCell;
            
            item.SetData(info);
        }
    }

    private void OnSelectedFilter(EquipmentFilter filter)
    {
        this.curFilter = filter;
        var list = GetDatasByFilter(this.allEquipment, filter);
        this.SortEquipment(list);
        this.Gride.SetData(list);
    }

    private void UpdateUI()
    {
        // Both lists are created anew, so any earlier selection is discarded along with its
        // highlights.
        this.selectedItems = new List<UIEquipmentSelectData>();
        this.allEquipment = new List<UIEquipmentSelectData>();

        var packEquipments = GameMainManager.instance.userData.EquipPackValues;
        foreach(var item in packEquipments)
        {
            // Only equipment whose quality value is greater than 1 is offered for smelting.
            if((int)item.Qua > 1)
            {
                var data = new UIEquipmentSelectData{
                    Data = item,
                    IsSelected = false
                };
                this.allEquipment.Add(data);
            }
        }

        this.SortEquipment(this.allEquipment);
        this.Gride.SetData(this.allEquipment);
        this.UpdateSelectedItems();
    }

    private Dictionary<int, PropsData> GetReward(List<UIEquipmentSelectData> selecteds)
    {
        // Builds a lookup from quality to its decompose definition. Each quality must appear only
        // once, because Dictionary.Add throws on a duplicate key.
        var rewardIndex = new Dictionary<int, cfg.EquipDecomDefine>();
        var decomDefines = GameMainManager.instance.config.EquipDecom;
        foreach(var item in decomDefines)
        {
            rewardIndex.Add(item.Qua, item);
        }

        var result = new Dictionary<int, PropsData>();

        foreach(var item in selecteds)
        {
            // Rewards of the same item type are merged. If two selected items both reward type 5,
            // with counts 2 and 3, they yield one entry with count 5.
            var reward = rewardIndex[(int)item.Data.Qua];
            var rewardItem = result.ContainsKey(reward.ItemTypeID);
            if(rewardItem)
            {
                result[reward.ItemTypeID].Count += reward.Count;
            }
            else
            {
                var prop = new PropsData(reward.ItemTypeID, 0);
                prop.Count = reward.Count;
                result.Add(prop.TypeID, prop);
            }
        }
        return result;
    }

    private List<UIEquipmentSelectData> GetSelectedItem(List<UIEquipmentSelectData> all)
    {
        var list = new List<UIEquipmentSelectData>();
        foreach(var item in all)
        {
            if(item.IsSelected)
            {
                list.Add(item);
            }
        }

        return list;
    }

    private List<UIEquipmentSelectData> GetDatasByFilter(List<UIEquipmentSelectData> list, EquipmentFilter filter)
	{
        var quas = filter.Quas;
        var types = filter.Types;
        // When no quality and no type are chosen, the original list is returned unfiltered.
        if(quas.Count == 0 && types.Count == 0)
        {
            return list;
        }

		var result = new List<UIEquipmentSelectData>();
        foreach(var info in list)
        {
            // An item passes when it matches any chosen quality, or no quality was chosen, and
            // also matches any chosen type, or no type was chosen.
            bool isOK = false;
            
            if(quas.Count == 0)
            {
                isOK = true;
            }
            foreach(var item in quas)
            {
                if(item == info.Data.Qua)
                {
                    isOK = true;
                    break;
                }
            }
            
            if(!isOK)
            {
                continue;
            }
            isOK = false;

            if(types.Count == 0)
            {
                isOK = true;
            }
            foreach(var item in types)
            {
                if(item == info.Data.Type)
                {
                    isOK = true;
                    break;
                }
            }
            
            if(isOK)
            {
                result.Add(info);
            }
        }
		return result;
	}

    private void SortEquipment(List<UIEquipmentSelectData> list)
    {
        // Orders items by quality, then by type, then by instance ID, all ascending, so the grid
        // order is repeatable.
        list.Sort((l, r)=>{
            var result = l.Data.Qua.CompareTo(r.Data.Qua);
            if(result != 0)
                return result;
            result = l.Data.Type.CompareTo(r.Data.Type);
            if(result != 0)
                return result;
            result = l.Data.InstanceID.CompareTo(r.Data.InstanceID);
            return result;
        });
    }
}
