/*
 * Looks up configuration records by integer ID, with one method per table kind, each reading an
 * ID-keyed table held on this partial class. Every lookup follows the same path: a TryGetValue hit
 * returns the stored record, and a miss returns the caller's def argument. A miss is reported
 * through TableLogger only when def is null, so passing a fallback turns a miss into a silent
 * default. None of the lookups writes to the tables, and GetGlobal simply hands back the first
 * entry of Global.
 */
namespace cfg
{
public partial class DataConfig
{
	////合成化
	//Compose

	#region Compose
	public ComposeDefine GetComposeByID(int ID, ComposeDefine def = null)
	{
		// item is only used on the hit path; on a miss TryGetValue leaves it at its default and
		// the method returns def instead.
		ComposeDefine item;
		if(_ComposeByID.TryGetValue(ID, out item)) 
		{
		    return item;
		}
		// The null test on def is also the "no fallback given" test. For example,
		// GetComposeByID(7) with no entry 7 logs "GetComposeByID failed, ID: 7" and returns null.
		if(def == null)
		{
			TableLogger.ErrorLine("GetComposeByID failed, ID: {0}", ID);
		}
		// With a fallback, GetComposeByID(7, x) on a miss returns x and logs nothing, so callers
		// that pass no def must handle a null result.
		return def;
	}
	#endregion
	
	////家具定义
	//Furniture

	#region Furniture
	public FurnitureDefine GetFurnitureByID(int ID, FurnitureDefine def = null)
	{
		FurnitureDefine item;
		// This is the same pattern as Compose: a hit ignores def entirely, even when one is
		// supplied.
		if(_FurnitureByID.TryGetValue(ID, out item)) 
		{
		    return item;
		}
		if(def == null)
		{
			// The method name and ID in the message let a missing row be traced to this table and
			// key.
			TableLogger.ErrorLine("GetFurnitureByID failed, ID: {0}", ID);
		}
		return def;
	}
	#endregion
	
	////药园定义
	//HerbalGarden

	#region HerbalGarden
	public HerbalGardenDefine GetHerbalGardenByID(int ID, HerbalGardenDefine def = null)
	{
		HerbalGardenDefine item;
		// If an ID is absent, the result depends only on def: null brings a logged error, and any
		// other value is returned silently.
		if(_HerbalGardenByID.TryGetValue(ID, out item)) 
		{
		    return item;
		}
		if(def == null)
		{
			TableLogger.ErrorLine("GetHerbalGardenByID failed, ID: {0}", ID);
		}
		return def;
	}
	#endregion
	
	////家园定义
	//Homeland

	#region Homeland
	public HomelandDefine GetHomelandByID(int ID, HomelandDefine def = null)
	{
		HomelandDefine item;
		if(_HomelandByID.TryGetValue(ID, out item)) 
		{
		    return item;
		}
		if(def == null)
		{
			// An error is logged once per failed call, so repeated lookups of the same missing ID
			// log repeatedly.
			TableLogger.ErrorLine("GetHomelandByID failed, ID: {0}", ID);
		}
		return def;
	}
	#endregion
	
	////家园等级定义
	//HomelandLev

	#region HomelandLev
	public HomelandLevDefine GetHomelandLevByID(int ID, HomelandLevDefine def = null)
	{
		HomelandLevDefine item;
		// HomelandLev records are keyed by their own ID here, in a table separate from Homeland,
		// so a Homeland ID does not resolve in this one.
		if(_HomelandLevByID.TryGetValue(ID, out item)) 
		{
		    return item;
		}
		if(def == null)
		{
			TableLogger.ErrorLine("GetHomelandLevByID failed, ID: {0}", ID);
		}
		return def;
	}
	#endregion
	
	////冶炼炉定义
	//Smelter

	#region Smelter
	public SmelterDefine GetSmelterByID(int ID, SmelterDefine def = null)
	{
		SmelterDefine item;
		if(_SmelterByID.TryGetValue(ID, out item)) 
		{
		    return item;
		}
		if(def == null)
		{
			// Passing a non-null def is the way to probe for an optional Smelter entry without
			// producing an error line.
			TableLogger.ErrorLine("GetSmelterByID failed, ID: {0}", ID);
		}
		return def;
	}
	#endregion
	
	////试炼室定义
	//TrainingRoom

	#region TrainingRoom
	public TrainingRoomDefine GetTrainingRoomByID(int ID, TrainingRoomDefine def = null)
	{
		TrainingRoomDefine item;
		if(_TrainingRoomByID.TryGetValue(ID, out item)) 
		{
		    return item;
		}
		if(def == null)
		{
			TableLogger.ErrorLine("GetTrainingRoomByID failed, ID: {0}", ID);
		}
		return def;
	}
	#endregion
	
	////鱼塘定义
	//FishPond

	#region FishPond
	public FishPondDefine GetFishPondByID(int ID, FishPondDefine def = null)
	{
		FishPondDefine item;
		// On a hit the stored FishPond record is returned, whatever def holds.
		if(_FishPondByID.TryGetValue(ID, out item)) 
		{
		    return item;
		}
		if(def == null)
		{
			TableLogger.ErrorLine("GetFishPondByID failed, ID: {0}", ID);
		}
		return def;
	}
	#endregion
	
	////悬赏榜定义
	//Wanted

	#region Wanted
	public WantedDefine GetWantedByID(int ID, WantedDefine def = null)
	{
		WantedDefine item;
		if(_WantedByID.TryGetValue(ID, out item)) 
		{
		    return item;
		}
		if(def == null)
		{
			TableLogger.ErrorLine("GetWantedByID failed, ID: {0}", ID);
		}
		return def;
	}
	#endregion
	
	////擂台定义
	//Contest

	#region Contest
	public ContestDefine GetContestByID(int ID, ContestDefine def = null)
	{
		ContestDefine item;
		// A miss with def null returns null after logging, so a caller that dereferences the
		// result without a check fails at that point.
		if(_ContestByID.TryGetValue(ID, out item)) 
		{
		    return item;
		}
		if(def == null)
		{
			TableLogger.ErrorLine("GetContestByID failed, ID: {0}", ID);
		}
		return def;
	}
	#endregion
	
	////累计探索地域定义
	//ExploreZone

	#region ExploreZone
	public ExploreZoneDefine GetExploreZoneByID(int ID, ExploreZoneDefine def = null)
	{
		ExploreZoneDefine item;
		if(_ExploreZoneByID.TryGetValue(ID, out item)) 
		{
		    return item;
		}
		if(def == null)
		{
			TableLogger.ErrorLine("GetExploreZoneByID failed, ID: {0}", ID);
		}
		return def;
	}
	#endregion
	
	////累计探索地域节点定义
	//ExploreZoneLev

	#region ExploreZoneLev
	public ExploreZoneLevDefine GetExploreZoneLevByID(int ID, ExploreZoneLevDefine def = null)
	{
		ExploreZoneLevDefine item;
		// ExploreZoneLev has its own table and is looked up independently of ExploreZone.
		if(_ExploreZoneLevByID.TryGetValue(ID, out item)) 
		{
		    return item;
		}
		if(def == null)
		{
			TableLogger.ErrorLine("GetExploreZoneLevByID failed, ID: {0}", ID);
		}
		return def;
	}
	#endregion
	
	////OP活动累计探索事件
	//ExploreZoneEvent

	#region ExploreZoneEvent
	public ExploreZoneEventDefine GetExploreZoneEventByID(int ID, ExploreZoneEventDefine def = null)
	{
		ExploreZoneEventDefine item;
		// ExploreZoneEvent follows the same hit-or-def rule as the other explore tables.
		if(_ExploreZoneEventByID.TryGetValue(ID, out item)) 
		{
		    return item;
		}
		if(def == null)
		{
			TableLogger.ErrorLine("GetExploreZoneEventByID failed, ID: {0}", ID);
		}
		return def;
	}
	#endregion
	
	////公共大鼎
	//PublicPit

	#region PublicPit
	public PublicPitDefine GetPublicPitByID(int ID, PublicPitDefine def = null)
	{
		PublicPitDefine item;
		if(_PublicPitByID.TryGetValue(ID, out item)) 
		{
		    return item;
		}
		if(def == null)
		{
			TableLogger.ErrorLine("GetPublicPitByID failed, ID: {0}", ID);
		}
		return def;
	}
	#endregion
	
	////每日稽查配置
	//InspectConfig

	#region InspectConfig
	public InspectConfigDefine GetInspectConfigByID(int ID, InspectConfigDefine def = null)
	{
		InspectConfigDefine item;
		if(_InspectConfigByID.TryGetValue(ID, out item)) 
		{
		    return item;
		}
		if(def == null)
		{
			// As with every lookup here, logging happens only when no fallback is passed; the
			// return value is def in both miss cases.
			TableLogger.ErrorLine("GetInspectConfigByID failed, ID: {0}", ID);
		}
		return def;
	}
	#endregion
	
	////炉鼎抽奖
	//Lottery

	#region Lottery
	public LotteryDefine GetLotteryByID(int ID, LotteryDefine def = null)
	{
		LotteryDefine item;
		if(_LotteryByID.TryGetValue(ID, out item)) 
		{
		    return item;
		}
		if(def == null)
		{
			TableLogger.ErrorLine("GetLotteryByID failed, ID: {0}", ID);
		}
		return def;
	}
	#endregion
	
	////加载渐变小字定义
	//LoadingTips

	#region LoadingTips
	public LoadingTipsDefine GetLoadingTipsByID(int ID, LoadingTipsDefine def = null)
	{
		LoadingTipsDefine item;
		// If LoadingTips has no row for this ID, the method returns def.
		if(_LoadingTipsByID.TryGetValue(ID, out item)) 
		{
		    return item;
		}
		if(def == null)
		{
			TableLogger.ErrorLine("GetLoadingTipsByID failed, ID: {0}", ID);
		}
		return def;
	}
	#endregion
	
	////角色创建定义
	//CreateRole

	#region CreateRole
	public CreateRoleDefine GetCreateRoleByID(int ID, CreateRoleDefine def = null)
	{
		CreateRoleDefine item;
		if(_CreateRoleByID.TryGetValue(ID, out item)) 
		{
		    return item;
		}
		if(def == null)
		{
			TableLogger.ErrorLine("GetCreateRoleByID failed, ID: {0}", ID);
		}
		return def;
	}
	#endregion
	
	////掉落物品等级配置
	//DropItem

	#region DropItem
	public DropItemDefine GetDropItemByID(int ID, DropItemDefine def = null)
	{
		DropItemDefine item;
		// DropItem and DropItemCompensate are separate tables, so an ID found in one says nothing
		// about the other.
		if(_DropItemByID.TryGetValue(ID, out item)) 
		{
		    return item;
		}
		if(def == null)
		{
			TableLogger.ErrorLine("GetDropItemByID failed, ID: {0}", ID);
		}
		return def;
	}
	#endregion
	
	////掉落物品补偿
	//DropItemCompensate

	#region DropItemCompensate
	public DropItemCompensateDefine GetDropItemCompensateByID(int ID, DropItemCompensateDefine def = null)
	{
		DropItemCompensateDefine item;
		if(_DropItemCompensateByID.TryGetValue(ID, out item)) 
		{
		    return item;
		}
		if(def == null)
		{
			TableLogger.ErrorLine("GetDropItemCompensateByID failed, ID: {0}", ID);
		}
		return def;
	}
	#endregion
	
	////关卡星级奖励配置
	//ZonesStageStarRewards

	#region ZonesStageStarRewards
	public ZonesStageStarRewardsDefine GetZonesStageStarRewardsByID(int ID, ZonesStageStarRewardsDefine def = null)
	{
		ZonesStageStarRewardsDefine item;
		// The format string keeps the pattern "Get<Table>ByID failed, ID: {0}", so log lines from
		// every lookup read alike.
		if(_ZonesStageStarRewardsByID.TryGetValue(ID, out item)) 
		{
		    return item;
		}
		if(def == null)
		{
			TableLogger.ErrorLine("GetZonesStageStarRewardsByID failed, ID: {0}", ID);
		}
		return def;
	}
	#endregion
	
	////新手引导
	//NewGuide

	#region NewGuide
	public NewGuideDefine GetNewGuideByID(int ID, NewGuideDefine def = null)
	{
		NewGuideDefine item;
		// NewGuide lookups with an unknown ID and no fallback log an error and return null.
		if(_NewGuideByID.TryGetValue(ID, out item)) 
		{
		    return item;
		}
		if(def == null)
		{
			TableLogger.ErrorLine("GetNewGuideByID failed, ID: {0}", ID);
		}
		return def;
	}
	#endregion
	
	////功能简介
	//Introduction

	#region Introduction
	public IntroductionDefine GetIntroductionByID(int ID, IntroductionDefine def = null)
	{
		IntroductionDefine item;
		// Introduction is the last per-ID lookup and follows the same rules as the rest.
		if(_IntroductionByID.TryGetValue(ID, out item)) 
		{
		    return item;
		}
		if(def == null)
		{
			TableLogger.ErrorLine("GetIntroductionByID failed, ID: {0}", ID);
		}
		return def;
	}
	#endregion
	
		public GlobalDefine GetGlobal()
		{
			// This returns the entry at index 0 of Global. Unlike the ID lookups, it has no miss
			// handling or logging, so it expects Global to hold at least one entry.
			return Global[0];
		}
}
}
