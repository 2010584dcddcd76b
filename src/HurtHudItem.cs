/*
 * A pooled hurt label that jumps sideways in an arc, with an optional background, then despawns
 * itself.
 */
using LanlaFen.Utils;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class HurtHudItem : PoolObject
{
    public UnityEngine.UI.Image Background;
    public UnityEngine.UI.Text Content;

    public void Show(string content,Color color,bool showBg = false)
    {
        Content.text = content;
        Background.gameObject.SetActive(showBg);
        Content.color = color;
        Vector3 target;
        var pos = this.transform.localPosition;
        // The landing x is picked at random within ±50 of the current x, and y and z stay the
        // same, so stacked labels spread apart.
        target = new Vector3(UnityEngine.Random.Range(pos.x - 50f, transform.localPosition.x + 50f), this.transform.localPosition.y, this.transform.localPosition.z);
        // Jump height is 100, with one jump lasting GameDef.TIP_SHOW_TIME.
        this.transform.DOLocalJump(target,100f,1, GameDef.TIP_SHOW_TIME,false).OnComplete(()=> {
            Despawn();
        });
    }
}
