/*
 * Bag grid cell that shows one PropsData and exposes the Toggle on its own object for selection.
 * SetData turns the toggle off, draws the item, and shows a red dot when RedDotTools reports
 * enough compose pieces for its type.
 */
using Game.Data;
using pellanix.ui;

using UnityEngine;
using UnityEngine.UI;

public class UIPackageItemCell : BaseItemView
{
    public ItemCell cell;
    public Image reddot;

    [HideInInspector]
    public Toggle toggle;
    private PropsData data;

    private void Awake()
    {
        toggle = GetComponent<Toggle>();
    }

    public override void SetData(object data)
    {
        toggle.isOn = false;

        // Data of any other type only resets the toggle and keeps the previous item.
        if (data is PropsData)
        {
            this.data = data as PropsData;

            cell.SetData(this.data);

            this.name = "Props_" + this.data.TypeID.ToString();
            UpdateRedDot();
        }
    }

    public PropsData GetData()
    {
        return this.data;
    }

    void UpdateRedDot()
    {
        reddot.enabled = RedDotTools.ComposePieceIsEnough(data.TypeID);
    }

}
