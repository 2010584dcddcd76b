using UnityEngine;
using UnityEngine.UI;

public class GestItem : MonoBehaviour
{
    /// <summary>
    /// 心法图
    /// </summary>
    private Image _icon;

    /// <summary>
    /// item背景图
    /// </summary>
    private Image _bg2;

    /// <summary>
    /// 心法信息
    /// </summary>
    private Text _content;

    /// <summary>
    /// 升级按钮
    /// </summary>
    private Button _upBtn;
    /// <summary>
    /// 点中背景图
    /// </summary>
    private Image _bg3;

    /// <summary>
    /// 心法名称
    /// </summary>
    private Text _name;
    // Use this for initialization
    void Awake()
    {
        _icon = transform.Find("icon").GetComponent<Image>();
        _bg2 = transform.Find("bg2").GetComponent<Image>();
        _content = transform.Find("content").GetComponent<Text>();
        _upBtn = transform.Find("up_btn").GetComponent<Button>();
        _bg3 = transform.Find("bg3").GetComponent<Image>();
        _name = transform.Find("name").GetComponent<Text>();
        GetComponent<Button>().onClick.AddListener(onClicekdItem);
        _upBtn.onClick.AddListener(onClickedUpBtn);
    }

    public void InitItem(Gest gest)
    {

    }
    /// <summary>
    /// 点击升级按钮响应函数
    /// </summary>
    private void onClickedUpBtn()
    {
    }

    /// <summary>
    /// 点击item响应函数
    /// </summary>
    private void onClicekdItem()
    {

    }
}
