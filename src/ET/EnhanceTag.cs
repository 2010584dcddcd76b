/*
 * Says which tag value an enhance effect raises, numbered 1 to 3.
 */
namespace ET
{
    // 增加身上某个标签值的效果
    public enum EnhanceTag
    {
        WaiGong = 1,
        NeiGong = 2,
        Damage = 3,
    }
}
