/*
 * Shows one quest's target text and a pooled ItemCell per reward. Exactly one button is shown:
 * Accept when the quest is Acceptable, Deliver for any other state.
 */
using Game.Data;
using pellanix.ui;
using UnityEngine;
using UnityEngine.UI;

public class UIZonesNpcQuestPanel : MonoBehaviour
{
    public Text             QuestDescLabel;
    public GameObjectPool   RewardPool;
    public Button           AcceptBtn;
    public Button           DeliverBtn;

    public void SetData(QuestData quest)
    {
        QuestDescLabel.text = quest.GetTargetDesc();

        // The pool is reset first so rewards from a previously shown quest do not remain.
        RewardPool.resetAllTarget();
        foreach (var rewardData in quest.Rewards)
        {
            ItemCell item = RewardPool.getIdleTarget<ItemCell>();
            item.SetData(rewardData);
        }

        AcceptBtn.gameObject.SetActive(false);
        DeliverBtn.gameObject.SetActive(false);
        if (quest.State == QuestState.Acceptable)
        {
            AcceptBtn.gameObject.SetActive(true);
        }
        else 
        {
            DeliverBtn.gameObject.SetActive(true);
        }
    }

}
