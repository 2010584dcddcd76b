/*
 * Shows one zone's exploration progress as a name, a slider fraction and a rounded percentage, and
 * lights a red dot when any reward is Receivable. Its button opens the explore view with the data
 * last set.
 */
using Game.Data;
using pellanix.ui;
using UnityEngine;
using UnityEngine.UI;

public class UIZonesMapExplorePanel : MonoBehaviour
{
    public Text         nameText;
    public Slider       slider;
    public Text         sliderValueText;
    public Button       boxBtn;
    public Image        redDotImg;

    /// <summary>
    /// Assigned only for non-null input, so after a null SetData the button still opens the view
    /// with the previous data.
    /// </summary>
    private ZonesExploreData Data;

    public void SetData(ZonesExploreData data)
    {
        if (data == null)
        {
            nameText.text = string.Empty;
            slider.value = 0;
            sliderValueText.text = "0%";
            redDotImg.enabled = false;
            return;
        }
        Data = data;

        nameText.text = data.Name;
        // The float cast avoids integer division. Example: 3 of 4 gives 0.75, which shows as
        // "75%".
        float value = (float)data.ExploreValue / data.MaxExploreValue;
        slider.value = value;
        sliderValueText.text = (value * 100).ToString("F0") + "%";
        redDotImg.enabled = false;
        foreach (var item in data.RewardList)
        {
            if(item.State == RewardState.Receivable)
            {
                redDotImg.enabled = true;
                break;
            }
        }
    }


    public void OnClickBoxBtn()
    {
        GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIZonesExploreView, Data);
    }
}
