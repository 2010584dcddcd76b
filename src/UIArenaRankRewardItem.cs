/*
 * Row in the arena rank reward list. The untyped SetData override casts its argument to
 * ArenaRankRewardData. It then renders the title from Range.y, one pooled ItemCell per reward, and
 * the button and stamp states from the reward's State.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using Game.Data;

public class UIArenaRankRewardItem : BaseItemView
{
    public Text titleText;
    public GameObjectPool pool;
    public Button itembtn;
    public Button receivebtn;
    public Image receivedImg;

    private ArenaInfoData.ArenaRankRewardData _data;

    public override void SetData(object data)
    {
        SetData(data as ArenaInfoData.ArenaRankRewardData);
    }

    public ArenaInfoData.ArenaRankRewardData GetData()
    {
        return _data;
    }

    private void SetData(ArenaInfoData.ArenaRankRewardData data)
    {
        _data = data;
        titleText.text = string.Format("排名{0}奖励", data.Range.y);

        var items = data.Reward.GetRewards();
        pool.resetAllTarget();
        foreach (var item in items)
        {
            var cell = pool.getIdleTarget<ItemCell>();
            cell.SetData(item);
            // Cells are grayed only once the reward is Received.
            cell.SetGray(data.State == RewardState.Received);
        }

        // The item button is interactive and the receive button shown only while Receivable, and
        // the received image only when Received. Any other state shows neither.
        itembtn.interactable = data.State == RewardState.Receivable;
        receivebtn.gameObject.SetActive(data.State == RewardState.Receivable);
        receivedImg.gameObject.SetActive(data.State == RewardState.Received);
    }
}
