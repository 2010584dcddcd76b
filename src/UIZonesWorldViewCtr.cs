/*
 * Shows the fixed world-map screen that hides other windows: one icon per top-level map entry
 * whose visible condition passes, with the fog of war opened around entries whose enter condition
 * passes. It restores and saves the map's scroll position through LocalDatasManager, opens the
 * track and main views alongside itself, and rebuilds everything on CONDITION_CHANGED while shown.
 * Clicking an icon checks the enter condition, then opens the zone map or public pit view
 * according to the entry's type.
 */
using cfg;
using pellanix.events;
using pellanix.ui;
using static pellanix.ui.UISettings;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class UIZonesWorldViewCtr : UIBaseViewCtr
{
	public RectTransform mapRtf;
	public GameObjectPool pool;
	public UIFogOfWar fow;
	public ZoomContent scaleContent;

	public override UIViewData viewData
	{
		get
		{
			if (this._viewData == null)
			{
				this._viewData = new UIViewData()
				{
					id = UIViewID.UIZonesWorldView,
					type = UIViewType.Fixed,
					showMode = UIViewShowMode.HideOtherWindow
				};
			}
			return this._viewData;
		}
	}

	private void Awake()
	{
		Vector2Int pos = LocalDatasManager.WorldMapPos;
		// A saved position of zero counts as unset and is replaced by the default, so a map left
		// exactly at the origin reopens at the default.
		if (pos == Vector2.zero)
		{
			pos = new Vector2Int(-284, -254);
		}
		this.mapRtf.anchoredPosition = pos;
	}

	protected override void StartShowWindow(object[] data)
	{
		UpdateUI();
		EventDispatcher.instance.AddEventListener(EventEnum.CONDITION_CHANGED, OnUpdateCondition);
		GameMainManager.instance.uiManager.OpenWindow(UIViewID.UIZonesTrackView);
		GameMainManager.instance.uiManager.OpenWindow(UIViewID.UIMainView);
	}

	protected override void StartHideWindow()
	{
		base.StartHideWindow();
		GameMainManager.instance.uiManager.CloseWindow(UIViewID.UIZonesTrackView);
		GameMainManager.instance.uiManager.CloseWindow(UIViewID.UIMainView);
	}

	protected override void EndHideWindow()
	{
		base.EndHideWindow();
		Vector2 pos = this.mapRtf.anchoredPosition;
		// Casting truncates toward zero, e.g. (-284.7, 12.9) is stored as (-284, 12).
		LocalDatasManager.WorldMapPos = new Vector2Int((int)pos.x, (int)this.mapRtf.anchoredPosition.y);

		EventDispatcher.instance.RemoveEventListener(EventEnum.CONDITION_CHANGED, OnUpdateCondition);
	}

	public void OnClickIconBtn(UIZonesMapItem item)
	{
		ZonesMapDefine mapDef = item.Data;

		// 检查进入条件
		string showTipStr;
		ConditionDefine cond = GameMainManager.instance.config.GetConditionByID(mapDef.EnterCond);
		if (cond != null && !cond.GetIsPass(
			GameMainManager.instance.userData,
			GameMainManager.instance.gameInfo,
			GameMainManager.instance.config, out showTipStr))
		{
			Tips.Show(showTipStr);
			return;
		}

		// Types other than the two handled fall to default and do nothing.
		switch ((WorldMapPlay)mapDef.Type)
		{
			case WorldMapPlay.ZonesMap:
				GameMainManager.instance.uiManager.OpenWindow(UIViewID.UIZonesMapView, true, null,  item.Data);
				break;
			case WorldMapPlay.PublicPit:
				GameMainManager.instance.uiManager.OpenWindow(UIViewID.UIPublicPitView);
				break;
			default:

				break;
		}
	}

	// 某些敌人需要玩家打败斯其他敌人才会出现，这里监听解锁事件
	private void OnUpdateCondition()
	{
		UpdateUI();
	}

	// 根据配置文件,判断条件，添加地图item
	private void UpdateUI()
	{
		this.pool.resetAllTarget();


		List<ZonesMapDefine> maps = GameMainManager.instance.config.ZonesMap;
		foreach (ZonesMapDefine mapDef in maps)
		{
			// 只有一层,所以这里加了个
			if (mapDef.Parent == 0)
			{
				// 1、没有条件 or 通过条件
				ConditionDefine cfgCond = GameMainManager.instance.config.GetConditionByID(mapDef.VisibleCond);
				if (cfgCond != null && !cfgCond.GetIsPass(
					GameMainManager.instance.userData,
					GameMainManager.instance.gameInfo,
					GameMainManager.instance.config))
				{
					continue;
				}

				var item = this.pool.getIdleTarget<UIZonesMapItem>();
				Vector2 localPos = mapDef.GetPos();
				item.SetData(mapDef);
				(item.transform as RectTransform).anchoredPosition = localPos;

				// 战争迷雾扩大，
				// 1、有通过条件
				// 2、没有条件
				cfgCond = mapDef.GetEnterCond();
				if (cfgCond == null || cfgCond.GetIsPass(
					GameMainManager.instance.userData,
					GameMainManager.instance.gameInfo,
					GameMainManager.instance.config))
				{
					List<Revealer> revealers = mapDef.GetMasks();
					foreach (Revealer revealer in revealers)
					{
						Revealer revealerTemp = new Revealer()
						{
							Pos = new Vector2(revealer.Pos.x, this.mapRtf.rect.height - Mathf.Abs(revealer.Pos.y)),
							Radius = revealer.Radius
						};
						this.fow.AddRevealer(revealerTemp);
					}
				}
			}
		}
		// Renders once after every revealer of this pass has been added.
		this.fow.Rendering();
	}
}
