/// <summary>
/// 战斗渲染修习数据
/// </summary>
public class BattleRenderExercise : System.ICloneable
{
    public string Icon;
    public int UID;
    public int ExID;
    public int CurLv;
    public ExerciseLayerEnum CurLayer;
    public ExerciseLayerLvEnum CurLayerLv;

    /// <summary>
    /// Member-wise copy: the fields are a string, ints and enum values, so the clone is independent
    /// of the source.
    /// </summary>
    public object Clone()
    {
        BattleRenderExercise it = new BattleRenderExercise();
        it.Icon = Icon;
        it.UID = UID;
        it.ExID = ExID;
        it.CurLv = CurLv;
        it.CurLayer = CurLayer;
        it.CurLayerLv = CurLayerLv;
        return it;
    }
}
