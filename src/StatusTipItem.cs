/*
 * A pooled status icon that drops in from five times its size, holds, then despawns itself.
 */
using LanlaFen.Utils;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using DG.Tweening;
using pellanix.assets;
public class StatusTipItem : PoolObject
{
    public Image img;
    public void InitItem(string pic)
    {
        string ic = FilePathTools.GetSpriteAtlasPath("Battle_DamageFont");
        // The sprite is set when the async atlas load completes, so the icon may start animating
        // with its old sprite.
        AssetsManager.instance.LoadAssetAsync<SpriteAtlas>(ic,(sa)=> {
            var s = sa.GetSprite(pic);
            img.sprite = s;
        });
        img.transform.localScale = new Vector3(5,5, 5);

        Sequence MyTweenList = DOTween.Sequence();
        // Shrinks to scale 1 while fading alpha to 1 over 0.15 s, waits 0.8 s, then returns to the
        // pool.
        MyTweenList.Append(img.transform.DOScale(1f, 0.15f)).Join(img.DOFade(1f,0.15f)).AppendInterval(0.8f).OnComplete(() => { Despawn(); });
    }
}
