/*
 * Draws one reward marker on the exploration progress bar. Each RewardState sets which of the box,
 * completed mark, red dot and threshold text are active.
 */
using Game.Data;
using UnityEngine;
using UnityEngine.UI;
using pellanix;

/// <summary>
/// 区域探索进度奖励项
/// </summary>
public class UIZonesExploreRewardItem : MonoBehaviour
{
    public Button boxBtn;
    public Image complateImg;
    public Image reddotImg;
    public Text posText;

    public ZonesExploreData.ExploreRewardData Data;
    public void SetData(ZonesExploreData.ExploreRewardData data)
    {
        Data = data;
        RewardState state = data.State;
        switch(state)
        {
            // Not yet reached: shows the explore value needed and stays clickable so the reward
            // can be viewed. UIZonesExploreViewCtr opens it with claiming disabled.
            case RewardState.UnReceivable: // 不可领取
                boxBtn.interactable = true;
                complateImg.enabled = false;
                reddotImg.enabled = false;
                posText.enabled = true;
                posText.text = data.ExploreValue.ToString();
                break;
            case RewardState.Receivable: // 可领取
                boxBtn.interactable = true;
                complateImg.enabled = true;
                reddotImg.enabled = true;
                posText.enabled = false;
                break;
            // Already claimed: the box is disabled and only the completed mark remains. Any other
            // state changes nothing.
            case RewardState.Received: // 已领取
                boxBtn.interactable = false;
                complateImg.enabled = true;
                reddotImg.enabled = false;
                posText.enabled = false;
                break;
        }
    }
}
