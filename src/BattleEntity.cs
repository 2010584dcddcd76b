/*
 * Builds the battle-side entity for one hero from BattleHeroData. It copies name, level, type id,
 * instance id, texture and sex, then registers seven systems, filling the prop, gest and exercise
 * systems from the data's attribute, gest and exercise lists. The system properties fetch those
 * systems back by type name. UpdateCD advances gest, exercise and buff cooldowns while the entity
 * is not flagged dead. A separate enum lists the battle UI zone ids.
 */
using ECS;
using UnityEngine;

public class BattleEntity : Entity {
	private string _name;
    private int _lv;
    private int _typeID;
    private int _uid;
    private string skin;
    public SexType Sex;

    private bool _deathFlag;
    private readonly BattleEntityType _beType;

    /// <summary>
    /// Each system is keyed by its type name, so adding a second system of an already registered
    /// type is refused with an error and the first one stays.
    /// </summary>
    public BattleEntity(BattleHeroData data,BattleEntityType beTy) : base() {
        _beType = beTy;
		_name = data.Name;
        _lv = data.Lev;
        _typeID = data.TypeID;
        _uid = data.InstanceID;
        skin = data.Texture;

        Sex = data.Sex;

        DeathFlag = false;

        BattleDebug.Debug.LogFormat("BattleEntity[{0}], typeID={1} , uid={2} , sex={3}" , _name , _typeID , _uid , Sex);

        PropSystem propSys = new PropSystem(this);
        propSys.InitPropSysData(data.Attribute);
        AddSystem(propSys);

        GestSystem gstSys = new GestSystem(this);
        gstSys.InitGestData(data.GestList);
        AddSystem(gstSys);

        AddSystem(new BuffSystem(this));
		AddSystem(new FightSystem(this));
        AddSystem(new GSSystem(this));

        ExerciseSystem exerSys = new ExerciseSystem(this);
        exerSys.InitExerciseData(data.ExerciseList);
        AddSystem(exerSys);

        AddSystem(new ExtraSystem(this));
    }

    public string Name {
        get {
            return this._name;
        }
    }

    public int Lv {
        get {
            return this._lv;
        }
    }

    public int TypeID {
        get {
            return this._typeID;
        }
    }

    public int UID {
        get {
            return this._uid;
        }
    }

    public string Skin {
        get {
            return this.skin;
        }
    }

    public bool DeathFlag {
        get {
            return this._deathFlag;
        }

        set {
            this._deathFlag = value;
        }
    }

    /// <summary>
    /// These lookups go through the entity's dictionary on every access and give null if the system
    /// was removed or never added.
    /// </summary>
    public PropSystem PropSys
    {
        get
        {
            return this.QuerySystem<PropSystem>();
        }
    }

    public GestSystem GestSys {
        get {
            return this.QuerySystem<GestSystem>();
        }
    }

    public BuffSystem BuffSys {
        get {
            return this.QuerySystem<BuffSystem>();
        }
    }

    public FightSystem FightSys {
        get {
            return this.QuerySystem<FightSystem>();
        }
    }

    public GSSystem GSSys {
        get {
            return this.QuerySystem<GSSystem>();
        }
    }

    public ExerciseSystem ExerciseSys {
        get {
            return this.QuerySystem<ExerciseSystem>();
        }
    }

    public ExtraSystem ExtraSys
    {
        get
        {
            return this.QuerySystem<ExtraSystem>();
        }
    }

    public BattleEntityType BEType
    {
        get {
            return this._beType;
        }
    }

    /// <summary>
    /// DeathFlag is read again before each step, so if it becomes true during the gest or exercise
    /// update, the later updates in this call are skipped.
    /// </summary>
    public void UpdateCD(int dt) {
        if(!DeathFlag) {
            GestSys.UpdateCD(dt);
        }

        if(!DeathFlag) {
            ExerciseSys.UpdateCD(dt);
        }

        if(!DeathFlag) {
            BuffSys.UpdateCD(dt);
        }
    }

}

public enum BattleComtDef
{
    None,
    BaseInfoCompt,  //基本信息
    FightZone,      //战斗过程记录区
    NoticeZone,     //队伍通知区
    ActionZone,     //操作区
    ShowEntityZone, //显示UI区域

}
