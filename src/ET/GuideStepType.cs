/*
 * Kinds of tutorial step, numbered 2 to 8. No step uses 0 or 1, so 0 is the value when no step is
 * set.
 */
using DG.Tweening;

namespace ET
{
    public enum GuideStepType
    {
        ItemClickedMask = 2,
        ItemDragMask = 3,
        Delay = 4,
        SetDone = 5,
        WaitUIOpen = 6,
        BlockOffsetMask = 7,

        GuideInfo = 8
    }
}
