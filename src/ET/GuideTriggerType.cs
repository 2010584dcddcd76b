/*
 * Tutorial triggers: Lev = 1 and Mission = 2.
 */
namespace ET
{
    public enum GuideTriggerType
    {
        Lev = 1,
        Mission = 2,
    }
}
