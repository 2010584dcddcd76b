/*
 * Row in the arena ranking list. SetData casts its argument to PlayerData and shows the name, the
 * level, and either a top-rank sprite or a rank text.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIArenaRankingItem : BaseItemView
{
    public Image topImg;
    public Text rankText;
    public Text nameText;
    public Text lvText;
    public Sprite[] topSp;

    public override void SetData(object obj)
    {
        Game.Data.PlayerData data = obj as Game.Data.PlayerData;

        nameText.text = data.Name;
        lvText.text = string.Format("{0}级", data.Level);

        // Ranks 1 to 3 index topSp at rank minus one, so rank 2 uses topSp[1] and topSp needs
        // three sprites. Rank 0, negative ranks and ranks above 3 show the text instead.
        if (data.ArenaRank <= 3 && data.ArenaRank > 0)
        {
            topImg.sprite = topSp[data.ArenaRank - 1];
            topImg.enabled = true;
            rankText.enabled = false;
        }
        else
        {
            rankText.text = string.Format("第{0}名", data.ArenaRank);
            topImg.enabled = false;
            rankText.enabled = true;
        }
    }
}
