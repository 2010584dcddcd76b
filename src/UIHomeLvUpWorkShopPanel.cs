/*
 * Fills the level-up panel for the pharmacy and workshop with the names of the recipes that become
 * available at the target level. SetData picks a title from the type and passes the type and level
 * on. UpdateUnLockItems scans the compose config and shows one pooled Text per recipe name.
 */
using cfg;
using Game.Data;
using pellanix;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIHomeLvUpWorkShopPanel : MonoBehaviour
{
    public Text title;
    public GameObjectPool pool;
    public void SetData(HomeBuildingType type, int to)
    {
        // The pool and title are cleared before the type check, so any other type leaves an empty
        // panel.
        pool.resetAllTarget();
        title.text = string.Empty;
        if (type == HomeBuildingType.Workshop)
        {
            title.text = "可制作装备和家具";
            UpdateUnLockItems(type, to);
        }
        else if (type == HomeBuildingType.Pharmacy)
        {
            title.text = "可制作丹药";
            UpdateUnLockItems(type, to);
        }
    }

    /// <summary>
    /// 锻造坊或作坊升级的时候
    /// </summary>
    private void UpdateUnLockItems(HomeBuildingType type, int lv)
    {
        ComposeGroup cg1, cg2;
        // Pharmacy checks the Drug group twice, so both conditions below match the same group; the
        // workshop covers equipment and furniture recipes.
        if (type == HomeBuildingType.Pharmacy)
        {
            cg1 = ComposeGroup.Drug;
            cg2 = ComposeGroup.Drug;
        }
        else
        {
            cg1 = ComposeGroup.Equipment;
            cg2 = ComposeGroup.Furniture;
        }
        var composeConfig = GameMainManager.instance.config.Compose;
        var list = new List<string>();
        foreach (var item in composeConfig)
        {
            if (item.GroupType == (int)cg1 || item.GroupType == (int)cg2)
            {
                // Equality rather than <= keeps only recipes first unlocked at lv; with lv 4,
                // recipes of level 3 are skipped.
                if (item.GroupLv == lv)
                {
                    var type2 = (GoodsType)item.TargetItemType;
                    // Target types other than the three listed add no name.
                    switch (type2)
                    {
                        case GoodsType.Equipment:
                            list.Add(new EquipData(item.TargetItemTypeID).Name);
                            break;
                        case GoodsType.Props:
                            list.Add(new PropsData(item.TargetItemTypeID).Name);
                            break;
                        case GoodsType.Furniture:
                            list.Add(new FurnitureData(item.TargetItemTypeID).Name);
                            break;
                    }
                }
            }
        }
        pool.resetAllTarget();
        foreach (var item in list)
        {
            var text = pool.getIdleTarget<Text>();
            text.text = item;
        }
    }
}
