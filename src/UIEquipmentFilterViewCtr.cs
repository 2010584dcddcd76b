/*
 * A popup for choosing equipment types and qualities. On open, it clears every toggle and then
 * ticks those in the passed default filter. Confirming builds a new EquipmentFilter from the
 * ticked toggles, hands it to the optional callback and closes the popup. Toggle positions map to
 * enum values offset by one, in both directions.
 */
using System.Collections.Generic;
using UnityEngine;
using cfg;
using Game.Data;
using pellanix.ui;
using UnityEngine.UI;

public class UIEquipmentFilterViewCtr : UIBaseViewCtr {

    public Toggle[] TypeToggles;
    public Toggle[] QuaToggles;

    private UIEquipmentFilterData filterData;

    public override UIViewData viewData
    {
        get
        {
            if(_viewData == null)
            {
                _viewData = new UIViewData{
                    id = UISettings.UIViewID.UIEquipmentFilterView,
                    type = UISettings.UIViewType.PopUp,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose
                };
            }
            return _viewData;
        }
    }

    protected override void StartShowWindow(object[] data)
    {
        // The first open argument must be a UIEquipmentFilterData whose DefaultFilter is set,
        // because its lists are read right below.
        this.filterData = data[0] as UIEquipmentFilterData;
        foreach(var item in TypeToggles)
        {
            item.isOn = false;
        }
        foreach(var item in QuaToggles)
        {
            item.isOn = false;
        }
        for(int i = 0; i < filterData.DefaultFilter.Types.Count; i++)
        {
            // The array index is the enum value minus 1, so EquipType 3 ticks TypeToggles[2].
            // Values must lie between 1 and the number of toggles.
            var index = (int)filterData.DefaultFilter.Types[i] - 1;
            TypeToggles[index].isOn = true;
        }
        for(int i = 0; i < filterData.DefaultFilter.Quas.Count; i++)
        {
            var index = (int)filterData.DefaultFilter.Quas[i] - 1;
            QuaToggles[index].isOn = true;
        }
    }

    public void OnClickOkBtn()
    {
        if(this.filterData != null && this.filterData.OnSelectComplate != null)
        {
            // The callback receives a newly built filter, so the caller's default filter object is
            // not modified.
            this.filterData.OnSelectComplate(this.GetFilter());
        }
        this.OnClickClose();
    }

    private EquipmentFilter GetFilter()
    {
        var filter = new EquipmentFilter();

        for(int i = 0; i < this.TypeToggles.Length; i++)
        {
            if(this.TypeToggles[i].isOn)
            {
                // This reverses the mapping used in StartShowWindow: toggle i yields enum value i
                // + 1.
                filter.Types.Add((EquipType)(i + 1));
            }
        }
        for(int i = 0; i < this.QuaToggles.Length; i++)
        {
            if(this.QuaToggles[i].isOn)
            {
                filter.Quas.Add((QualityType)(i + 1));
            }
        }
        return filter;
    }
}

/// <summary>
/// Carries the caller's completion callback and the filter to preselect into the filter popup.
/// </summary>
public class UIEquipmentFilterData
{
    public System.Action<EquipmentFilter> OnSelectComplate;
    public EquipmentFilter DefaultFilter;
}

/// <summary>
/// For each criterion, an empty list means no restriction when the decompose view filters
/// equipment.
/// </summary>
public class EquipmentFilter{
    public List<QualityType> Quas = new List<QualityType>();
    public List<EquipType> Types = new List<EquipType>();
}
