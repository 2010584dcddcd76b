namespace ET
{
    /// <summary>
    /// 战斗阵营
    /// </summary>
    public enum Camp
    {
        /// <summary>
        /// 主角方
        /// </summary>
        Hero = 1,
        /// <summary>
        /// 实体怪方
        /// </summary>
        Monster = 2,
    }
}
