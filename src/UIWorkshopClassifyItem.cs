/*
 * List header that shows its data as text and swaps the plus, minus and background images when
 * selected; BgSprites needs index 0 for unselected and index 1 for selected.
 */
using Game.Data;
using pellanix;
using UnityEngine;
using UnityEngine.UI;

public class UIWorkshopClassifyItem : BaseItemView
{
    public Text text;
    public Image PlusImg;
    public Image MinusImg;
    public Image BgImg;
    public Sprite[] BgSprites;
    private string data;

    public override void SetData(object data)
    {
        // Every new piece of data resets the header to unselected.
        this.data = data.ToString();
        text.text = this.data;
        OnSelected(false);
    }

    public string GetData()
    {
        return data;
    }

    public override void OnSelected(bool isSelected)
    {
        PlusImg.enabled = isSelected;
        MinusImg.enabled = !isSelected;
        BgImg.sprite = BgSprites[isSelected? 1 : 0];
    }
}
