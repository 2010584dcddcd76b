/*
 * Pairs an equipment item with a selection flag.
 */
using UnityEngine;
using UnityEngine.UI;

using Game.Data;

public class UIEquipmentSelectData
{
    public bool IsSelected;
    public EquipData Data;
}
