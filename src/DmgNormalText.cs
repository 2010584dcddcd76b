/*
 * A pooled plain damage number that pops up, bounces twice, then despawns itself.
 */
using LanlaFen.Utils;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DmgNormalText : PoolObject
{
    public Text t;
    public void Show(string content)
    {   
        // Scale and position are reset because pooled instances keep the values from their last
        // use.
        transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        transform.localPosition = Vector3.zero;
        t.text = content;
        Sequence s = DOTween.Sequence();
        // The text rises 30 units in 0.1 s, hops 20 and then 10 units, waits 0.5 s, then returns
        // to the pool.
        s.Append(t.transform.DOLocalMoveY(30f, .1f, false)).Append(t.transform.DOLocalJump(t.transform.localPosition, 20f, 1, 0.15f, false)).Append(t.transform.DOLocalJump(t.transform.localPosition, 10f, 1, 0.3f, false)).AppendInterval(0.5f).OnComplete(() => Despawn());
    }
}
