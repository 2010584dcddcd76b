/*
 * A slider divided into AllStep equal segments, with pooled markers placed at each inner boundary.
 * Setting AllStep lays out the markers. Setting CurtStep tweens the fill to that step over one
 * second and shakes the control when the step goes down.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(GameObjectPool), typeof(Slider))]
public class UIStepSlider : MonoBehaviour {

    Slider slider;
    GameObjectPool pool;

    private int _allStep;
    public int AllStep
    {
        set{
            _allStep = value;
            InitStep(value);
        }
        get { return _allStep; }
    }

    private int _curtStep;
    public int CurtStep
    {
        set{
            if(value < _curtStep)
            {
                // The shake runs only on a decrease, giving feedback when progress drops; equal or
                // higher values just tween.
                transform.DOShakePosition(0.4f, 10, 20, 90, false, true);
            }
            _curtStep = value;
            // The fill fraction is step divided by AllStep, so step 2 of 5 tweens to 0.4. AllStep
            // must be set first.
            slider.DOValue(1f / this.AllStep * value, 1f);
        }
        get { return _curtStep; }
    }

    private void Awake()
    {
        slider = GetComponent<Slider>();
        pool = GetComponent<GameObjectPool>();
    }

    private void InitStep(int step)
    {
        pool.resetAllTarget();
        var interval = 1f / step;
        // A slider with step segments needs step - 1 markers; with 4 steps, the markers sit at
        // anchors 0.25, 0.5 and 0.75.
        for(int i = 0; i < step - 1; i++)
        {
            RectTransform item = pool.getIdleTarget<RectTransform>();
            item.anchorMin = new Vector2(interval * (i + 1), 0.5f);
            item.anchorMax = new Vector2(interval * (i + 1), 0.5f);
            item.anchoredPosition = Vector2.zero;
        }
    }
}
