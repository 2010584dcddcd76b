/*
 * Fills the tower detail panel for a single floor: its reward items, one UITowerInfoEnemyItem per
 * enemy slot, the highest floor reached and a red dot for rewards that can be claimed. A countdown
 * is redrawn every frame until the next refresh time, which the code sets to 3:00. Passing null
 * clears the floor parts but still updates the highest floor and the red dot.
 */
using UnityEngine;
using UnityEngine.UI;
using cfg;
using pellanix;
using pellanix.ui;
using Game.Data;

public class UITowerInfoEnemyItem : MonoBehaviour
{
    public SpriteAtlasImage headImg;
    public GameObjectPool gestPool;
    public GameObjectPool petPool;

    /// <summary>
    /// Both pools are emptied first, so a null actor leaves a blank head and no gest or pet cells.
    /// </summary>
    public void SetData(ActorsDefine data)
    {
        gestPool.resetAllTarget();
        petPool.resetAllTarget();

        if (data == null)
        {
            headImg.Sprite = null;
            return;
        }

        headImg.SetSpriteName(data.Icon, "Icon_Heads");

        var gestDataList = data.GetGestList(data.ID);
        foreach (var item in gestDataList)
        {
            var cell = gestPool.getIdleTarget<ItemCell>();
            cell.showTips = true;
            cell.SetData(item);
        }

        var petList = data.GetPetList(data.ID);
        foreach(var item in petList)
        {
            var cell = petPool.getIdleTarget<ItemCell>();
            cell.showTips = true;
            cell.SetData(item);
        }
    }
}

public class UITowerInfoPanel : MonoBehaviour
{
    public Text rewardTitle;
    public Text enemyTitle;
    public GameObjectPool rewardPool;
    public UITowerInfoEnemyItem[] enemyItems;
    public Text   highestScore;
    public Text   refreshTime;

    public Image      redDot;

    long _refreshTimeStamp = -1;
    /// <summary>
    /// Recomputes the target whenever it is unset or already passed. Before 3:00 the target is 3:00
    /// today. Otherwise it is today's 23:59:59 plus 10800 seconds, which is 02:59:59 the next day.
    /// At 01:00 the remaining time is 7200 seconds, and at 10:00 it is 61199 seconds.
    /// </summary>
    int remainingTime
    {
        get
        {
            if(_refreshTimeStamp == -1 || _refreshTimeStamp <= Singleton<GameMainManager>.instance.gameInfo.Timestamp)
            {
                long time = Singleton<GameMainManager>.instance.gameInfo.Timestamp;
                var date = GameUtils.TimestampToDateTime(time);
                if(date.Hour < 3)
                {
                    var newDate = new System.DateTime(date.Year,date.Month,date.Day, 3, 0,0);
                    _refreshTimeStamp = GameUtils.DateTimeToTimestamp(newDate);
                }
                else
                {
                    var newDate = new System.DateTime(date.Year,date.Month,date.Day, 23, 59, 59);
                    _refreshTimeStamp = GameUtils.DateTimeToTimestamp(newDate) + 10800;
                }
            }

            return (int)(_refreshTimeStamp - Singleton<GameMainManager>.instance.gameInfo.Timestamp);
        }
    }

    private void Update()
    {
        var span = new System.TimeSpan(0, 0, remainingTime);
        refreshTime.text = GameUtils.ToTimeStr(span);
    }

    /// <summary>
    /// The highest floor and the red dot are updated before the null check, so they stay current
    /// even when no floor is given.
    /// </summary>
    public void SetData(TowerDefine data)
    {
        var towerData = Singleton<GameMainManager>.instance.gameInfo.TowerInfo;
        highestScore.text = string.Format("最高层数：{0}", towerData.HighestFloor.ToString());

        redDot.enabled = towerData.HasReceiveableReward();

        if (data == null)
        {
            rewardTitle.text = string.Empty;
            enemyTitle.text = string.Empty;

            rewardPool.resetAllTarget();
            for (int i = 0; i < enemyItems.Length; i++)
            {
                var item = enemyItems[i];
                item.SetData(null);
            }

            return;
        }

        rewardTitle.text = string.Format("通关{0}层奖励",data.ID);
        enemyTitle.text = string.Format("{0}层敌人",data.ID);

        rewardPool.resetAllTarget();
        var rewardData = Singleton<GameMainManager>.instance.config.GetRewardByID(data.RewardID);
        var rewards = rewardData.GetRewards();
        foreach (var item in rewards)
        {
            var cell = rewardPool.getIdleTarget<ItemCell>();
            cell.showTips = true;
            cell.SetData(item);
        }

        // The number of enemy slots is fixed by the enemyItems array. Slots beyond the floor's
        // actor list are cleared, and actors beyond the slot count are not shown.
        var enemies = data.GetActorIDs();
        for (int i = 0; i < enemyItems.Length; i++)
        {
            var item = enemyItems[i];
            if(i < enemies.Count)
            {
                int id = enemies[i];
                var actor = Singleton<GameMainManager>.instance.config.GetActorsByID(id);
                item.SetData(actor);
            }
            else
            {
                item.SetData(null);
            }
        }
    }
}
