/*
 * Gesture tab item that looks up a title text and two images by fixed child names on Awake. It
 * takes its title from the first init argument, and shows img_1 when on and img_2 when off.
 */
using UnityEngine;
using UnityEngine.UI;
using UIExtend;

//手势状态控件
public class GestStatusItem : BaseStatusItem
{
    private Text _title;
    private Image _img1;
    private Image _img2;

    protected override void OnAwake()
    {
        _title = transform.Find("name").GetComponent<Text>();
        _img1 = transform.Find("img_1").GetComponent<Image>();
        _img2 = transform.Find("img_2").GetComponent<Image>();
    }

    public override void InitStatusItem(params object[] args)
    {
        if (null != args && args.Length > 0)
        {
            _title.text = ((string)args[0]).ToString();
        }
    }

    protected override void switchStatus(bool bStatus)
    {
        _img1.gameObject.SetActive(bStatus);
        _img2.gameObject.SetActive(!bStatus);
    }
}
