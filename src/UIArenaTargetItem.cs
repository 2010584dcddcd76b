/*
 * One challenge-target card. SetData keeps the PlayerData in the public Data field, which the
 * arena view reads when this card's attack button is pressed, and shows the head icon, level, name
 * and rank.
 */
using UnityEngine;
using UnityEngine.UI;

using Game.Data;

public class UIArenaTargetItem : MonoBehaviour
{
    public SpriteAtlasImage headImg;
    public Text levelText;
    public Text nameText;
    public Text rankText;

    public PlayerData Data;

    public void SetData(PlayerData data)
    {
        Data = data;

        headImg.SetSpriteName(data.Head, "Icon_Heads");
        levelText.text = string.Format("等级：{0}", data.Level);
        nameText.text = data.Name;
        rankText.text = data.ArenaRank.ToString();
    }
}
