/*
 * Marks an effect as good (1) or bad (2), the same numbers BuffGroupFlag uses.
 */
namespace ET
{
    public enum GoodOrBadFlag
    {
        // 增益
        Good = 1,
        // 减益
        Bad = 2,
    }
}
