/*
 * Draws a graphic over its whole RectTransform with a rectangular or circular hole, and lets
 * pointer events pass through that hole. Each Update takes the hole from the target's bounds in
 * local space, or from SetRect when no target is active. It marks the graphic dirty only when the
 * hole changes, which makes Unity rebuild the mesh through OnPopulateMesh.
 */
using UnityEngine;
using UnityEngine.UI;

public class HollowOutMask : MaskableGraphic, ICanvasRaycastFilter
{
	public enum MeshType
    {
        Rectangle,
        Circle
    }

    public RectTransform target;
    private Rect targetRect;
    private Rect rect;

    public MeshType mesh = MeshType.Circle;

    public bool isRaycast = true;

    public void Update()
    {
        RefreshView();
    }

    public void SetRect(Rect r)
    {
        targetRect = r;
    }

    void RefreshView()
    {
        Rect reckRect = this.rect;

        if (target != null && target.gameObject.activeInHierarchy)
        {
            reckRect = GetTargetRect(target);
        }
        else
        {
            reckRect = targetRect;
        }

        if (reckRect.min != rect.min || reckRect.max != rect.max)
        {
            rect = reckRect;
            SetAllDirty();
            Debug.Log("刷新");
        }
    }

    Rect GetTargetRect(RectTransform targetTF)
    {
        Bounds bound = RectTransformUtility.CalculateRelativeRectTransformBounds(transform, targetTF);
        var r = new Rect()
        {
            min = bound.min,
            max = bound.max
        };
        return r;
    }

    bool ICanvasRaycastFilter.IsRaycastLocationValid(Vector2 screenPos, Camera eventCamera)
    {
        // With isRaycast off, every point counts as a hit, so the whole area blocks input, hole
        // included.
        if (!isRaycast) return true;
        
        if(target != null && target.gameObject.activeSelf)
        {
            return !RectTransformUtility.RectangleContainsScreenPoint(target, screenPos, eventCamera);
        }

        // With no active target, the screen point is converted to local space and tested against
        // the stored hole rect.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(transform as RectTransform, screenPos, eventCamera, out Vector2 pos);

        return !rect.Contains(pos);
    }

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        switch (mesh)
        {
            case MeshType.Circle:
                {
                    DrawCircleMesh(vh);
                    break;
                }
            case MeshType.Rectangle:
                {
                    DrawRectangleMesh(vh);
                    break;
                }
            default:
                {
                    DrawRectangleMesh(vh);
                    break;
                }
        }
    }

    protected void DrawCircleMesh(VertexHelper vh)
    {
        Vector2 pMin = base.rectTransform.rect.min;
        Vector2 pMax = base.rectTransform.rect.max;

        vh.Clear();

        // The outer corners become vertices 0 to 3 (top-right, bottom-right, bottom-left,
        // top-left), and the circle points follow from index 4.
        vh.AddVert(new Vector3(pMax.x, pMax.y), color, Vector2.zero);
        vh.AddVert(new Vector3(pMax.x, pMin.y), color, Vector2.zero);
        vh.AddVert(new Vector3(pMin.x, pMin.y), color, Vector2.zero);
        vh.AddVert(new Vector3(pMin.x, pMax.y), color, Vector2.zero);

        Vector2 vector = (rect.max - rect.min) / 2;
        // The radius is the larger half-extent, so a 100x60 hole gives r = 50.
        float r = Mathf.Max(vector.x, vector.y);
        int num = 20;
        float rad = 2 * Mathf.PI / num;

        float numPerQuarter = num / 4f;

        for (int i = 0; i < num; i++)
        {
            // Point i sits i*18 degrees clockwise from the top, so points 0 to 4 fall in the
            // top-right quarter and 5 to 9 in the bottom-right, matching corners 0 to 3.
            float x = r * Mathf.Sin(i * rad);
            float y = r * Mathf.Cos(i * rad);
            Vector3 p = (Vector3)(rect.center + new Vector2(x, y));
            vh.AddVert(p, color, Vector2.zero);
        }

        for (int i = 0; i < num; i++)
        {
            int first = i + 4;
            int second = (i + 1) % num + 4;

            int quarter1 = Mathf.FloorToInt(i / numPerQuarter);
            int quarter2 = Mathf.FloorToInt((i + 1) / numPerQuarter) % 4;

            // Each circle edge fans from its quarter's corner. Where an edge crosses into the next
            // quarter (i = 4, 9, 14, 19), a second triangle fills the gap between the two corners
            // and the shared point; for example, i = 19 adds corners 3 and 0 with the top point.
            vh.AddTriangle(quarter1, first, second);

            if (quarter1 != quarter2)
            {
                vh.AddTriangle(quarter1, quarter2, second);
            }
        }
    }

    protected void DrawRectangleMesh(VertexHelper vh)
    {
        Vector2 pMin = base.rectTransform.rect.min;
        Vector2 pMax = base.rectTransform.rect.max;
        Vector2 vMin = rect.min;
        Vector2 vMax = rect.max;

        vh.Clear();

        vh.AddVert(new Vector3(pMax.x, pMax.y), color, Vector2.zero);
        vh.AddVert(new Vector3(pMax.x, pMin.y), color, Vector2.zero);
        vh.AddVert(new Vector3(pMin.x, pMin.y), color, Vector2.zero);
        vh.AddVert(new Vector3(pMin.x, pMax.y), color, Vector2.zero);

        vh.AddVert(new Vector3(vMax.x, vMax.y), color, Vector2.zero);
        vh.AddVert(new Vector3(vMax.x, vMin.y), color, Vector2.zero);
        vh.AddVert(new Vector3(vMin.x, vMin.y), color, Vector2.zero);
        vh.AddVert(new Vector3(vMin.x, vMax.y), color, Vector2.zero);

        // Inner vertices 4 to 7 repeat the outer order. These eight triangles form a frame of four
        // quads and leave the hole empty.
        vh.AddTriangle(4, 0, 1);
        vh.AddTriangle(4, 1, 5);
        vh.AddTriangle(5, 1, 2);
        vh.AddTriangle(5, 2, 6);
        vh.AddTriangle(6, 2, 3);
        vh.AddTriangle(6, 3, 7);
        vh.AddTriangle(7, 3, 0);
        vh.AddTriangle(7, 0, 4);
    }
}
