/*
 * Holds one actor configuration row and turns its flat fields into game data objects on demand.
 * GetBaseAttributes maps the positive stat fields to an AttributeList, while GetGestList and
 * GetPetList parse the GestList and ExerciseList text columns into GestData and PetData entries.
 * Each result is built on the first call and cached in a private field, so later edits to the
 * public fields are not reflected, and the list getters keep the IDs derived from the actorID of
 * whichever call built them.
 */
using Game.Data;
using System.Collections.Generic;
using System;

namespace cfg
{
   [Serializable]
    public class ActorsDefine
    {
	/// <summary>
	/// 原本分配的基础属性
	/// </summary>
	AttributeList baseAttribute;
	/// <summary> 用于策划数值计算的所有招式列表 </summary>
	List<GestData> gestList;
	/// <summary> 用于策划数值计算的所有口诀列表 </summary>
	List<PetData> petList;

	public int ID;
	public int Lv;
	public int LiDao;
	public int NeiJin;
	public int GenGu;
	public int ShenFa;
	public int QiXue;
	public int ZhenQi;
	public int WaiGong;
	public int NeiGong;
	public int WaiFang;
	public int NeiFang;
	public int MingZhong;
	public int ShanBi;
	public int BaoJi;
	public int KangBao;
	public int BaoShang;
	public int RenXing;
	public int ShiPo;
	public int GeDang;
	public int YuJin;
	public int HuaJin;
	public int JieShi;
	public int ZhaoJia;
	public int FanJiPer;
	public int KangFanJiPer;
	public int FanJiShangHaiPer;
	public int FanJiShangHaiJianMianPer;
	public int FanShangPer;
	public int KangFanShangPer;
	public int FanShangShangHaiPer;
	public int FanShangShangHaiJianMianPer;
	public int XiXuePer;
	public int WaiGongChuanJia;
	public int NeiGongChuanJia;
	public string Name = string.Empty;
	public string Desc = string.Empty;
	public string Texture = string.Empty;
	public string Icon = string.Empty;
	public string GestList = string.Empty;
	public string ExerciseList = string.Empty;

		/// <summary>
		/// 原本分配的基础属性
		/// </summary>
		public AttributeList GetBaseAttributes()
        {
		// Built once and the same instance is returned afterwards, so changes a caller makes to it
		// are seen by every later caller.
		if (null == baseAttribute)
		{
		    baseAttribute = new AttributeList();
		    // A stat is added only when above zero, so a zero or negative column leaves that tag
		    // out entirely rather than adding a zero entry.
		    if (LiDao > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.LiDao, ValueType.Num , LiDao));
		    } if (NeiJin > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.NeiJin, ValueType.Num , NeiJin));
		    } if (GenGu > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.GenGu, ValueType.Num , GenGu));
		    } if (ShenFa > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.ShenFa, ValueType.Num , ShenFa));
		    } if (QiXue > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.QiXue, ValueType.Num , QiXue));
		    } if (ZhenQi > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.ZhenQi, ValueType.Num , ZhenQi));
		    } if (WaiGong > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.WaiGong, ValueType.Num , WaiGong));
		    } if (WaiFang > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.WaiFang, ValueType.Num , WaiFang));
		    } if (NeiGong > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.NeiGong, ValueType.Num , NeiGong));
		    } if (NeiFang > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.NeiFang, ValueType.Num , NeiFang));
		    } if (MingZhong > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.MingZhong, ValueType.Num , MingZhong));
		    } if (ShanBi > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.ShanBi, ValueType.Num , ShanBi));
		    } if (BaoJi > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.BaoJi, ValueType.Num , BaoJi));
		    } if (KangBao > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.KangBao, ValueType.Num , KangBao));
		    } if (BaoShang > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.BaoShang, ValueType.Num , BaoShang));
		    } if (RenXing > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.RenXing, ValueType.Num , RenXing));
		    } if (GeDang > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.GeDang, ValueType.Num , GeDang));
		    } if (HuaJin > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.HuaJin, ValueType.Num , HuaJin));
		    } if (ZhaoJia > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.ZhaoJia, ValueType.Num , ZhaoJia));
		    } if (FanJiPer > 0)
		    {
				// From here the percentage columns are added as ValueType.Per with the raw integer
				// unchanged; the two ChuanJia stats at the end go back to Num.
				baseAttribute.AddAttribute(new AttributeData(PropTag.FanJi, ValueType.Per , FanJiPer));
		    } if (KangFanJiPer > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.KangFanJi, ValueType.Per , KangFanJiPer));
		    } if (FanJiShangHaiPer > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.FanJiShangHai, ValueType.Per , FanJiShangHaiPer));
		    } if (FanJiShangHaiJianMianPer > 0)
		    {
				// The JianMian column feeds the KangFanJiShangHai tag, so column and tag names
				// differ; FanShangShangHaiJianMianPer pairs with KangFanShangShangHai the same
				// way.
				baseAttribute.AddAttribute(new AttributeData(PropTag.KangFanJiShangHai, ValueType.Per , FanJiShangHaiJianMianPer));
		    } if (FanShangPer > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.FanShang, ValueType.Per , FanShangPer));
		    } if (KangFanShangPer > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.KangFanShang, ValueType.Per , KangFanShangPer));
		    } if (FanShangShangHaiPer > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.FanShangShangHai, ValueType.Per , FanShangShangHaiPer));
		    } if (FanShangShangHaiJianMianPer > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.KangFanShangShangHai, ValueType.Per , FanShangShangHaiJianMianPer));
		    } if (XiXuePer > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.XiXue, ValueType.Per , XiXuePer));
		    } if (WaiGongChuanJia > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.WaiGongChuanJia, ValueType.Num, WaiGongChuanJia));
		    } if (NeiGongChuanJia > 0)
		    {
				baseAttribute.AddAttribute(new AttributeData(PropTag.NeiGongChuanJia, ValueType.Num, NeiGongChuanJia));
		    } 
		}

		return baseAttribute;
	    }

	/// <summary>
	/// 返回用于策划数值计算的所有招式列表
	/// </summary>
public List<GestData> GetGestList(int actorID)
	{
	    // Parsed once; actorID only matters on the first call, and later calls return the cached
	    // list whatever ID they pass.
	    if (null == gestList)
	    {
		List<GestData> res = new List<GestData>();

		// Entries are comma separated after ToDBC with empty pieces dropped, so
		// "{101:5:2},{102:6:1}" gives two entries.
		string[] list = GestList.ToDBC().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
		// Always yields exactly six slots: entries fill slots from the first, entries past the
		// sixth are ignored, and missing slots get a default gest.
		for (int i = 0; i < 6; ++i)
		{
		    int pos = i + 1;
		    if (i < list.Length)
		    {
			// Splitting away braces and colons turns "{101:5:2}" into gestID 101, skillID 5,
			// skillLv 2; fewer than three numbers throws.
			string[] values = list[i].Split(new char[] { '{', ':', '}' }, StringSplitOptions.RemoveEmptyEntries);
			int gestID = int.Parse(values[0]);
			int skillID = int.Parse(values[1]);
			int skillLv = int.Parse(values[2]);

			// Slot IDs are actorID + pos, so actorID 1000 gives 1001 through 1006 for pos 1 to 6.
			GestData gd = GestData.Create(actorID + pos, gestID, skillID, skillLv, pos);
			res.Add(gd);
		    }
		    else
		    {
			// An empty slot uses GameDef.DefaultGestID with skill ID 1 and level 0, keeping its
			// position so the list stays six long.
			GestData gd = GestData.Create(actorID + pos, GameDef.DefaultGestID, 1, 0, pos);
			res.Add(gd);
		    }
		}
		gestList = res;
	    }

	    return gestList;
	}

	/// <summary>
	/// 返回用于策划数值计算的所有口诀列表
	/// </summary>
public List<PetData> GetPetList(int actorID)
	{
	    // Cached like the gest list but with no fixed slot count; an empty ExerciseList gives an
	    // empty list.
	    if (null == petList)
	    {
		List<PetData> res = new List<PetData>();

		string[] list = ExerciseList.ToDBC().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < list.Length; ++i)
		{
		    // Each entry needs four numbers: "{7:3:2:1}" gives petID 7, skillID 3, skillLv 2,
		    // isReal 1; fewer throws.
		    string[] values = list[i].Split(new char[] { '{', ':', '}' }, StringSplitOptions.RemoveEmptyEntries);
		    int petID = int.Parse(values[0]);
		    int skillID = int.Parse(values[1]);
		    int skillLv = int.Parse(values[2]);
		    int isReal = int.Parse(values[3]);

		    // IDs run from actorID + 1 upward in entry order, with i + 1 also passed as the
		    // position.
		    PetData gd = PetData.Create(actorID + i + 1, petID, skillID, skillLv, isReal, i + 1);
		    res.Add(gd);
		}

		petList = res;
	    }

	    return petList;
	}
    }
}
