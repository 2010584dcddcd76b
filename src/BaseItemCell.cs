/*
 * Drives a reusable item cell that shows a background, an icon, a count label and a name label.
 * Each part can be wired up in the inspector, or it is built the first time its property is read.
 * The public setters write through these lazy getters, so a child is only created when content
 * arrives. Every creation calls UpdateSibling to restore the drawing order. Text labels get their
 * font through an asynchronous load, so they render with the default font until the callback
 * assigns it.
 */
using pellanix.assets;
using UnityEngine;
using UnityEngine.UI;

public class BaseItemCell : MonoBehaviour
{
    [SerializeField]
    protected Image _BGImg;

    /// <summary>
    /// The background is created hidden so an empty cell does not draw a plain rectangle before a
    /// sprite is assigned.
    /// </summary>
    protected Image BGImg
    {
        get
        {
            if (_BGImg == null)
            {
                _BGImg = CreateGameObject<Image>("BackGround", transform);
                _BGImg.enabled = false;
                // A new child is appended as the last sibling, which would draw it over everything
                // else; UpdateSibling puts the children back in layer order.
                UpdateSibling();
            }

            return _BGImg;
        }
    }

    [SerializeField]
    protected Image _iconImg;

    /// <summary>
    /// The name of the font asset that both text labels load through FilePathTools.GetFontPath.
    /// </summary>
    protected const string FontName = "fzy3jw";
    protected Image IconImg
    {
        get
        {
            if (_iconImg == null)
            {
                _iconImg = CreateGameObject<Image>("Icon", transform);
                _iconImg.enabled = false;
                UpdateSibling();
            }

            return _iconImg;
        }
    }

    [SerializeField]
    protected Text _text;

    protected Text CountText
    {
        get
        {
            if (_text == null)
            {
                _text = CreateGameObject<Text>("Text", transform);
                _text.alignment = TextAnchor.LowerRight;
                _text.fontSize = 18;
                _text.fontStyle = FontStyle.Bold;
                // With x anchored from 0 to 0.9 and y from 0.1 to 1, lower-right alignment places
                // the count just inside the bottom-right corner, inset by a tenth of the cell on
                // the right and bottom.
                _text.rectTransform.anchorMin = new Vector2(0, 0.1f);
                _text.rectTransform.anchorMax = new Vector2(0.9f, 1f);
                Outline outline = _text.gameObject.AddComponent<Outline>();
                outline.effectColor = Color.black;
                outline.effectDistance = Vector2.one;
                string path = FilePathTools.GetFontPath(FontName);
                var assetMgr = pellanix.MonoSingleton<AssetsManager>.instance;
                // The callback reads CountText again, which returns the stored label rather than
                // creating another, because _text has already been assigned.
                assetMgr.LoadAssetAsync<Font>(path, (Font f) =>
                {
                    CountText.font = f;
                });
                UpdateSibling();
            }

            return _text;
        }
    }

    [SerializeField]
    protected Text _nameText;
    protected Text NameText
    {
        get
        {
            if (_nameText == null)
            {
                _nameText = CreateGameObject<Text>("Text", transform);
                _nameText.alignment = TextAnchor.LowerRight;
                _nameText.fontSize = 18;
                _nameText.fontStyle = FontStyle.Bold;
                _nameText.horizontalOverflow = HorizontalWrapMode.Overflow;
                // Both y anchors sit on the bottom edge and the height is 20. With the default
                // centred pivot, the label becomes a strip running from 10 below to 10 above the
                // cell's bottom edge, as wide as the cell. Overflow lets long names run past that
                // width.
                _nameText.rectTransform.anchorMin = new Vector2(0, 0f);
                _nameText.rectTransform.anchorMax = new Vector2(1f, 0);
                _nameText.rectTransform.sizeDelta = new Vector2(0, 20f);
                string path = FilePathTools.GetFontPath(FontName);
                var assetMgr = pellanix.MonoSingleton<AssetsManager>.instance;
                assetMgr.LoadAssetAsync<Font>(path, (Font f) =>
                {
                    NameText.font = f;
                });
                UpdateSibling();
            }

            return _nameText;
        }
    }

    public Sprite BackGround
    {
        set
        {
            BGImg.sprite = value;
            // Assigning null still creates the image through BGImg, but leaves it hidden.
            BGImg.enabled = value != null;
        }
    }

    public Sprite Icon
    {
        set
        {
            IconImg.sprite = value;
            IconImg.enabled = value != null;
        }
    }

    public string Text
    {
        set
        {
            // Clearing a label that was never created skips the lazy getter, so an empty value
            // does not build a hidden text object. Once the label exists, an empty value hides it.
            if (!string.IsNullOrEmpty(value) || _text != null)
            {
                CountText.text = value;
                CountText.enabled = !string.IsNullOrEmpty(value);
            }
        }
    }

    public string Name
    {
        set
        {
            if (!string.IsNullOrEmpty(value) || _nameText != null)
            {
                NameText.text = value;
                NameText.enabled = !string.IsNullOrEmpty(value);
            }
        }
    }

    /// <summary>
    /// Empty entry point that Unity calls when the cell loads; subclasses override it to add their
    /// own setup.
    /// </summary>
    public virtual void Awake()
    {
    }

    /// <summary>
    /// The RectTransform is stretched to the parent with zero offsets, so the new child fills the
    /// cell exactly. T must be a component that can be added to a UI object, such as Image or Text.
    /// </summary>
    protected T CreateGameObject<T>(string name, Transform parent)
    where T : MonoBehaviour
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.transform.localRotation = Quaternion.identity;
        RectTransform rectTransform = go.AddComponent<RectTransform>();
        rectTransform.anchorMin = Vector2.zero;
        rectTransform.anchorMax = Vector2.one;
        rectTransform.offsetMin = Vector2.zero;
        rectTransform.offsetMax = Vector2.zero;
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Unity UI draws later siblings on top. This keeps the icon directly above the background and
    /// the labels above the icon. With no background, the icon goes to index 1 and the labels to
    /// index 2.
    /// </summary>
    protected virtual void UpdateSibling()
    {
        int siblingIndex = 0;
        if (_BGImg != null)
        {
            siblingIndex = _BGImg.transform.GetSiblingIndex();
        }

        if (_iconImg != null)
        {
            _iconImg.transform.SetSiblingIndex(siblingIndex + 1);
        }

        if (_text != null)
        {
            _text.transform.SetSiblingIndex(siblingIndex + 2);
        }

        if (_nameText != null)
        {
            _nameText.transform.SetSiblingIndex(siblingIndex + 2);
        }
    }
}
