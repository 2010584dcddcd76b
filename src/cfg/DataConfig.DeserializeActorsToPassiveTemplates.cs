/*
 * Fills config record objects from a tabtoy.DataReader stream, with one static Deserialize
 * overload per record type, picked by the compile-time type of the first argument. Each overload
 * runs the same loop: read a tag, match it against that type's tags, call the reader method that
 * fits the field's kind, store the value, and stop when ReadTag yields -1. In every case here,
 * tags read with ReadInt32 have 1 in their upper 16 bits, ReadString tags have 6 and the single
 * ReadBool tag has 7, while the low 16 bits number the fields within each type. The caller
 * supplies the instance, so its list fields must already exist, and any field absent from the
 * stream keeps the value it had.
 */
namespace cfg
{
	public partial class DataConfig
	{
		/// <summary>
		/// Fills an ActorsDefine from the reader. Its 41 tags have low parts 0 through 40, in the
		/// same order as the cases, with strings and ints mixed along one shared count.
		/// </summary>
		public static void Deserialize(ActorsDefine ins, tabtoy.DataReader reader)
		{
			int fieldNum;
			// ReadTag is called once per field, and only -1 ends the loop. Every other value,
			// including one no case lists, goes to the switch.
			while ((fieldNum = reader.ReadTag()) != -1)
			{
				// A tag with no matching case leaves the switch without calling any read method. A
				// scalar tag seen twice overwrites the earlier value, so the last one in the
				// stream wins.
				switch (fieldNum)
				{
					// 65536 is 1<<16 plus index 0. The next tag, 393217, is 6<<16 plus index 1, so
					// the index keeps counting across the int and string cases alike.
					case 65536: ins.ID = reader.ReadInt32();break;
					case 393217: ins.Name = reader.ReadString();break;
					case 65538: ins.Lv = reader.ReadInt32();break;
					case 393219: ins.Desc = reader.ReadString();break;
					case 393220: ins.Texture = reader.ReadString();break;
					case 393221: ins.Icon = reader.ReadString();break;
					case 393222: ins.GestList = reader.ReadString();break;
					case 393223: ins.ExerciseList = reader.ReadString();break;
					case 65544: ins.LiDao = reader.ReadInt32();break;
					case 65545: ins.NeiJin = reader.ReadInt32();break;
					case 65546: ins.GenGu = reader.ReadInt32();break;
					case 65547: ins.ShenFa = reader.ReadInt32();break;
					case 65548: ins.QiXue = reader.ReadInt32();break;
					case 65549: ins.ZhenQi = reader.ReadInt32();break;
					case 65550: ins.WaiGong = reader.ReadInt32();break;
					case 65551: ins.NeiGong = reader.ReadInt32();break;
					case 65552: ins.WaiFang = reader.ReadInt32();break;
					case 65553: ins.NeiFang = reader.ReadInt32();break;
					case 65554: ins.MingZhong = reader.ReadInt32();break;
					case 65555: ins.ShanBi = reader.ReadInt32();break;
					case 65556: ins.BaoJi = reader.ReadInt32();break;
					case 65557: ins.KangBao = reader.ReadInt32();break;
					case 65558: ins.BaoShang = reader.ReadInt32();break;
					case 65559: ins.RenXing = reader.ReadInt32();break;
					case 65560: ins.ShiPo = reader.ReadInt32();break;
					case 65561: ins.GeDang = reader.ReadInt32();break;
					case 65562: ins.YuJin = reader.ReadInt32();break;
					case 65563: ins.HuaJin = reader.ReadInt32();break;
					case 65564: ins.JieShi = reader.ReadInt32();break;
					case 65565: ins.ZhaoJia = reader.ReadInt32();break;
					case 65566: ins.FanJiPer = reader.ReadInt32();break;
					case 65567: ins.KangFanJiPer = reader.ReadInt32();break;
					case 65568: ins.FanJiShangHaiPer = reader.ReadInt32();break;
					case 65569: ins.FanJiShangHaiJianMianPer = reader.ReadInt32();break;
					case 65570: ins.FanShangPer = reader.ReadInt32();break;
					case 65571: ins.KangFanShangPer = reader.ReadInt32();break;
					case 65572: ins.FanShangShangHaiPer = reader.ReadInt32();break;
					case 65573: ins.FanShangShangHaiJianMianPer = reader.ReadInt32();break;
					case 65574: ins.XiXuePer = reader.ReadInt32();break;
					case 65575: ins.WaiGongChuanJia = reader.ReadInt32();break;
					case 65576: ins.NeiGongChuanJia = reader.ReadInt32();break;
				}
			}
		}
		
		/// <summary>
		/// Fills a BuffsDefine. Three of its fields are lists, filled by one Add per matching tag
		/// rather than by a single assignment.
		/// </summary>
		public static void Deserialize(BuffsDefine ins, tabtoy.DataReader reader)
		{
			int fieldNum;
			while ((fieldNum = reader.ReadTag()) != -1)
			{
				switch (fieldNum)
				{
					case 65536: ins.ID = reader.ReadInt32();break;
					case 393217: ins.Name = reader.ReadString();break;
					case 393218: ins.Desc = reader.ReadString();break;
					case 65539: ins.BuffTag = reader.ReadInt32();break;
					case 65540: ins.TriggerTag = reader.ReadInt32();break;
					case 65541: ins.TriggerTime = reader.ReadInt32();break;
					// Each 65542 tag appends one int, so n such tags add n elements in stream
					// order. Args must be non-null before the call, or Add throws
					// NullReferenceException.
					case 65542: ins.Args.Add(reader.ReadInt32());break;
					case 65543: ins.Duration = reader.ReadInt32();break;
					case 65544: ins.BuffGroupFlag = reader.ReadInt32();break;
					case 65545: ins.GorBFlag = reader.ReadInt32();break;
					case 65546: ins.OverlayFlag = reader.ReadInt32();break;
					// ImmunityList and ConflictList also grow by one entry per tag, and they keep
					// any entries the instance already held.
					case 65547: ins.ImmunityList.Add(reader.ReadInt32());break;
					case 65548: ins.ConflictList.Add(reader.ReadInt32());break;
					case 65549: ins.IsShow = reader.ReadInt32();break;
					// String tags resume at indices 14 and 15, after the int run ends at index 13
					// (IsShow, 65549).
					case 393230: ins.Icon = reader.ReadString();break;
					case 393231: ins.ShowTip = reader.ReadString();break;
				}
			}
		}
		
		/// <summary>
		/// Fills a MapsDefine: one int ID at index 0, then six string fields at indices 1 through
		/// 6.
		/// </summary>
		public static void Deserialize(MapsDefine ins, tabtoy.DataReader reader)
		{
			int fieldNum;
			while ((fieldNum = reader.ReadTag()) != -1)
			{
				switch (fieldNum)
				{
					case 65536: ins.ID = reader.ReadInt32();break;
					case 393217: ins.Name = reader.ReadString();break;
					case 393218: ins.Desc = reader.ReadString();break;
					case 393219: ins.Icon = reader.ReadString();break;
					case 393220: ins.AreaTexture = reader.ReadString();break;
					case 393221: ins.AreaPrefab = reader.ReadString();break;
					// NodeList is read as one string here, not as a list of ints.
					case 393222: ins.NodeList = reader.ReadString();break;
				}
			}
		}
		
		/// <summary>
		/// Fills a NodesDefine: ints at indices 0 and 1, then strings at 2 to 4. For example,
		/// 393218 minus 393216 gives index 2 for Name.
		/// </summary>
		public static void Deserialize(NodesDefine ins, tabtoy.DataReader reader)
		{
			int fieldNum;
			while ((fieldNum = reader.ReadTag()) != -1)
			{
				switch (fieldNum)
				{
					case 65536: ins.ID = reader.ReadInt32();break;
					case 65537: ins.AreaType = reader.ReadInt32();break;
					case 393218: ins.Name = reader.ReadString();break;
					case 393219: ins.Desc = reader.ReadString();break;
					case 393220: ins.Icon = reader.ReadString();break;
				}
			}
		}
		
		/// <summary>
		/// Fills the GlobalDefine record, which has no ID case. Every field is a single value
		/// except the three WorshipRank cost item lists.
		/// </summary>
		public static void Deserialize(GlobalDefine ins, tabtoy.DataReader reader)
		{
			int fieldNum;
			while ((fieldNum = reader.ReadTag()) != -1)
			{
				switch (fieldNum)
				{
					// Here 65536 maps to LiDao2WaiGongFactor, not ID, because a tag is matched
					// only within its own overload.
					case 65536: ins.LiDao2WaiGongFactor = reader.ReadInt32();break;
					case 65537: ins.LiDao2WaiFangFactor = reader.ReadInt32();break;
					case 65538: ins.NeiJin2NeiGongFactor = reader.ReadInt32();break;
					case 65539: ins.NeiJin2NeiFangFactor = reader.ReadInt32();break;
					case 65540: ins.GenGu2QiXueFactor = reader.ReadInt32();break;
					case 65541: ins.GenGu2ZhenQiFactor = reader.ReadInt32();break;
					case 65542: ins.ShenFa2MingZhongFactor = reader.ReadInt32();break;
					case 65543: ins.ShenFa2ShanBiFactor = reader.ReadInt32();break;
					case 65544: ins.MingZhongFactor = reader.ReadInt32();break;
					case 65545: ins.LowMingZhongPer = reader.ReadInt32();break;
					case 65546: ins.BaoJiFactor = reader.ReadInt32();break;
					case 65547: ins.BaoJiTiaoJieFactor = reader.ReadInt32();break;
					case 65548: ins.LowBaoJiPer = reader.ReadInt32();break;
					case 65549: ins.BaoShangFactor = reader.ReadInt32();break;
					case 65550: ins.LowBaoShangPer = reader.ReadInt32();break;
					case 65551: ins.FangYuFactor = reader.ReadInt32();break;
					case 65552: ins.LvFactor = reader.ReadInt32();break;
					case 65553: ins.FangYuTiaoJieFactor = reader.ReadInt32();break;
					case 65554: ins.GeDangFactor = reader.ReadInt32();break;
					case 65555: ins.HuaJinFactor = reader.ReadInt32();break;
					case 65556: ins.ZhaoJiaFactor = reader.ReadInt32();break;
					case 65557: ins.RepairEquipWhiteSilver = reader.ReadInt32();break;
					case 65558: ins.RepairEquipGreenSilver = reader.ReadInt32();break;
					case 65559: ins.RepairEquipBlueSilver = reader.ReadInt32();break;
					case 65560: ins.RepairEquipPurpleSilver = reader.ReadInt32();break;
					case 65561: ins.RepairEquipOrangeSilver = reader.ReadInt32();break;
					case 65562: ins.EquipGreenDentify = reader.ReadInt32();break;
					case 65563: ins.EquipBlueDentify = reader.ReadInt32();break;
					case 65564: ins.EquipPurpleDentify = reader.ReadInt32();break;
					case 65565: ins.EquipOrangeDentify = reader.ReadInt32();break;
					case 65566: ins.OpenGradenGridDiamond = reader.ReadInt32();break;
					case 65567: ins.OpenSmelterGridDiamond = reader.ReadInt32();break;
					case 65568: ins.OpenHomeQuest = reader.ReadInt32();break;
					case 65569: ins.WorshipRank1Cost = reader.ReadInt32();break;
					// Cost item args are appended one per tag. The list ends up holding its
					// earlier entries plus one per 65570 tag, in stream order.
					case 65570: ins.WorshipRank1CostItemArgs.Add(reader.ReadInt32());break;
					case 65571: ins.WorshipRank2Cost = reader.ReadInt32();break;
					case 65572: ins.WorshipRank2CostItemArgs.Add(reader.ReadInt32());break;
					case 65573: ins.WorshipRank3Cost = reader.ReadInt32();break;
					case 65574: ins.WorshipRank3CostItemArgs.Add(reader.ReadInt32());break;
					case 65575: ins.OpenArenaConditionID = reader.ReadInt32();break;
					// 393256 minus 393216 is index 40. The three mail fields are the only strings
					// in this record, and the ints go on at index 43 (65579).
					case 393256: ins.PitAbortMail = reader.ReadString();break;
					case 393257: ins.PitBeattackMail = reader.ReadString();break;
					case 393258: ins.PitFinishedMiningMail = reader.ReadString();break;
					case 65579: ins.ChallengeStageCount = reader.ReadInt32();break;
					case 65580: ins.ChallengeEliteStageCount = reader.ReadInt32();break;
					case 65581: ins.StageRecoverSecs = reader.ReadInt32();break;
					case 65582: ins.EliteStageRecoverSecs = reader.ReadInt32();break;
					case 65583: ins.QuickChallengeStageItemTypeID = reader.ReadInt32();break;
					case 65584: ins.ContestItemID = reader.ReadInt32();break;
				}
			}
		}
		
		/// <summary>
		/// Fills a RandomNameDefine with an int ID at index 0 and two strings at indices 1 and 2.
		/// </summary>
		public static void Deserialize(RandomNameDefine ins, tabtoy.DataReader reader)
		{
			int fieldNum;
			while ((fieldNum = reader.ReadTag()) != -1)
			{
				switch (fieldNum)
				{
					case 65536: ins.ID = reader.ReadInt32();break;
					case 393217: ins.FirstName = reader.ReadString();break;
					case 393218: ins.LastName = reader.ReadString();break;
				}
			}
		}
		
		/// <summary>
		/// Fills an EquipDefine. Its cases are not in index order: the int run skips 11, 13, 15 and
		/// 17, which belong to the four Stage strings listed further down, so together the indices
		/// still run 0 through 42 with no gaps.
		/// </summary>
		public static void Deserialize(EquipDefine ins, tabtoy.DataReader reader)
		{
			int fieldNum;
			while ((fieldNum = reader.ReadTag()) != -1)
			{
				switch (fieldNum)
				{
					case 65536: ins.ID = reader.ReadInt32();break;
					case 393217: ins.Name = reader.ReadString();break;
					case 393218: ins.Desc = reader.ReadString();break;
					case 393219: ins.Icon = reader.ReadString();break;
					case 65540: ins.EquipType = reader.ReadInt32();break;
					case 65541: ins.Qua = reader.ReadInt32();break;
					case 65542: ins.Dura = reader.ReadInt32();break;
					case 65543: ins.NeedLev = reader.ReadInt32();break;
					case 65544: ins.NeedSex = reader.ReadInt32();break;
					case 65545: ins.NeedMartial = reader.ReadInt32();break;
					case 65546: ins.LiDao = reader.ReadInt32();break;
					case 65548: ins.NeiJin = reader.ReadInt32();break;
					case 65550: ins.GenGu = reader.ReadInt32();break;
					case 65552: ins.ShenFa = reader.ReadInt32();break;
					case 65554: ins.QiXue = reader.ReadInt32();break;
					// From QiXue at index 18 on, each attribute is followed by its Intensity value
					// at the next index: QiXue is 65554 (18), QiXueIntensity is 65555 (19), and so
					// on up to KangBaoIntensity at 37.
					case 65555: ins.QiXueIntensity = reader.ReadInt32();break;
					case 65556: ins.ZhenQi = reader.ReadInt32();break;
					case 65557: ins.ZhenQiIntensity = reader.ReadInt32();break;
					case 65558: ins.WaiGong = reader.ReadInt32();break;
					case 65559: ins.WaiGongIntensity = reader.ReadInt32();break;
					case 65560: ins.WaiFang = reader.ReadInt32();break;
					case 65561: ins.WaiFangIntensity = reader.ReadInt32();break;
					case 65562: ins.NeiGong = reader.ReadInt32();break;
					case 65563: ins.NeiGongIntensity = reader.ReadInt32();break;
					case 65564: ins.NeiFang = reader.ReadInt32();break;
					case 65565: ins.NeiFangIntensity = reader.ReadInt32();break;
					case 65566: ins.MingZhong = reader.ReadInt32();break;
					case 65567: ins.MingZhongIntensity = reader.ReadInt32();break;
					case 65568: ins.ShanBi = reader.ReadInt32();break;
					case 65569: ins.ShanBiIntensity = reader.ReadInt32();break;
					case 65570: ins.BaoJi = reader.ReadInt32();break;
					case 65571: ins.BaoJiIntensity = reader.ReadInt32();break;
					case 65572: ins.KangBao = reader.ReadInt32();break;
					case 65573: ins.KangBaoIntensity = reader.ReadInt32();break;
					// 393227 minus 393216 is 11, the index skipped between LiDao (10) and NeiJin
					// (12). Each Stage string therefore sits right after its attribute in index
					// order.
					case 393227: ins.LiDaoStage = reader.ReadString();break;
					case 393229: ins.NeiJinStage = reader.ReadString();break;
					case 393231: ins.GenGuStage = reader.ReadString();break;
					case 393233: ins.ShenFaStage = reader.ReadString();break;
					// RandAttrValue_1 to _5 take indices 38 to 42, following KangBaoIntensity at
					// 37.
					case 393254: ins.RandAttrValue_1 = reader.ReadString();break;
					case 393255: ins.RandAttrValue_2 = reader.ReadString();break;
					case 393256: ins.RandAttrValue_3 = reader.ReadString();break;
					case 393257: ins.RandAttrValue_4 = reader.ReadString();break;
					case 393258: ins.RandAttrValue_5 = reader.ReadString();break;
				}
			}
		}
		
		/// <summary>
		/// Fills an EquipDecomDefine with four ints at indices 0 to 3 and no strings.
		/// </summary>
		public static void Deserialize(EquipDecomDefine ins, tabtoy.DataReader reader)
		{
			int fieldNum;
			while ((fieldNum = reader.ReadTag()) != -1)
			{
				switch (fieldNum)
				{
					case 65536: ins.ID = reader.ReadInt32();break;
					case 65537: ins.Qua = reader.ReadInt32();break;
					case 65538: ins.ItemTypeID = reader.ReadInt32();break;
					case 65539: ins.Count = reader.ReadInt32();break;
				}
			}
		}
		
		/// <summary>
		/// Fills an EquipLevRateDefine with six ints at indices 0 to 5.
		/// </summary>
		public static void Deserialize(EquipLevRateDefine ins, tabtoy.DataReader reader)
		{
			int fieldNum;
			while ((fieldNum = reader.ReadTag()) != -1)
			{
				switch (fieldNum)
				{
					case 65536: ins.ID = reader.ReadInt32();break;
					case 65537: ins.Lev = reader.ReadInt32();break;
					case 65538: ins.Rate = reader.ReadInt32();break;
					case 65539: ins.ItemTypeID = reader.ReadInt32();break;
					case 65540: ins.ItemCount = reader.ReadInt32();break;
					case 65541: ins.Silver = reader.ReadInt32();break;
				}
			}
		}
		
		/// <summary>
		/// Fills an EquipRandomAttrDefine with three ints and one string, AttrValue, at index 3
		/// (393219).
		/// </summary>
		public static void Deserialize(EquipRandomAttrDefine ins, tabtoy.DataReader reader)
		{
			int fieldNum;
			while ((fieldNum = reader.ReadTag()) != -1)
			{
				switch (fieldNum)
				{
					case 65536: ins.ID = reader.ReadInt32();break;
					case 65537: ins.Qua = reader.ReadInt32();break;
					case 65538: ins.Weight = reader.ReadInt32();break;
					case 393219: ins.AttrValue = reader.ReadString();break;
				}
			}
		}
		
		/// <summary>
		/// Fills an EquipExtAttrDefine: ints ID and Lev, then four AttrValue strings at indices 2
		/// to 5.
		/// </summary>
		public static void Deserialize(EquipExtAttrDefine ins, tabtoy.DataReader reader)
		{
			int fieldNum;
			while ((fieldNum = reader.ReadTag()) != -1)
			{
				switch (fieldNum)
				{
					case 65536: ins.ID = reader.ReadInt32();break;
					case 65537: ins.Lev = reader.ReadInt32();break;
					case 393218: ins.AttrValue_1 = reader.ReadString();break;
					case 393219: ins.AttrValue_2 = reader.ReadString();break;
					case 393220: ins.AttrValue_3 = reader.ReadString();break;
					case 393221: ins.AttrValue_4 = reader.ReadString();break;
				}
			}
		}
		
		/// <summary>
		/// Fills an ItemDefine, the only record here that calls ReadBool.
		/// </summary>
		public static void Deserialize(ItemDefine ins, tabtoy.DataReader reader)
		{
			int fieldNum;
			while ((fieldNum = reader.ReadTag()) != -1)
			{
				switch (fieldNum)
				{
					case 65536: ins.ID = reader.ReadInt32();break;
					case 393217: ins.Name = reader.ReadString();break;
					case 393218: ins.Desc = reader.ReadString();break;
					case 393219: ins.Icon = reader.ReadString();break;
					case 65540: ins.Qua = reader.ReadInt32();break;
					case 65541: ins.Type = reader.ReadInt32();break;
					case 65542: ins.Dura = reader.ReadInt32();break;
					case 65543: ins.PriceType = reader.ReadInt32();break;
					case 65544: ins.Price = reader.ReadInt32();break;
					case 65545: ins.SellPrice = reader.ReadInt32();break;
					case 65546: ins.IsPack = reader.ReadInt32();break;
					case 65547: ins.MaxPackCount = reader.ReadInt32();break;
					case 65548: ins.IsCanSell = reader.ReadInt32();break;
					case 65549: ins.IsCanUse = reader.ReadInt32();break;
					// 458766 is 7<<16 plus 14, so it differs from the int tags around it only in
					// the upper part. IsCanDiscard is read with ReadBool, while IsCanSell and
					// IsCanUse just above are stored as ints.
					case 458766: ins.IsCanDiscard = reader.ReadBool();break;
					case 65551: ins.RewardID = reader.ReadInt32();break;
					case 65552: ins.ComposeID = reader.ReadInt32();break;
					case 65553: ins.Lv = reader.ReadInt32();break;
					case 65554: ins.Sex = reader.ReadInt32();break;
					case 65555: ins.School = reader.ReadInt32();break;
					case 65556: ins.GestPhase = reader.ReadInt32();break;
					case 65557: ins.GestPhaseLv = reader.ReadInt32();break;
				}
			}
		}
		
		/// <summary>
		/// Fills an EquipRandomAttrCostDefine with five ints at indices 0 to 4, and no strings or
		/// lists.
		/// </summary>
		public static void Deserialize(EquipRandomAttrCostDefine ins, tabtoy.DataReader reader)
		{
			int fieldNum;
			while ((fieldNum = reader.ReadTag()) != -1)
			{
				switch (fieldNum)
				{
					case 65536: ins.ID = reader.ReadInt32();break;
					case 65537: ins.RandomCount = reader.ReadInt32();break;
					case 65538: ins.Silver = reader.ReadInt32();break;
					case 65539: ins.ItemTypeID = reader.ReadInt32();break;
					case 65540: ins.ItemCount = reader.ReadInt32();break;
				}
			}
		}
		
		/// <summary>
		/// Fills an EquipStageCostDefine. It uses the same tags, 65536 to 65540, as the overload
		/// above, with StageCount in place of RandomCount.
		/// </summary>
		public static void Deserialize(EquipStageCostDefine ins, tabtoy.DataReader reader)
		{
			int fieldNum;
			while ((fieldNum = reader.ReadTag()) != -1)
			{
				switch (fieldNum)
				{
					case 65536: ins.ID = reader.ReadInt32();break;
					case 65537: ins.StageCount = reader.ReadInt32();break;
					case 65538: ins.Silver = reader.ReadInt32();break;
					case 65539: ins.ItemTypeID = reader.ReadInt32();break;
					case 65540: ins.ItemCount = reader.ReadInt32();break;
				}
			}
		}
		
		/// <summary>
		/// Fills a HeroDefine with ints only. From index 1, each base attribute is followed by its
		/// Incr value (LiDao 65537, then LiDaoIncr 65538) up to KangBaoIncr at 28. The five
		/// attributes at 29 to 33 have no Incr pair.
		/// </summary>
		public static void Deserialize(HeroDefine ins, tabtoy.DataReader reader)
		{
			int fieldNum;
			while ((fieldNum = reader.ReadTag()) != -1)
			{
				switch (fieldNum)
				{
					case 65536: ins.ID = reader.ReadInt32();break;
					case 65537: ins.LiDao = reader.ReadInt32();break;
					case 65538: ins.LiDaoIncr = reader.ReadInt32();break;
					case 65539: ins.NeiJin = reader.ReadInt32();break;
					case 65540: ins.NeiJinIncr = reader.ReadInt32();break;
					case 65541: ins.GenGu = reader.ReadInt32();break;
					case 65542: ins.GenGuIncr = reader.ReadInt32();break;
					case 65543: ins.ShenFa = reader.ReadInt32();break;
					case 65544: ins.ShenFaIncr = reader.ReadInt32();break;
					case 65545: ins.QiXue = reader.ReadInt32();break;
					case 65546: ins.QiXueIncr = reader.ReadInt32();break;
					case 65547: ins.ZhenQi = reader.ReadInt32();break;
					case 65548: ins.ZhenQiIncr = reader.ReadInt32();break;
					case 65549: ins.WaiGong = reader.ReadInt32();break;
					case 65550: ins.WaiGongIncr = reader.ReadInt32();break;
					case 65551: ins.NeiGong = reader.ReadInt32();break;
					case 65552: ins.NeiGongIncr = reader.ReadInt32();break;
					case 65553: ins.WaiFang = reader.ReadInt32();break;
					case 65554: ins.WaiFangIncr = reader.ReadInt32();break;
					case 65555: ins.NeiFang = reader.ReadInt32();break;
					case 65556: ins.NeiFangIncr = reader.ReadInt32();break;
					case 65557: ins.MingZhong = reader.ReadInt32();break;
					case 65558: ins.MingZhongIncr = reader.ReadInt32();break;
					case 65559: ins.ShanBi = reader.ReadInt32();break;
					case 65560: ins.ShanBiIncr = reader.ReadInt32();break;
					case 65561: ins.BaoJi = reader.ReadInt32();break;
					case 65562: ins.BaoJiIncr = reader.ReadInt32();break;
					case 65563: ins.KangBao = reader.ReadInt32();break;
					case 65564: ins.KangBaoIncr = reader.ReadInt32();break;
					case 65565: ins.BaoShang = reader.ReadInt32();break;
					case 65566: ins.RenXing = reader.ReadInt32();break;
					case 65567: ins.GeDang = reader.ReadInt32();break;
					case 65568: ins.HuaJin = reader.ReadInt32();break;
					case 65569: ins.ZhaoJia = reader.ReadInt32();break;
				}
			}
		}
		
		/// <summary>
		/// Fills a GestDefine, mixing ints and strings over indices 0 to 16.
		/// </summary>
		public static void Deserialize(GestDefine ins, tabtoy.DataReader reader)
		{
			int fieldNum;
			while ((fieldNum = reader.ReadTag()) != -1)
			{
				switch (fieldNum)
				{
					case 65536: ins.ID = reader.ReadInt32();break;
					case 393217: ins.Name = reader.ReadString();break;
					case 65538: ins.GestType = reader.ReadInt32();break;
					case 65539: ins.Quality = reader.ReadInt32();break;
					case 393220: ins.Desc = reader.ReadString();break;
					case 393221: ins.DescLv = reader.ReadString();break;
					case 393222: ins.DescLvBaseData = reader.ReadString();break;
					case 393223: ins.DescLvGrowData = reader.ReadString();break;
					case 393224: ins.Icon = reader.ReadString();break;
					case 65545: ins.Miji = reader.ReadInt32();break;
					case 65546: ins.GestPhaseLimit = reader.ReadInt32();break;
					case 65547: ins.GestPhaseBreakLimit = reader.ReadInt32();break;
					case 65548: ins.LvLimit = reader.ReadInt32();break;
					case 65549: ins.SexLimit = reader.ReadInt32();break;
					case 65550: ins.Martial = reader.ReadInt32();break;
					case 65551: ins.SkillTemplateID = reader.ReadInt32();break;
					// LayerPassiveTemplateList grows by one int per 65552 tag and must exist
					// before this runs.
					case 65552: ins.LayerPassiveTemplateList.Add(reader.ReadInt32());break;
				}
			}
		}
		
		/// <summary>
		/// Fills a HeroLevDefine: ID, Lev and Exp as ints at indices 0 to 2.
		/// </summary>
		public static void Deserialize(HeroLevDefine ins, tabtoy.DataReader reader)
		{
			int fieldNum;
			while ((fieldNum = reader.ReadTag()) != -1)
			{
				switch (fieldNum)
				{
					case 65536: ins.ID = reader.ReadInt32();break;
					case 65537: ins.Lev = reader.ReadInt32();break;
					case 65538: ins.Exp = reader.ReadInt32();break;
				}
			}
		}
		
		/// <summary>
		/// Fills a HeroXiSuiDefine. Unlike the AttrValue fields of the equip and gest phase
		/// records, AttrValue here is read as an int with tag 65538.
		/// </summary>
		public static void Deserialize(HeroXiSuiDefine ins, tabtoy.DataReader reader)
		{
			int fieldNum;
			while ((fieldNum = reader.ReadTag()) != -1)
			{
				switch (fieldNum)
				{
					case 65536: ins.ID = reader.ReadInt32();break;
					case 65537: ins.AttrType = reader.ReadInt32();break;
					case 65538: ins.AttrValue = reader.ReadInt32();break;
					case 65539: ins.XiSuiCount = reader.ReadInt32();break;
					case 65540: ins.NeedItemTypeID = reader.ReadInt32();break;
					case 65541: ins.ItemCount = reader.ReadInt32();break;
				}
			}
		}
		
		/// <summary>
		/// Fills a GestPhaseDefine: ints at indices 0 to 8, then three AttrValue strings and Title
		/// at 9 to 12.
		/// </summary>
		public static void Deserialize(GestPhaseDefine ins, tabtoy.DataReader reader)
		{
			int fieldNum;
			while ((fieldNum = reader.ReadTag()) != -1)
			{
				switch (fieldNum)
				{
					case 65536: ins.ID = reader.ReadInt32();break;
					case 65537: ins.GestType = reader.ReadInt32();break;
					case 65538: ins.MaxGestLev = reader.ReadInt32();break;
					case 65539: ins.BreakCount = reader.ReadInt32();break;
					case 65540: ins.NeedLingWu = reader.ReadInt32();break;
					case 65541: ins.NeedItemTypeID = reader.ReadInt32();break;
					case 65542: ins.NeedItemCount = reader.ReadInt32();break;
					case 65543: ins.NeedItemTypeID2 = reader.ReadInt32();break;
					case 65544: ins.NeedItemCount2 = reader.ReadInt32();break;
					case 393225: ins.AttrValue_1 = reader.ReadString();break;
					case 393226: ins.AttrValue_2 = reader.ReadString();break;
					case 393227: ins.AttrValue_3 = reader.ReadString();break;
					case 393228: ins.Title = reader.ReadString();break;
				}
			}
		}
		
		/// <summary>
		/// Fills a GestPhaseLevDefine: ints at indices 0 to 4, then strings at 5 to 7.
		/// </summary>
		public static void Deserialize(GestPhaseLevDefine ins, tabtoy.DataReader reader)
		{
			int fieldNum;
			while ((fieldNum = reader.ReadTag()) != -1)
			{
				switch (fieldNum)
				{
					case 65536: ins.ID = reader.ReadInt32();break;
					case 65537: ins.GestType = reader.ReadInt32();break;
					case 65538: ins.Lev = reader.ReadInt32();break;
					case 65539: ins.NeedLingWu = reader.ReadInt32();break;
					case 65540: ins.OnceCostLingWu = reader.ReadInt32();break;
					case 393221: ins.AttrValue_1 = reader.ReadString();break;
					case 393222: ins.AttrValue_2 = reader.ReadString();break;
					case 393223: ins.AttrValue_3 = reader.ReadString();break;
				}
			}
		}
		
		/// <summary>
		/// Fills an AbilitysDefine. AbArgs and AbGrowFactor are both lists, and each is appended
		/// once per occurrence of its own tag.
		/// </summary>
		public static void Deserialize(AbilitysDefine ins, tabtoy.DataReader reader)
		{
			int fieldNum;
			while ((fieldNum = reader.ReadTag()) != -1)
			{
				switch (fieldNum)
				{
					case 65536: ins.ID = reader.ReadInt32();break;
					case 393217: ins.AbDesc = reader.ReadString();break;
					case 65538: ins.AbTag = reader.ReadInt32();break;
					case 65539: ins.AbTarType = reader.ReadInt32();break;
					// Values are appended as their tags arrive, so list order follows stream
					// order. The k-th 65540 tag lands at AbArgs[k] only if the list started empty.
					case 65540: ins.AbArgs.Add(reader.ReadInt32());break;
					case 65541: ins.AbGrowFactor.Add(reader.ReadInt32());break;
				}
			}
		}
		
		/// <summary>
		/// Fills a PassiveTemplatesDefine. Icon (393220, index 4) is listed before AbList (65539,
		/// index 3); a switch matches by value, so this order has no effect.
		/// </summary>
		public static void Deserialize(PassiveTemplatesDefine ins, tabtoy.DataReader reader)
		{
			int fieldNum;
			while ((fieldNum = reader.ReadTag()) != -1)
			{
				switch (fieldNum)
				{
					case 65536: ins.ID = reader.ReadInt32();break;
					case 393217: ins.Name = reader.ReadString();break;
					case 393218: ins.L1Desc = reader.ReadString();break;
					case 393220: ins.Icon = reader.ReadString();break;
					// AbList appends one int per 65539 tag and must be a non-null list before the
					// call, or Add throws NullReferenceException.
					case 65539: ins.AbList.Add(reader.ReadInt32());break;
				}
			}
		}
	}
}
