/*
 * One pit marker in the pit list. It shows the pit name and map icon at native size, plus the
 * holder's head and name, or clears both when nobody holds the pit. The data is kept so the list's
 * click handler can read it back through GetData.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Game.Data;

public class UIPublicPitItem : MonoBehaviour {
    public SpriteAtlasImage pitImg;
    public SpriteAtlasImage headImg;
    public Text pitNameText;
    public Text playerNameText;

    private PublicPitInfoData.PitData data;

    public void SetData(PublicPitInfoData.PitData data)
    {
        this.data = data;

        pitNameText.text = data.Name;
        pitImg.isSetNativeSize = true;
        pitImg.SetSpriteName(data.Icon, "Icon_MapIcons");
        if (data.Player != null)
        {
            headImg.SetSpriteName(data.Player.Head, "Icon_Heads");
            playerNameText.text = data.Player.Name;
        }
        else
        {
            headImg.Sprite = null;
            playerNameText.text = string.Empty;
        }
    }

    public PublicPitInfoData.PitData GetData()
    {
        return data;
    }
}
