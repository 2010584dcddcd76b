namespace ET
{
    /// <summary>
    /// 合成分组枚举
    /// </summary>
    public enum ComposeGroup
    {
        /// <summary>
        /// 碎片
        /// </summary>
        Piece = 1,

        /// <summary>
        /// 装备
        /// </summary>
        Equipment = 2,

        /// <summary>
        /// 家具
        /// </summary>
        Furniture = 3,

        /// <summary>
        /// 丹药
        /// </summary>
        Drug = 4,

        /// <summary>
        /// 炼化
        /// </summary>
        Melting = 5,

        /// <summary>
        /// 庄稼
        /// </summary>
        Farm = 6
    }
}
