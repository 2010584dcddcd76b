/*
 * Renders one chapter star-reward row. The required star count becomes the title, and each reward
 * gets a pooled item cell. The buttons, received marker and progress text are chosen by the
 * reward's claim state. The controller reads the row's reward back through GetData when its
 * receive button is clicked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using pellanix;

public class UIInstanceStarRewardItem : BaseItemView {

    public Text titleText;
    public GameObjectPool pool;

    public Button itembtn;
    public Button receivebtn;
    public Image receivedImg;

    public GameObject progressGo;
    public Text progressTest;

    private Game.Data.StageInfoData.StageStarReward _data;

    public override void SetData(object data) {
        _data = data as Game.Data.StageInfoData.StageStarReward;
        titleText.text = _data.NeedStar.ToString();
        List<IItemCellData> rewards = _data.Reward.GetRewards();
        // Resetting the pool first returns the cells used by previous data, so a reused row shows
        // only the current rewards.
        pool.resetAllTarget();
        foreach (var r in rewards) {
            ItemCell cell = pool.getIdleTarget<ItemCell>();
            cell.SetData(r);
            // Cells are greyed only once the reward has been received.
            cell.SetGray(_data.State == RewardState.Received);
        }

        switch (_data.State) {
            case RewardState.UnReceivable:
                itembtn.interactable = true;
                receivebtn.gameObject.SetActive(false);
                receivedImg.gameObject.SetActive(false);
                progressGo.gameObject.SetActive(true);
                // Progress reads earned chapter stars over required stars; with 7 of 15 earned it
                // shows 7/15.
                progressTest.text = string.Format("{0}/{1}",
                    Singleton<GameMainManager>.instance.gameInfo.StageInfo.GetStar(_data.Chapter),
                    _data.NeedStar);
                break;
            case RewardState.Receivable:
                itembtn.interactable = true;
                receivebtn.gameObject.SetActive(true);
                receivedImg.gameObject.SetActive(false);
                progressGo.gameObject.SetActive(false);
                break;
            case RewardState.Received:
                // A claimed reward disables the item button and shows only the received image.
                itembtn.interactable = false;
                receivebtn.gameObject.SetActive(false);
                receivedImg.gameObject.SetActive(true);
                progressGo.gameObject.SetActive(false);
                break;
        }
    }

    public Game.Data.StageInfoData.StageStarReward GetData() {
        return _data;
    }
}
