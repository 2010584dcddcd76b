/*
 * Adapts a generic list-item view to show one EquipData in its item cell.
 */
using UnityEngine;
using UnityEngine.UI;


using Game.Data;


public class UIEquipmentItem : BaseItemView
{

    public ItemCell Cell;

    public override void SetData(object data)
    {
        EquipData itemdata = data as EquipData;
        Cell.SetData(itemdata);
    }

}
