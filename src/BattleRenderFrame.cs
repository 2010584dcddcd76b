/*
 * Describes one UI update frame: its tick, its type and its payload. Clone copies Data as it is,
 * without cloning it, and ToString needs Data to be non-null.
 */
using DG.Tweening;

/// <summary>
/// 通知UI层需要显示实体部分属性
/// </summary>
public class BattleRenderFrame {
    public int FrameTick;
    public BattleRenderFrameType FrameType;
    public FrameData Data;

    public BattleRenderFrame Clone() {
        BattleRenderFrame it = new BattleRenderFrame();
        it.FrameTick = FrameTick;
        it.FrameType = FrameType;
        it.Data = Data;

        return it;
    }


    public override string ToString() {
        return string.Format("{0} : tick={1} , entityID={2}，{3}" , FrameType, FrameTick , Data.EntityID , Data.ToString());
    }
}
