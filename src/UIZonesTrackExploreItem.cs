/*
 * List entry for one zone exploration, showing its name and progress as current over maximum
 * value.
 */
using Game;
using Game.Data;
using UnityEngine;
using UnityEngine.UI;
using pellanix.ui;
using pellanix;
using UnityEngine.Events;

/// <summary>
/// 区域探索列表item
/// </summary>
public class UIZonesTrackExploreItem : BaseItemView
{
    public Text nameText;
    public Text progressText;

    public ZonesExploreData Data;

    public override void SetData(object data)
    {
        // Data is kept so UIZonesTrackViewCtr.OnClickExploreItem can open the exploration view for
        // this entry.
        Data = data as ZonesExploreData;
        Setdata(Data);
    }

    private void Setdata(ZonesExploreData data)
    { 
        nameText.text = data.Name;
        progressText.text = string.Format("{0}/{1}",data.ExploreValue,data.MaxExploreValue);
    }
}
