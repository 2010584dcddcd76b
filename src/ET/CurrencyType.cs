/*
 * Currency kinds, numbered from 1: Gold, Silver and GongXun.
 */
namespace ET
{
    /// <summary>
    /// 货币类型配置表
    /// </summary>
    public enum CurrencyType
    {
        Gold = 1,//金币
        Silver = 2,//银币
        GongXun = 3,//功勋
    }
}
