/*
 * Shows one favor-level reward row: the reward item cell, a level title image and a state badge.
 * The reward state picks the background and badge, and decides whether the title is grey. Title
 * sprites are stored in pairs per level, grey first and coloured second.
 */
using Game.Data;
using UnityEngine;
using UnityEngine.UI;

public class UINpcFavorTitleItem : MonoBehaviour
{
    /// <summary>
    /// 解禁界面中的好感度ui (Title + Reward)
    /// </summary>
    public Image titleImg;
    public Image stateImg;
    public Image bgImg;
    public ItemCell cell;

    public Sprite[] sprites;
    public Sprite[] stateSprites;
    public Sprite[] panelSprites;

    /// <summary>
    /// Title代表的等级
    /// </summary>
    public int Lv;


    /// <summary>
    /// UnReceivable hides the badge and greys the title. Receivable and Received show badge 0 or 1.
    /// Only Received switches the background to panelSprites[1].
    /// </summary>
    public void SetData(NpcFavorData.FavorReward favorReward)
    {
        Lv = favorReward.Lv;
        RewardState state = favorReward.State;
        cell.showTips = true;
        cell.SetData(favorReward.Props);

        if(state == RewardState.UnReceivable)
        {
            stateImg.enabled = false;
            bgImg.sprite = panelSprites[0];
            SetTitleSprite(Lv, true);
        }
        else if(state == RewardState.Receivable)
        {
            stateImg.enabled = true;
            stateImg.sprite = stateSprites[0];
            bgImg.sprite = panelSprites[0];
            SetTitleSprite(Lv);
        }
        else if(state == RewardState.Received)
        {
            stateImg.enabled = true;
            stateImg.sprite = stateSprites[1];
            bgImg.sprite = panelSprites[1];
            SetTitleSprite(Lv);
        }
    }

    /// <summary>
    /// Index 2*(lv-1) is clamped to the array's range, then moved one slot forward for the coloured
    /// version. Example: lv = 3 gives 4 for grey and 5 for coloured. Any lv of 0 or below clamps to
    /// 0.
    /// </summary>
    private void SetTitleSprite(int lv, bool isGray = false)
    {
        int newLv = lv-1;
        int spIndex = Mathf.Max(0, Mathf.Min(newLv * 2, sprites.Length - 1));
        if(!isGray)
        {
            spIndex++;
        }
        titleImg.sprite = sprites[spIndex];
    }
}
