/*
 * Star indicator with two child images, "bg1" and "bg2", cached in Awake. SwitchShow shows bg2
 * when highlighted and bg1 otherwise, and never both.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarItem : MonoBehaviour
{
    private Image _bg1;
    private Image _bg2;

    void Awake()
    {
        _bg1 = transform.Find("bg1").GetComponent<Image>();
        _bg2 = transform.Find("bg2").GetComponent<Image>();
    }

    public void SwitchShow(bool bHighLight)
    {
        _bg1.gameObject.SetActive(!bHighLight);
        _bg2.gameObject.SetActive(bHighLight);
    }
}
