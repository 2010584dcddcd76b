/*
 * Wraps a SkillObject with the cooldown state it has during a battle. While the skill is active,
 * _tempcd counts down by dt in UpdateCD and stops at 0, and CanUse is true whenever it is 0.
 * ResetCD sets the remaining time from the base CD, or from a CD adjusted by the owning entity's
 * ExtraSys percentages, or to 0 for immediate use. LengthenSkillCDWait adds a share of the base CD
 * but never pushes the remainder past the base CD.
 */
using UnityEngine;

/// <summary>
/// 战斗中的技能，包括长技、功法技能
/// </summary>
public class RuntimeSkill
{
    private bool _active; //是否激活
    private int _tempcd;       //临时的CD（战斗过程中真正参与CD的时间）
    private SkillObject _skillObj;
    public SkillFromFlag FromFlag;
    /// <summary>
    /// 当前技能的来源UID --如果是招式技能则为招式的temuid ，如果是内功技能则是内功的exeuid
    /// </summary>
    public int FromUID;

    public int GestID;
    /// <summary>
    /// 激活
    /// </summary>
    public bool Active { get { return _active; } set { _active = value; } }
    /// <summary>
    /// 可以使用
    /// </summary>
    public bool CanUse { get { return _tempcd <= 0; } }
    /// <summary>
    /// 临时CD时间
    /// </summary>
    public int Tempcd { get { return _tempcd; } }

    public SkillObject SK { get { return _skillObj; } }

    /// <summary>
    /// A new instance is inactive with 0 remaining, so CanUse is already true; callers run ResetCD
    /// to start a real cooldown.
    /// </summary>
    public RuntimeSkill(SkillObject sk, SkillFromFlag flag, int fromUID, int gestID)
    {
        this._skillObj = sk;
        this._active = false;
        this._tempcd = 0;
        this.FromFlag = flag;
        this.FromUID = fromUID;
        this.GestID = gestID;
    }
    /// <summary>
    /// 重置活像cd
    /// </summary>
    /// <param name="immediate"></param>
    public void ResetCD(bool immediate = false)
    {
        // Any reset also activates the skill, which lets UpdateCD start counting.
        this._active = true;
        if (immediate)
        {
            _tempcd = 0;
        }
        else
        {
            _tempcd = GetCD();
        }
        BattleDebug.Debug.LogFormat("{0} ResetCD  _cdTemp = {1} ，immediate={2}", _skillObj.GetName(), _tempcd, immediate);
    }
    public void ResetCD(BattleEntity e,bool immediate = false)
    {
        this._active = true;
        if (immediate)
        {
            _tempcd = 0;
        }
        else
        {
            _tempcd = GetCD(e);
        }
        BattleDebug.Debug.LogFormat("{0} ResetCD  _cdTemp = {1} ，immediate={2}", _skillObj.GetName(), _tempcd, immediate);
    }
    /// <summary>
    /// 延长技能CD
    /// </summary>
    /// <param name="per"></param>
    public void LengthenSkillCDWait(int per)
    {
        if (Active)
        {
            // The extension is a share of the base CD, floored at 0. For example, base CD 1000
            // with ToPerMill(per) at 0.2 adds 200. The result is clamped to the range 0 to the
            // base CD.
            int temp = Mathf.Max(0, System.Convert.ToInt32(_skillObj.GetCD() * Utils.ToPerMill(per)));
            _tempcd = Mathf.Clamp(_tempcd + temp, 0, _skillObj.GetCD());
            BattleDebug.Debug.LogFormat("{0} extend = {1} , cdTemp={2}", _skillObj.GetName(), temp, _tempcd);
        }
    }
    /// <summary>
    /// 重置技能CD为完整CD
    /// </summary>
    public void ResetSkillCD()
    {
        if (Active)
        {
            _tempcd = _skillObj.GetCD();
            BattleDebug.Debug.LogFormat("{0} ResetSkillCD ,cdTemp={1}", _skillObj.GetName(), _tempcd);
        }
    }
    /// <summary>
    /// 更新
    /// </summary>
    /// <param name="dt"></param>
    public void UpdateCD(int dt)
    {
        if (!Active) { return; }
        // A dt larger than the remaining time would go below zero, so the value is floored at 0.
        _tempcd -= dt;
        if (_tempcd < 0) { _tempcd = 0; }
    }

    public int GetCD()
    {
        return _skillObj.GetCD();
    }
    /// <summary>
    /// 获取技能的当前最终CD 
    /// 最终cd= t + (基础cd * (全局加速百分比 + 对应的加速百分比))
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    public int GetCD(BattleEntity e)
    {
        // The global and type-specific percentages are added before scaling. For example, base
        // 1000 with ToPerMill(allper + per) at -0.1 gives 900. Tags with no case here, such as
        // Nune, add no type percentage.
        int allper = e.ExtraSys.AllGestCDPer;
        int t = _skillObj.GetCD(); //t 基础CD
        int per = 0;
        switch (this.SK.ZhaoshiTag)
        {
            case ZhaoShiTag.Dao: per = e.ExtraSys.DaoGestCDPer; break;
            case ZhaoShiTag.Jian: per = e.ExtraSys.JianGestCDPer; break;
            case ZhaoShiTag.Quan: per = e.ExtraSys.QuanGestCDPer; break;
            case ZhaoShiTag.Tui: per = e.ExtraSys.TuiGestCDPer; break;
            case ZhaoShiTag.Zhang: per = e.ExtraSys.ZhangGestCDPer; break;
            case ZhaoShiTag.Zhi: per = e.ExtraSys.ZhiGestCDPer; break;
            case ZhaoShiTag.Gun: per = e.ExtraSys.GunGestCDPer; break;
            case ZhaoShiTag.Qiang: per = e.ExtraSys.QiangGestCDPer; break;
            case ZhaoShiTag.AnQi: per = e.ExtraSys.AnQiGestCDPer; break;
        }
        int result = t + System.Convert.ToInt32(t * Utils.ToPerMill(allper + per));
        return result;
    }
}
