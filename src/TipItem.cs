/*
 * A one-shot tip that rises, then destroys its own GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TipItem : MonoBehaviour
{
    private Text _label;

    private void Awake()
    {
        // Expects a child named "text" that holds a Text component.
        _label = transform.Find("text").GetComponent<Text>();
    }

    public void Show(string desc)
    {
        _label.text = desc;
        // Destroys the object rather than pooling it, so each tip is single-use.
        transform.DOLocalMoveY(100, GameDef.TIP_SHOW_TIME).SetEase(Ease.OutCirc).OnComplete(() => { Destroy(gameObject); }); ;
    }

}
