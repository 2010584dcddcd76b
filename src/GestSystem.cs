/*
 * Manages an entity's six gest slots and the skill that runs from each slot during a battle.
 * InitGestData fills slots 1 to 6 from a six-item list. BattleProcessPrepare builds one
 * RuntimeSkill per slot, applies gest passives and makes Pos1 current. During the battle, UpdateCD
 * ticks only the current slot's skill and, with auto-use on, fires it through BattleManager as
 * soon as it can be used. NextSkill rotates to the following slot, wrapping after Pos6.
 * BattleProcessEnd clears this runtime state and removes the passives. It derives from PropSystem,
 * so it also owns its own PropComponent.
 */
using System.Collections.Generic;
using UnityEngine;

public class GestSystem : PropSystem, IBattleProcess
{
    /// <summary>
    /// _run gates UpdateCD, and _autoUse gates the automatic skill use in UpdateCD.
    /// BattleProcessPrepare sets both and BattleProcessEnd clears both.
    /// </summary>
    private bool _run = false;
    private bool _autoUse = false;
    /// <summary>
    /// The slot whose skill is currently ticking. It is Nune outside a battle, which makes CurSkill
    /// return null and NextSkill do nothing.
    /// </summary>
    private GestPos _curActiveSkillPos = GestPos.Nune;
    private Dictionary<GestPos, Gest> _gestDic = new Dictionary<GestPos, Gest>();
    private Dictionary<GestPos, RuntimeSkill> _runtimeSkillDic = new Dictionary<GestPos, RuntimeSkill>();

    public GestSystem(ECS.Entity entity) : base(entity)
    {
    }

    public Dictionary<GestPos, Gest> GestDic
    {
        get { return _gestDic; }
    }

    /// <summary>
    /// Indexes _gestDic for each non-Nune GestPos value, so InitGestData must have filled every
    /// slot first. A missing slot makes the indexer throw KeyNotFoundException.
    /// </summary>
    public List<Gest> GestList()
    {
        List<Gest> list = new List<Gest>();
        foreach (GestPos epos in System.Enum.GetValues(typeof(GestPos)))
        {
            if (epos != GestPos.Nune)
            {
                list.Add(_gestDic[epos]);
            }
        }
        return list;
    }

    public Dictionary<GestPos, RuntimeSkill> RuntimeSkillDic
    {
        get { return _runtimeSkillDic; }
    }

    public GestPos CurRuntimeSkillPos
    {
        get { return _curActiveSkillPos; }
    }

    /// <summary>
    /// Returns false and leaves the current slots untouched on null or any count other than six,
    /// because the clear only happens after both checks.
    /// </summary>
    public bool InitGestData(List<Gest> gestList)
    {
        if (gestList == null)
        {
            return false;
        }

        if (gestList.Count != 6)
        {
            return false;
        }
        _gestDic.Clear();

        for (int index = 0; index <= 5; ++index)
        {
            // List element i goes to the GestPos with numeric value i+1, so gestList[0] fills the
            // slot numbered 1.
            _gestDic.Add((GestPos)(index + 1), gestList[index]);
        }
        return true;
    }

    /// <summary>
    /// Returns the first slot found in dictionary enumeration order whose gest has this ID. When
    /// several gests share an ID, only that first match is returned, and Nune is returned when none
    /// match.
    /// </summary>
    public GestPos GetGestPosByID(int gestID)
    {
        foreach (var kvp in _gestDic)
        {
            if (kvp.Value.GestID == gestID)
            {
                return kvp.Key;
            }
        }
        return GestPos.Nune;
    }

    public Gest GetGestByID(int gestID)
    {
        foreach (var kvp in _gestDic)
        {
            if (kvp.Value.GestID == gestID)
            {
                return kvp.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// per is passed to the current slot's runtime skill. When the current slot has no runtime
    /// skill, for example after BattleProcessEnd sets it to Nune, the ContainsKey check makes this
    /// a no-op. ResetCurSkillCD below follows the same pattern.
    /// </summary>
    public void LengthenCurSkillWait(int per)
    {
        if ((_run && _curActiveSkillPos != GestPos.Nune) || _runtimeSkillDic != null)
        {
            if (_runtimeSkillDic.ContainsKey(_curActiveSkillPos))
            {
                _runtimeSkillDic[_curActiveSkillPos].LengthenSkillCDWait(per);
            }
        }

    }

    public void ResetCurSkillCD()
    {
        if ((_run && _curActiveSkillPos != GestPos.Nune) || _runtimeSkillDic != null)
        {
            if (_runtimeSkillDic.ContainsKey(_curActiveSkillPos))
            {
                _runtimeSkillDic[_curActiveSkillPos].ResetSkillCD();
            }
        }

    }

    public void NextSkill()
    {
        if (_curActiveSkillPos != GestPos.Nune && _runtimeSkillDic != null)
        {
            if (_runtimeSkillDic.ContainsKey(_curActiveSkillPos))
            {
                _runtimeSkillDic[_curActiveSkillPos].Active = false;
            }
            // Advances by one in numeric order. From Pos6 the index goes past maxValue and wraps
            // to Pos1.
            var index = (int)_curActiveSkillPos + 1;
            var maxValue = (int)GestPos.Pos6;
            _curActiveSkillPos = (GestPos)((index <= maxValue) ? index : (int)GestPos.Pos1);
            BattleEntity Actor = AttachEntity as BattleEntity;

            if (_runtimeSkillDic.ContainsKey(_curActiveSkillPos))
            {
                RuntimeSkill skill = _runtimeSkillDic[_curActiveSkillPos];
                // The new slot's cooldown restarts, taking the entity's "next gest immediate" flag
                // for the skill's ZhaoshiTag into account.
                _runtimeSkillDic[_curActiveSkillPos].ResetCD(Actor, Actor.ExtraSys.QueryNextGestImmediateFlag(skill.SK.ZhaoshiTag));

                // The flag is cleared right after it is used, so it affects only the first skill
                // that switches in with that tag.
                Actor.ExtraSys.SetNextGestImmediate(skill.SK.ZhaoshiTag, false);
            }

            // Raised even when the new slot has no runtime skill, so the UI refreshes on every
            // rotation.
            sj.EventDispatcher.TriggerEvent<BattleEntity>("RefreshGest", Actor);
        }
    }

    public RuntimeSkill CurSkill()
    {
        if (_runtimeSkillDic.ContainsKey(_curActiveSkillPos))
        {
            return _runtimeSkillDic[_curActiveSkillPos];
        }
        return null;
    }

    /// <summary>
    /// dt is passed straight to the skill's UpdateCD. While sleeping or dizzy the cooldown is
    /// frozen, because the method returns before the tick.
    /// </summary>
    public void UpdateCD(int dt)
    {
        if (_run)
        {
            if (_runtimeSkillDic.ContainsKey(_curActiveSkillPos))
            {
                if (bSleep() || bDizziness())
                {
                    return;
                }

                var mountSkill = _runtimeSkillDic[_curActiveSkillPos];
                // The tick comes before the CanUse check, so a skill that becomes ready on this
                // tick fires in the same call.
                mountSkill.UpdateCD(dt);
                // Both TryUseSkill and CanUse must agree before UseSkill runs, so BattleManager
                // can still refuse a ready skill.
                if (_autoUse && mountSkill.CanUse && BattleManager.instance.TryUseSkill(AttachEntity as BattleEntity, mountSkill))
                {
                    BattleManager.instance.UseSkill(AttachEntity as BattleEntity, mountSkill);
                }
            }
        }
    }

    /// <summary>
    /// Returns false and shows a tip when current ZhenQi is below the skill's CostZQ. A cost equal
    /// to the ZhenQi passes.
    /// </summary>
    private bool enoughUseSkill(SkillObject sk)
    {
        BattleEntity Actor = AttachEntity as BattleEntity;

        int cost = sk.Data.CostZQ;
        int zhenqi = Actor.GSSys.ZhenQi;
        if (zhenqi < cost)
        {
            BattleDebug.Debug.LogFormat("zhenqi not enough! ");
            Singleton<UIMgr>.GetInstance().ShowTip("真气不足,普攻!");
            return false;
        }

        return true;
    }

    //招式禁用
    private bool bFengZhao(ZhaoShiTag curtag)
    {
        BattleEntity Actor = AttachEntity as BattleEntity;

        int val = Actor.BuffSys.GetAttr(PropTag.S_FengZhao, ValueType.Num);
        BattleDebug.Debug.LogFormat("[{0}]检测封招 val:{1}", Actor.Name, val);
        // The buff value is used as a bit mask against the tag's numeric value. For example, a
        // value of 6 and a tag value of 4 give 6 & 4 = 4, so that tag counts as sealed.
        if ((val & (int)curtag) > 0)
        {
            return true;
        }
        return false;
    }

    //眩晕
    private bool bDizziness()
    {
        BattleEntity Actor = AttachEntity as BattleEntity;

        // Any positive buff total counts as stunned. bFreeze and bSleep use the same test on their
        // own tags.
        int val = Actor.BuffSys.GetAttr(PropTag.S_XuanYun, ValueType.Num);

        return val > 0;
    }

    //冰冻
    private bool bFreeze()
    {
        BattleEntity Actor = AttachEntity as BattleEntity;

        int val = Actor.BuffSys.GetAttr(PropTag.S_BingDong, ValueType.Num);

        return val > 0;
    }

    //睡眠
    private bool bSleep()
    {
        BattleEntity Actor = AttachEntity as BattleEntity;

        int val = Actor.BuffSys.GetAttr(PropTag.S_ShuiMian, ValueType.Num);

        return val > 0;
    }

    /// <summary>
    /// Must come after InitGestData. Slots without a gest get a fallback skill, and gests without a
    /// MountSkill get no runtime skill at all.
    /// </summary>
    public void BattleProcessPrepare()
    {
        _run = true;
        _autoUse = true;

        BattleEntity Actor = AttachEntity as BattleEntity;

        _runtimeSkillDic.Clear();
        // Each GestPos value except Nune is visited in enum order, and the runtime dictionary is
        // rebuilt from scratch.
        foreach (GestPos epos in System.Enum.GetValues(typeof(GestPos)))
        {
            if (epos == GestPos.Nune)
            {
                continue;
            }

            if (_gestDic.ContainsKey(epos))
            {
                // A gest with no mounted skill leaves its slot without a runtime skill, so
                // CurSkill returns null there and UpdateCD skips that slot.
                if (_gestDic[epos].MountSkill != null)
                {
                    RuntimeSkill skill = new RuntimeSkill(_gestDic[epos].MountSkill, SkillFromFlag.Actor, _gestDic[epos].UID, _gestDic[epos].GestID);
                    skill.Active = false;
                    _runtimeSkillDic.Add(epos, skill);
                }
                // Passives apply for every gest present, whether or not it has a mounted skill.
                _gestDic[epos].OnSetPassive(Actor);
            }
            else
            {
                // An empty slot gets a normal skill whose ID is GameDef.NormalSkillID plus the
                // slot's numeric value. No gest UID or ID is set for it.
                RuntimeSkill skill = new RuntimeSkill(new SkillObject(GameDef.NormalSkillID + (int)epos, 1), SkillFromFlag.Actor, default, default);
                skill.Active = false;
                _runtimeSkillDic.Add(epos, skill);
            }
        }

        // Pos1 must have a runtime skill at this point. Otherwise the indexer below throws
        // KeyNotFoundException.
        _curActiveSkillPos = GestPos.Pos1;
        _runtimeSkillDic[_curActiveSkillPos].Active = true;
        // The first skill starts its cooldown without the immediate flag, unlike the switches done
        // in NextSkill.
        _runtimeSkillDic[_curActiveSkillPos].ResetCD(Actor, false);

        BattleDebug.Debug.Log("GestSystem _useSkillDic count:" + _runtimeSkillDic.Count);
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
        _run = false;
        _autoUse = false;
        // Setting the slot back to Nune turns NextSkill, CurSkill and the per-skill calls into
        // no-ops until the next BattleProcessPrepare.
        _curActiveSkillPos = GestPos.Nune;
        _runtimeSkillDic.Clear();
        foreach (var kvp in _gestDic)
        {
            // Passives are removed for every gest in _gestDic, matching the OnSetPassive calls
            // made in BattleProcessPrepare.
            kvp.Value.OffSetPassive();
        }
    }
}
