/*
 * Drives a slider with a "current/max" label. RefreshSlider sets values once. InitHudSlider binds
 * a frame-data object that Update copies into the slider every frame. Once data is bound, Update
 * overwrites anything RefreshSlider set.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;
using pellanix;

public class HudSlider : MonoBehaviour
{
    private Slider _sld;
    private Text _num;
    int _min;
    int _max;

    private UpdateSliderFrameData data;

    private bool showFilp = false;
    private bool showText = true;
    public bool ShowText
    {
        get { return showText;  }
        set { showText = value;  }
    }
    public bool ShowFlip
    {
        get { return showFilp;  }
        set { showFilp = value;  }
    }

    /// <summary>
    /// Expects a Slider on this object and a child named "num" with a Text; without them the lookup
    /// throws here.
    /// </summary>
    private void Awake()
    {
        _sld = GetComponent<Slider>();
        _num = transform.Find("num").GetComponent<Text>();
        _sld.minValue = 0;
        _sld.maxValue = 1;
        _sld.value = 0;
        _num.text = string.Empty;
    }

    /// <summary>
    /// Always writes the label, whatever ShowText is; e.g. (40, 100) shows "40/100" on a 0–100 bar.
    /// </summary>
    public void RefreshSlider(int curVal, int max, int min = 0)
    {
        Debug.LogFormat("curval:{0} , max={1},min ={2}", curVal, max, min);
        _sld.minValue = min;
        _sld.maxValue = max ;
        _sld.value = curVal;
        _num.text = string.Format("{0}/{1}", curVal, max);
    }

    public void InitHudSlider(UpdateSliderFrameData sldData)
    {
        data = sldData;
    }

    private void Update()
    {
        if(data != null)
        {
            // The minimum is forced to 0 each frame, so a min passed to RefreshSlider does not
            // last once data is bound.
            _sld.minValue = 0f;
            _sld.maxValue = data.MaxValue;
            _sld.value = data.CurValue;
            // ShowText only stops the label from updating; it does not clear text that is already
            // there.
            if (showText)
            {
                _num.text = string.Format("{0}/{1}", data.CurValue, data.MaxValue);
            }
        }
    }

    
} 
