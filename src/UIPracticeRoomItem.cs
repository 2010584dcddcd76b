/*
 * Shows one furniture slot of the practice room. Locked slots show a lock image and a tip, and
 * empty slots show nothing. Filled slots show the furniture's icon, name, bonuses and remaining
 * durability, which Update refreshes every frame from server time.
 */
using cfg;
using Game.Data;
using pellanix;
using UnityEngine;
using UnityEngine.UI;

public class UIPracticeRoomItem : MonoBehaviour
{
    public SpriteAtlasImage image;
    public Image lockImage;
    public Text nameText;
    public Text additionText;
    public Text durableText;
    public Text tipsText;

    private CountDownItem data;

    private void Awake()
    {
        // Every slot starts with the locked look until SetData is called.
        Lock(string.Empty);
    }

    private void Update()
    {
        // A TypeID of 0 or less is treated as an empty slot, so no durability is shown.
        if (null != data && data.TypeID > 0)
        {
            durableText.text = string.Format("耐久：{0}",GetDurable());
        }
        else
        {
            durableText.text = string.Empty;
        }
    }

    public void SetData(CountDownItem item)
    {
        this.data = item;
        // UnLock runs first, so any lock or earlier furniture text is cleared even when item is
        // null; callers that need a locked slot call Lock after this.
        UnLock();
        if (null == item)
        {
            return;
        }
        // Only furniture items fill the slot; other goods types leave it blank.
        if (item.GoodsType == GoodsType.Furniture)
        {
            var furniture = new FurnitureData(item.TypeID);
            image.SetSpriteName(furniture.SpriteName, furniture.SpriteAtlasName);
            nameText.text = furniture.Name;
            var addition = string.Empty;
            foreach (var item2 in furniture.Addition)
            {
                addition = addition + item2.ToString() + "\n";
            }
            additionText.text = addition;
            // The name's parent group is shown only for a filled slot; Lock and UnLock both hide
            // it.
            nameText.transform.parent.gameObject.SetActive(true);
        }
    }

    public CountDownItem GetData()
    {
        return data;
    }

    public void Lock(string tips)
    {
        image.enabled = false;
        lockImage.enabled = true;
        nameText.text = string.Empty;
        additionText.text = string.Empty;
        durableText.text = string.Empty;
        tipsText.text = tips;
        nameText.transform.parent.gameObject.SetActive(false);
    }
    public void UnLock()
    {
        image.enabled = true;
        lockImage.enabled = false;
        nameText.transform.parent.gameObject.SetActive(false);
        tipsText.text = string.Empty;
        nameText.text = string.Empty;
        additionText.text = string.Empty;
        durableText.text = string.Empty;
    }

    private int GetDurable()
    {
        if (null == data)
        {
            return 0;
        }
        var time = GameMainManager.instance.gameInfo.Timestamp;
        // Takes the remaining seconds, floored at 0 once the end time has passed, and converts
        // them to whole minutes; 150 seconds left gives 2.
        var sep = new System.TimeSpan(0, 0, Mathf.Max(0, (int)(data.EndTimeStemp - time)));
        return (int)sep.TotalMinutes;
    }

}
