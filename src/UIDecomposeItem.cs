/*
 * A selectable equipment slot that shows a UIEquipmentSelectData in its item cell and toggles a
 * highlight when clicked. Setting IsSelected updates both the highlight object and the bound
 * data's IsSelected flag, so the data stays in step with what is shown.
 */
using Game.Data;
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class UIDecomposeItem : BaseItemView, IPointerClickHandler
{
    public ItemCell Cell;
    public GameObject Selected;
    public Action<int> OnValueChange;

    [HideInInspector]
    private bool isSelected;
    public bool IsSelected
    {
        get { return isSelected; }
        set
        {
            isSelected = value;
            if(this.Selected != null)
            {
                this.Selected.SetActive(this.isSelected);
            }
            if(this.Data != null)
            {
                this.Data.IsSelected = this.isSelected;
            }
        }
    }

    [HideInInspector]
    public UIEquipmentSelectData Data;

    private void Start()
    {
        if(this.Selected != null)
        {
            this.Selected.SetActive(false);
        }
    }

    /// <summary>
    /// A null argument clears the cell and deselects the slot. The decompose view uses this to
    /// empty slots it has no selection for.
    /// </summary>
    public override void SetData(object data)
    {
        if(data != null)
        {
            Data = data as UIEquipmentSelectData;
            Cell.SetData(Data.Data);
            IsSelected = Data.IsSelected;
        }
        else
        {
            Data = null;
            Cell.SetData(null);
            IsSelected = false;
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Clicks do nothing when no highlight object is assigned, so such slots cannot be toggled.
        if(this.Selected != null)
        {
            this.IsSelected = !this.IsSelected;
        }
    }
}
