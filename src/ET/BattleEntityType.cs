/*
 * Tells the two sides of a battle apart, with Self as 0 and Opp as 1.
 */
namespace ET
{
    /// <summary>
    /// 战斗主角实体类型
    /// </summary>
    public enum BattleEntityType
    {
        Self,//自己
        Opp,//对手
    }
}
