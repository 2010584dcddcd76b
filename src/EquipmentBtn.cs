/*
 * Drives one equipment slot button, used both in the equipment bag and in the equipment bar. Awake
 * looks up the child images by name and hides the check mark, the selection frame and the mask. A
 * click toggles the selection frame and then calls the callback set through setHandle. setMsg and
 * setRoleMsg store an EquipInfoMsg and pick the frame sprite from its Qua value. setRoleMsg also
 * switches the icon and mask depending on whether a message was given.
 */
using UnityEngine;
using pellanix;
using UnityEngine.UI;
using Pb;

/// <summary>
/// 装备按钮项,在装备背包或装备栏
/// </summary>
public class EquipmentBtn : MonoBehaviour
{
    /// <summary>
    /// 装备图片
    /// </summary>
    private Image icon;

    /// <summary>
    /// The button's own Image. Its sprite is swapped to the frame that matches the equipment's Qua.
    /// </summary>
    private Image iconBG;

    /// <summary>
    /// 是否锁定,蒙版
    /// </summary>
    private Image mask;

    /// <summary>
    /// 如果是装备的话,这个是白框选中图片,如果是背包里面这个也是selected图片
    /// </summary>
    private Image Choose;

    /// <summary>
    /// Optional check-mark child. setGor null-checks it because the Find in Awake may not locate
    /// it.
    /// </summary>
    private Transform gou;
    /// <summary>
    /// 装备的信息
    /// </summary>
    private EquipInfoMsg EquipMsg;
    /// <summary>
    /// Set by setHandle. It receives this button after the selection frame has already been
    /// toggled.
    /// </summary>
    private System.Action<EquipmentBtn> clickAction;
    private void Awake()
    {
        // The child names must match the prefab. Find returns null for a missing child, and
        // GetComponent would then throw.
        icon = transform.Find("Image (1)").GetComponent<Image>();
        mask = transform.Find("mask").GetComponent<Image>();
        Choose = transform.Find("Image").GetComponent<Image>();
        iconBG = transform.GetComponent<Image>();
        gou = transform.Find("Image (2)");

        // Every overlay starts hidden, so a new slot shows only its frame and icon until a caller
        // sets state.
        setGor(false);
        setChoose(false);
        setMask(false);

        // The toggle happens before the callback, so a handler that reads isChoose() sees the new
        // state.
        transform.GetComponent<Button>().onClick.AddListener(()=> {
            Choose.gameObject.SetActive(!Choose.gameObject.activeSelf);
            if (clickAction != null)
            {
                clickAction(this);
            }
        });
    }



    /// <summary>
    /// Does nothing when the check-mark child is absent.
    /// </summary>
    public void setGor(bool isGor)
    {
        if (gou != null)
        {
            gou.gameObject.SetActive(isGor);
        }
    }

    public void setChoose(bool isChoose)
    {
        Choose.gameObject.SetActive(isChoose);
    }

    /// <summary>
    /// Selection state is the active flag of the frame object itself; no separate field holds it.
    /// </summary>
    public bool isChoose()
    {
        return Choose.gameObject.activeSelf;
    }
    public void setMask(bool isMask)
    {
        mask.gameObject.SetActive(isMask);
    }


    /// <summary>
    /// Null is stored as-is and leaves the current frame sprite unchanged.
    /// </summary>
    public void setMsg(EquipInfoMsg msg)
    {
        EquipMsg = msg;
        if (EquipMsg != null)
        {
            // Qua 2 to 5 each select their own frame sprite. Qua 1 and any other value use the
            // base frame; for example, Qua 0 or 6 fall to default.
            switch (EquipMsg.Qua)
            {
                case 1:
                    iconBG.sprite = LoadMgr.GetInstance().GetSprite("frame_zhuanbeilan");
                    break;
                case 2:
                    iconBG.sprite = LoadMgr.GetInstance().GetSprite("frame_zhuanbeilan_g");
                    break;
                case 3:
                    iconBG.sprite = LoadMgr.GetInstance().GetSprite("frame_zhuanbeilan_b");
                    break;
                case 4:
                    iconBG.sprite = LoadMgr.GetInstance().GetSprite("frame_zhuanbeilan_p");
                    break;
                case 5:
                    iconBG.sprite = LoadMgr.GetInstance().GetSprite("frame_zhuanbeilan_c");
                    break;
                default:
                    iconBG.sprite = LoadMgr.GetInstance().GetSprite("frame_zhuanbeilan");
                    break;
            }
        }
    }

    /// <summary>
    /// 设置匹配角色阵容界面
    /// </summary>
    /// <param name="msg"></param>
    public void setRoleMsg(EquipInfoMsg msg)
    {
        EquipMsg = msg;
        if (EquipMsg != null)
        {
            switch (EquipMsg.Qua)
            {
                case 1:
                    iconBG.sprite = LoadMgr.GetInstance().GetSprite("frame_zhuanbeilan");
                    break;
                case 2:
                    iconBG.sprite = LoadMgr.GetInstance().GetSprite("frame_zhuanbeilan_g");
                    break;
                case 3:
                    iconBG.sprite = LoadMgr.GetInstance().GetSprite("frame_zhuanbeilan_b");
                    break;
                case 4:
                    iconBG.sprite = LoadMgr.GetInstance().GetSprite("frame_zhuanbeilan_p");
                    break;
                case 5:
                    iconBG.sprite = LoadMgr.GetInstance().GetSprite("frame_zhuanbeilan_c");
                    break;
                default:
                    iconBG.sprite = LoadMgr.GetInstance().GetSprite("frame_zhuanbeilan");
                    break;
            }
        }
        // With a message, the icon image is hidden and the mask shown. With null, the icon is
        // shown, the mask hidden and the base frame restored, so an empty slot still looks valid.
        if (EquipMsg != null)
        {
            icon.gameObject.SetActive(false);
            mask.gameObject.SetActive(true);
        }
        else
        {
            icon.gameObject.SetActive(true);
            mask.gameObject.SetActive(false);
            iconBG.sprite = LoadMgr.GetInstance().GetSprite("frame_zhuanbeilan");
        }
    }

    public EquipInfoMsg getMsg()
    {
        return EquipMsg;
    }

    /// <summary>
    /// Replaces any earlier handler; only one callback is held.
    /// </summary>
    public void setHandle(System.Action<EquipmentBtn> action)
    {
        clickAction = action;
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public void receiveHandle(MsgDef md)
    {

    }
}
