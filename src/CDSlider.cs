/*
 * Shows the cooldown progress of a bound BattleRenderGest as a slider, polling the object every
 * frame rather than waiting for events.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;

public class CDSlider : MonoBehaviour
{
    private Slider _sld;
    private Text _num;
    int _min;
    int _max;

    private BattleRenderGest data;

    private void Awake()
    {
        _sld = GetComponent<Slider>();
        _num = transform.Find("num").GetComponent<Text>();
        _sld.minValue = 0;
        _sld.maxValue = 1;
        _sld.value = 0;
        _num.text = string.Empty;
    }

    public void UpdateData(BattleRenderGest gest)
    {
        // Stores only a reference, so later changes to the same gest object show up in Update
        // without another call.
        data = gest;
        UnityEngine.Debug.LogFormat("opp UpdateData :" + data.ToString());
    }

    private void Update()
    {
        if (data != null)
        {
            if (data.Active)
            {
                _sld.maxValue = data.CD;
                // The bar fills as the cooldown elapses: CD 8 with RemainCD 3 gives value 5 on a
                // 0–8 scale.
                _sld.value = data.CD - data.RemainCD;
            }
            else
            {
                _sld.value = 0;
            }
        } 
    }
}
