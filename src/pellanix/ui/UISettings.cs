/*
 * Enumerates every screen identifier, defines the enums that per-screen display settings are built
 * from, and turns an identifier into its prefab name through one private static table. Callers
 * only go through GetWindowName. The table is filled once, when UISettings is first used, and
 * nothing here changes it afterwards. Adding a screen takes two steps: a new UIViewID member and a
 * matching table entry. Without the entry, the lookup quietly returns null.
 */
using System.Collections.Generic;

namespace pellanix.ui {

	public class UISettings {

		/// <summary>
		/// Members take implicit ints in declaration order, with Nune as 0, which is what any
		/// unassigned UIViewID field holds. Inserting a member in the middle shifts the value of
		/// every later member, so any id stored as a number would then point at a different screen.
		/// </summary>
		public enum UIViewID {
			/// <summary>
			/// Nune has no table entry, so GetWindowName(Nune) returns null.
			/// </summary>
			Nune,

			UILoginView,
			UIMainView,
			UICreateRoleView,
			UIRoleView,

			/// <summary>
			/// This member and the next two end in Window but resolve to prefab names ending in
			/// View; for example, UIUseExpItemWindow gives "UIUseExpItemView". The enum name is
			/// therefore not always the prefab name.
			/// </summary>
			UIUseExpItemWindow,
			UIGestPhaseLvUpWindow,
			//圣痕突破
			UIGestPhaseBreakWindow,
			UITipsView,

			UIGestView,
			UIGestLvUpView,
			UITestBattleView,
			UIPetView,
			UIItemTipsView,
			//地区
			UIZonesWorldView,
			UIZonesMapView,
			UIZonesSceneView,
			UIZonesNpcView,
			//拉取背包
			UIPackageView,
			//物品确认
			UIItemConfirmView,
			UIAlertView,
			//装备
			UIEquipmentView,
			UIEquipmentFilterView,
			UIDecomposeView,
			UIEquipmentInfoView,
			//实例场景
			UIInstanceZonesView,
			//资源点
			UIResourcePointView,
			UIResourcePointStateView,

			//任务
			UIQuestView,
			UIZonesTrackView,

			//好感度
			UINpcFavorView,
			/// <summary>
			/// Resolves to the prefab "UINpcShopView", not "UIShopView".
			/// </summary>
			UIShopView,

			//擂台战
			UIArenaView,
			UISkillsSettingView,
			UIArenaRankingView,
			UIArenaRankRewardView,

			//对话
			UITestDialogView,
			UIZonesExploreView,

			//锁妖塔
			UITalentView,
			UITowerView,
			UITowerSkillSettingView,
			UITowerFloorRewardView,
			//新手引导
			UIGuideView,

			//家园
			UIHomeLandView,
			UIWorkshopView,
			UIPharmacyView,
			UIDrugGardenView,
			UIGardenPlanView,
			UIPracticeRoomView,
			UIPracticeFurnitureView,
			UIFishPondView,
			UIHomeLvUpView,

			//获得物品界面
			UIGetItemView,
			//奇人谱
			UIWantedMissionView,

			//角色秀
			UIContestView,
			UIContestBattleView,

			//图鉴
			UIAdventureView,
			UIAdventureLogView,
			UIAdventureBagView,
			UIAdventureLvUpView,

			//公共秘境
			UIPublicPitView,
			UIPublicPitInfoView,
			UIBattleResultView,
			UIMailView,
			UIWorshipView,
			UINoticeView,
			UIPublicPitLogView,
			UIInstanceStarRewardView,
			/// <summary>
			/// 实例介绍
			/// </summary>
			UIIntroductionView,
			UIGetItemsView,
            UIContestTargetView,
        }

		/// <summary>
		/// Held in UIViewData.type; Fixed, being 0, is what a new UIViewData gets.
		/// </summary>
		public enum UIViewType {
			Fixed,
			PopUp,
			Cover,
			Info,
		}

		/// <summary>
		/// Held in UIViewData.showMode; DoNothing is the default there.
		/// </summary>
		public enum UIViewShowMode {
			DoNothing,
			HideOtherWindow,
		}

		/// <summary>
		/// Held in UIViewData.colliderMode, where Normal is the default.
		/// </summary>
		public enum UIWindowColliderMode {
			Normal,
			TouchClose
		}

		/// <summary>
		/// Held in UIViewData.colliderType, which sets SemiTransparent explicitly instead of taking
		/// Transparent, the 0 value.
		/// </summary>
		public enum UIWindowColliderType {
			Transparent,
			SemiTransparent
		}

		/// <summary>
		/// The collection initializer calls Add for each entry, so a duplicated key throws while
		/// this field initializes, and UISettings then fails with a TypeInitializationException on
		/// first use. A forgotten key fails more quietly, as a null name at lookup time.
		/// </summary>
		private static System.Collections.Generic.Dictionary<UIViewID, string> windowPrefabPath = new System.Collections.Generic.Dictionary<UIViewID, string>() {
			{UIViewID.UILoginView, "UILoginView"},
			{UIViewID.UIMainView, "UIMainView"},
			{UIViewID.UICreateRoleView, "UICreateRoleView"},
			{UIViewID.UIRoleView, "UIRoleView"},

			{UIViewID.UIUseExpItemWindow, "UIUseExpItemView"},
			{UIViewID.UIGestPhaseLvUpWindow, "UIGestPhaseLvUpView"},
			{UIViewID.UIGestPhaseBreakWindow, "UIGestPhaseBreakView"},
			{UIViewID.UITipsView, "UITipsView"},

			{UIViewID.UIGestView, "UIGestView"},
			{UIViewID.UIGestLvUpView, "UIGestLvUpView"},
			{UIViewID.UITestBattleView, "UITestBattleView"},
			{UIViewID.UIPetView, "UIPetView"},
			{UIViewID.UIItemTipsView, "UIItemTipsView"},
			//地图
			{UIViewID.UIZonesWorldView, "UIZonesWorldView"},
			{UIViewID.UIZonesMapView, "UIZonesMapView"},
			{UIViewID.UIZonesSceneView, "UIZonesSceneView"},
			{UIViewID.UIZonesNpcView, "UIZonesNpcView"},
			//背包
			{UIViewID.UIPackageView, "UIPackageView"},
			{UIViewID.UIItemConfirmView, "UIItemConfirmView"},
			{UIViewID.UIAlertView, "UIAlertView"},
			//装备
			{UIViewID.UIEquipmentView, "UIEquipmentView"},
			{UIViewID.UIEquipmentFilterView, "UIEquipmentFilterView"},
			{UIViewID.UIDecomposeView, "UIDecomposeView"},
			{UIViewID.UIEquipmentInfoView, "UIEquipmentInfoView"},
			//实例场景
			{UIViewID.UIInstanceZonesView, "UIInstanceZonesView"},
			//资源点
			{UIViewID.UIResourcePointView, "UIResourcePointView"},
			{UIViewID.UIResourcePointStateView, "UIResourcePointStateView"},
			//任务
			{UIViewID.UIQuestView, "UIQuestView" },
			{UIViewID.UIZonesTrackView, "UIZonesTrackView" },

			//好感度
			{UIViewID.UINpcFavorView, "UINpcFavorView" },
			{UIViewID.UIShopView, "UINpcShopView" },
			//擂台战
			{UIViewID.UIArenaView, "UIArenaView"},
			{UIViewID.UISkillsSettingView, "UISkillsSettingView"},
			{UIViewID.UIArenaRankingView, "UIArenaRankingView"},
			{UIViewID.UIArenaRankRewardView, "UIArenaRankRewardView"},
			//对话
			{UIViewID.UITestDialogView, "UITestDialogView"},
			{UIViewID.UIZonesExploreView, "UIZonesExploreView"},

			{UIViewID.UITalentView, "UITalentView"},
			//锁妖塔
			{UIViewID.UITowerView, "UITowerView"},
			{UIViewID.UITowerSkillSettingView, "UITowerSkillSettingView"},
			{UIViewID.UITowerFloorRewardView, "UITowerFloorRewardView"},

			//新手引导
			{UIViewID.UIGuideView, "UIGuideView"},
			//家园
			{UIViewID.UIHomeLandView, "UIHomeLandView"},
			{UIViewID.UIWorkshopView, "UIWorkshopView"},
			{UIViewID.UIPharmacyView, "UIPharmacyView"},
			{UIViewID.UIDrugGardenView, "UIDrugGardenView"},
			{UIViewID.UIGardenPlanView, "UIGardenPlanView"},
			{UIViewID.UIPracticeRoomView, "UIPracticeRoomView"},
			{UIViewID.UIPracticeFurnitureView, "UIPracticeFurnitureView"},
			{UIViewID.UIFishPondView, "UIFishPondView"},
			{UIViewID.UIHomeLvUpView, "UIHomeLvUpView"},
			{UIViewID.UIGetItemView, "UIGetItemView"},
			//奇人谱
			{UIViewID.UIWantedMissionView, "UIWantedMissionView"},
			//角色秀
			{UIViewID.UIContestView, "UIContestView"},
			{UIViewID.UIContestBattleView, "UIContestBattleView"},

			//图鉴
			{UIViewID.UIAdventureView, "UIAdventureView"},
			{UIViewID.UIAdventureLogView, "UIAdventureLogView"},
			{UIViewID.UIAdventureBagView, "UIAdventureBagView"},
			{UIViewID.UIAdventureLvUpView, "UIAdventureLvUpView"},

			{UIViewID.UIPublicPitView, "UIPublicPitView"},
			{UIViewID.UIPublicPitInfoView, "UIPublicPitInfoView"},
			{UIViewID.UIBattleResultView, "UIBattleResultView"},
			{UIViewID.UIMailView, "UIMailView"},
			{UIViewID.UIWorshipView, "UIWorshipView"},
			{UIViewID.UINoticeView, "UINoticeView"},
			{UIViewID.UIPublicPitLogView, "UIPublicPitLogView"},
			{UIViewID.UIInstanceStarRewardView, "UIInstanceStarRewardView"},
			{UIViewID.UIIntroductionView, "UIIntroductionView"},
			{UIViewID.UIGetItemsView, "UIGetItemsView"},
            { UIViewID.UIContestTargetView, "UIContestTargetView"},
        };

		/// <summary>
		/// TryGetValue leaves path null when the id has no entry, so an unmapped id gives null
		/// instead of an exception, and callers must check for it. For example,
		/// GetWindowName(UIViewID.UIShopView) returns "UINpcShopView", while
		/// GetWindowName(UIViewID.Nune) returns null.
		/// </summary>
		public static string GetWindowName(UIViewID id) {
			string path;
			windowPrefabPath.TryGetValue(id, out path);
			return path;
		}
	}
}
