/*
 * Shows a current value and an optional next value for a level-up tip row.
 */
using UnityEngine;
using UnityEngine.UI;

public class LvUpTipsItem : MonoBehaviour
{
    public Text curText;
    public Text nextText;
    public Image upImg;

    public void SetData(string current, string next) {
        curText.text = current;
        nextText.text = next;
        // With no next value, the arrow is hidden and the current text is left-aligned to stand
        // alone. Otherwise the current text is right-aligned next to the arrow.
        if (string.IsNullOrEmpty(next)) {
            upImg.gameObject.SetActive(false);
            curText.alignment = TextAnchor.MiddleLeft;
        }
        else {
            upImg.gameObject.SetActive(true);
            curText.alignment = TextAnchor.MiddleRight;
        }
    }
}
