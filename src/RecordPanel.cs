/*
 * A record text panel whose slide state is toggled by a button tween. Clicking the panel itself
 * hides it, and Show pops it in with a scale tween.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class RecordPanel : MonoBehaviour
{
    public ScrollRect scrollView;
    public Text Content;

    public DOTweenAnimation tween;
    Vector3 startPos;
    Vector3 endPos;
    private void Awake()
    {
        Content.text = string.Empty;
        // Starts in the hidden state, so the first button click plays the tween forward.
        bHide = true;
        UIEvents.Listen(gameObject).onClick = (go)=> {
            Hide();
        };
    }
    bool bHide;
    public void UpdateRecord(string record)
    {
        Content.text = record;
    }

    public void OnClickedRecordBtn()
    {
        if(bHide)
        {
            tween.DOPlayForward();
        }
        else
        {
            tween.DOPlayBackwards();
        }
        // The flag flips after each click, so clicks alternate between forward and backward
        // playback.
        bHide = !bHide;
    }

    public void Show()
    {
        gameObject.SetActive(true);
        // Scale is set to zero before the tween so the panel always grows from nothing, even if it
        // was already visible.
        gameObject.transform.localScale = Vector3.zero;
        transform.DOScale(1.0f, 0.3f); 
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
