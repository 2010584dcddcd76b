/*
 * An Image that draws nothing and accepts pointer hits only where the screen point, converted to
 * world space by the event camera, lies inside the attached PolygonCollider2D.
 */
using UnityEngine;
using UnityEngine.Sprites;
using UnityEngine.UI;

[RequireComponent(typeof(PolygonCollider2D))]
public class UIPolygonImage : Image
{
    private PolygonCollider2D _polygon;

    protected UIPolygonImage()
    {
        useLegacyMeshGeneration = true;
    }

    private PolygonCollider2D polygon
    {
        get
        {
            if (_polygon == null)
            {
                _polygon = GetComponent<PolygonCollider2D>();
            }
            return _polygon;
        }
    }

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        // With no vertices nothing renders, but the graphic still receives raycasts.
        vh.Clear();
    }

    /// <summary>
    /// 一个点是否在这个多边形的碰撞范围之内，用来做碰撞检测
    /// </summary>
    /// <param name="screenPoint">Screen point.</param>
    /// <param name="eventCamera">Event camera.</param>
    public override bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        // The collider's shape is tested against the point in the camera's world space.
        return polygon.OverlapPoint(eventCamera.ScreenToWorldPoint(screenPoint));
    }
}
