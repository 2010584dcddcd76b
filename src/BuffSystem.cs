/*
 * Keeps the buffs attached to one battle entity, keyed by config buff ID so that each ID is held
 * at most once. AddBuff runs a fixed order of steps: group immunity from the S_MianYiBuff
 * attribute of this system and of ExtraSys, then immunity granted by buffs already held, then
 * removal of held buffs that conflict, and finally either creating the buff or applying the
 * config's overlay rule to the existing one. Group removals stop each buff before dropping it, and
 * the add and remove paths raise "RefreshBuffItem" so listeners can redraw the entity's buffs.
 * UpdateCD ticks buffs only between BattleProcessPrepare and BattleProcessEnd, and both of those
 * clear buffs and attributes.
 */
using System.Collections.Generic;
using UnityEngine;
using cfg;
using sj;

public class BuffSystem : PropSystem, IBattleProcess
{
	/// <summary>
	/// Set true in BattleProcessPrepare and false in BattleProcessEnd; while false, UpdateCD does
	/// nothing.
	/// </summary>
	private bool _bRun;
    /// <summary>
    /// One Buff instance per config ID; adding an ID that is already present goes through the
    /// overlay rule instead of creating a second entry.
    /// </summary>
    Dictionary<int, Buff> _buffDic = new Dictionary<int, Buff>();

    public BuffSystem(ECS.Entity entity) : base(entity)
    {
    }
    protected override void InitSystem()
    {
        base.InitSystem();
    }
    /// <summary>
    /// BUFF 刷新
    /// </summary>
    public void UpdateCD(int dt)
    {
        if (_bRun && _buffDic != null)
        {
            // The keys are copied before ticking because changing a Dictionary while a foreach
            // runs over it throws, and a buff update can lead to entries being removed.
            List<int> buffIDs = new List<int>(_buffDic.Keys);
			foreach (int id in buffIDs)
			{
				// Skips IDs that were removed earlier in this same pass.
				if (_buffDic.ContainsKey(id))
				{
					_buffDic[id].UpdateCD(dt);
				}
			}
        }
    }

    /// <summary>
    /// 添加Buff（包括减益）
    /// </summary>
    /// <param name="atker"></param>
    /// <param name="buffID"></param>
    /// <returns></returns>
    public bool AddBuff( BattleEntity atker,int buffID)
    {
        // Config lookup by ID; every check and the mounting itself happen in the AddBuff(cfgData)
        // overload.
        var cfgData = pellanix.Singleton<GameMainManager>.instance.config.GetBuffsByID(buffID);

        bool res = AddBuff(cfgData);
        
        // Only a buff that was actually mounted or overlaid is written to the battle record.
        if (res)
        Singleton<BattleRecordManager>.GetInstance().Record(
            string.Format("{0}触发{1}Buff.", (this.AttachEntity as BattleEntity).Name, cfgData.Name));
       
        // A dizziness buff also fires "XuanYunEvt" with the attacker and the target, but only when
        // it was mounted.
        if (res && cfgData.GetBuffTag() == BuffTag.Dizziness)
        {
            Debug.Log("/事件:眩晕事件");
            EventDispatcher.TriggerEvent("XuanYunEvt", atker, this.AttachEntity as BattleEntity);
        }
        return res;
    }
    public bool AddBuff(cfg.BuffsDefine cfgData)
    {

        // Group immunity is tested before anything else, so a blocked buff returns false and
        // leaves the held buffs untouched.
        if (checkMainYiBuff(cfgData))
        {
            Debug.LogFormat("检测到有免疫buff组buff buffid:{0} 挂载失败", cfgData.ID);
            return false;
        }
        //1.检测免疫
        //1.1.是否免疫BUFF 
        if (checkImmunity(cfgData.ID))
        {
            Debug.LogFormat("检测到目标免疫  buffid:{0} 挂载失败", cfgData.ID);
            return false;
        }
        //2.检测冲突
        //2.1.存在互斥BUFF 
        //2.1.1.被挂载的BUFF与已有BUFF互斥则移除已有BUFF
        List<int> conflictList = new List<int>();
        // checkConflict always assigns the list; every held buff that reports a conflict with the
        // incoming ID is stopped and dropped before the new one is mounted.
        if (checkConflict(cfgData.ID,out conflictList))
        {
            foreach (var id in conflictList)
            {
                if (_buffDic.ContainsKey(id))
                {
                    _buffDic[id].Stop();
                    _buffDic.Remove(id);
                }
                Debug.LogFormat("检测到目标冲突  移除目标buff id:{0}",id);
            }
        }


        BattleEntity e = this.AttachEntity as BattleEntity;
        //3.挂载
        //3.1.已有同类BUFF
        if (!_buffDic.ContainsKey(cfgData.ID))
        {
            // The buff is stored first, the floor-count event is raised for it, and only then does
            // Initilizer run.
            Buff buff = BuffFactory.CreateBuff(cfgData, this);
            _buffDic.Add(cfgData.ID, buff);

            EventDispatcher.TriggerEvent("BuffFloolNum",e,cfgData.GetBuffGroupFlag(),_buffDic[cfgData.ID].GetCurFloor());
            buff.Initilizer();
        }
        else
        {
            // RefreshCD restarts the duration only, AddFloor adds one layer and reports the new
            // count, and RefreshCD_AddFloor does both. Any other flag leaves the buff unchanged,
            // yet the method still returns true and raises RefreshBuffItem.
            switch (cfgData.GetBuffOverlayFlag())
            {
                case BuffOverlayFlag.RefreshCD:
                    Debug.LogFormat("刷新时间 [{0}]", _buffDic[cfgData.ID].GetName());
                    _buffDic[cfgData.ID].RefreshTime();
                    break;
                case BuffOverlayFlag.AddFloor:
                    // The count in this log is read before AddFloor, so it shows the layer count
                    // prior to stacking.
                    Debug.LogFormat("叠加层数 [{0}] 当前叠加层数:{1}", _buffDic[cfgData.ID].GetName(),
                        _buffDic[cfgData.ID].GetCurFloor());
                    _buffDic[cfgData.ID].AddFloor(1);
                    EventDispatcher.TriggerEvent("BuffFloolNum", e, cfgData.GetBuffGroupFlag(),
                        _buffDic[cfgData.ID].GetCurFloor());
                    break;
                case BuffOverlayFlag.RefreshCD_AddFloor:
                    Debug.LogFormat("叠加层数&刷新时间 [{0}]", _buffDic[cfgData.ID].GetName());
                    _buffDic[cfgData.ID].AddFloor(1);
                    _buffDic[cfgData.ID].RefreshTime();
                    EventDispatcher.TriggerEvent("BuffFloolNum", e, cfgData.GetBuffGroupFlag(),
                        _buffDic[cfgData.ID].GetCurFloor());

                    break;
            }
        }

        // Raised on every path that reaches this point, including an overlay flag that changed
        // nothing.
        EventDispatcher.TriggerEvent<BattleEntity>("RefreshBuffItem", e);

        return true;
    }
    /// <summary>
    /// 移除Buff
    /// </summary>
    /// <param name="buffID"></param>
    public void RemoveBuff(int buffID)
    {
        // An ID that is not held is ignored, and no event is raised.
        if (_buffDic.ContainsKey(buffID))
        {
            _buffDic.Remove(buffID);
            EventDispatcher.TriggerEvent<BattleEntity>("RefreshBuffItem", this.AttachEntity as BattleEntity);
        }
    }
    /// <summary>
    /// 移除某类Buff
    /// </summary>
    /// <param name="tag"></param>
    public void RemoveBuffWithBuffTag(BuffTag tag)
    {
        // IDs are collected in a first loop and removed in a second, because removing entries
        // during a foreach over the dictionary throws.
        List<int> removeList = new List<int>();
        foreach (var x in _buffDic)
        {
            if (x.Value.BuffTag == tag)
            {
                removeList.Add(x.Value.BuffID);
            }
        }
        foreach (var id in removeList)
        {
            _buffDic[id].Stop();
            _buffDic.Remove(id);
        }
        // Raised even when no buff matched the tag.
        EventDispatcher.TriggerEvent<BattleEntity>("RefreshBuffItem", this.AttachEntity as BattleEntity);
    }
    /// <summary>
    /// 移除某组Buff
    /// </summary>
    /// <param name="flag"></param>
    public void RemoveBuffGroup(BuffGroupFlag flag)
    {
        // None removes every buff through ClearBuff.
        if (flag == BuffGroupFlag.None)
        {
            ClearBuff();
            return;
        }

        List<int> removeList = new List<int>();
        // Good and Bad are compared as whole values against each buff's good/bad flag; any other
        // flag is used as a bit mask, so a buff matches if it shares at least one bit with the
        // flag.
        if (flag == BuffGroupFlag.Good || flag == BuffGroupFlag.Bad)
        {
            foreach (var x in _buffDic)
            {
                if (x.Value.GetGoodOrBadFlag() == (int)flag)
                {
                    removeList.Add(x.Value.BuffID);
                }
            }
        }
        else
        {
            foreach (var x in _buffDic)
            {
                if ((x.Value.GetBuffGroupFlag() & flag) > 0)
                {
                    removeList.Add(x.Value.BuffID);
                }
            }
        }
        
        foreach (var id in removeList)
        {
            _buffDic[id].Stop();
            _buffDic.Remove(id);
        }

        EventDispatcher.TriggerEvent<BattleEntity>("RefreshBuffItem", this.AttachEntity as BattleEntity);
    }
    /// <summary>
    /// 清除所有Buff
    /// </summary>
    public void ClearBuff()
    {
        foreach (var b in _buffDic)
        {
            b.Value.Stop();
        }
        _buffDic.Clear();
        EventDispatcher.TriggerEvent<BattleEntity>("RefreshBuffItem", this.AttachEntity as BattleEntity);
    }

    /// <summary>
    /// Uses exact equality, not the bit-mask test of RemoveBuffGroup, so a buff whose group flag
    /// has more bits than the queried flag does not count.
    /// </summary>
    public bool HaveBuffGroupFlagBuff(BuffGroupFlag flag)
    {
        foreach (var e in this._buffDic)
        {
            if (e.Value.GetBuffGroupFlag() == flag)
            {
                return true;
            }
        }
        return false;
    }

    public List<Buff> GetBuffList()
    {
        // Returns a new list, so adding or removing items in it does not change the held buffs;
        // the Buff objects themselves are the same instances.
        List<Buff> list = new List<Buff>();
        foreach (var x in _buffDic)
        {
            list.Add(x.Value);
        }

        return list;
    }
    /// <summary>
    /// 检测冲突
    /// </summary>
    /// <param name="buffID">BUFFID</param>
    /// <param name="conflictList">冲突BUFFID</param>
    /// <returns></returns>
    private bool checkConflict(int buffID, out List<int> conflictList)
    {
        // Asks every held buff whether it conflicts with the incoming ID and collects all that do,
        // not only the first.
        List<int> temp = new List<int>();
        foreach (var buff in _buffDic)
        {
            if (buff.Value.Conflict(buffID))
            {
                temp.Add(buff.Value.BuffID);
            }
        }
        conflictList = temp;
        return conflictList.Count > 0; 
    }
    /// <summary>
    /// 检测免疫
    /// </summary>
    /// <param name="buffID"></param>
    /// <returns></returns>
    private bool checkImmunity(int buffID)
    {
        // Returns true at the first held buff that reports immunity to this ID.
        foreach (var buff in _buffDic)
        {
            if (buff.Value.Immunity(buffID))
            {
                return true;
            }
        }

        return false;
    }

    private bool checkMainYiBuff(cfg.BuffsDefine data)
    {
        // The attribute is read as a mask of buff group bits; a value of zero or below disables
        // the check, and any shared bit blocks the buff.
        var bflag = GetAttr(PropTag.S_MianYiBuff);
        if (bflag > 0 && ((int)data.GetBuffGroupFlag() & bflag) > 0)
        {
            return true;
        }
        //疯魔门的绝命特殊处理
        BattleEntity e = this.AttachEntity as BattleEntity;
        // The same mask test is repeated on ExtraSys, so immunity granted there blocks the buff as
        // well.
        bflag = e.ExtraSys.GetAttr(PropTag.S_MianYiBuff);
        if (bflag > 0 && ((int)data.GetBuffGroupFlag() & bflag) > 0)
        {
            return true;
        }
        return false;
    }

    public void BattleProcessPrepare()
    {
        // Buffs are cleared, then attributes, and only then is ticking enabled.
        ClearBuff(); //清除现有BUFF
        ClearAttr(); //清除现有属性
        _bRun = true;
    }

    public void BattleProcessStart()
    {
    }

    public void BattleProcessPause()
    {
    }

    public void BattleProcessResume()
    {
    }

    public void BattleProcessEnd()
    {
        // Mirrors BattleProcessPrepare but switches ticking off after clearing.
        ClearBuff();
        ClearAttr();
        _bRun = false;

    }
}
