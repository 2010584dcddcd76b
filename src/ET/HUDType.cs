/*
 * HUD display kinds, from Hurt at 0 to StatusTip at 2.
 */
namespace ET
{
    /// <summary>
    /// HUD类型
    /// </summary>
    public enum HUDType
    {
        Hurt = 0,
        BuffTip = 1,
        StatusTip = 2,
    }
}
