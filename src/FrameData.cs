/*
 * Defines the payload types a render frame can carry, all derived from FrameData, which holds the
 * entity ID. The cloneable types copy their lists element by element, so a copy can be kept
 * separately from the list the manager builds.
 */
using System.Collections.Generic;

/// <summary>
/// The base payload holds only the entity ID. On its own it serves as the empty payload for begin
/// and end markers.
/// </summary>
public class FrameData
{
    public int EntityID;
}

public class RecordFrameData:FrameData
{
    public string Record;
    /// <summary>
    /// Stores the record text for the given entity.
    /// </summary>
    public RecordFrameData(int eID,string content)
    {
        this.EntityID = eID;
        this.Record = content;
    }
}

public class InitSceneFrameData : FrameData,System.ICloneable
{
	//背景图的图标
    public string BackgroundIcon;
    public int MaxBattleTime;
	//友方
    public List<BattleRenderEntity> Friends = new List<BattleRenderEntity>();
	//敌方
    public List<BattleRenderEntity> Opponents = new List<BattleRenderEntity>();

    /// <summary>
    /// Both side lists are rebuilt through each BattleRenderEntity's Clone, so the copy does not
    /// share list objects with the source.
    /// </summary>
    public object Clone()
    {
        InitSceneFrameData retData = new InitSceneFrameData();
        retData.BackgroundIcon = BackgroundIcon;
        retData.MaxBattleTime = MaxBattleTime;
        retData.Friends = new List<BattleRenderEntity>();
        foreach (var rEntity in Friends)
        {
            retData.Friends.Add(rEntity.Clone() as BattleRenderEntity);
        }
        retData.Opponents = new List<BattleRenderEntity>();
        foreach (var rEntity in Opponents)
        {
            retData.Opponents.Add(rEntity.Clone() as BattleRenderEntity);
        }
        return retData;
    }
}

public class EntityDeadFrameData : FrameData
{
    /// <summary>
    /// A death payload needs only the entity ID.
    /// </summary>
    public EntityDeadFrameData(int eID)
    {
        this.EntityID = eID;
    }
}


public class ChangeOppFrameData : FrameData,System.ICloneable
{
    public BattleRenderEntity Opponent;

    /// <summary>
    /// Only the Opponent reference is copied, so the clone and the source point to the same
    /// BattleRenderEntity.
    /// </summary>
    public object Clone()
    {
        ChangeOppFrameData retData = new ChangeOppFrameData();
        retData.EntityID = this.EntityID;
        retData.Opponent = this.Opponent;
        return retData;
    }
}


public class UpdateSliderFrameData : FrameData, System.ICloneable
{
    public RefreshHudSldTag SliderTag;
    public int CurValue;
    public int MaxValue;

    /// <summary>
    /// Every field is a value copy, so the clone stands on its own.
    /// </summary>
    public object Clone()
    {
        UpdateSliderFrameData retData = new UpdateSliderFrameData();
        retData.EntityID = this.EntityID;
        retData.SliderTag = SliderTag;
        retData.CurValue = CurValue;
        retData.MaxValue = MaxValue;
        return retData;
    }
}

public class UpdateBuffFrameData : FrameData, System.ICloneable
{
    public List<BattleRenderBuff> BuffList = new List<BattleRenderBuff>();

    /// <summary>
    /// Each buff is cloned into a new list. The ToString below reports only the list length.
    /// </summary>
    public object Clone()
    {
        UpdateBuffFrameData retData = new UpdateBuffFrameData();
        retData.EntityID = this.EntityID;
        retData.BuffList = new List<BattleRenderBuff>();
        foreach (var renderBuff in BuffList)
        {
            retData.BuffList.Add(renderBuff.Clone() as BattleRenderBuff);
        }
        return retData;
    }
    public override string ToString()
    {
        return string.Format("buffListlen={0}", this.BuffList.Count);
    }
}

public class UpdateGestFrameData : FrameData,System.ICloneable
{
    public List<BattleRenderGest> GestList = new List<BattleRenderGest>();

    /// <summary>
    /// Each gest is cloned through BattleRenderGest.Clone into a new list.
    /// </summary>
    public object Clone()
    {
        UpdateGestFrameData retData = new UpdateGestFrameData();
        retData.EntityID = this.EntityID;
        retData.GestList = new List<BattleRenderGest>();
        foreach (var renderGest in GestList)
        {
            retData.GestList.Add(renderGest.Clone() as BattleRenderGest);
        }
        return retData;
    }
}

public class UpdateEntityPauseGestCDFrameData:FrameData
{
    public bool Pause;
    /// <summary>
    /// Carries the entity ID and whether its gest cooldowns are paused.
    /// </summary>
    public UpdateEntityPauseGestCDFrameData(int entityID,bool pause)
    {
        this.EntityID = entityID;
        this.Pause = pause;
    }
    public override string ToString()
    {
        return string.Format("pause={0}", Pause);
    }
}
