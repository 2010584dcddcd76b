/*
 * Card in the prayer rewards that flips from its back to the reward. tween turns the card edge-on
 * in 0.45 seconds and swaps the back for the item. It then turns the card face-on in another 0.45
 * seconds, calls RotateTweenComplateHandler and shows the name. The flip starts from a tap on the
 * back or from PlayTween after half a second.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using System.Collections;

public class WorshipRewardItem : MonoBehaviour {
    public Image Back;
    public GameObject Item;

    public Image Qua;
    public SpriteAtlasImage Icon;
    public Text Name;

    public UnityAction ClicekdHandler;
    public UnityAction RotateTweenComplateHandler;

    /// <summary>
    /// Set by PlayTween and by a tap on the back; while true, taps on the back are ignored. OnEnable clears it.
    /// </summary>
    private bool auto;
    private void Awake() {
        UIEvents.Listen(Back.gameObject).onClick = (go) => {
            if (!auto) {
                auto = true;
                tween();
            }
        };
    }

    private void OnEnable() {
        // Every enable puts the card back face-down with no name shown.
        Back.gameObject.SetActive(true);
        Item.gameObject.SetActive(false);
        Name.gameObject.SetActive(false);
        auto = false;
    }

    public void PlayTween() {
        auto = true;
        StartCoroutine(delayPlay());

    }

    IEnumerator delayPlay() {
        yield return new WaitForSeconds(0.5f);
        tween();
    }
    void tween() {
        // At 90 degrees the card is edge-on, so the face swap happens while neither side is
        // visible.
        var rotatetween1 = transform.DOLocalRotate(new Vector3(0, 90, 0), 0.45f).OnComplete(() => {
            Back.gameObject.SetActive(false);
            Item.gameObject.SetActive(true);
        });

        var rotatetween2 = transform.DOLocalRotate(new Vector3(0, 0, 0), 0.45f).OnComplete(() => {
            if (RotateTweenComplateHandler != null) {
                RotateTweenComplateHandler();
            }
            Name.gameObject.SetActive(true);
        });

        var s = DOTween.Sequence();
        s.Append(rotatetween1).Append(rotatetween2);
        s.Play();


        // ClicekdHandler fires as the flip starts, not when it ends.
        if (ClicekdHandler != null) {
            ClicekdHandler();
        }
    }
}
