/*
 * Shows a popup for one zone scene: its places, plus the NPCs and items at the selected place,
 * each filtered by config conditions checked against the current user data, game info and config.
 * canOpen gates opening on the scene's enter condition. StartShowWindow builds the place list and
 * selects the first place. While the window is shown, CONDITION_CHANGED and UPDATE_QUEST rebuild
 * the list and reselect the remembered place. Places, NPCs and items all come from object pools
 * that are reset before each rebuild.
 */
using cfg;
using pellanix.events;
using pellanix.ui;
using static pellanix.ui.UISettings;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIZonesSceneViewCtr : UIBaseViewCtr
{
	public GameObjectPool PlacePool;
	public GameObjectPool NpcPool;
	public Text NameText;
	public Text DescText;
	public ScrollRect npcsSctollRect;

	private ZonesSceneDefine scene;
	private List<ZonesPlaceDefine> placeList;
	private ZonesPlaceDefine selectedPlace;

	/// <summary>
	/// Built once: a popup that closes on a touch outside it, behind a semi-transparent collider.
	/// </summary>
	public override UIViewData viewData
	{
		get
		{
			if (this._viewData == null)
			{
				this._viewData = new UIViewData()
				{
					id = UIViewID.UIZonesSceneView,
					type = UIViewType.PopUp,
					colliderMode = UIWindowColliderMode.TouchClose,
					colliderType = UIWindowColliderType.SemiTransparent
				};
			}
			return this._viewData;
		}
	}

	/// <summary>
	/// Expects data[0] to be a ZonesSceneDefine. A scene whose condition lookup returns null always
	/// opens; a failed check shows the tip text produced by GetIsPass.
	/// </summary>
	public override bool canOpen(params object[] data)
	{
		ZonesSceneDefine sceneDef = data[0] as ZonesSceneDefine;

		string showTipStr;
		ConditionDefine cond = GameMainManager.instance.config.GetConditionByID(sceneDef.EnterCond);

		// 检查条件
		if (cond != null && !cond.GetIsPass(
			GameMainManager.instance.userData,
			GameMainManager.instance.gameInfo,
			GameMainManager.instance.config, out showTipStr))
		{
			Tips.Show(showTipStr);
			return false;
		}

		return true; ;
	}

	protected override void StartShowWindow(object[] data)
	{
		this.scene = data[0] as ZonesSceneDefine;

		// 生成地点目录
		UpDatePlaceList();

		// 如果有场所地点则默认选择第一个场所
		List<UIZonesPlaceItem> activePlaceItems = this.PlacePool.getActiveTargets<UIZonesPlaceItem>();
		// Selection follows the pool's active order; with no visible place the name and
		// description are cleared.
		if (activePlaceItems.Count > 0)
		{
			SelectPlace(activePlaceItems[0].Data.ID);
		}
		else
		{
			ChangePlace(null);
		}
	}

	protected override void EndShowWindow()
	{
		base.EndShowWindow();
		// Listeners exist only between the end of showing and the end of hiding, so rebuilds never
		// run on a hidden window.
		EventDispatcher.instance.AddEventListener(EventEnum.CONDITION_CHANGED, OnUpdateZonesObjectsHandle);
		EventDispatcher.instance.AddEventListener(EventEnum.UPDATE_QUEST, OnUpdateZonesObjectsHandle);
	}

	protected override void EndHideWindow()
	{
		base.EndHideWindow();
		EventDispatcher.instance.RemoveEventListener(EventEnum.CONDITION_CHANGED, OnUpdateZonesObjectsHandle);
		EventDispatcher.instance.RemoveEventListener(EventEnum.UPDATE_QUEST, OnUpdateZonesObjectsHandle);
	}

	public void OnClickPlaceItem(UIZonesPlaceItem item)
	{
		// Reacts only to the toggle being turned on; the matching off event from the previously
		// selected toggle is ignored.
		if (item.GetComponent<Toggle>().isOn)
		{
			ZonesPlaceDefine placeDef = item.Data;
			SelectPlace(placeDef.ID);
		}
	}

	public void OnClickNpcBtn(UIZonesNpcItem item)
	{
		GameMainManager.instance.uiManager.OpenWindow(UIViewID.UIZonesNpcView, item.Data);
	}

	private void OnUpdateZonesObjectsHandle()
	{
		UpDatePlaceList();
		// If the remembered place no longer has an item, SelectPlace turns every toggle off and
		// leaves the NPC list as it was.
		if (this.selectedPlace != null)
		{
			SelectPlace(this.selectedPlace.ID);
		}
	}

	// 更新place列表
	private void UpDatePlaceList()
	{
		this.PlacePool.resetAllTarget();
		this.placeList = GameMainManager.instance.config.GetZonesPlacesBySceneID(scene.ID);
		foreach (ZonesPlaceDefine placeDef in this.placeList)
		{
			// 1、没有条件 or 通过条件
			ConditionDefine cfgCond = GameMainManager.instance.config.GetConditionByID(placeDef.VisibleCond);
			// This if has no body of its own; it governs the next if, so an item is created only
			// when the visible condition is absent or passes and the place belongs to this scene.
			if (cfgCond == null || cfgCond.GetIsPass(
				GameMainManager.instance.userData,
				GameMainManager.instance.gameInfo,
				GameMainManager.instance.config))

			if (placeDef.ZonesSceneID == scene.ID)
			{
				UIZonesPlaceItem item = this.PlacePool.getIdleTarget<UIZonesPlaceItem>();
				item.SetData(placeDef);

				// 设置场所item能不能交互
				// 能交互的情况：1、没有条件 or 通过条件
				cfgCond = GameMainManager.instance.config.GetConditionByID(placeDef.EnterCond);
				// A visible place that fails its enter condition still appears, only as a
				// non-interactable toggle.
				if (cfgCond == null || cfgCond.GetIsPass(
					GameMainManager.instance.userData,
					GameMainManager.instance.gameInfo,
					GameMainManager.instance.config))
				{
					item.Toggle.interactable = true;
				}
				else
				{
					item.Toggle.interactable = false;
				}
			}
		}
	}

	/// <summary>
	/// Sets every toggle explicitly, so exactly the items whose ID matches end up on; each match
	/// also calls ChangePlace.
	/// </summary>
	private void SelectPlace(int placeID)
	{
		List<UIZonesPlaceItem> placeList = this.PlacePool.getActiveTargets<UIZonesPlaceItem>();
		foreach (UIZonesPlaceItem placeItem in placeList)
		{
			ZonesPlaceDefine placeDef = placeItem.Data;
			if (placeDef.ID == placeID)
			{
				this.selectedPlace = placeDef;
				placeItem.Toggle.isOn = true;
				ChangePlace(placeDef);
			}
			else
			{
				placeItem.Toggle.isOn = false;
			}
		}
	}

	// 切换地点
	private void ChangePlace(ZonesPlaceDefine place)
	{
		// Reset comes first so the previous place's entries vanish even when place is null.
		this.NpcPool.resetAllTarget();
		// 如果还有地点列表
		if (place != null)
		{
			this.NameText.text = place.Name;
			this.DescText.text = place.Desc;

			// 更新地点处的目标
			List<ZonesNpcDefine> npcs = GameMainManager.instance.config.GetZonesNpcsByPlaceID(place.ID);
			foreach (ZonesNpcDefine npcDef in npcs)
			{
				// 如果没有条件 or 通过条件 or 有任务要提交 or 有通缉令
				ConditionDefine condition = GameMainManager.instance.config.GetConditionByID(npcDef.VisibleCond);
				// Any one test is enough. Example: an NPC failing its visible condition still
				// appears while it has a quest or a wanted entry.
				if (condition == null || condition.GetIsPass(
						GameMainManager.instance.userData,
						GameMainManager.instance.gameInfo,
						GameMainManager.instance.config) ||
						GameMainManager.instance.gameInfo.QuestInfo.GetQuestsByNpcID(npcDef.ID).Count > 0 ||
						GameMainManager.instance.gameInfo.GetWantedDataByNpcID(npcDef.ID).Count > 0)
				{
					UIZonesNpcItem item = this.NpcPool.getIdleTarget<UIZonesNpcItem>();
					item.SetData(npcDef);
				}
			}

			List<ZonesItemDefine> items = GameMainManager.instance.config.GetZonesItemsByPlaceID(place.ID);
			foreach (ZonesItemDefine itemDef in items)
			{
				// An item marked Die disappears after its first use; with a use count of 0 it
				// still goes through the visible check.
				if (itemDef.Die)
				{
					if (GameMainManager.instance.gameInfo.GetZonesItemUseCount(itemDef.ID) > 0)
						continue;
				}
				ConditionDefine condition = GameMainManager.instance.config.GetConditionByID(itemDef.VisibleCond);
				if (condition == null || condition.GetIsPass(
					GameMainManager.instance.userData,
					GameMainManager.instance.gameInfo,
					GameMainManager.instance.config))
				{
					// Items share the NPC pool and item view with NPCs, passed through a SetData
					// overload.
					UIZonesNpcItem item = this.NpcPool.getIdleTarget<UIZonesNpcItem>();
					item.SetData(itemDef);
				}
			}
			// Scrolls back to the left edge so each new place starts at its first entry.
			this.npcsSctollRect.horizontalNormalizedPosition = 0;
		}
		else
		{
			this.NameText.text = string.Empty;
			this.DescText.text = string.Empty;
		}
	}
}
