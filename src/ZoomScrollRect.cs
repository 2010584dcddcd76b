/*
 * Blocks ScrollRect dragging during multi-touch. Once a second finger appears mid-drag, dragging
 * stays off until the next drag begins.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ZoomScrollRect : ScrollRect
{
    private bool isZoom;

    public override void OnBeginDrag(PointerEventData eventData)
    {
        if (Input.touchCount > 1) return;
        isZoom = false;
        base.OnBeginDrag(eventData);
    }

    public override void OnDrag(PointerEventData eventData)
    {
        if (Input.touchCount > 1 || isZoom)
        {
            isZoom = true;
            return;
        }
        base.OnDrag(eventData);
    }
}
