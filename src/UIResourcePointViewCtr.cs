/*
 * Shows the popup for one resource point and decides whether it may open. canOpen checks the
 * point's state: a boss occupying the point triggers an alert that offers a battle, and a running
 * collection opens the state popup instead. In both cases this window is blocked. A point with no
 * state must pass its entry condition. Once open, the popup lists the production options for that
 * point, and picking one starts the collection and closes the window.
 */
using cfg;
using Game.Data;
using pellanix;
using pellanix.ui;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 资源点面板
/// </summary>
public class UIResourcePointViewCtr : UIBaseViewCtr
{
    public GameObjectPool pool;

    /// 横向布局
    public ScrollRect scroll;

    private ResourcePointDefine resourcePoint;

    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
            {
                _viewData = new UIViewData
                {
                    id = UISettings.UIViewID.UIResourcePointView,
                    type = UISettings.UIViewType.PopUp,
                    colliderMode = UISettings.UIWindowColliderMode.TouchClose,
                    colliderType = UISettings.UIWindowColliderType.SemiTransparent,
                };
            }
            return _viewData;
        }
    }

    public override bool canOpen(params object[] data)
    {
        // data[0] must be the ResourcePointDefine being entered.
        ResourcePointDefine rp = data[0] as ResourcePointDefine;
        ResourcePointState state = GameMainManager.instance.gameInfo.GetResourcePointState(rp.ID);
        // When a state exists, the entry condition below is never checked.
        if (state != null)
        {
            if (state.HasBoss)
            {
                ActorsDefine actor = GameMainManager.instance.config.GetActorsByID(rp.Boss);
                // Choosing "抢回来" (flag 1) starts the boss battle built by GetBattleData.
                Alert.Show(string.Format("当前的{0}被{1}占领了不能继续采集资源，要抢回来吗？", rp.Name, actor.Name), 1u, (uint flag) =>
                {
                    if (flag == 1u)
                    {
                        GameMainManager.instance.GoToBattle(GetBattleData(actor, rp));
                    }
                }, "抢回来", string.Empty);
                return false;
            }

            // A positive end timestamp means a collection is running, so the state popup opens
            // with that state instead.
            if (state.EndTimeStamps > 0)
            {
                GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIResourcePointStateView, state);
                return false;
            }
            return true;
        }

        string tips;
        // A point with no matching condition opens freely. A failed condition shows the tips text
        // it produced and blocks the window.
        ConditionDefine condition = GameMainManager.instance.config.GetConditionByID(rp.EnterCond);
        if (condition != null)
        {
            bool result = condition.GetIsPass(GameMainManager.instance.userData, GameMainManager.instance.gameInfo, GameMainManager.instance.config, out tips);
            if(!result)
            {
                Tips.Show(tips);
                return false;
            }
        }     
        return true;
    }

    protected override void StartShowWindow(object[] data)
    {
        resourcePoint = data[0] as ResourcePointDefine;
        // Scans every produce definition and keeps only those that belong to this point.
        List<ResourcePointProduceDefine> produceLsit = GameMainManager.instance.config.ResourcePointProduce;
        pool.resetAllTarget();
        foreach (ResourcePointProduceDefine producte in produceLsit)
        {
            if (producte.ResourcePointID == resourcePoint.ID)
            {
                UIResourcePointItem item = pool.getIdleTarget<UIResourcePointItem>();
                item.SetData(producte);
            }
        }
        // Scrolls the horizontal list back to its start on every open.
        scroll.horizontalNormalizedPosition = 0;
    }

    /// <summary>
    /// Builds a ResourcePointBoss battle: the player's default hero against the configured boss
    /// actor, on the point's battle background.
    /// </summary>
    private BattleBaseData GetBattleData(ActorsDefine actor, ResourcePointDefine rp)
    {
        BattleBaseData battleData = new BattleBaseData();
        battleData.BattleType = BattleType.ResourcePointBoss;
        battleData.ResourcePointID = rp.ID;
        battleData.BackGroundName = rp.BattleBg;
        battleData.FriendsList.Add(new BattleHeroData(GameMainManager.instance.userData.defaultHero));
        battleData.EnemyList.Add(new BattleHeroData(HeroData.Create(actor)));
        return battleData;
    }

    public void OnClickStartBtn(UIResourcePointItem item)
    {
        ResourcePointProduceDefine producte = item.Data;
        GameMainManager.instance.GameModel.StartCollectionResource(resourcePoint.ID, producte.ID);
        OnClickClose();
    }
}
