/*
 * Shows guide text in a bubble that is re-parented under one of the Points anchors, picked by the
 * GuideInfoPoint value used as an index.
 */
using UnityEngine;
using UnityEngine.UI;
using sj;
using pellanix;

public class GuideInfoPanel : MonoBehaviour
{
    public Text Content;
    public Transform[] Points;

    public void ShowInfo(string content, GuideInfoPoint point)
    {
        Content.text = content;
        Content.transform.parent.SetParent(Points[(int)point], false);
        Content.transform.parent.localPosition = Vector3.zero;
        gameObject.SetActive(true);
    }
}
