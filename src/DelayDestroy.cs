/*
 * Destroys its own GameObject a set number of seconds, given by delay, after the component first
 * starts.
 */
using UnityEngine;
/// <summary>
/// 延迟消毁
/// </summary>
[AddComponentMenu("UI/Delay/DelayDestroy")]
public class DelayDestroy : MonoBehaviour
{
    public float delay = 1f;

    // Use this for initialization
    void Start () {
        Destroy(this.gameObject, delay);
    }

}
