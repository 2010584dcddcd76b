/*
 * Names the three ways an adventure can advance a level, numbered from 1.
 */
namespace ET
{
    public enum AdventureLvUpType
    {
        // 按时间进阶
        Time = 1,
        // 按一段时间进阶
        TimeSpan = 2,
        // 气运进阶
        Drop = 3,
    }
}
