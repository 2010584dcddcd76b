/*
 * Wraps a PropComponent, attached in the constructor, that stores integer attributes keyed by
 * PropTag and ValueType. Every method looks the component up again through GetComponent. Add and
 * Sub are read-modify-write operations on the stored value. GestSystem derives from this class.
 */
using ECS;

public class PropSystem : ECS.BaseSystem
{
    public PropSystem(ECS.Entity entity) : base(entity)
    {
        AddComponent(new PropComponent(this));
    }

    /// <summary>
    /// Entries are written in list order with SetAttr and the existing values are not cleared
    /// first, so a repeated Type/ValueType pair keeps its last value and untouched attributes
    /// remain.
    /// </summary>
    public void InitPropSysData(Game.Data.AttributeList propList)
    {
        foreach (Game.Data.AttributeData attr in propList.AttributeValues)
        {
            SetAttr(attr.Type, attr.ValueType, attr.Value);
            BattleDebug.Debug.LogFormat("初始化 战斗数据 属性: {0} {1} {2}", attr.Type, attr.ValueType, attr.Value);
        }
    }

    public void SetAttr(PropTag tag, ValueType tp, int value)
    {
        this.GetComponent<PropComponent>().SetAttr(tag, tp, value);
    }

    public int GetAttr(PropTag tag, ValueType tp)
    {
        return this.GetComponent<PropComponent>().GetAttr(tag, tp);
    }

    /// <summary>
    /// Uses ValueType.Num as the default, which is also the only type GSSystem reads from PropSys
    /// for flat stats.
    /// </summary>
    public int GetAttr(PropTag tag)
    {
        return GetAttr(tag, ValueType.Num);
    }

    /// <summary>
    /// Adds to whatever is stored. For example, 100 with val 25 stores 125, and a negative val
    /// subtracts.
    /// </summary>
    public void AddAttr(PropTag tag, ValueType tp, int val)
    {
        int oldVal = this.GetComponent<PropComponent>().GetAttr(tag, tp);
        int newVal = oldVal + val;
        this.GetComponent<PropComponent>().SetAttr(tag, tp, newVal);
    }

    public void SubAttr(PropTag tag, ValueType tp, int val)
    {
        int oldVal = this.GetComponent<PropComponent>().GetAttr(tag, tp);
        int newVal = oldVal - val;
        this.GetComponent<PropComponent>().SetAttr(tag, tp, newVal);
    }

    public void ClearAttr()
    {
        this.GetComponent<PropComponent>().ClearAttr();
    }
}
