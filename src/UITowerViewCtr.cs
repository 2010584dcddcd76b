/*
 * Shows the tower mode: a page of floor items, HP and MP percentages, the current floor's info
 * panel and a jump button. On show, it registers one handler for four tower server replies. It
 * then either requests tower info (when there is no data or the floor is -1) or renders at once.
 * Every reply simply re-renders from the cached TowerInfo, and the handlers are removed when the
 * window finishes hiding. UpdateUI writes the texts and calls UpdateTower, which picks the page's
 * floors with GetTowerFloors, fills the pool from the highest floor down and scrolls when two
 * pages are listed.
 */
using UnityEngine;
using System.Collections.Generic;
using pellanix.ui;
using pellanix;
using Game.Data;
using Net;
using Pb;
using cfg;
using DG.Tweening;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// 宝塔界面
/// </summary>
public class UITowerViewCtr : UIBaseViewCtr
{
    public GameObjectPool pool;
    public UITowerInfoPanel panel;
	public Text jumpBtnText;
	public Text hpmpText;
    private TowerInfoData towerInfo;
    /// <summary>
    /// Floors per page; pages are aligned to it as 1–5, 6–10 and so on.
    /// </summary>
    private const int FLOOR_IN_PAGE = 5;
    //获取数据
    public override UIViewData viewData
    {
        get
        {
            if (_viewData == null)
                _viewData = new UIViewData()
                {
                    id = UISettings.UIViewID.UITowerView,
                    type = UISettings.UIViewType.Fixed,
                    showMode = UISettings.UIViewShowMode.HideOtherWindow
                };
            return _viewData;
        }
    }

    public override bool canOpen(params object[] data)
    {
        // The tower opens only if this config condition passes; an absent condition allows
        // opening, and a failed one shows its tip.
        ConditionDefine condition = GameMainManager.instance.config.GetConditionByID(100002);
        string failedTips = string.Empty;
        if (condition != null)
        {
            if (!condition.GetIsPass(GameMainManager.instance.userData, GameMainManager.instance.gameInfo,GameMainManager.instance.config,out failedTips))
            {
                Tips.Show(failedTips);

                return false;
            }
        }
        return true;
    }

    protected override void StartShowWindow(params object[] data)
    {
		// Each addHandle here is paired with a removeHandle in EndHideWindow, so the handler is
		// live only while the window is shown.
		NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CTowerInfoMsg_ID,OnNetRetHandle);
		NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CTowerChallengeMg_ID,OnNetRetHandle);
		NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CDirectEnterTowerFloorRetMsg_ID, OnNetRetHandle);
		NetReceiveMgr.getInstance().addHandle(MsgDef.GS2CAcquireTowerBreakRewardMsg_ID,OnNetRetHandle);

		towerInfo = GameMainManager.instance.gameInfo.TowerInfo;
		// A CurrFloor of -1 is treated like missing data: info is requested and the UI is drawn
		// when the reply arrives.
		if (towerInfo == null || towerInfo.CurrFloor == -1) {
			GameMainManager.instance.GameModel.ReqTowerInfo();
		} else {
			UpdateUI ();
		}
    }

	protected override void EndHideWindow ()
	{
		base.EndHideWindow ();
		NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CTowerInfoMsg_ID,OnNetRetHandle);
		NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CTowerChallengeMg_ID,OnNetRetHandle);
		NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CDirectEnterTowerFloorRetMsg_ID, OnNetRetHandle);
		NetReceiveMgr.getInstance().removeHandle(MsgDef.GS2CAcquireTowerBreakRewardMsg_ID,OnNetRetHandle);
	}


	/// <summary>
	/// 征服宝塔返回处理
	/// </summary>
	private void OnNetRetHandle(MsgDef id, object obj)
	{
		// All four replies just redraw the whole view from towerInfo; obj is not read.
		switch (id) 
		{
		case MsgDef.GS2CTowerInfoMsg_ID:
		case MsgDef.GS2CAcquireTowerBreakRewardMsg_ID:
		case MsgDef.GS2CTowerChallengeMg_ID:
            case MsgDef.GS2CDirectEnterTowerFloorRetMsg_ID:
                UpdateUI();
            break;
		}
	}

	/// <summary>
	/// 点击单个方块
	/// </summary>
	public void OnClickTowerItem(UITowerItem item)
    {
        // Needs HP above zero; the skill view then builds its battle from TowerInfo.CurrFloor.
        if (towerInfo.CurrHp > 0)
        {
            var data = item.GetData();

            ///打开技能面板
            GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UITowerSkillSettingView);
        }
        else
        {
            Tips.Show("气血不足");
        }
    }

	/// <summary>
	/// 打开楼层奖励
	/// </summary>
	public void OnClickTowerRewardBtn()
	{
		GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UITowerFloorRewardView);
	}


	/// <summary>
	/// 打开宝塔商店
	/// </summary>
	public void OnClickTowerShopBtn()
	{
		GameMainManager.instance.uiManager.OpenWindow(UISettings.UIViewID.UIShopView,ShopCategory.TowerShop);
	}

	/// <summary>
	/// 跳转到最高处
	/// </summary>
	public void OnClickJumpTowerBtn()
	{
		GameMainManager.instance.GameModel.JumpToHighestFloor ();
	}



	/// <summary>
	/// 生成宝塔UI
	/// </summary>
	private void UpdateUI ()
	{
		// HP and MP are divided by 100 with integer division, so 8550 shows as 85%.
		hpmpText.text = string.Format ("当前气血值：<color=#FF3C26FF><size=40><b>{0}%</b></size></color>\n当前内力值：<color=#45F7FFFF><size=30><b>{1}%</b></size></color>",towerInfo.CurrHp /100, towerInfo.CurrMp / 100);

        // The jump button (the text's parent) shows only when a higher target exists, e.g.
        // JumpToFloor 20 with CurrFloor 12 shows "挑战20层".
        if (towerInfo.JumpToFloor > towerInfo.CurrFloor)
        {
            jumpBtnText.transform.parent.gameObject.SetActive(true);
            jumpBtnText.text = string.Format("挑战{0}层", towerInfo.JumpToFloor);

        }
        else
        {
            jumpBtnText.transform.parent.gameObject.SetActive(false);
        }
        UpdateTower();
        TowerDefine towerConf = GameMainManager.instance.config.GetTowerByID(towerInfo.CurrFloor);
        panel.SetData(towerConf);
    }

    /// <summary>
    /// 刷新宝塔
    /// </summary>
    private void UpdateTower()
    {
        //当前展示层的起始楼层
        TowerDefine towerConf = GameMainManager.instance.config.GetTowerByID(towerInfo.CurrFloor);
        // When the config has no entry for the current floor, the floor below is used to choose
        // the page.
        int startFloor = towerConf == null ? towerInfo.CurrFloor - 1 : towerInfo.CurrFloor;
        //回归到显示区域0
        var rt = pool.transform as RectTransform;
        var pos = (pool.transform as RectTransform).anchoredPosition;
        // Reset to y 0 so each redraw starts from the top position the scroll tween moves away
        // from.
        rt.anchoredPosition = new Vector2(pos.x, 0);

        //先隐藏全部
        pool.resetAllTarget();

        //显示，请务必从低向高添加
        List<int> floorsIDs = GetTowerFloors(startFloor);
        for (int i = 0; i < floorsIDs.Count; i++)
        {
            // The list is walked from its end, so the highest floor takes the first idle pool
            // item.
            int id = floorsIDs[floorsIDs.Count - i - 1];

            UITowerItem item = pool.getIdleTarget<UITowerItem>();
            var data = GameMainManager.instance.config.GetTowerByID(id);
			item.SetData(data, towerInfo.CurrFloor);
        }

        // Only the two-page case from GetTowerFloors passes this, e.g. floor 11 lists 6–15 and
        // then scrolls.
        if (floorsIDs.Count > FLOOR_IN_PAGE)
        {
            StartCoroutine(ToNextFloor());
        }
    }



    IEnumerator ToNextFloor()
    {
        yield return new WaitForSeconds(1);
        var rt = pool.transform as RectTransform;
        // After a one-second pause, moves the pool down 740 units over one second, easing out.
        rt.DOAnchorPosY(-370 * 2, 1f).SetEase(Ease.OutQuint);
    }

    private List<int> GetTowerFloors(int curFloor)
    {
        List<int> IDs = new List<int>();


        int floor = 0;
        int count = 0;

        //刚好是下一页的开始层用于增加动画表现
        if (curFloor % FLOOR_IN_PAGE == 1 && curFloor > FLOOR_IN_PAGE)
        {
            // First floor of a later page: start one page back and list two pages, e.g. 11 gives
            // 11/5*5-5+1 = 6, floors 6–15.
            floor = curFloor / FLOOR_IN_PAGE * FLOOR_IN_PAGE - FLOOR_IN_PAGE + 1;
            count = FLOOR_IN_PAGE * 2;
        }
        else
        {
            // Otherwise the page that holds the floor: 8 gives (ceil(1.6)-1)*5+1 = 6, floors 6–10;
            // 5 gives 1–5; floor 1 also lands here because it is not above 5.
            floor = (Mathf.CeilToInt(curFloor / (float)FLOOR_IN_PAGE)-1) * FLOOR_IN_PAGE + 1;
            count = FLOOR_IN_PAGE;
        }

        for (int i = 0; i < count; i++)
        {
            IDs.Add(floor + i);
        }
        return IDs;
    }
}
