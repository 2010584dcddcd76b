/*
 * Bit flags that mark buff groups, so several marks can be combined in one int.
 */
namespace ET
{
    /// <summary>
    /// BUFF组标记 用于战报
    /// </summary>
    public enum BuffGroupFlag
    {
        /// <summary>
        /// All is 0 and sets no bit, so (x &amp; All) is 0 for any x.
        /// </summary>
        All = 0,
        None = All,
        // 增益
        Good = 1,
        // 减益
        Bad = 1 << 1,

        /// <summary>
        /// Each Custom_n sits at bit n − 1. For example, Custom_3 = 1 &lt;&lt; 2 = 4 and Custom_30
        /// = 1 &lt;&lt; 29, which leaves bits 30 and 31 unused.
        /// </summary>
        Custom_3 = 1 << 2,
        Custom_4 = 1 << 3,
        Custom_5 = 1 << 4,
        Custom_6 = 1 << 5,
        Custom_7 = 1 << 6,
        Custom_8 = 1 << 7,
        Custom_9 = 1 << 8,
        Custom_10 = 1 << 9,
        Custom_11 = 1 << 10,
        Custom_12 = 1 << 11,
        Custom_13 = 1 << 12,
        Custom_14 = 1 << 13,
        Custom_15 = 1 << 14,
        Custom_16 = 1 << 15,
        Custom_17 = 1 << 16,
        Custom_18 = 1 << 17,
        Custom_19 = 1 << 18,
        Custom_20 = 1 << 19,
        Custom_21 = 1 << 20,
        Custom_22 = 1 << 21,
        Custom_23 = 1 << 22,
        Custom_24 = 1 << 23,
        Custom_25 = 1 << 24,
        Custom_26 = 1 << 25,
        Custom_27 = 1 << 26,
        Custom_28 = 1 << 27,
        Custom_29 = 1 << 28,
        Custom_30 = 1 << 29,
    }
}
