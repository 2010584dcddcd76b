/*
 * Pinch-zooms a ScrollRect's content with two fingers, clamping the scale between minScale and
 * maxScale, and counter-scales the children of the listed containers while zoomed in.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZoomContent : MonoBehaviour
{
    public ScrollRect scrollRect;

    public float scaleStep = 0.1f;

	public RectTransform[] scaleChildrenSizes;

    public float maxScale = 2.0f;

    public float minScale = 0.7f;

    private float scale = 1.0f;
    private float beginDist = 0;
    private float oldScale;

    void Start()
    {
        Vector2 size = scrollRect.viewport.rect.size;
        float xValue = size.x / scrollRect.content.sizeDelta.x;
        float yValue = size.y / scrollRect.content.sizeDelta.y;

        // minScale is replaced so the content never shrinks below the viewport: an 800x600
        // viewport over 1600x900 content gives max(0.5, 0.667) = 0.667.
        minScale = Mathf.Max(xValue, yValue);
    }

    // Update is called once per frame
    void Update()
    {
        //双指变大变小
        if (Input.touchCount == 2)
        {
            //1. 获取原始版的触控坐标
            Touch xTouch = Input.GetTouch(0);
            Touch yTouch = Input.GetTouch(1);
        	float dist = Vector2.Distance(yTouch.position,xTouch.position);

        	// A finger touching down resets the baseline, so each new pinch scales relative to the
        	// current zoom.
        	if (xTouch.phase == TouchPhase.Began || yTouch.phase == TouchPhase.Began)
        		{
        			beginDist = dist;
        			oldScale = scale;
        		}
        	else
        		{
        			// From scale 1 with fingers 200 px apart, spreading them to 300 px gives 1.5.
        			scale = oldScale * (dist / beginDist);
        			scale = Mathf.Clamp(scale, minScale, maxScale);
        			UpdateContent();
        		}
        }
    }

    private void UpdateContent()
    {
        scrollRect.content.transform.localScale = new Vector3(scale, scale, scale);
        // Children keep their screen size when zoomed in (scale 2 gives 0.5). Below scale 1, sc
        // stays at 1, so they shrink with the content.
        float sc = Mathf.Min(1, 1 / scale);
        foreach (var p in scaleChildrenSizes)
        {
            for (int i = 0, imax = p.childCount; i < imax; ++i)
            {
                Transform child = p.GetChild(i);
                child.localScale = new Vector3(sc, sc, sc);
            }
        }
    }
}
