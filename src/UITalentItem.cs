/*
 * Draws one talent node. The node's state picks the icon and whether the highlighted link line is
 * on. If the talent has a parent, the link line is stretched and rotated to reach the parent's
 * position.
 */
using Game.Data;
using UnityEngine;
using UnityEngine.UI;

public class UITalentItem : MonoBehaviour
{
    public Image img;
    public Image lineImg;
    public Image lineLightImg;
    public Text nameText;

    /// <summary>
    /// Indexed by state: 0 for UnActive, 1 for Activable, 2 for Actived.
    /// </summary>
    public Sprite[] sprites;

    [System.NonSerialized]
    private Talent _data;

    public void SetData(Talent data)
    {
        this._data = data;

        nameText.text = data.Name;

        switch (data.State)
        {
            case TalentState.UnActive:
                img.sprite = sprites[0];
                lineLightImg.enabled = false;
                break;
            case TalentState.Activable:
                img.sprite = sprites[1];
                lineLightImg.enabled = false;
                break;
            case TalentState.Actived:
                img.sprite = sprites[2];
                lineLightImg.enabled = true;
                break;
        }

        if(data.Parent != null)
        {
            var parentPos = data.Parent.Pos;
            var target = parentPos.GetVector() - data.Pos.GetVector();

            var lineRectTransform = lineImg.transform as RectTransform;
            lineRectTransform.sizeDelta = new Vector2(target.magnitude, lineRectTransform.sizeDelta.y);
            // Setting right turns the line's local x-axis toward the parent, which sizeDelta.x
            // then spans.
            lineRectTransform.right = new Vector3(target.x, target.y, 0);
            lineImg.gameObject.SetActive(true);
        }
        else
        {
            lineImg.gameObject.SetActive(false);
        }
    }

    public Talent GetData()
    {
        return _data;
    }
}
