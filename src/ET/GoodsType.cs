namespace ET
{
    /// <summary>
    /// 物品类型配置表
    /// </summary>
    public enum GoodsType
    {
        /// <summary>
        /// 道具
        /// </summary>
        Props = 1,
        /// <summary>
        /// 装备
        /// </summary>
        Equipment = 2,
        /// <summary>
        /// 家具
        /// </summary>
        Furniture = 3,
    }
}
