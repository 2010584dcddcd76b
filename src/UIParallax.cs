/*
 * Moves this RectTransform by a scaled fraction of how far the background has moved since Start,
 * which gives a parallax effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIParallax : MonoBehaviour
{
    [SerializeField]
    protected RectTransform backGround;
    [SerializeField]
    protected Vector2 parallaxScale = new Vector2(0.25f, 0.0f);

    protected RectTransform rtf;
    protected Vector2 bgStartPos;
    protected Vector2 startPos;

    /// <summary>
    /// Start needs backGround assigned; both start positions are captured once.
    /// </summary>
    protected virtual void Start() {
        rtf = transform as RectTransform;
        bgStartPos = backGround.anchoredPosition;
        startPos = rtf.anchoredPosition;
    }

    protected virtual void Update() {
        if (backGround == null) {
            return;
        }
        var offset = Vector2.zero;
        // Example: with the background 100 units to the right and scale (0.25, 0), this object
        // moves 25 units right and does not move vertically.
        offset = backGround.anchoredPosition - bgStartPos;
        offset.x *= parallaxScale.x;
        offset.y *= parallaxScale.y;
        rtf.anchoredPosition = startPos + offset;
    }
}
