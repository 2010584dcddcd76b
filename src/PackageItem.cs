/*
 * A bag slot that shows one item message as a quality frame, an icon and an optional count, and
 * can be selected by clicking. Each click toggles the Image (1) marker and then hands this slot to
 * the handler from setHandle. setMsg looks the item up in the config by TypeID to pick the
 * sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class PackageItem : MonoBehaviour
{
    private Image iconBG;
    private Image icon;
    private Image Choose;
    private Text num;
    private Pb.ItemInfoMsg itemMsg;

    void Awake()
    {
        icon = transform.Find("Image").GetComponent<Image>();
        Choose = transform.Find("Image (1)").GetComponent<Image>();
        iconBG = transform.GetComponent<Image>();
        num = transform.Find("Text").GetComponent<Text>();
        setChoose(false);
        // A Button is added when the object lacks one, so the click listener below always has a
        // target.
        if (transform.GetComponent<Button>() == null)
        {
            gameObject.AddComponent<Button>();
        }
        transform.GetComponent<Button>().onClick.AddListener(()=>
        {
            Choose.gameObject.SetActive(!Choose.gameObject.activeSelf);
            if (clickAction != null)
            {
                clickAction(this);
            }
        });
    }
    public void setChoose(bool isChoose)
    {
        Choose.gameObject.SetActive(isChoose);
    }
    public bool isChoose()
    {
        return Choose.gameObject.activeSelf;
    }
    public void setMsg(Pb.ItemInfoMsg msg)
    {
        // The message is stored before the checks, so getMsg returns the new message even when a
        // null message or an unknown TypeID leaves the old icon, frame and count on screen.
        itemMsg = msg;
        if (msg == null)
        {
            return;
        }
        var item = cfg.DataConfigInst.Cfg.GetItemByID(msg.TypeID, null);
        if (item == null)
        {
            return;
        }
        // Qua values 1 to 5 each pick their own frame sprite; any other value uses the same frame
        // as 1.
        switch (item.Qua)
        {
            case 1:
                iconBG.sprite = Singleton<LoadMgr>.GetInstance().GetSprite("frame_zhuanbeilan");
                break;
            case 2:
                iconBG.sprite = Singleton<LoadMgr>.GetInstance().GetSprite("frame_zhuanbeilan_g");
                break;
            case 3:
                iconBG.sprite = Singleton<LoadMgr>.GetInstance().GetSprite("frame_zhuanbeilan_b");
                break;
            case 4:
                iconBG.sprite = Singleton<LoadMgr>.GetInstance().GetSprite("frame_zhuanbeilan_p");
                break;
            case 5:
                iconBG.sprite = Singleton<LoadMgr>.GetInstance().GetSprite("frame_zhuanbeilan_c");
                break;
            default:
                iconBG.sprite = Singleton<LoadMgr>.GetInstance().GetSprite("frame_zhuanbeilan");
                break;
        }
        icon.sprite = Singleton<LoadMgr>.GetInstance().GetSprite(item.Icon);

        // Only items with IsPack equal to 1 show a count; for example, a Count of 12 renders as
        // 12. For other items the label is hidden.
        if (item.IsPack == 1)
        {
            num.gameObject.SetActive(true);
            num.text = itemMsg.Count + string.Empty;
        }
        else
        {
            num.gameObject.SetActive(false);
        }
    }
    public Pb.ItemInfoMsg getMsg()
    {
        return itemMsg;
    }
    System.Action<PackageItem> clickAction;
    public void setHandle(System.Action<PackageItem> action)
    {
        clickAction = action;
    }
    void Start()
    {
    }

    void Update()
    {
    }
}
