/*
 * A maskable graphic that takes pointer hits everywhere except over target and target2, so input
 * there falls through to the UI beneath.
 */
using UnityEngine;
using UnityEngine.UI;

public class HollowOutMask2 : MaskableGraphic, ICanvasRaycastFilter
{
    public RectTransform target;
    public RectTransform target2;

    private Vector2 targetMin;
    private Vector2 targetMax;

    private Vector2 target2Min;
    private Vector2 target2Max;

    public bool isRaycast = true;

    bool ICanvasRaycastFilter.IsRaycastLocationValid(Vector2 screenPos, Camera eventCamera)
    {
        if (null == target && target2 == null)
        {
            return true;
        }
        // With raycasting off, or with neither target active, the mask takes every hit and blocks
        // everything below it.
        if (!isRaycast || (target == null || !target.gameObject.activeSelf) && !target2.gameObject.activeSelf)
        {
            return true;
        }
        // A point inside either rect returns false, so the hit passes through to the element
        // underneath.
        if (target != null && RectTransformUtility.RectangleContainsScreenPoint(target, screenPos, eventCamera))
        {
            return false;
        }
        if (RectTransformUtility.RectangleContainsScreenPoint(target2, screenPos, eventCamera))
        {
            return false;
        }
        return true;
    }
}
