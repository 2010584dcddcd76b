/*
 * Holds one hero's combat attributes as private integers and keeps them in step with server data.
 * SetAttr rebuilds them from the first hero in the GS2CHeroListMsg: level-scaled base values from
 * the hero config, then each equipped item's bonuses, then the current XiSui bonus for four
 * attributes, and it records XiSui and gest-phase counts in two dictionaries. AddAttri changes one
 * attribute by numeric type ID and GetAttri reads one the same way. AddXSAttri and
 * AddGestPhaseAttri apply later changes but return early for a type until SetAttr has stored it.
 */
using System.Collections.Generic;
using Pb;
using UnityEngine;

public class HeroInfo
{
    /// <summary>
    /// The backing fields are written only by SetAttr, AddAttri and the equipment methods; the
    /// read-only properties expose them.
    /// </summary>
    private int vsxQX;

    /// <summary>
    /// 当前气血量
    /// </summary>
    public int QiXue
    {
        get
        {
            return vsxQX;
        }
    }

    private int vsxZQ;

    /// <summary>
    /// 当前真气量
    /// </summary>
    public int ZhenQi
    {
        get
        {
            return vsxZQ;
        }
    }

    /// <summary>
    /// Exp has no type ID in GetAttri or AddAttri and no equipment bonus; only SetAttr sets it,
    /// copied straight from the message.
    /// </summary>
    private int vsxJY;

    /// <summary>
    /// 当前经验量
    /// </summary>
    public int Exp
    {
        get
        {
            return vsxJY;
        }
    }

    private int vsxLD;

    /// <summary>
    /// 当前力道
    /// </summary>
    public int LiDao
    {
        get
        {
            return vsxLD;
        }
    }

    private int vsxNJ;

    /// <summary>
    /// 当前内劲
    /// </summary>
    public int NeiJing
    {
        get
        {
            return vsxNJ;
        }
    }

    private int vsxJG;

    /// <summary>
    /// 当前根骨
    /// </summary>
    public int GenGu
    {
        get
        {
            return vsxJG;
        }
    }

    private int vsxSF;

    /// <summary>
    /// 当前身法
    /// </summary>
    public int ShenFa
    {
        get
        {
            return vsxSF;
        }
    }

    private int vsxWG;

    /// <summary>
    /// 当前外功
    /// </summary>
    public int WaiGong
    {
        get
        {
            return vsxWG;
        }
    }

    private int vsxWF;

    /// <summary>
    /// 当前外防
    /// </summary>
    public int WaiFang
    {
        get
        {
            return vsxWF;
        }
    }

    private int vsxMZ;

    /// <summary>
    /// 当前命中
    /// </summary>
    public int MingZhong
    {
        get
        {
            return vsxMZ;
        }
    }

    private int vsxBJ;

    /// <summary>
    /// 当前暴击
    /// </summary>
    public int BaoJi
    {
        get
        {
            return vsxBJ;
        }
    }

    /// <summary>
    /// RenXin is type 10015 in GetAttri and AddAttri; SetAttr takes it from the config's RenXing
    /// field with no level growth.
    /// </summary>
    private int vsxRX;

    public int RenXin
    {
        get
        {
            return vsxRX;
        }
    }

    private int vsxNG;

    /// <summary>
    /// 当前内功
    /// </summary>
    public int NeiGong
    {
        get
        {
            return vsxNG;
        }
    }

    private int vsxNF;

    /// <summary>
    /// 当前内防
    /// </summary>
    public int NeiFang
    {
        get
        {
            return vsxNF;
        }
    }

    private int vsxSB;

    /// <summary>
    /// 当前闪避
    /// </summary>
    public int ShanBi
    {
        get
        {
            return vsxSB;
        }
    }

    private int vsxBS;

    /// <summary>
    /// 当前暴伤
    /// </summary>
    public int BaoShang
    {
        get
        {
            return vsxBS;
        }
    }

    /// <summary>
    /// GeDang, HuaJing and ZhaoJia (10016 to 10018), like BaoShang and RenXin, get no per-level
    /// increment in SetAttr.
    /// </summary>
    private int vsxGD;

    public int GeDang
    {
        get
        {
            return vsxGD;
        }
    }

    private int vsxHJ;

    public int HuaJing
    {
        get
        {
            return vsxHJ;
        }
    }

    private int vsxZJ;

    public int ZhaoJia
    {
        get
        {
            return vsxZJ;
        }
    }

    /// <summary>
    /// Break count last seen per gest type, keyed by GestType; SetAttr fills it and
    /// AddGestPhaseAttri updates it, ignoring types not yet present.
    /// </summary>
    private Dictionary<int, int> breakCountDict = new Dictionary<int, int>();

    /// <summary>
    /// XiSui counts under keys 3 to 6 for LiDao, NeiJing, GenGu and ShenFa; the keys equal type IDs
    /// 10002 to 10005 minus 9999, which is how AddXSAttri checks membership, reading only whether a
    /// key exists.
    /// </summary>
    private Dictionary<int, int> xsCountDict = new Dictionary<int, int>();

    /// <summary>
    /// Reads one attribute by type ID; it maps the same 18 IDs as AddAttri, 10013 is not among
    /// them, and any unmapped ID yields 0.
    /// </summary>
    public int GetAttri(int type)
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
            default:
                return 0;
        }
    }

    /// <summary>
    /// Records a new break count for a gest type; types SetAttr has not stored are ignored. On
    /// every other path the stored count ends equal to value, whether it rose, stayed or fell.
    /// </summary>
    public void AddGestPhaseAttri(int type, int value)
    {
        if (!breakCountDict.ContainsKey(type))
        {
            return;
        }
        if (breakCountDict[type] < value)
        {
            int count = value - breakCountDict[type];
            GS2CHeroListMsg msg = NetDataMgr.getInstance().getMsgData<GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID);
            cfg.HeroDefine def = cfg.DataConfigInst.Cfg.GetHeroByID(msg.HeroList[0].TypeID);
            for (int i = 0; i < msg.HeroList[0].GestPhaseList.Count; i++)
            {
                if (msg.HeroList[0].GestPhaseList[i].GestType == type)
                {
                    // Walks the newly reached phases through config id j + type * 9; e.g. type 2
                    // going from break 1 to 3 reads ids 20 and 21.
                    for (int j = breakCountDict[type] + 1; j <= value; j++)
                    {
                        cfg.GestPhaseDefine gDef = cfg.DataConfigInst.Cfg.GetGestPhaseByID(j + type * 9);
                    }
                    breakCountDict[type] = value;
                    return;
                }
            }
        }
        breakCountDict[type] = value;

    }

    /// <summary>
    /// Moves one of four attributes from its previous XiSui level's bonus to its current one, with
    /// the level taken from the first hero in the message. The HeroXiSui rows form four blocks of
    /// TotalXSCount rows in the order LiDao, NeiJing, GenGu, ShenFa, so the k-th block's ids start
    /// after k * TotalXSCount.
    /// </summary>
    public void AddXSAttri(int type, int value)
    {
        if (!xsCountDict.ContainsKey(type - 9999))
        {
            return;
        }
        GS2CHeroListMsg msg = NetDataMgr.getInstance().getMsgData<GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID);
        HeroInfoMsg hMsg = msg.HeroList[0];
        // Worked example for NeiJing with TotalXSCount 10 and count 3: row 12's AttrValue is
        // subtracted and row 13's added, so the attribute changes by the step between levels 2 and
        // 3.
        int subXSCount = 0;
        int totalCount = HeroMgr.getInstance().TotalXSCount;
        int addXsValue = 0;
        int subXsValue = 0;
        switch (type)
        {
            case 10002:
                subXSCount = hMsg.LiDaoXiSuiCount;
                // At count 1 there is no lower row, so nothing is subtracted.
                if (subXSCount - 1 > 0 && subXSCount - 1 <= HeroMgr.getInstance().TotalXSCount)
                {
                    subXsValue = cfg.DataConfigInst.Cfg.GetHeroXiSuiByID(subXSCount - 1).AttrValue;
                }
                else
                {
                    subXsValue = 0;
                }
                // Counts above TotalXSCount clamp to the block's last row; at count TotalXSCount +
                // 1 both lookups hit that row and the change nets to zero.
                if (subXSCount > 0 && subXSCount <= HeroMgr.getInstance().TotalXSCount)
                {
                    addXsValue = cfg.DataConfigInst.Cfg.GetHeroXiSuiByID(subXSCount).AttrValue;
                }
                else if (subXSCount > HeroMgr.getInstance().TotalXSCount)
                {
                    addXsValue = cfg.DataConfigInst.Cfg.GetHeroXiSuiByID(HeroMgr.getInstance().TotalXSCount).AttrValue;
                }
                else
                {
                    addXsValue = 0;
                }
                break;
            case 10003:
                subXSCount = hMsg.NeiJingXiSuiCount;
                if (subXSCount - 1 > 0 && subXSCount - 1 <= HeroMgr.getInstance().TotalXSCount)
                {
                    // The NeiJing block starts after the first TotalXSCount rows, hence the
                    // totalCount offset; GenGu and ShenFa use 2 and 3 times it.
                    subXsValue = cfg.DataConfigInst.Cfg.GetHeroXiSuiByID(totalCount + subXSCount - 1).AttrValue;
                }
                else
                {
                    subXsValue = 0;
                }
                subXSCount = hMsg.NeiJingXiSuiCount;
                if (subXSCount > 0 && subXSCount <= HeroMgr.getInstance().TotalXSCount)
                {
                    addXsValue = cfg.DataConfigInst.Cfg.GetHeroXiSuiByID(totalCount + subXSCount).AttrValue;
                }
                else if (subXSCount > HeroMgr.getInstance().TotalXSCount)
                {
                    addXsValue = cfg.DataConfigInst.Cfg.GetHeroXiSuiByID(totalCount + HeroMgr.getInstance().TotalXSCount).AttrValue;
                }
                else
                {
                    addXsValue = 0;
                }
                break;
            case 10004:
                subXSCount = hMsg.GenGuXiSuiCount;
                if (subXSCount - 1 > 0 && subXSCount - 1 <= HeroMgr.getInstance().TotalXSCount)
                {
                    subXsValue = cfg.DataConfigInst.Cfg.GetHeroXiSuiByID(2 * totalCount + subXSCount - 1).AttrValue;
                }
                else
                {
                    subXsValue = 0;
                }
                subXSCount = hMsg.GenGuXiSuiCount;
                if (subXSCount > 0 && subXSCount <= HeroMgr.getInstance().TotalXSCount)
                {
                    addXsValue = cfg.DataConfigInst.Cfg.GetHeroXiSuiByID(2 * totalCount + subXSCount).AttrValue;
                }
                else if (subXSCount > HeroMgr.getInstance().TotalXSCount)
                {
                    addXsValue = cfg.DataConfigInst.Cfg.GetHeroXiSuiByID(2 * totalCount + HeroMgr.getInstance().TotalXSCount).AttrValue;
                }
                else
                {
                    addXsValue = 0;
                }
                break;
            case 10005:
                subXSCount = hMsg.ShenFaXiSuiCount;
                if (subXSCount - 1 > 0 && subXSCount - 1 <= HeroMgr.getInstance().TotalXSCount)
                {
                    subXsValue = cfg.DataConfigInst.Cfg.GetHeroXiSuiByID(3 * totalCount + subXSCount - 1).AttrValue;
                }
                else
                {
                    subXsValue = 0;
                }
                subXSCount = hMsg.ShenFaXiSuiCount;
                if (subXSCount > 0 && subXSCount <= HeroMgr.getInstance().TotalXSCount)
                {
                    addXsValue = cfg.DataConfigInst.Cfg.GetHeroXiSuiByID(3 * totalCount + subXSCount).AttrValue;
                }
                else if (subXSCount > HeroMgr.getInstance().TotalXSCount)
                {
                    addXsValue = cfg.DataConfigInst.Cfg.GetHeroXiSuiByID(3 * totalCount + HeroMgr.getInstance().TotalXSCount).AttrValue;
                }
                else
                {
                    addXsValue = 0;
                }
                break;
        }
        // The subtraction is applied before the addition, both through AddAttri with the same
        // type.
        AddAttri(type, -subXsValue);
        AddAttri(type, addXsValue);
    }
    
    /// <summary>
    /// Adds a signed delta to one attribute by type ID, so negative values subtract; unmapped IDs
    /// are ignored.
    /// </summary>
    public void AddAttri(int type, int value)
    {
        switch(type)
        {
            case 10000:
                vsxQX += value;
                break;
            case 10001:
                vsxZQ += value;
                break;
            case 10006:
                vsxWG += value;
                break;
            case 10009:
                vsxWF += value;
                break;
            case 10007:
                vsxNG += value;
                break;
            case 10008:
                vsxNF += value;
                break;
            case 10010:
                vsxMZ += value;
                break;
            case 10011:
                vsxSB += value;
                break;
            case 10012:
                vsxBJ += value;
                break;
            case 10002:
                vsxLD += value;
                break;
            case 10003:
                vsxNJ += value;
                break;
            case 10004:
                vsxJG += value;
                break;
            case 10005:
                vsxSF += value;
                break;
            case 10014:
                vsxBS += value;
                break;
            case 10015:
                vsxRX += value;
                break;
            case 10016:
                vsxGD += value;
                break;
            case 10017:
                vsxHJ += value;
                break;
            case 10018:
                vsxZJ += value;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Adds every bonus of one equipment message. EquipmentParse's values are read through static
    /// members, so SetEquipmend must run right before reading them; a null message is ignored.
    /// </summary>
    public void addEquipmentAttr(EquipInfoMsg e)
    {
        if (e == null)
        {
            return;
        }
        EquipmentParse.SetEquipmend(e);
        vsxQX += EquipmentParse.QiXue;
        vsxZQ += EquipmentParse.ZhenQi;
        vsxLD += EquipmentParse.LiDao;
        vsxNJ += EquipmentParse.NeiJing;
        vsxJG += EquipmentParse.GenGu;
        vsxSF += EquipmentParse.ShenFa;
        vsxWG += EquipmentParse.WaiGong;
        vsxWF += EquipmentParse.WaiFang;
        vsxMZ += EquipmentParse.MingZhong;
        vsxBJ += EquipmentParse.BaoJi;
        vsxNG += EquipmentParse.NeiGong;
        vsxNF += EquipmentParse.NeiFang;
        vsxSB += EquipmentParse.ShanBi;
        vsxBS += EquipmentParse.BaoShang;
        vsxGD += EquipmentParse.GeDang;
        vsxHJ += EquipmentParse.HuaJing;
        vsxZJ += EquipmentParse.ZhaoJia;
        vsxRX += EquipmentParse.RenXin;
    }

    /// <summary>
    /// Mirror of addEquipmentAttr, so removing an item whose message parses as it did when added
    /// restores the earlier totals.
    /// </summary>
    public void subEquipmentAttr(EquipInfoMsg e)
    {
        if (e == null)
        {
            return;
        }
        EquipmentParse.SetEquipmend(e);
        vsxQX -= EquipmentParse.QiXue;
        vsxZQ -= EquipmentParse.ZhenQi;
        vsxLD -= EquipmentParse.LiDao;
        vsxNJ -= EquipmentParse.NeiJing;
        vsxJG -= EquipmentParse.GenGu;
        vsxSF -= EquipmentParse.ShenFa;
        vsxWG -= EquipmentParse.WaiGong;
        vsxWF -= EquipmentParse.WaiFang;
        vsxMZ -= EquipmentParse.MingZhong;
        vsxBJ -= EquipmentParse.BaoJi;
        vsxNG -= EquipmentParse.NeiGong;
        vsxNF -= EquipmentParse.NeiFang;
        vsxSB -= EquipmentParse.ShanBi;
        vsxBS -= EquipmentParse.BaoShang;
        vsxGD -= EquipmentParse.GeDang;
        vsxHJ -= EquipmentParse.HuaJing;
        vsxZJ -= EquipmentParse.ZhaoJia;
        vsxRX -= EquipmentParse.RenXin;
    }

    /// <summary>
    /// Rebuilds all attributes from the server's hero list message, using only its first hero; does
    /// nothing if the message is absent.
    /// </summary>
    public void SetAttr()
    {
        GS2CHeroListMsg msg = NetDataMgr.getInstance().getMsgData<GS2CHeroListMsg>(MsgDef.GS2CHeroListMsg_ID);
        if (msg != null)
        {
            cfg.HeroDefine def = cfg.DataConfigInst.Cfg.GetHeroByID(msg.HeroList[0].TypeID);
            if (def != null)
            {
                // Level-scaled value is base + increment * (level - 1), so level 1 gives the base;
                // e.g. QiXue 100 with QiXueIncr 20 at level 5 gives 180. These assignments
                // overwrite the fields and must precede the additive steps below; without a hero
                // config they are skipped and the bonuses add to the fields' existing values.
                vsxQX = def.QiXue + def.QiXueIncr * (msg.HeroList[0].Lev - 1);
                vsxZQ = def.ZhenQi + def.ZhenQiIncr * (msg.HeroList[0].Lev - 1);
                vsxJY = msg.HeroList[0].Exp;
                vsxLD = def.LiDao + def.LiDaoIncr * (msg.HeroList[0].Lev - 1);
                vsxNJ = def.NeiJin + def.NeiJinIncr * (msg.HeroList[0].Lev - 1);
                vsxJG = def.GenGu + def.GenGuIncr * (msg.HeroList[0].Lev - 1);
                vsxSF = def.ShenFa + def.ShenFaIncr * (msg.HeroList[0].Lev - 1);
                vsxWG = def.WaiGong + def.WaiGongIncr * (msg.HeroList[0].Lev - 1);
                vsxWF = def.WaiFang + def.WaiFangIncr * (msg.HeroList[0].Lev - 1);
                vsxMZ = def.MingZhong + def.MingZhongIncr * (msg.HeroList[0].Lev - 1);
                vsxBJ = def.BaoJi + def.BaoJiIncr * (msg.HeroList[0].Lev - 1);
                vsxNG = def.NeiGong + def.NeiGongIncr * (msg.HeroList[0].Lev - 1);
                vsxNF = def.NeiFang + def.NeiFangIncr * (msg.HeroList[0].Lev - 1);
                vsxSB = def.ShanBi + def.ShanBiIncr * (msg.HeroList[0].Lev - 1);
                vsxBS = def.BaoShang;
                vsxRX = def.RenXing;
                vsxGD = def.GeDang;
                vsxHJ = def.HuaJin;
                vsxZJ = def.ZhaoJia;
            }
            // Equipment bonuses are added on top of the base values.
            for (int i = 0; i < msg.HeroList[0].EquipList.Count; i++)
            {
                addEquipmentAttr(msg.HeroList[0].EquipList[i]);
            }


            // Keys 3 to 6 are refreshed on every call, which is what lets AddXSAttri accept types
            // 10002 to 10005 afterwards.
            if (!xsCountDict.ContainsKey(3))
            {
                xsCountDict.Add(3, msg.HeroList[0].LiDaoXiSuiCount);
            }
            else
            {
                xsCountDict[3] = msg.HeroList[0].LiDaoXiSuiCount;
            }

            if (!xsCountDict.ContainsKey(4))
            {
                xsCountDict.Add(4, msg.HeroList[0].NeiJingXiSuiCount);
            }
            else
            {
                xsCountDict[4] = msg.HeroList[0].NeiJingXiSuiCount;
            }

            if (!xsCountDict.ContainsKey(5))
            {
                xsCountDict.Add(5, msg.HeroList[0].GenGuXiSuiCount);
            }
            else
            {
                xsCountDict[5] = msg.HeroList[0].GenGuXiSuiCount;
            }

            if (!xsCountDict.ContainsKey(6))
            {
                xsCountDict.Add(6, msg.HeroList[0].ShenFaXiSuiCount);
            }
            else
            {
                xsCountDict[6] = msg.HeroList[0].ShenFaXiSuiCount;
            }


            // Only the current level's row is added, using the same block layout as AddXSAttri; a
            // count of 0 adds nothing.
            if (msg.HeroList[0].LiDaoXiSuiCount > 0)
            {
                AddAttri(10002, cfg.DataConfigInst.Cfg.GetHeroXiSuiByID(msg.HeroList[0].LiDaoXiSuiCount).AttrValue);
            }
            if (msg.HeroList[0].NeiJingXiSuiCount > 0)
            {
                AddAttri(10003, cfg.DataConfigInst.Cfg.GetHeroXiSuiByID(HeroMgr.getInstance().TotalXSCount + msg.HeroList[0].NeiJingXiSuiCount).AttrValue);
            }
            if (msg.HeroList[0].GenGuXiSuiCount > 0)
            {
                AddAttri(10004, cfg.DataConfigInst.Cfg.GetHeroXiSuiByID(2 * HeroMgr.getInstance().TotalXSCount + msg.HeroList[0].GenGuXiSuiCount).AttrValue);
            }
            if (msg.HeroList[0].ShenFaXiSuiCount > 0)
            {
                AddAttri(10005, cfg.DataConfigInst.Cfg.GetHeroXiSuiByID(3 * HeroMgr.getInstance().TotalXSCount + msg.HeroList[0].ShenFaXiSuiCount).AttrValue);
            }

            // Each gest type's break count is stored or overwritten so AddGestPhaseAttri can act
            // on it later; types with no breaks skip the config walk.
            for (int i = 0; i < msg.HeroList[0].GestPhaseList.Count; i++)
            {
                if (breakCountDict.ContainsKey(msg.HeroList[0].GestPhaseList[i].GestType))
                {
                    breakCountDict[msg.HeroList[0].GestPhaseList[i].GestType] = msg.HeroList[0].GestPhaseList[i].BreakCount;
                }
                else
                {
                    breakCountDict.Add(msg.HeroList[0].GestPhaseList[i].GestType, msg.HeroList[0].GestPhaseList[i].BreakCount);
                }

                if (msg.HeroList[0].GestPhaseList[i].BreakCount == 0)
                {
                    continue;
                }
                for (int k = 0; k < msg.HeroList[0].GestPhaseList[i].BreakCount; k++)
                {
                    // Reads ids k + 1 + GestType * 9 for k below the break count; e.g. GestType 1
                    // with 2 breaks reads ids 10 and 11.
                    cfg.GestPhaseDefine def1 = cfg.DataConfigInst.Cfg.GetGestPhaseByID(k + 1 + msg.HeroList[0].GestPhaseList[i].GestType * 9);

                }
            }
        }
    }
}
