/*
 * Base class for timed battle effects on an entity. It loads its config row by ID, tracks
 * remaining time, stack count and trigger points, and provides virtual hooks. Initilizer starts
 * the timer and then either builds a periodic trigger schedule (TriggerTag 1) or applies the
 * effect once (TriggerTag 2). UpdateCD counts time down, fires ExcuteUpdate at each passed trigger
 * point and calls End when time runs out. End calls Stop, which subclasses override to undo their
 * effect, then removes the buff from its BuffSystem.
 */
using pellanix;
using System.Collections.Generic;
using cfg;

public class Buff
{
    private BuffsDefine _srcData;
    private bool _over;
    protected int _remainTime;
    protected BuffSystem _attachSystem;
    private int _floorNum = 1;
    protected List<int> _triggerPointList = new List<int>();
    public Buff(int buffID, BuffSystem sys) {
        _srcData = Singleton<GameMainManager>.instance.config.GetBuffsByID(buffID, null);
        _attachSystem = sys;
        _floorNum = 1;
        _triggerPointList.Clear();
    }

    public Buff Parent { get; private set; }
    public List<Buff> Children { get; private set; }

    public int BuffID => _srcData.ID;
    public BuffTag BuffTag => _srcData.GetBuffTag();
    public int RemainCD => _remainTime;
    
    public int GetDuration()
    {
        //计算持续时间
        //[基础持续时间 + 基础持续时间百分比 + 固定时间]
        int baseDuration = _srcData.Duration;
        int perTime = 0;
        int fixTime = 0;
        BattleEntity @entity = _attachSystem.AttachEntity as BattleEntity;
        @entity.ExtraSys.QueryBuffGroupCD(GetBuffGroupFlag(), out perTime, out fixTime);
        // If ToPerMill(perTime) is 0.2, a base of 3000 with fixTime 500 gives 3000 + 600 + 500 =
        // 4100.
        int res = System.Convert.ToInt32(baseDuration + baseDuration * Utils.ToPerMill(perTime) + fixTime);
        return res;
    }

    public int GetCurFloor()
    {
        // Floors below 1 read as 1, so scaling a parameter by the floor never zeroes it.
        return _floorNum < 1 ? 1 : _floorNum;
    }

    public int GetTriggerTime()
    {
        return _srcData.TriggerTime;
    }

    public List<int> GetConflictList()
    {
        return _srcData.ConflictList;
    }

    public List<int> GetImmunityList()
    {
        return _srcData.ImmunityList;
    }

    public void AddFloor(int add)
    {
        _floorNum += add;
        // The old and new counts are passed on, for example 2 and 3 after AddFloor(1), so
        // subclasses can replace their old contribution.
        UpdateFloor(_floorNum - add, _floorNum);
    }

    public void RefreshTime()
    {
        // Both this method and AddTime rebuild the trigger schedule from the new remaining time.
        _remainTime = GetDuration();
        calcTriggerPointQueue();
    }

    public void AddTime()
    {
        _remainTime += GetDuration();
        calcTriggerPointQueue();
    }

    public System.Collections.Generic.List<int> GetParams()
    {
        return _srcData.Args;
    }

    public string GetName()
    {
        return _srcData.Name;
    }

    public string GetDesc()
    {
        return _srcData.Desc;
    }
    public bool Conflict(int buffID)
    {
        return GetConflictList().Contains(buffID);
    }

    public bool Immunity(int buffID)
    {
        return GetImmunityList().Contains(buffID);
    }
    
    public string GetIcon()
    {
        return _srcData.Icon;
    }
    
    public BuffGroupFlag GetBuffGroupFlag()
    {
        return _srcData.GetBuffGroupFlag();
    }

    public int GetGoodOrBadFlag()
    {
        return _srcData.GorBFlag;
    }

    public string GetShowTip()
    {
        return _srcData.ShowTip;
    }

    public void Initilizer()
    {
        BattleDebug.Debug.Log("buff Initilizer!");
        _remainTime = GetDuration();
        _over = false;
        if (_srcData.TriggerTag == 1)
        {
            calcTriggerPointQueue();
        }
        else if (_srcData.TriggerTag == 2)
        {
            ExcuteOnce();
            // A one-shot buff with no duration ends at once, and Stop undoes whatever it reverses.
            if (_remainTime <= 0)
            {
                End();
            }
        }
    }

    public void UpdateCD(int dt)
    {
        if (_over)
        {
            return;
        }
        _remainTime -= dt;
        if (_triggerPointList.Count > 0)
        {
            // Reached points are removed after the loop because a List cannot change during
            // foreach. Each point reached fires its own ExcuteUpdate, so a large dt may fire
            // several.
            var removeItem = new List<int>();
            foreach (int item in _triggerPointList)
            {
                if (item >= _remainTime)
                {
                    removeItem.Add(item);
                    ExcuteUpdate();
                }
            }
            foreach (int item in removeItem)
            {
                _triggerPointList.Remove(item);
            }
        }
        if (_remainTime <= 0)
        {
            End();
        }
    }

    private void calcTriggerPointQueue()
    {
        int curTime = _remainTime;
        int triggerTime = GetTriggerTime();//触发间
        _triggerPointList.Clear();
        // For example, _remainTime 5000 with TriggerTime 1000 gives 4000, 3000, 2000, 1000, 0 and
        // -1000. A TriggerTime of 0 or less gives no points.
        while (curTime >= 0 && triggerTime > 0)
        {
            curTime -= triggerTime;
            _triggerPointList.Add(curTime);
        }
    }

    protected virtual void UpdateFloor(int srcFloor, int desFloor) { }
    protected virtual void ExcuteOnce() {
        BattleDebug.Debug.LogFormat("Buff ExcuteOnce :[{0}]", GetName());
    }
    protected virtual void ExcuteUpdate() { }
    protected virtual void ExcuteTrigger(params object[] args)
    {
        BattleDebug.Debug.LogFormat("Buff ExcuteTrigger :[{0}] ,actor:[{1}]", GetName(), (_attachSystem.AttachEntity as BattleEntity).Name);
    }
    protected void End()
    {
        BattleDebug.Debug.LogFormat("Buff End :[{0}]", GetName());
        // Stop runs first so that subclass effects are undone before removal. _over then stops
        // UpdateCD from acting again.
        Stop();
        _attachSystem.RemoveBuff(BuffID);
        _over = true;
        _triggerPointList.Clear();
    }

    public virtual void Stop() {
        _over = true;
        _triggerPointList.Clear();
    }

    /// <summary>
    /// Subclasses subscribe these handlers to events. Each one forwards to ExcuteTrigger, passing
    /// the skill data when the event has it.
    /// </summary>
    protected void onRoundBeginHandle()
    {
        ExcuteTrigger();
    }
    protected void onRoundEndHandle()
    {
        ExcuteTrigger();
    }

    protected void onSkillBeginHandle(BattleRuntimeData data)
    {
        ExcuteTrigger(data);
    }
    protected void onSkillFinishHandle(BattleRuntimeData data)
    {
        ExcuteTrigger(data);
    }

    protected void onRoleDeadHandle()
    {
        ExcuteTrigger();
    }
}
