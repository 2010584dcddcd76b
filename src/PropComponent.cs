/*
 * Stores attribute values as Prop entries in a list searched linearly, at most one per tag and
 * value type pair when set through SetAttr.
 */
using ECS;
using System.Collections.Generic;

public class Prop
{
    public PropTag Tag;
    public ValueType VTp;
    public int Value;

    public Prop(PropTag _tp, ValueType _vtp , int _v) {
        this.Tag = _tp;
        this.VTp = _vtp;
        this.Value = _v;
    }

}

/// <summary>
/// 道具属性单位包括加算还是乘算
/// </summary>


public class PropComponent : BaseComponent
{
    private List<Prop> _attrList = new List<Prop>();

    public PropComponent(BaseSystem sys) :base(sys) {

    }

	/// <summary>
	/// Returns 0 when the pair is absent, so an unset attribute reads the same as one set to 0.
	/// </summary>
	public int GetAttr(PropTag tag, ValueType tp) {
        foreach (var item in _attrList) {
            if(tag == item.Tag && item.VTp == tp) {
                return item.Value;
            }
        }

        return 0;
    }

    /// <summary>
    /// Overwrites the existing entry for the pair or appends a new one.
    /// </summary>
    public void SetAttr(PropTag tag, ValueType tp, int val) {
        var p = _queryAttr(tag, tp);

        if(p == null) {
           _attrList.Add(new Prop(tag , tp , val));
        }else {
            p.Value = val;
        }
    }

    public void ClearAttr() {
        _attrList.Clear();
    }


    private Prop _queryAttr(PropTag tag, ValueType tp) {
        foreach (var item in _attrList)
        {
            if (tag == item.Tag && item.VTp == tp)
            {
                return item;
            }
        }

        return null;
    }



}
