/*
 * Numbers the gest positions Pos1–Pos6 as 1 to 6, with Nune = 0 meaning no position.
 */
namespace ET
{
    /// <summary>
    /// 手式枚位置枚举
    /// </summary>
    public enum GestPos
    {
        /// <summary>
        /// 无
        /// </summary>
        Nune = 0,
        GP_PASSIVE = Nune,

        Pos1 = 1,
        Pos2 = 2,
        Pos3 = 3,
        Pos4 = 4,
        Pos5 = 5,
        Pos6 = 6,
    }
}
