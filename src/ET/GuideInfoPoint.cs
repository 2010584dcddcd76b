/*
 * The four corners where guide info can sit, from LT = 0 to RB = 3.
 */
namespace ET
{
    public enum GuideInfoPoint
    {
        //左上
        LT,
        //右上
        RT,
        //左下
        LB,
        //右下
        RB,
    }
}
