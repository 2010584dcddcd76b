/*
 * Adds one attribute bonus, scaled by stack count, to the attached BuffSystem and removes it on
 * Stop. args[0] selects the attribute. args[1..3] give its flat, flat-percent and percent parts.
 */
using cfg;
using pellanix;
using System.Collections.Generic;
public class AttrBuff : Buff
{
    private PropTag _tag;
    private int _num;
    private int _numPer;
    private int _per;
    public AttrBuff(int buffID, BuffSystem sys) : base(buffID, sys)
    {
        List<int> args = GetParams();
        _tag = (PropTag)args[0];
        updateParam();
    }

    /// <summary>
    /// Each part is recomputed as its base parameter times the current floor. With args[1] = 10 at
    /// floor 3, _num becomes 30.
    /// </summary>
    private void updateParam()
    {
        List<int> args = GetParams();
        _num = args[1] * GetCurFloor();
        _numPer = args[2] * GetCurFloor();
        _per = args[3] * GetCurFloor();
    }
    public override void Stop()
    {
        base.Stop();
        // This subtracts exactly the amounts last added, so the attribute returns to its value
        // from before this buff.
        _attachSystem.SubAttr(_tag, ValueType.Num, _num);
        _attachSystem.SubAttr(_tag, ValueType.NumPer, _numPer);
        _attachSystem.SubAttr(_tag, ValueType.Per, _per);
    }

    protected override void ExcuteOnce()
    {
        base.ExcuteOnce();
        _attachSystem.AddAttr(_tag, ValueType.Num, _num);
        _attachSystem.AddAttr(_tag, ValueType.NumPer, _numPer);
        _attachSystem.AddAttr(_tag, ValueType.Per, _per);
    }

    protected override void UpdateFloor(int srcFloor, int desFloor)
    {
        base.UpdateFloor(srcFloor, desFloor);
        // The old amounts must be removed before updateParam overwrites the fields holding them.
        // For example, going from floor 1 to 3 with args[1] = 10 removes 10, then adds 30.
        _attachSystem.SubAttr(_tag, ValueType.Num, _num);
        _attachSystem.SubAttr(_tag, ValueType.NumPer, _numPer);
        _attachSystem.SubAttr(_tag, ValueType.Per, _per);
        updateParam();
        _attachSystem.AddAttr(_tag, ValueType.Num, _num);
        _attachSystem.AddAttr(_tag, ValueType.NumPer, _numPer);
        _attachSystem.AddAttr(_tag, ValueType.Per, _per);
    }
}
