/*
 * Turns one equipment item into displayable stat values, and supplies constants and display labels
 * for the rest of the game. EquipmentParse keeps the stats of a single item in static fields.
 * SetEquipmend clears those fields, finds the item's config entry and the player's matching
 * equipment slot, and computes the base, per-slot-level and stage values. It then adds the item's
 * extra attributes through addAttri. The read-only properties and GetAttri return these cached
 * values by name or by numeric id until the next SetEquipmend call. GameDef holds resource paths,
 * item and condition ids, colours, and switch or dictionary lookups that turn game enums into
 * Chinese labels or icon names.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

#region 方案1“配置数据+码农构架”

public class EquipmentParse
{
	/// <summary>
	/// All stat fields are static, so every caller shares one set of values. Each SetEquipmend call
	/// replaces the whole set, and before the first call every stat reads zero.
	/// </summary>
	private static int QX = 0;
	private static int ZQ = 0;
	private static int WG = 0;
	private static int WF = 0;
	private static int NG = 0;
	private static int NF = 0;
	private static int MZ = 0;
	private static int SB = 0;
	private static int BJ = 0;
	private static int KB = 0;
	private static int LD = 0;
	private static int NJ = 0;
	private static int GG = 0;
	private static int SF = 0;
    /// <summary>
    /// BaoShang through ZhaoJia have no config base or growth value. SetEquipmend leaves them at
    /// zero, and only addAttri fills them from the item's extra attributes.
    /// </summary>
    private static int BS = 0;
    private static int RX = 0;
    private static int GD = 0;
    private static int HJ = 0;
    private static int ZJ = 0;
    /// <summary>
    /// EName is assigned only after SetEquipmend finds both a config entry and a matching slot. It
    /// is cleared with the numeric stats, so an early return leaves it empty.
    /// </summary>
    private static string EName = string.Empty;

	public static int QiXue
	{
		get { return QX; }
	}
	public static int ZhenQi
	{
		get { return ZQ; }
	}
	public static int WaiGong
	{
		get { return WG; }
	}
	public static int WaiFang
	{
		get { return WF; }
	}
	public static int NeiGong
	{
		get { return NG; }
	}
	public static int NeiFang
	{
		get { return NF; }
	}
	public static int MingZhong
	{
		get { return MZ; }
	}
	public static int ShanBi
	{
		get { return SB; }
	}
	public static int BaoJi
	{
		get { return BJ; }
	}
	public static int KangBao
	{
		get { return KB; }
	}
	public static int LiDao
	{
		get { return LD; }
	}
	public static int NeiJing
	{
		get { return NJ; }
	}
	public static int GenGu
	{
		get { return GG; }
	}
	public static int ShenFa
	{
		get { return SF; }
	}
    public static int BaoShang
    {
        get
        {
            return BS;
        }
    }

    public static int RenXin
    {
        get
        {
            return RX;
        }
    }

    public static int GeDang
    {
        get
        {
            return GD;
        }
    }

    public static int HuaJing
    {
        get
        {
            return HJ;
        }
    }

    public static int ZhaoJia
    {
        get
        {
            return ZJ;
        }
    }

    public static string EquipName
	{
		get { return EName; }
	}

	/// <summary>
	/// Returns the config base value for one of ids 10002–10005, plus every stage bonus unlocked at
	/// stage level lev. Any other id returns 0 without reading def. The stage text holds pairs
	/// written as {level,bonus}.
	/// </summary>
	public static int getAttriStage(int lev,int id,cfg.EquipDefine def)
	{
		string text = string.Empty;
		int temp = 0;
		int result = 0;
		switch (id)
		{
			case 10002:
				{
					text = def.LiDaoStage;
					temp = def.LiDao;
				}
				break;
			case 10003:
				{
					text = def.NeiJinStage;
					temp = def.NeiJin;
				}
				break;
			case 10004:
				{
					text = def.GenGuStage;
					temp = def.GenGu;
				}
				break;
			case 10005:
				{
					text = def.ShenFaStage;
					temp = def.ShenFa;
				}
				break;
			default:
				{
					return 0;
				}
		}

		// A null or empty stage text adds nothing, so only the base value from def is returned.
		if (null != text && text != string.Empty && text != string.Empty)
		{
			string pattern = "\\{\\d+,\\d+\\}";
			// Only groups of the form {digits,digits} are matched. Any other characters in the
			// stage text are skipped.
			MatchCollection mc = Regex.Matches(text, pattern);

			// Example: stage text "{1,5}{3,8}{6,12}", lev 4 and base 20. The pairs at levels 1 and
			// 3 add 5 and 8, and the pair at level 6 ends the loop, so the method returns 20 + 13
			// = 33.
			for (int i = 0; i < mc.Count; i++)
			{
				string temp_str = "";
				temp_str = mc[i].ToString();
				temp_str = temp_str.Replace("{", string.Empty);
				temp_str = temp_str.Replace("}", string.Empty);
				string[] temp_split = temp_str.Split(',');
				// Pairs are read left to right, and the scan stops at the first pair whose level
				// is above lev. Pairs after it are never counted, even if their level is lower. A
				// digit run too large for int makes int.Parse throw.
				if (int.Parse(temp_split[0]) <= lev)
				{
					result += int.Parse(temp_split[1]);
				}
				else
				{
					break;
				}
			}
		}

		return temp + result;
	}

	/// <summary>
	/// Adds value onto the cached field for tag, so a tag that appears more than once in an
	/// attribute list is summed, and a negative value lowers the stat. Tags with no field here,
	/// such as status or combat-modifier tags, are ignored.
	/// </summary>
	public static void addAttri(PropTag tag, int value)
	{
		switch (tag)
		{
			case PropTag.QiXue:
				QX = QX + value;
				break;
			case PropTag.ZhenQi:
				ZQ = ZQ + value;
				break;
			case PropTag.LiDao:
				LD = LD + value;
				break;
			case PropTag.NeiJin:
				NJ = NJ + value;
				break;
			case PropTag.GenGu:
				GG = GG + value;
				break;
			case PropTag.ShenFa:
				SF = SF + value;
				break;
			case PropTag.WaiGong:
				WG = WG + value;
				break;
			case PropTag.NeiGong:
				NG = NG + value;
				break;
			case PropTag.NeiFang:
				NF = NF + value;
				break;
			case PropTag.WaiFang:
				WF = WF + value;
				break;
			case PropTag.MingZhong:
				MZ = MZ + value;
				break;
			case PropTag.ShanBi:
				SB = SB + value;
				break;
			case PropTag.BaoJi:
				BJ = BJ + value;
				break;
			case PropTag.KangBao:
				KB = KB + value;
				break;
            case PropTag.BaoShang:
                BS = BS + value;
                break;
            case PropTag.RenXing:
                RX = RX + value;
                break;
            case PropTag.GeDang:
                GD = GD + value;
                break;
            case PropTag.HuaJin:
                HJ = HJ + value;
                break;
            case PropTag.ZhaoJia:
                ZJ = ZJ + value;
                break;
            default:
				break;
		}
	}

    /// <summary>
    /// Rebuilds every cached stat for one equipped item. Each of these returns early with all
    /// numeric stats left at zero: a null msg, an unknown TypeID, missing player info, or no slot
    /// matching msg.EquipPos.
    /// </summary>
    public static void SetEquipmend(Pb.EquipInfoMsg msg)
	{
		// The fields must be cleared first because addAttri adds onto them. Without this reset,
		// the previous item's values would carry into BaoShang–ZhaoJia and into every early-return
		// case.
		QX = ZQ = WG = WF = NG = NF = MZ = SB = BJ = KB = 0;
        LD = NJ = GG = SF = 0;
        BS = RX = GD = HJ = ZJ = 0;
        EName = string.Empty;
        if (null == msg)
			return;

		cfg.EquipDefine def = cfg.DataConfigInst.Cfg.GetEquipByID(msg.TypeID,null);

		if (null == def)
			return;

		// The slot level comes from the cached player info message, not from msg. Player data must
		// therefore have arrived before this call, or the method returns with zeros.
		Pb.GS2CPlayerInfoMsg charData = NetDataMgr.getInstance().getMsgData<Pb.GS2CPlayerInfoMsg>(MsgDef.GS2CPlayerInfoMsg_ID);

		Pb.EquipPosMsg posmsg = null;
		if (null == charData)
		{
			return;
		}
		for (int i = 0; i < charData.EquipPosList.Count; i++)
		{
			if (charData.EquipPosList[i].Pos == msg.EquipPos)
			{
				posmsg = charData.EquipPosList[i];
				break;
			}
		}

		if (null == posmsg)
			return;

		EName = def.Name;
		// The four stage-based stats use the item's own StageLev, not the slot level.
		LD = getAttriStage(msg.StageLev, 10002, def);
		NJ = getAttriStage(msg.StageLev, 10003, def);
		GG = getAttriStage(msg.StageLev, 10004, def);
		SF = getAttriStage(msg.StageLev, 10005, def);
		// Each remaining base stat grows linearly with the slot's level. For example, with QiXue
		// 100, QiXueIntensity 12 and slot Lev 5, QX = 100 + 12 × 5 = 160.
		QX = def.QiXue + def.QiXueIntensity * posmsg.Lev;
		ZQ = def.ZhenQi + def.ZhenQiIntensity * posmsg.Lev;
		WG = def.WaiGong + def.WaiGongIntensity * posmsg.Lev;
		WF = def.WaiFang + def.WaiFangIntensity * posmsg.Lev;
		NG = def.NeiGong + def.NeiGongIntensity * posmsg.Lev;
		NF = def.NeiFang + def.NeiFangIntensity * posmsg.Lev;
		MZ = def.MingZhong + def.MingZhongIntensity * posmsg.Lev;
		SB = def.ShanBi + def.ShanBiIntensity * posmsg.Lev;
		BJ = def.BaoJi + def.BaoJiIntensity * posmsg.Lev;
		KB = def.KangBao + def.KangBaoIntensity * posmsg.Lev;

        // Extra attributes are applied last so they add to the values computed above instead of
        // being overwritten by them. AttrType is cast straight to PropTag.
        for (int i = 0; i < msg.AttrList.Count; i++)
        {
            EquipmentParse.addAttri((PropTag)msg.AttrList[i].AttrType, msg.AttrList[i].AttrValue);
        }
    }

	/// <summary>
	/// Returns the config's per-level growth value for a stat id, using the same ids as GetAttri.
	/// It returns 0 for a null entry, for ids 10002–10005, and for ids above 10013, since those
	/// have no growth field.
	/// </summary>
	public static int GetIntensityAttri(cfg.EquipDefine equlocal,int type)
	{
		if (null == equlocal)
			return 0;

        switch (type)
        {
            case 10000:
                return equlocal.QiXueIntensity;
            case 10001:
                return equlocal.ZhenQiIntensity;
            case 10006:
                return equlocal.WaiGongIntensity;
            case 10007:
                return equlocal.NeiGongIntensity;
            case 10008:
                return equlocal.NeiFangIntensity;
            case 10009:
                return equlocal.WaiFangIntensity;
            case 10010:
                return equlocal.MingZhongIntensity;
            case 10011:
                return equlocal.ShanBiIntensity;
            case 10012:
                return equlocal.BaoJiIntensity;
            case 10013:
                return equlocal.KangBaoIntensity;
            default:
                return 0;
        }
    }

	/// <summary>
	/// Maps a stat id to the value cached by the last SetEquipmend. Ids outside 10000–10018 return
	/// 0. Ids 10002–10005 are the same ones getAttriStage accepts.
	/// </summary>
	public static int GetAttri(int type)
	{
		switch (type)
		{
			case 10000:
                return QiXue;
			case 10001:
                return ZhenQi;
			case 10006:
                return WaiGong;
			case 10009:
                return WaiFang;
			case 10007:
                return NeiGong;
			case 10008:
                return NeiFang;
			case 10010:
                return MingZhong;
			case 10011:
                return ShanBi;
			case 10012:
                return BaoJi;
			case 10002:
                return LiDao;
			case 10003:
                return NeiJing;
			case 10004:
                return GenGu;
			case 10005:
                return ShenFa;
            case 10014:
                return BaoShang;
            case 10015:
                return RenXin;
            case 10016:
                return GeDang;
            case 10017:
                return HuaJing;
            case 10018:
                return ZhaoJia;
            case 10013:
                return KangBao;
            default:
				return 0;
		}
	}
}

#endregion


/// <summary>
/// Holds static constants and enum-to-text lookups. The asset folder constants end in a slash, so a
/// file name can be appended directly.
/// </summary>
public static class GameDef {
    //资源文件夹
    public const string UIPath = "ui/";
    public const string AtlasPath = "atlas/";
    public const string AudioPath = "audio/";
    public const string FontPath = "font/";
    public const string MaterialPath = "material/";
    public const string PrefabPath = "prefab/";
    /// <summary>
    /// Built from Application.streamingAssetsPath when GameDef is first used, so the path follows
    /// the platform's streaming assets folder.
    /// </summary>
    public static string ConfigDataPath = Application.streamingAssetsPath + "/DataConfig.bin";

    public static int DefaultGestID = 10000;
    public static int DefaultSkillID = 1008699;
    public static int NormalSkillID = 1008610;

    public static float TIP_SHOW_TIME = 1f;
    public static int MAX_SKILL_LV = 100;
    public static int MAX_PASSIVE_LAYER = 9;
    public static int MIN_PASSIVE_LAYER = 0;

    //一回合的时长
    public static int BATTLE_CLOCK = 25;

    #region 道具
    public const int GoldID = 100001;//金钱
    public const int SilverID = 100002;//银两
    public const int ExpID = 100003;//经验

    public const int LingWuID = 100004;  //灵物
    public const int XiuWeiID = 100005;  //修为
    public const int GongXunID = 100006; //功勋

    public const int GanWuDanID = 110701;  //感悟丹

    public const int JingYanDan1ID = 130001; //经验丹
    public const int JingYanDan2ID = 130002; //经验丹
    public const int JingYanDan3ID = 130003; //经验丹
    public const int JingYanDan4ID = 130004; //经验丹 
    #endregion
    #region 系统开放条件
    public const int OpenJiaYuanCondID = 100000;
    public const int OpenQieCuoCondID = 100001;
    public const int OpenPaTaCondID = 100002;
    public const int OpenLeiTaiCondID = 100003;
    public const int OpenJingJieCondID = 100004;
    public const int OpenXiSuiCondID = 100005;
    public const int OpenQiFuCondID = 100006;
    public const int OpenTongJiLingCondID = 100007;
    #endregion

    public const int MaxArenaRank = 1000;
    public static Color TakeDamageQiXueColor = Color.red;
    public static Color TakeDamageZhenQiColor = Color.blue;
    public static Color RecoverQiXueColor = Color.green;
    public static Color RecoverZQColor = Color.blue;

    #region 招式相关

    static Dictionary<ZhaoShiTag, string> ZhaoShiTagNameDic = new Dictionary<ZhaoShiTag, string>()
    {
        { ZhaoShiTag.Dao, "刀法"},
        { ZhaoShiTag.Jian, "剑法"},
        { ZhaoShiTag.Quan, "拳法"},
        { ZhaoShiTag.Tui, "腿法"},
        { ZhaoShiTag.Zhang, "掌法"},
        { ZhaoShiTag.Zhi, "指法"},
        { ZhaoShiTag.Gun, "棍法"},
        { ZhaoShiTag.Qiang, "枪法"},
        { ZhaoShiTag.AnQi, "暗器"},
    };
    #endregion

    /// <summary>
    /// Returns an empty string for tags that are not in ZhaoShiTagNameDic instead of throwing.
    /// </summary>
    public static string ZhaoShiTagToString(ZhaoShiTag tag)
    {
        if(ZhaoShiTagNameDic.ContainsKey(tag))
        {
            return ZhaoShiTagNameDic[tag];
        }
        return string.Empty;
    }
    /// <summary>
    /// Tags with no case here fall back to the enum member name from Enum.GetName, which returns
    /// null for a value that is not a defined member.
    /// </summary>
    public static string PropTagToString(PropTag tag)
    {
        switch (tag)
        {

            case PropTag.S_XuanYun:
                return "眩晕";
            case PropTag.S_BingDong:
                return "冰冻";
            case PropTag.S_FengZhao:
                return "封招";
            case PropTag.S_ShuiMian:
                return "睡眠";
            case PropTag.S_WuDi:
                return "无敌";
            case PropTag.S_JiaSi:
                return "假死";
            case PropTag.S_HurtToZQ:
                return "伤害转移";
            case PropTag.QiXue:
                return "气血";
            case PropTag.ZhenQi:
                return "真气";
            case PropTag.LiDao:
                return "力道";
            case PropTag.NeiJin:
                return "内劲";
            case PropTag.GenGu:
                return "根骨";
            case PropTag.ShenFa:
                return "身法";
            case PropTag.WaiGong:
                return "外攻";
            case PropTag.NeiGong:
                return "内攻";
            case PropTag.NeiFang:
                return "内防";
            case PropTag.WaiFang:
                return "外防";
            case PropTag.MingZhong:
                return "命中";
            case PropTag.ShanBi:
                return "闪避";
            case PropTag.BaoJi:
                return "暴击";
            case PropTag.KangBao:
                return "抗暴";
            case PropTag.BaoShang:
                return "暴伤";
            case PropTag.RenXing:
                return "韧性";
            case PropTag.GeDang:
                return "格挡";
            case PropTag.HuaJin:
                return "化劲";
            case PropTag.ZhaoJia:
                return "招架";
            case PropTag.FanJi:
                return "反击";
            case PropTag.KangFanJi:
                return "抗反击";
            case PropTag.FanJiShangHai:
                return "反击伤害";
            case PropTag.KangFanJiShangHai:
                return "抗反击伤害";
            case PropTag.FanShang:
                return "反伤";
            case PropTag.KangFanShang:
                return "抗反伤";
            case PropTag.FanShangShangHai:
                return "反伤伤害";
            case PropTag.KangFanShangShangHai:
                return "抗反伤伤害";
            case PropTag.XiXue:
                return "吸血";
            case PropTag.WaiGongChuanJia:
                return "外功穿甲";
            case PropTag.NeiGongChuanJia:
                return "内功穿甲";
            case PropTag.ZS_WaiGongShangHai_Add:
                return "外攻伤害加成";
            case PropTag.ZS_WaiGongShangHai_Sub:
                return "外攻伤害减免";
            case PropTag.ZS_NeiGongShangHai_Add:
                return "内攻伤害加成";
            case PropTag.ZS_NeiGongShangHai_Sub:
                return "内攻伤害减免";
            case PropTag.ZS_Dao_Add:
                return "刀招式 伤害加成";
            case PropTag.ZS_Dao_Sub:
                return "刀招式 伤害减免";
            case PropTag.ZS_Jian_Add:
                return "剑招式 伤害加成";
            case PropTag.ZS_Jian_Sub:
                return "剑招式 伤害减免";
            case PropTag.ZS_Quan_Add:
                return "拳招式 伤害加成";
            case PropTag.ZS_Quan_Sub:
                return "拳招式 伤害减免";
            case PropTag.ZS_Tui_Add:
                return "腿招式 伤害加成";
            case PropTag.ZS_Tui_Sub:
                return "腿招式 伤害减免";
            case PropTag.ZS_Zhang_Add:
                return "掌招式 伤害加成";
            case PropTag.ZS_Zhang_Sub:
                return "掌招式 伤害减免";
            case PropTag.ZS_Zhi_Add:
                return "指招式 伤害加成";
            case PropTag.ZS_Zhi_Sub:
                return "指招式 伤害减免";
            case PropTag.ZS_Gun_Add:
                return "棍招式 伤害加成";
            case PropTag.ZS_Gun_Sub:
                return "棍招式 伤害减免";
            case PropTag.ZS_Qiang_Add:
                return "枪招式 伤害加成";
            case PropTag.ZS_Qiang_Sub:
                return "枪招式 伤害减免";
            case PropTag.ZS_AnQi_Add:
                return "暗器招式 伤害加成";
            case PropTag.ZS_AnQi_Sub:
                return "暗器招式 伤害减免";
            case PropTag.ZS_Dao_Cost:
                return "刀招式 花费真气";
            case PropTag.ZS_Jian_Cost:
                return "剑招式 花费真气";
            case PropTag.ZS_Quan_Cost:
                return "拳招式 花费真气";
            case PropTag.ZS_Tui_Cost:
                return "腿招式 花费真气";
            case PropTag.ZS_Zhang_Cost:
                return "掌招式 花费真气";
            case PropTag.ZS_Zhi_Cost:
                return "指招式 花费真气";
            case PropTag.ZS_Gun_Cost:
                return "棍招式 花费真气";
            case PropTag.ZS_Qiang_Cost:
                return "枪招式 花费真气";
            case PropTag.ZS_AnQi_Cost:
                return "暗器招式 花费真气";
            case PropTag.ZS_All_Cost:
                return "所有招式 花费真气";
            default:
                return System.Enum.GetName(typeof(PropTag), tag);
        }
    }

    /// <summary>
    /// Only Per maps to a non-empty suffix. Num, NumPer and any other value give an empty string.
    /// </summary>
    public static string ValueTypeToString(ValueType type)
    {
        switch(type)
        {
            case ValueType.Num:return string.Empty;
            case ValueType.NumPer: return string.Empty;
            case ValueType.Per:return "率";
            default:return string.Empty;
        }
    }

    #region 宠物
    /// <summary>
    /// Ranks 1–5 each have their own label. Any other rank, including 0 or a negative number, falls
    /// back to the rank-1 label.
    /// </summary>
    public static string PetRankToString(int rank)
    {
        string str = string.Empty;
        switch (rank)
        {
            case 1: str = "人阶"; break;
            case 2: str = "黄阶"; break;
            case 3: str = "玄阶"; break;
            case 4: str = "地阶"; break;
            case 5: str = "天阶"; break;
            default: str = "人阶"; break;
        }
        return str;
    }
    #endregion

    #region 任务
    /// <summary>
    /// States without a case return an empty string, as do the other enum label lookups in this
    /// class except NpcFacilityTypeToString.
    /// </summary>
    public static string QuestStateToString(QuestState type)
    {
        switch (type)
        {
            case QuestState.Acceptable: return "可接取";
            case QuestState.Accepted: return "进行中";
            case QuestState.Deliverable: return "可交付";
            case QuestState.Complate: return "已完成";
            default: return string.Empty;
        }
    }

    public static string QuestTypeToString(QuestType type)
    {
        switch (type)
        {
            case QuestType.Main: return "主线";
            case QuestType.Side: return "支线";
            case QuestType.EveryDay: return "每日";
            case QuestType.Loop: return "循环";
            case QuestType.Factions: return "师门";
            default: return string.Empty;
        }
    }
    #endregion
    #region 装备
    public static string EquipTypeToString(EquipType epos)
    {
        switch (epos)
        {
            case EquipType.wuqi: return "武器"        ;
            case EquipType.toukui:    return "头盔"       ;
            case EquipType.yifu:    return "衣服"       ;
            case EquipType.yaodai:    return "腰带"       ;
            case EquipType.kuzi:    return "裤子"       ;
            case EquipType.xiezi:    return "鞋子"       ;
            case EquipType.jiezhi:     return "戒指"       ;
            case EquipType.xianglian: return "项链"       ;
            case EquipType.huwan: return "护腕"       ;
            case EquipType.yupei: return "玉佩"       ;
            default:return string.Empty;
        }
    }
    #endregion
    #region 家园
    //家具功能类型
    public static string FurnitureTypeToString(FurnitureType type)
    {
        switch (type)
        {
            case FurnitureType.Bed:return "床";
            case FurnitureType.Chair:return "椅子";
            case FurnitureType.Furnishings:return "陈设";
            case FurnitureType.Table: return "桌子";
            default:return string.Empty;
        }
    }

    public static string HomeBuildingToString(HomeBuildingType type)
    {
        switch (type)
        {
            case HomeBuildingType.Home:return "家园";
            case HomeBuildingType.TrainingRoom:return "练功房";
            case HomeBuildingType.FishPond:return "鱼塘";
            case HomeBuildingType.Refine:return "熔炉";
            case HomeBuildingType.Pharmacy:return "草药房";
            case HomeBuildingType.Workshop:return "工坊";
            case HomeBuildingType.DrugGarden:return "药圃";
            default:return string.Empty;
        }
    }
    #endregion

    /// <summary>
    /// Any value other than Man or Woman gets the label shared by both sexes.
    /// </summary>
    public static string SexTypeToString(SexType sex)
    {
        string str;
        switch(sex)
        {
            case SexType.Man:
                str = "男";
                break;
            case SexType.Woman:
                str = "女";
                break;
            default:
                str = "通用";
                break;
        }
        return str;
    }

    #region 门派NPC

    private static Dictionary<NpcFacilityType, string> npcFacilityStr = new Dictionary<NpcFacilityType, string>()
    {
        {NpcFacilityType.JiaoYi, "交易" },
        {NpcFacilityType.QieCuo, "切磋" },
        {NpcFacilityType.SongLi, "送礼" },
        {NpcFacilityType.ZhanBu, "占卜" },
        {NpcFacilityType.TongJiLing, "通缉令"},
    };
    /// <summary>
    /// Uses the dictionary indexer, so a type missing from npcFacilityStr throws
    /// KeyNotFoundException instead of returning an empty string.
    /// </summary>
    public static string NpcFacilityTypeToString(NpcFacilityType type)
    {
        return npcFacilityStr[type];
    }
    #endregion

    #region 技能
    /// <summary>
    /// Gives the icon name for a weapon-style tag, covering the same tags as ZhaoShiTagNameDic. An
    /// unknown tag gives an empty string.
    /// </summary>
    public static string ZhaoShiTagToSkillIcon(ZhaoShiTag tag)
    {
        switch(tag)
        {
            case ZhaoShiTag.Dao:return "icon_dao";
            case ZhaoShiTag.Jian:return "icon_jian";
            case ZhaoShiTag.Quan:return "icon_quan";
            case ZhaoShiTag.Tui:return "icon_tui";
            case ZhaoShiTag.Zhang:return "icon_zhang";
            case ZhaoShiTag.Zhi:return "icon_zhi";
            case ZhaoShiTag.Gun: return "icon_gun";
            case ZhaoShiTag.Qiang: return "icon_qiang";
            case ZhaoShiTag.AnQi: return "icon_anqi"; 
            default:return string.Empty;
        }
    }

    /// <summary>
    /// These are fixed picture names for floating combat-text states. Note that HudPic_HuaJing
    /// holds "font_huajin", whose spelling differs from the field name.
    /// </summary>
    public static string HudPic_Baoji = "font_baoji";
    public static string HudPic_Fanji = "font_fanji";
    public static string HudPic_Fantan = "font_fantan";
    public static string HudPic_Fuhuo = "font_fuhuo";
    public static string HudPic_Mianyi = "font_mianyi";
    public static string HudPic_Shanbi = "font_shanbi";
    public static string HudPic_Zhongdu = "font_zhongdu";
    public static string HudPic_GeDang = "font_gedang";
    public static string HudPic_ZhaoJia = "font_zhaojia";
    public static string HudPic_HuaJing = "font_huajin";
    #endregion

    #region 战斗
    /// <summary>
    /// Both start empty and are static fields rather than consts, so they can be assigned at run
    /// time.
    /// </summary>
    public static string Battle_Hero_Man_Icon = string.Empty;
    public static string Battle_Hero_Woman_Icon = string.Empty;
    #endregion
}
