/*
 * Deactivates its GameObject a set delay after every enable; Play can also be called to restart
 * that countdown.
 */
using UnityEngine;
/// <summary>
/// 延时隐藏
/// </summary>
[AddComponentMenu("UI/Delay/DelayHide")]
public class DelayHide : MonoBehaviour {

    public float delay = 1f;

    void OnEnable()
    {
        Play();
    }

    /// <summary>
    /// 启动延时播放
    /// </summary>
    public void Play()
    {
        // Clearing pending calls first makes repeated Play calls restart the timer instead of
        // stacking several hides.
        CancelInvoke();
        Invoke("OnHide", delay);
    }

    void OnHide()
    {
        if (null != gameObject)
        {
            gameObject.SetActive(false);
        }
    }

}
