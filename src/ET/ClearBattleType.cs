namespace ET
{
    /// <summary>
    /// 清除战斗类型
    /// </summary>
    public enum ClearBattleType
    {
        /// <summary>
        /// 精英副本(金钱副本)
        /// </summary>
        EliteInstance = 1,
    }
}
