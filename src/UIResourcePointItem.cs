/*
 * Fills one production option of a resource point from a ResourcePointProduceDefine: product icon,
 * quality-colored name, yield, action name, duration and a lock overlay.
 */
using cfg;
using Game.Data;
using pellanix;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIResourcePointItem : MonoBehaviour
{
    public ItemCell cell;
    public Text NameLabel;
    public Text NumLabel;
    public Text TimeLabel;
    public Text ActionNameLabel;
    public GameObject LockPanel;
    public Text LockLabel;

    /// <summary>
    /// Kept so UIResourcePointViewCtr.OnClickStartBtn can read which option was picked.
    /// </summary>
    public ResourcePointProduceDefine Data;

    public UIResourcePointItem()
    {
    }

    public void SetData(ResourcePointProduceDefine data)
    {
        Data = data;
        PropsData prop = Data.GetProduct();
        // If the definition has no product, none of the labels are touched.
        if (prop != null)
        {
            cell.SetData(prop);
            NameLabel.text = RichTextUtil.AddColor(prop.Name, RichTextUtil.GetQuaColor(prop.Qua));
            NumLabel.text = prop.Count.ToString();
            ActionNameLabel.text = data.ActionName;
            // Time is a number of seconds. The lock panel shows while the default hero's level is
            // below LvLimit.
            TimeSpan ts = new TimeSpan(0, 0, data.Time);
            TimeLabel.text = GameUtils.ToTimeStr(ts);
            LockLabel.text = string.Format("{0}级解锁", data.LvLimit);
            LockPanel.SetActive(GameMainManager.instance.userData.defaultHero.Lev < data.LvLimit);
        }
    }
}
