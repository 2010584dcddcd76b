/*
 * On first enable, hides its GameObject at once and shows it again after the delay; the active
 * flag stops that re-show from starting another cycle.
 */
using UnityEngine;
/// <summary>
/// 延时显示
/// </summary>
[AddComponentMenu("UI/Delay/DelayShow")]
public class DelayShow : MonoBehaviour {

    public float delay = 1f;
    private bool active = false;

    void OnDisable()
    {
        active = false;
    }
    void OnEnable ()
    {
        if (!active)
        {
            gameObject.SetActive(false);
            CancelInvoke();
            Invoke("OnShow", delay);
            // Set only after SetActive(false), because that call runs OnDisable, which clears the
            // flag; OnShow's re-enable then finds it true and is skipped.
            active = true;
        }
    }

    void OnShow()
    {
        if (null != gameObject)
        {
            gameObject.SetActive(true);
        }
    }
	
}
