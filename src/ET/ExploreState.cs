/*
 * Four explore states. The default is 0, UnVisable, followed by Visable, Complate and Received,
 * numbered 1 to 3 in that order.
 */
namespace ET
{
    public enum ExploreState
    {
        /// <summary>
        /// 不可见
        /// </summary>
        UnVisable = 0,
        /// <summary>
        /// 可见
        /// </summary>
        Visable = 1,
        /// <summary>
        /// Under way: the map view's name for Visable
        /// </summary>
        Uncompleted = Visable,
        /// <summary>
        /// 已完成未领奖
        /// </summary>
        Complate = 2,
        /// <summary>
        /// 已领奖
        /// </summary>
        Received = 3,
    }
}
