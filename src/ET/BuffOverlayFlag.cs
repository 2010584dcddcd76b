/*
 * Bit flags for buff overlay. RefreshCD_AddFloor = 1 | 2 = 3, so it sets both bits.
 */
namespace ET
{
    public enum BuffOverlayFlag
    {
        // 刷新cd
        RefreshCD = 1,
        // 叠层
        AddFloor = 1 << 1,
        RefreshCD_AddFloor = RefreshCD | AddFloor,
    }
}
