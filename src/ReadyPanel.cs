/*
 * Activates the panel and runs a three-second countdown, showing one sprite per second and
 * replaying its tweens, then calls OnComplate.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ReadyPanel : MonoBehaviour
{
    public Image CountDownIcon;
    /// <summary>
    /// Needs at least three sprites; indexes 0 to 2 are shown in that order.
    /// </summary>
    public Sprite[] Icons;
    public UnityEngine.Events.UnityAction OnComplate;
    public void Show()
    {
        gameObject.SetActive(true);
        StartCoroutine(tick());
    }

    IEnumerator tick()
    {
        CountDownIcon.sprite = Icons[0];
        // Rewinds the tweens on this image so each step's animation replays from the start.
        CountDownIcon.DORestart();
        CountDownIcon.DOPlay();
        yield return new WaitForSeconds(1);

        CountDownIcon.sprite = Icons[1];
        CountDownIcon.DORestart();
        CountDownIcon.DOPlay();
        yield return new WaitForSeconds(1);

        CountDownIcon.sprite = Icons[2];
        CountDownIcon.DORestart();
        CountDownIcon.DOPlay();
        yield return new WaitForSeconds(1);

        // Runs about three seconds after Show; if unset, the countdown just ends.
        if (OnComplate!=null)
        {
            OnComplate();
        }
    }
}
