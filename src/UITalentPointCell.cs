/*
 * Draws one node of the talent point tree. The state sets the background, the highlighted line and
 * the light overlay. A link line is stretched toward the parent's position, and the label shows
 * the level against the max level.
 */
using Game.Data;
using UnityEngine;
using UnityEngine.UI;

public class UITalentPointCell : MonoBehaviour
{
    public Image BgImg;
    public Image lightImg;
    public Image lineImg;
    public Image lineLightImg;
    public Text lvText;

    /// <summary>
    /// Only indices 0 and 1 are used: Activable gets 1, and both UnActive and Actived get 0.
    /// </summary>
    public Sprite[] BgSprites;

    [System.NonSerialized]
    private TalentPoint _data;

    public void SetData(TalentPoint data)
    {
        this._data = data;

        switch (data.State)
        {
            case TalentState.UnActive:
                BgImg.sprite = BgSprites[0];
                lineLightImg.enabled = false;
                lightImg.gameObject.SetActive(false);
                break;
            case TalentState.Activable:
                BgImg.sprite = BgSprites[1];
                lineLightImg.enabled = false;
                lightImg.gameObject.SetActive(false);
                break;
            case TalentState.Actived:
                BgImg.sprite = BgSprites[0];
                lineLightImg.enabled = true;
                // The light overlay and highlighted line are what set an Actived node apart, since
                // its background matches UnActive.
                lightImg.gameObject.SetActive(true);
                break;
        }

        if (data.Parent != null)
        {
            var parentPos = data.Parent.Pos;
            // Same geometry as the talent item: the line's length is the distance to the parent,
            // and its x-axis points at it.
            var target = parentPos.GetVector() - data.Pos.GetVector();

            var lineRectTransform = lineImg.transform as RectTransform;
            lineRectTransform.sizeDelta = new Vector2(target.magnitude, lineRectTransform.sizeDelta.y);
            lineRectTransform.right = new Vector3(target.x, target.y, 0);
            lineImg.gameObject.SetActive(true);
        }
        else
        {
            lineImg.gameObject.SetActive(false);
        }

        lvText.text = string.Format("{0}/{1}", data.Lv, data.MaxLv);
    }

    public TalentPoint GetData()
    {
        return _data;
    }
}
