/*
 * Shows one tower floor reward row: the floor title, the reward item cells, and the claim controls
 * driven by the reward's state. Receivable enables the claim, Received shows the received mark,
 * and any other state leaves the button visible but disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;
using Game.Data;
using pellanix;
using pellanix.ui;

public class UITowerFloorRewardItem : BaseItemView
{
    public Text titleText;
    public GameObjectPool pool;

    public Button itembtn;
    public Button receivebtn;
    public Image receivedImg;

	Game.Data.TowerInfoData.FloorRewardData _data;

    /// <summary>
    /// Casts with "as" to the typed overload, so data of any other type arrives there as null.
    /// </summary>
    public override void SetData(object data)
    {
        SetData(data as Game.Data.TowerInfoData.FloorRewardData);
    }

    public Game.Data.TowerInfoData.FloorRewardData GetData()
    {
        return _data;
    }

    void SetData(Game.Data.TowerInfoData.FloorRewardData data)
    {
        _data = data;

        titleText.text = string.Format("达到{0}层",data.Floor);
        var items = data.Reward.GetRewards();
        pool.resetAllTarget();
        foreach (var v in items)
        {
            var cell = pool.getIdleTarget<ItemCell>();
            cell.SetData(v);
            // Item cells are grayed for every state except Receivable.
            cell.SetGray(data.State != RewardState.Receivable);
        }

        itembtn.interactable = data.State == RewardState.Receivable;
        receivebtn.gameObject.SetActive(data.State != RewardState.Received);
        receivebtn.interactable = data.State == RewardState.Receivable;
        receivedImg.gameObject.SetActive(data.State == RewardState.Received);
    }
}
