namespace ET
{
    /// <summary>
    /// 家具增加的 
    /// </summary>
    public enum FurnitureAdditionType
    {
        /// <summary>
        /// 经验
        /// </summary>
        Exp = 1,
        /// <summary>
        /// 修为值
        /// </summary>
        XiuWei = 2,
        /// <summary>
        /// 灵悟值
        /// </summary>
        LingWu =3,
    }
}
