namespace ET
{
    /// <summary>
    /// 装备类型
    /// </summary>
    public enum EquipType
    {
        /// <summary>
        /// 武器
        /// </summary>
        wuqi = 1,
        /// <summary>
        /// 头盔
        /// </summary>
        toukui = 2,
        /// <summary>
        /// 衣服
        /// </summary>
        yifu = 3,
        /// <summary>
        /// 腰带
        /// </summary>
        yaodai = 4,
        /// <summary>
        /// 裤子
        /// </summary>
        kuzi = 5,
        /// <summary>
        /// 鞋子
        /// </summary>
        xiezi = 6,
        /// <summary>
        /// 戒指
        /// </summary>
        jiezhi = 7,
        /// <summary>
        /// 项链
        /// </summary>
        xianglian = 8,
        /// <summary>
        /// 护腕
        /// </summary>
        huwan = 9,
        /// <summary>
        /// 玉佩
        /// </summary>
        yupei = 10
    }
}
