/*
 * Fades the sibling MaskableGraphic from fully transparent toward the alpha in `to` (0.5 unless
 * set), easing closer each frame.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FadeIn : MonoBehaviour
{
    UnityEngine.UI.MaskableGraphic graphic;
    float _to = 0.5f;

    public float to {
        get {return _to;}
        set {_to = value;}
    }

    private void Awake()
    {
        graphic = transform.GetComponent<MaskableGraphic>();
    }

    private void Start()
    {
        graphic.color = new Color(graphic.color.r, graphic.color.g, graphic.color.b, 0);
    }

    private void Update()
    {
        Color color = graphic.color;
        if(color.a != _to)
        {
            // Each frame closes deltaTime/0.2 of the remaining gap. At 60 fps that is about 8%, so
            // going from 0 toward 0.5 the first frame gives about 0.042.
            graphic.color = new Color(graphic.color.r, graphic.color.g, graphic.color.b,
                Mathf.Lerp(graphic.color.a, _to, (1f * Time.deltaTime)/ 0.2f));
        }
    }
}
