/*
 * Shows a popup of received items: StartShowWindow clears the pool, then, if data[0] is present,
 * reads it as a list of IItemCellData and binds one ItemCell per entry.
 */
using Game;
using Game.Data;
using GameProto;
using pellanix;
using pellanix.ui;

using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class UIGetItemViewCtr : UIBaseViewCtr
{
    public GameObjectPool pool;

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UIGetItemView,
                    type = UISettings.UIViewType.PopUp,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                    showMode = UISettings.UIViewShowMode.DoNothing
                };
            }
            return _viewData;
        }
    }


    protected override void StartShowWindow(object[] data)
    {
        // The reset happens before the data check, so a missing list still clears items from the
        // previous showing.
        pool.resetAllTarget();

        if (data != null && data[0] != null)
        {
            List<IItemCellData> list = data[0] as List<IItemCellData>;
            foreach (IItemCellData item in list)
            {
                ItemCell cell = pool.getIdleTarget<ItemCell>();
                cell.SetData(item);
            }
        }
    }
}
