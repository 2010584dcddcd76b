/*
 * Models one exercise from its config. The constructor builds a two-level map from layer to level
 * to an ExerciseObject wrapping either a skill at level 1 or a passive, plus a default ability.
 * The current layer and layer level decide what is unlocked: every entry in lower layers, and
 * entries up to the current level in the current layer. The qihai value given at construction sets
 * an influence band that OnSetPassive, OffSetPassive and the checked query consult to suppress
 * some or all of those abilities. OnSetPassive and OffSetPassive cover the same unlocked set.
 */
using cfg;
using System.Collections.Generic;

public class Exercise
{
    private int qihaiValue;
    private QiHaiInfluence qihaiInfluence;
    private Dictionary<ExerciseLayerEnum, Dictionary<ExerciseLayerLvEnum, ExerciseObject>> _allBaseActionDic = new Dictionary<ExerciseLayerEnum, Dictionary<ExerciseLayerLvEnum, ExerciseObject>>();

    /// <summary>
    /// Defaults give layer Ren, level 1, layer level Lv_1 and qihai 100; qihai 100 falls in the 10
    /// to 599 band, so passives apply but a checked skill query returns nothing.
    /// </summary>
    public Exercise(int _uid, int exerciseID,ExerciseLayerEnum layer = ExerciseLayerEnum.Ren,int lv = 1,ExerciseLayerLvEnum llv = ExerciseLayerLvEnum.Lv_1,int qihai = 100) {
        this.Data = pellanix.Singleton<GameMainManager>.instance.config.GetExerciseByID(exerciseID);
        List<ExerciseLayerData> exerLayerList = this.Data.GetAllExerciseLayerDataList();

        // A layer seen for the first time gets a new inner dictionary; both branches then add the
        // same kind of entry. A repeated layer and level pair in the config makes Dictionary.Add
        // throw.
        foreach (var item in exerLayerList)
        {
            Dictionary<ExerciseLayerLvEnum, ExerciseObject> eleDic = null;
            if (this._allBaseActionDic.ContainsKey(item.Layer) && this._allBaseActionDic[item.Layer] != null)
            {
                eleDic = this._allBaseActionDic[item.Layer];
                AbilityGroup ability;
                if (item.TTag == TemplateTag.SkT)
                {
                    ability = new SkillObject(item.TemplateID, 1);
                }
                else
                {
                    ability = new PassiveObject(item.TemplateID);
                }
                eleDic.Add(item.Lv, new ExerciseObject(ability, item.TTag, item.Layer, item.Lv));
            }
            else
            {
                eleDic = new Dictionary<ExerciseLayerLvEnum, ExerciseObject>();
                this._allBaseActionDic.Add(item.Layer, eleDic);
                AbilityGroup ability;
                if (item.TTag == TemplateTag.SkT)
                {
                    ability = new SkillObject(item.TemplateID, 1);
                }
                else
                {
                    ability = new PassiveObject(item.TemplateID);
                }
                eleDic.Add(item.Lv, new ExerciseObject(ability, item.TTag, item.Layer, item.Lv));
            }

        }

        // Element 0 picks the kind (1 means skill, anything else passive) and element 1 is the
        // template id, so the array needs at least two elements.
        if(this.Data.DefaultAbility[0]==1) {
            DefaultAB = new SkillObject(this.Data.DefaultAbility[1], 1);
        }else {
            DefaultAB = new PassiveObject(this.Data.DefaultAbility[1]);
        }

        this.CurLayer = layer;
        this.CurLayerLv = llv;
        this.CurLv = lv;
        this.UID = _uid;
        this.qihaiValue = qihai;
        this.checkQiHaiInfluence(qihai);
    }

    public ExerciseDefine Data {
        get;private set;
    }

    public int ExerciseID {
        get {
            return this.Data.ID;
        }
    }

    public int UID {
        get;private set;
    }
    public ExerciseLayerEnum CurLayer {
        get;private set;
    }
    public int CurLv {
        get;private set;
    }
    public ExerciseLayerLvEnum CurLayerLv {
        get;private set;
    }

    public AbilityGroup DefaultAB {
        get;private set;
    }

    public TemplateTag DefaultABTTag {
        get {
            return (TemplateTag)this.Data.DefaultAbility[0];
        }
    }

    /// <summary>
    /// 设置修习带来的Setting类 被动能力
    /// </summary>
    public void OnSetPassive(BattleEntity entity) {
        // Every ExerciseLayerEnum value is indexed, so the config must have layer data for each of
        // them or the lookup throws KeyNotFoundException. Layer and level comparisons use the
        // enums' underlying values.
        foreach (ExerciseLayerEnum item in System.Enum.GetValues(typeof(ExerciseLayerEnum)))
        {
            Dictionary<ExerciseLayerLvEnum, ExerciseObject> eleDic = this._allBaseActionDic[item];
            if (item < this.CurLayer)
            {
                foreach (ExerciseLayerLvEnum lv in eleDic.Keys)
                {
                    if (this.qihaiInfluence != QiHaiInfluence.Nune) {
                        eleDic[lv].Action.OnSet(entity);
                    }
                }
            }
            else if(item == this.CurLayer) {
                foreach (ExerciseLayerLvEnum lv in eleDic.Keys)
                {
                    if (lv <= this.CurLayerLv && this.qihaiInfluence != QiHaiInfluence.Nune)
                    {
                        eleDic[lv].Action.OnSet(entity);
                    }
                }
            }
        }
        // Under the Nune band nothing is applied at all, including the default ability.
        if (this.qihaiInfluence != QiHaiInfluence.Nune)
            this.DefaultAB.OnSet(entity);
    }

    /// <summary>
    /// 取消修习带来的Setting类 被动能力
    /// </summary>
    public void OffSetPassive(BattleEntity entity) {
        // Walks the same set as OnSetPassive with the same band check, so with unchanged layer,
        // level and band it offsets the same abilities that were set.
        foreach (ExerciseLayerEnum item in System.Enum.GetValues(typeof(ExerciseLayerEnum)))
        {
            Dictionary<ExerciseLayerLvEnum, ExerciseObject> eleDic = this._allBaseActionDic[item];
            foreach (ExerciseLayerLvEnum lv in eleDic.Keys)
            {
                if ((item < this.CurLayer || (item == this.CurLayer && lv <= this.CurLayerLv)) && this.qihaiInfluence != QiHaiInfluence.Nune) {
                    eleDic[lv].Action.OffSet(entity);
                }
            }
        }
        if (this.qihaiInfluence != QiHaiInfluence.Nune)
            this.DefaultAB.OffSet(entity);
    }

    /// <summary>
    /// Collects unlocked actions with the given tag in dictionary order. With checkQihai, skill
    /// results are dropped under both Nune and STKNune, other tags only under Nune.
    /// </summary>
    public List<AbilityGroup> QueryAllUnlockExerciseObjWithTTag(TemplateTag tag,bool checkQihai= false)
    {
        List<AbilityGroup> result = new List<AbilityGroup>();
        foreach (var item in this._allBaseActionDic)
        {
            foreach (var item2 in item.Value)
            {
                if(item2.Value.TTag == tag) {
                    if (item2.Value.Layer < this.CurLayer) {
                        result.Add(item2.Value.Action);
                    }
                    else if(item2.Value.Layer == this.CurLayer && item2.Value.Lv <= this.CurLayerLv) {
                        result.Add(item2.Value.Action);
                    }
                }

            }
        }

        if (checkQihai)
        {
            if (tag == TemplateTag.SkT)
            {
                if (this.qihaiInfluence == QiHaiInfluence.Nune || this.qihaiInfluence == QiHaiInfluence.STKNune)
                {
                    result.Clear();
                }
            }
            else
            {
                if (this.qihaiInfluence == QiHaiInfluence.Nune)
                {
                    result.Clear();
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Bands: 600 to 1000 gives All, 10 to 599 gives STKNune, and anything else, including values
    /// above 1000 or below 10, gives Nune. Example: 1200 yields Nune, 600 yields All.
    /// </summary>
    private void checkQiHaiInfluence(int qihai)
    {
        if (qihai >= 600 && qihai <= 1000)
        {
            this.qihaiInfluence = QiHaiInfluence.All;
        }
        else if(qihai >= 10 && qihai <600) {
            this.qihaiInfluence = QiHaiInfluence.STKNune;
        }
        else
        {
            this.qihaiInfluence = QiHaiInfluence.Nune;
        }
    }

    public string GetIcon() {
        return Data.Icon;
    }

    public string GetName() {
        return Data.Name;
    }

    public string GetDesc()
    {
        return Data.Desc;
    }
}

public class ExerciseObject
{
    public AbilityGroup Action;
    public TemplateTag TTag;
    public ExerciseLayerEnum Layer;
    public ExerciseLayerLvEnum Lv;

    public ExerciseObject(AbilityGroup action,TemplateTag tag,ExerciseLayerEnum layer,ExerciseLayerLvEnum lv) {
        this.Action = action;
        this.TTag = tag;
        this.Layer = layer;
        this.Lv = lv;
    }
}
