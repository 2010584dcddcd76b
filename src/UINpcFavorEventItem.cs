/*
 * Shows a favor event as one of two icons, Battle events using sprites[1] and every other type
 * sprites[0]. It keeps the event for callers and passes interactability through to its button.
 */
using Game.Data;
using UnityEngine;
using UnityEngine.UI;

public class UINpcFavorEventItem : MonoBehaviour
{
    public Image img;
    public Button btn;
    public Sprite[] sprites;

    /// <summary>
    /// Set by SetData so a click handler can read which event this entry shows.
    /// </summary>
    public NpcFavorData.FavorEvent Data;

    public void SetData(NpcFavorData.FavorEvent data)
    {
        Data = data;

        if(data.Type == FavorEventType.Battle)
        {
            img.sprite = sprites[1];
        }
        else
        {
            img.sprite = sprites[0];
        }
    }

    /// <summary>
    /// Passes reads and writes straight through to the button.
    /// </summary>
    public bool Interactable
    {
        get { return btn.interactable; }
        set { btn.interactable = value; }
    }
}
