/*
 * Lazily created singleton mapping types to HeroInfo objects and holding the per-attribute XiSui
 * level count, computed once in the constructor as the HeroXiSui row count divided by 4 (40 rows
 * give 10), so the config must be loaded before the first getInstance call.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroMgr
{
    private int vsxTotalXSCount;

    private HeroMgr()
    {
        vsxTotalXSCount = cfg.DataConfigInst.Cfg.HeroXiSui.Count / 4;
        Debug.Log("vsxTotalXSCount   " + vsxTotalXSCount);
    }
    private static HeroMgr _instance;
    public static HeroMgr getInstance()
    {
        if (_instance == null)
        {
            _instance = new HeroMgr();
        }
        return _instance;
    }

	private Dictionary<int, HeroInfo> _heroInfoMap = new Dictionary<int, HeroInfo>();
    /// <summary>
    /// Duplicate types are ignored, and GetHero returns null for unknown ones.
    /// </summary>
    public void AddHero(int type)
    {
        if (_heroInfoMap.ContainsKey(type))
        {
            return;
        }
        _heroInfoMap.Add(type, new HeroInfo());
    }

    public HeroInfo GetHero(int type)
    {
        if (_heroInfoMap.ContainsKey(type))
        {
            return _heroInfoMap[type];
        }
        return null;
    }

    public int TotalXSCount
    {
        get
        {
            return vsxTotalXSCount;
        }
    }
}
