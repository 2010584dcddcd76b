/*
 * Payload classes for battle actions recorded per frame. Each constructor stores the entity ID in
 * the inherited EntityID, along with the action's own data. Most of them override ToString to
 * print that data for logs.
 */
using System;
using UnityEngine;

/// <summary>
/// 阴阳之气
/// </summary>
public class UpdateEntityFengZhaoFlagFrameData : FrameData
{
    /// <summary>
    /// 计算后的阴阳之气，因为可能转变故用新的
    /// </summary>
    public int flag;

    /// <summary>
    /// The flag is stored exactly as passed; the entity ID goes to the inherited EntityID.
    /// </summary>
    public UpdateEntityFengZhaoFlagFrameData(int entityID, int fengzhaoFlag)
    {
        EntityID = entityID;
        flag = fengzhaoFlag;
    }

    public override string ToString()
    {
        return string.Format("flag={0}", flag);
    }
}

/// <summary>
/// 指定目标Action FrameData基类
/// 战斗中的技能效果 Bloodeffect，Buffeffectdown,Buffeffect)
/// </summary>
public class EntityActionFrameData : FrameData
{
    /// <summary>
    /// 释放者特效ID
    /// </summary>
    public int SelfEffectID;

    /// <summary>
    /// Effect ID to play on the target side of the action.
    /// </summary>
    public int TargetEffectID;

    /// <summary>
    /// This class does not override ToString.
    /// </summary>
    public EntityActionFrameData(int entityID, int selfEffectID, int targetEffectID)
    {
        EntityID = entityID;
        SelfEffectID = selfEffectID;
        TargetEffectID = targetEffectID;
    }
}

/// <summary>
/// 释放招式ActionFrameData
/// </summary>
public class GestUseActionFrameData : FrameData
{
    /// <summary>
    /// 招式ID
    /// </summary>
    public int GestUID;

    /// <summary>
    /// The gest name is kept only so that ToString can print it next to the ID.
    /// </summary>
    public string GestName;

    public GestUseActionFrameData(int entityID, int gestUID, string gestName)
    {
        GestUID = gestUID;
        EntityID = entityID;
        GestName = gestName;
    }

    public override string ToString()
    {
        return string.Format("gestID={0}, name={1}", GestUID, GestName);
    }
}

/// <summary>
/// 使用内功Action FrameData
/// </summary>
public class ExerciseUseActionFrameData : FrameData
{
    /// <summary>
    /// 内功唯一ID
    /// </summary>
    public int UID;

    public ExerciseUseActionFrameData(int entityID, int exerciseUID)
    {
        UID = exerciseUID;
        EntityID = entityID;
    }

    public override string ToString()
    {
        return string.Format("UID={0}", UID);
    }
}

/// <summary>
/// 特效的buff显示Action FrameData
/// 例如：重伤、昏眩
/// </summary>
public class SpecialBuffTipActionFrameData : FrameData
{
    /// <summary>
    /// False means the prefab's tip should be hidden.
    /// </summary>
    public bool Visible; //true：显示 false ：取消

    public string PrefabName;

    public SpecialBuffTipActionFrameData(int entityID, string name, bool vis)
    {
        EntityID = entityID;
        PrefabName = name;
        Visible = vis;
    }

    public override string ToString()
    {
        return string.Format("name={0},visible={1}", PrefabName, Visible);
    }
}

/// <summary>
/// HUD Action FrameData
/// </summary>
public class HudActionFrameData : FrameData
{
    public HudInfo Info;

    /// <summary>
    /// Stores the HudInfo reference as given; there is no ToString override.
    /// </summary>
    public HudActionFrameData(int entityID, HudInfo info)
    {
        EntityID = entityID;
        Info = info;
    }
}
