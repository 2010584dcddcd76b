/*
 * Holds the per-entity view state handed to the UI: identity, four slider values, and lists of
 * gest, buff and exercise render data. Clone copies each slider through its own Clone and builds
 * new lists of cloned entries. SortGestList reorders the gests so that the first active one leads.
 */
using System.Collections.Generic;

/// <summary>
/// 通知UI层需要显示的实体信息
/// </summary>
public class BattleRenderEntity : System.ICloneable {

    public TarType TTpye;
    public int EntityID;
    public string Name;
    public string Skin;
    public int Lv;
    public SexType Sex;
    public UpdateSliderFrameData QiXueData;
    public UpdateSliderFrameData ZhenQiData;
    public UpdateSliderFrameData HuDunData;
    public UpdateSliderFrameData ExpData;

    public List<BattleRenderGest> GestList = new List<BattleRenderGest>();
    public List<BattleRenderBuff> BuffList = new List<BattleRenderBuff>();
    public List<BattleRenderExercise> ExerciseList = new List<BattleRenderExercise>();

    public bool PauseGestCD;
    public int FengZhaoFlag;

    /// <summary>
    /// The four slider fields must be set before Clone, since each is cloned without a null check;
    /// the lists must hold no null entries for the same reason.
    /// </summary>
    public object Clone()
    {
        BattleRenderEntity it = new BattleRenderEntity();
        it.TTpye = TTpye;
        it.EntityID = EntityID;
        it.Name = Name;
        it.Skin = Skin;
        it.Lv = Lv;
        it.Sex = Sex;
        it.FengZhaoFlag = FengZhaoFlag;

        it.QiXueData = QiXueData.Clone() as UpdateSliderFrameData;
        it.ZhenQiData = ZhenQiData.Clone() as UpdateSliderFrameData;
        it.HuDunData = HuDunData.Clone() as UpdateSliderFrameData;
        it.ExpData = ExpData.Clone() as UpdateSliderFrameData;

        //gest
        it.GestList = new List<BattleRenderGest>();
        foreach (BattleRenderGest g in GestList)
        {
            it.GestList.Add(g.Clone() as BattleRenderGest);
        }

        //buff
        it.BuffList = new List<BattleRenderBuff>();
        foreach (BattleRenderBuff b in BuffList)
        {
            it.BuffList.Add(b.Clone() as BattleRenderBuff);
        }

        //exercise
        it.ExerciseList = new List<BattleRenderExercise>();
        foreach (BattleRenderExercise e in ExerciseList)
        {
            it.ExerciseList.Add(e.Clone() as BattleRenderExercise);
        }

        it.PauseGestCD = PauseGestCD;
        return it;

    }

    /// <summary>
    /// 排序将激活的门派技能放在第一
    /// </summary>
    public List<BattleRenderGest> SortGestList()
    {
        // Stays 0 when no gest is active, which takes the same early return as an active first
        // entry.
        int firstActiveIndex = 0;
        int index = 0;
        for(index = 0; index < this.GestList.Count; index++)
        {
            if(this.GestList[index].Active)
            {
                firstActiveIndex = index;
                break;
            }
        }

        List<BattleRenderGest> reslut = new List<BattleRenderGest>();
        // In this case the caller gets the stored list itself, not a copy, so changes to the
        // result change GestList.
        if (firstActiveIndex == 0)
        {
            return this.GestList;
        } else if(firstActiveIndex == 5)
        {
            reslut.Add(GestList[5]);
            reslut.AddRange(this.GestList.GetRange(0, 5));
        }
        else
        {
            // The rotation needs at least six entries. Example: first active at index 2 gives
            // order 2,3,4,5,0,1; index 5 gives 5,0,1,2,3,4 through the branch above.
            reslut.AddRange(this.GestList.GetRange(firstActiveIndex, 6-firstActiveIndex));
            reslut.AddRange(this.GestList.GetRange(0, firstActiveIndex));
        }

        return reslut;
    }

}

public enum BattleRenderEntityType
{
    Base = 0,  //基本信息包括Equip影响的属性修饰
    State = 1, //实体状态包括Buff和临时属性
}
