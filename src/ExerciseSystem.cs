/*
 * Holds an entity's exercises and, during a battle, the runtime skills they grant, which are used
 * automatically once their cooldown runs out. BattleProcessPrepare rebuilds the runtime list from
 * each exercise's unlocked skill abilities plus its default ability when that is a skill, and
 * applies each exercise's passive. UpdateCD ticks every runtime skill, then sends each one that is
 * ready to BattleManager.UseSkill. BattleProcessEnd removes the passives and empties both lists,
 * so exercises must be supplied again through InitExerciseData before the next battle.
 */
using ECS;
using System.Collections.Generic;
using pellanix;
/// <summary>
/// 内功系统
/// </summary>
public class ExerciseSystem : PropSystem, IBattleProcess
{
	/// <summary>
	/// 是否运行
	/// </summary>
	private bool _bRun;
    /// <summary>
    /// 拥有的内功列表
    /// </summary>
    private List<Exercise> _exerciseList = new List<Exercise>();

    /// <summary>
    /// 存储当前的在CD列表的技能
    /// </summary>
    private List<RuntimeSkill> _runSkillList = new List<RuntimeSkill>();

    public ExerciseSystem(Entity entity) : base(entity)
    {

    }

    /// <summary>
    /// 获取所有的内功
    /// </summary>
    public List<Exercise> AllExercise { get { return _exerciseList; } }
    /// <summary>
    /// 获取当前列表中已经拥有的技能
    /// </summary>
    public List<RuntimeSkill> RunSkillList { get { return _runSkillList; } }
    /// <summary>
    /// 所属的实体，这里是敌我双方的实体
    /// </summary>
    public BattleEntity BEntity { get { return this.AttachEntity as BattleEntity; } }
    /// <summary>
    /// 初始化内功列表
    /// </summary>
    public void InitExerciseData(List<Exercise> data)
    {
        // Each item goes through AddExercise, so entries already in the list are skipped.
        for (int i = 0; i < data.Count; i++)
        {
            AddExercise(data[i]);
        }
    }

    /// <summary>
    /// 添加内功
    /// </summary>
    /// <param name="ex"></param>
    public bool AddExercise(Exercise ex)
    {

        // List.Contains compares with Exercise equality, so a repeated item returns false and is
        // not added twice.
        if (_exerciseList.Contains(ex))//判断列表中是否已有内功
        {
            return false;
        }
        _exerciseList.Add(ex);//添加内功
        return true;

    }
    /// <summary>
    /// 根据内功ID 移除内功（应用于配置）
    /// </summary>
    /// <param name="id"></param>
    public void SubExercise(int id)
    {
        Exercise ex = QueryExercise(id);
        if (ex != null)
        {
        }
    }
    /// <summary>
    /// 根据ID查询内功
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public Exercise QueryExercise(int id)
    {
        // Linear scan that returns the first exercise with a matching ExerciseID, or null when
        // none matches.
        foreach (var ex in _exerciseList)
        {
            if (ex.ExerciseID == id)
            {
                return ex;
            }
        }
        return null;
    }
    /// <summary>
    /// 检测内功是否开启被动，使用技能CD
    /// </summary>
    public void UpdateCD(int dt)
    {
		if (_bRun)
		{
			// Ticking happens before collecting ready skills, so a skill whose cooldown reaches
			// zero in this tick is used in the same tick.
			foreach (var skill in _runSkillList)
			{
				skill.UpdateCD(dt);
			}
			//这里需要对CD相应的内功技能进行使用
			List<RuntimeSkill> exskillList = this.queryCanUseRuntimeSkillList();
			if (exskillList != null && exskillList.Count > 0)
			{
				foreach (var sk in exskillList)
				{
					BattleDebug.Debug.Log("内功释放技能! :" + sk.SK.GetName());
					// Ready skills are used in list order, one UseSkill call each.
					BattleManager.instance.UseSkill(this.BEntity, sk);
				}
			}
		}
        

    }
    /// <summary>
    /// 查询满足条件的RuntimeSkill
    /// </summary>
    /// <returns></returns>
    private List<RuntimeSkill> queryCanUseRuntimeSkillList()
    {
        // A skill counts as ready when its remaining cooldown is zero; Active is not checked here.
        List<RuntimeSkill> res = new List<RuntimeSkill>();
        foreach (var sk in _runSkillList)
        {
            if (sk.CanUse)
            {
                res.Add(sk);
            }
        }
        return res;
    }

    public void BattleProcessPrepare()
    {
        this._bRun = true;
        // Clearing first means that calling prepare again rebuilds the list instead of adding
        // duplicates.
        this._runSkillList.Clear();
        //遍历内功,添加内功里面已经激活的技能
        foreach (var exr in _exerciseList)
        {
            //1. 配置的技能
            List<AbilityGroup> unlockSkillList = exr.QueryAllUnlockExerciseObjWithTTag(TemplateTag.SkT, true);
            foreach (var ag in unlockSkillList)
            {
                // Both FromUID and GestID are set to the exercise's UID.
                RuntimeSkill skill = new RuntimeSkill(ag as SkillObject, SkillFromFlag.Exercise, exr.UID, exr.UID);
                // ResetCD(false) starts the full base cooldown and marks the skill active, so
                // exercise skills do not fire at the very start of a battle.
                skill.ResetCD(false); //初始化技能的CD
                skill.Active = true;
                _runSkillList.Add(skill);
            }
            //2. 内功技能
            exr.OnSetPassive(this.AttachEntity as BattleEntity); //内功的被动使用
            if (exr.DefaultABTTag == TemplateTag.SkT) //如果是技能则转换成
            {
                RuntimeSkill skill = new RuntimeSkill(exr.DefaultAB as SkillObject, SkillFromFlag.Exercise, exr.UID, exr.UID);
                skill.ResetCD(false); //初始化技能的CD
                skill.Active = true;
                _runSkillList.Add(skill);
            }
        }
        BattleDebug.Debug.Log("ExerciseSystem _useSkillDic count:" + _runSkillList.Count.ToString());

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
        this._bRun = false;
        _runSkillList.Clear();
        //遍历内功,取消内功的被动
        foreach (var exr in _exerciseList)
        {
            // Passives are removed while the exercises are still in the list, before it is emptied
            // below.
            exr.OffSetPassive( this.AttachEntity as BattleEntity); //取消内功的被动

        }

        _exerciseList.Clear();
    }

    

}
