/*
 * One line of arena history. SetData builds a rich-text sentence from an ArenaEventData, worded
 * from the attacker's or the defender's side, with the opponent's name and the rank shown in a
 * fixed color. It enables the up or down image according to the sign of RankChange.
 */
using UnityEngine;
using UnityEngine.UI;

using Game.Data;

public class UIArenaEventItem : MonoBehaviour
{
    public Text text;
    public Image upImg;
    public Image downImg;

    public void SetData(ArenaEventData data)
    {
        var result = data.IsVictory ? "胜利" : "失败";
        var rank = string.Empty;
        // Positive, negative and zero RankChange each pick a different wording. When RankChange is
        // zero, neither image is enabled below.
        if(data.RankChange > 0)
        {
            rank = "提高到";
        }
        else if(data.RankChange < 0)
        {
            rank = "降低到";
        }
        else
        {
            rank = "维持在";
        }
        if(data.IsAttacker)
        {
            string str1 = string.Format("你向<color={4}>{0}</color>发起了挑战，战斗{1}，排名{2}<color={4}>{3}</color>",
                data.Defenser, result, rank, data.Rank, "#44e8f7");
            text.text = str1;
        }
        else
        {
            string str2 = string.Format("<color={4}>{0}</color>向你发起了挑战，你守雷{1}，排名{2}<color={4}>{3}</color>",
                data.Attacker, result, rank, data.Rank, "#44e8f7");
            text.text = str2;
        }
        upImg.enabled = data.RankChange > 0;
        downImg.enabled = data.RankChange < 0;
    }
}
