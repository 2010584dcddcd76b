/*
 * Bit flags for sealed move types, so several types can be sealed at once. For example, Dao | Jian
 * = 1 | 2 = 3.
 */
namespace ET
{
    /// <summary>
    /// Nune, at 0, sets no bit and turns sealing off. AnQi = 1 &lt;&lt; 8 = 256 is the highest
    /// flag.
    /// </summary>
    public enum FengZhaoValue
    {
        // 无，即关闭封招状态
        Nune = 0,

        // 封刀法
        Dao = 1,
        // 封剑法
        Jian = 1 << 1,
        // 封拳法
        Quan = 1 << 2,
        // 封腿法，
        Tui = 1 << 3,
        // 封杖法
        Zhang = 1 << 4,
        // 封指法
        Zhi = 1 << 5,
        // 封棍法
        Gun = 1 << 6,
        // 封枪法
        Qiang = 1 << 7,

        // 封暗器手
        AnQi = 1 << 8,
    }
}
