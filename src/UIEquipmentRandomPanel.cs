/*
 * Shows an item's current random attributes next to a preview of rerolled ones, and tracks which
 * current ones the player locked. SetData rebuilds both columns from the item. SetRandomAttrs
 * fills the preview from a server reroll and enables Replace. Toggle changes go through
 * OnSelectValueChanged, which limits how many can be locked and updates the cost display for that
 * lock count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Game.Data;

public class UIEquipmentRandomPanel : MonoBehaviour
{
    public GameObject ActivePanel;
    public GameObject UnActivePanel;
    public UIEquipmentRandomItem[] CurAttrItems;
    public UIEquipmentRandomItem[] RandomAttrItems;
    public ItemCell[] CostPropsCells;
    public Button RandomBtn;
    public Button ReplaceBtn;

    /// <summary>
    /// The last item passed to SetData. SetRandomAttrs and UpdateInteractableItem read it, so
    /// SetData must run first.
    /// </summary>
    EquipData Data;

    public void SetData(EquipData data)
    {
        Data = data;

        // 初始化
        for (int i = 0; i < CurAttrItems.Length; i++)
        {
            CurAttrItems[i].SetData(null);
            RandomAttrItems[i].SetData(null);
        }

        // 设置当前随机属性
        foreach (var attr in data.RandomAttrValues)
        {
            // AttrPos is 1-based, so position 1 fills row 0. Positions beyond the row count are
            // skipped.
            if (attr.AttrPos - 1 < CurAttrItems.Length)
            {
                CurAttrItems[attr.AttrPos - 1].SetData(attr.Attribute);
            }
        }

        // Items without random attributes get the inactive view and a disabled reroll button.
        ActivePanel.SetActive(data.RandomAttrValues.Count != 0);
        UnActivePanel.SetActive(data.RandomAttrValues.Count == 0);
        RandomBtn.interactable = data.RandomAttrValues.Count != 0;
        // Replace stays disabled until a reroll preview has arrived.
        ReplaceBtn.interactable = false;
        UpdateInteractableItem(0);
        UpdateCost(0);
    }

    /// <summary>
    /// 收到随机属性的设置回包
    /// </summary>
    /// <param name="list"></param>
    public void SetRandomAttrs(List<EquipRandomAttrData> list)
    {
        for (int i = 0; i < CurAttrItems.Length; i++)
        {
            RandomAttrItems[i].SetData(null);
        }
        // Builds the preview by starting from the current attributes keyed by position and
        // overwriting with the returned ones. With current attributes at 1, 2 and 3 and a response
        // for 2 and 3 (1 locked), the preview shows the old 1 and the new 2 and 3. Dictionary.Add
        // throws if the current attributes repeat a position.
        Dictionary<int, EquipRandomAttrData> attrs = new Dictionary<int, EquipRandomAttrData>();
        // 初始化属性包，用原有的属性包初始化，不全部算符随机包中返回新的属性替换
        foreach (var attr in Data.RandomAttrValues)
        {
            attrs.Add(attr.AttrPos, attr);
        }
        foreach (var attr in list)
        {
            attrs[attr.AttrPos] = attr;
        }
        foreach (var attr in attrs.Values)
        {
            if (attr.AttrPos - 1 < CurAttrItems.Length)
            {
                RandomAttrItems[attr.AttrPos - 1].SetData(attr.Attribute);
            }
        }
        ReplaceBtn.interactable = true;
    }

    /// <summary>
    /// 获取当中锁定了的属性对应的Index
    /// </summary>
    /// <returns></returns>
    public List<int> GetLockedItems()
    {
        List<int> items = new List<int>();

        for (int i = 0; i < CurAttrItems.Length; i++)
        {
            // Only visible, checked toggles count. The result holds 1-based positions to match
            // AttrPos.
            if (CurAttrItems[i].Toggle.gameObject.activeInHierarchy && CurAttrItems[i].Toggle.isOn)
            {
                items.Add(i + 1);
            }
        }
        return items;
    }

    /// <summary>
    /// Counts checked toggles, then applies the lock limit and the cost for that count.
    /// </summary>
    public void OnSelectValueChanged()
    {
        int smn = 0;
        foreach(var item in CurAttrItems)
        {
            if(item.Toggle.isOn)
            {
                smn++;
            }
        }

        UpdateInteractableItem(smn);
        UpdateCost(smn);
    }

    void UpdateInteractableItem(int num)
    {
        //当前锁定数量
        if (num >= Data.RandomAttrValues.Count - 1)
        {
            //已选择数量即为最大数量与锁定数量相减
            foreach (var item in CurAttrItems)
            {
                if (!item.Toggle.isOn)
                {
                    item.Toggle.interactable = false;
                }
            }
        }
        else
        {
            foreach (var item in CurAttrItems)
            {
                item.Toggle.interactable = true;
            }
        }
    }

    void UpdateCost(int lockCount)
    {
        // If there is no cost entry for this lock count, the cost cells keep whatever they showed
        // before.
        var cost = GameMainManager.instance.config.GetEquipRandomAttrCostByLockCount(lockCount);
        if (cost != null)
        {
            CostPropsCells[0].SetData(new PropsData(100002) { Count = cost.Silver });
            CostPropsCells[1].SetData(new PropsData(cost.ItemTypeID) { Count = cost.ItemCount });
        }
    }
}
