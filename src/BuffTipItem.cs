/*
 * A pooled tip label that floats upward, then returns itself to its pool.
 */
using LanlaFen.Utils;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BuffTipItem : PoolObject
{
    public UnityEngine.UI.Text Content;

    public void Show(string content, Color color)
    {
        Content.text = content;
        Content.color = color;
        // The despawn runs in the tween's completion callback, so the item stays visible for
        // GameDef.TIP_SHOW_TIME.
        transform.DOLocalMoveY(30f, GameDef.TIP_SHOW_TIME).OnComplete(()=> {
            Despawn();
        });
    }
}
