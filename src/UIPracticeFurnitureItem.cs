/*
 * Card for one piece of furniture in the practice-room picker. SetData fills the icon, name,
 * bonuses and durability, and GetData hands the furniture back to the picker's buttons. Selecting
 * the card's toggle enlarges the card and forces the parent layouts to recompute.
 */
using Game.Data;
using pellanix;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIPracticeFurnitureItem : MonoBehaviour
{
    public Toggle toggle;
    public SpriteAtlasImage img;
    public Text nameText;
    public Text additionText;
    public Text durableText;

    private FurnitureData _data;

    private void Awake()
    {
        // The listener is added once for the card's lifetime and removed in OnDestroy.
        toggle.onValueChanged.AddListener(OnValueChange);
    }

    private void OnDestroy()
    {
        toggle.onValueChanged.RemoveAllListeners();
    }

    public void SetData(FurnitureData data)
    {
        _data = data;
        img.SetSpriteName(data.SpriteName, data.SpriteAtlasName);
        nameText.text = data.Name;
        additionText.text = string.Empty;
        foreach (var item in data.Addition)
        {
            // Each bonus's ToString is appended with no separator between them.
            additionText.text += item.ToString();
        }
        durableText.text = string.Format("耐久度：{0}", data.Dura);
    }

    public FurnitureData GetData()
    {
        return _data;
    }

    private void OnValueChange(bool isOn)
    {
        var rectTrans = toggle.transform as RectTransform;
        if (isOn)
        {
            rectTrans.anchoredPosition = Vector2.zero;
            var transform = base.transform as RectTransform;
            // Selected cards are 300 high and unselected cards 238, with the toggle lowered by 10
            // when unselected.
            transform.sizeDelta = new Vector2(178, 300);
        }
        else
        {
            rectTrans.anchoredPosition = new Vector2(0, -10);
            var transform = base.transform as RectTransform;
            transform.sizeDelta = new Vector2(178, 238);
        }
        StartCoroutine(StartLayout());
    }

    /// <summary>
    /// Toggles each ContentSizeFitter on this object and its ancestors, waiting a frame between
    /// them so each level sees the size the level below settled on.
    /// </summary>
    private IEnumerator StartLayout()
    {
        var layouts = transform.GetComponentsInParent<ContentSizeFitter>();
        foreach (var layout in layouts)
        {
            layout.enabled = false;
            layout.enabled = true;
            yield return null;
        }
    }
}
