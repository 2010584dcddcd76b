/*
 * Says when a buff runs: on a timer, at once, or on an event.
 */
namespace ET
{
    public enum BuffTriggerTag
    {
        // 按照时间进行执行
        Timer = 1,
        // 立即执行 立即执行之后就会被释放
        RightNow = 2,
        // 根据事件执行
        Event = 3,
    }
}
