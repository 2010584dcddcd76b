/*
 * Plays the prayer chest reveal as a DOTween sequence. Play resets the visuals and picks the good
 * or normal sprites. It then drops the chest, shakes it and makes it hop, swaps it to the second
 * chest sprite, waits half a second, and finally calls onComplate and shows the halo. The good
 * version first fades in LaZhu and the outer light.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class WorshipEffect : MonoBehaviour {
    public Image TextureOutLight;
    public Image Light;
    public CanvasGroup LaZhu;
    public Image BaoXiang;
    public Image Halo;
    public Sprite NormalLightSp;
    public Sprite GoodLightSp;
    /// <summary>
    /// Each array needs at least two sprites: index 0 is shown before the sequence and index 1
    /// after the hop.
    /// </summary>
    public Sprite[] NormalBaoXiangSp;
    public Sprite[] GoodBaoXiangSp;

    /// <summary>
    /// Hides the light and halo, makes the outer light and LaZhu transparent, and raises the chest
    /// 1000 units above where it stood.
    /// </summary>
    public void Reset() {
        Light.gameObject.SetActive(false);
        TextureOutLight.color = new Color(TextureOutLight.color.r, TextureOutLight.color.g, TextureOutLight.color.b, 0);
        LaZhu.alpha = 0;
        BaoXiang.transform.localPosition = BaoXiang.transform.localPosition + Vector3.up * 1000;
        Halo.gameObject.SetActive(false);
    }

    public void Play(bool isGood, UnityAction onComplate = null) {
        Reset();
        if (isGood) {
            BaoXiang.sprite = GoodBaoXiangSp[0];
            Light.sprite = GoodLightSp;
            Sequence s = DOTween.Sequence();


            var LaZhuTweener = LaZhu.DOFade(1, 0.8f);
            var LightTweener = TextureOutLight.DOFade(1, 1);
            // Moves to a fixed local Y of -203, whatever height Reset left the chest at.
            var BackTweener = BaoXiang.transform.DOLocalMoveY(-203, 0.5f);
            var zhendong = BaoXiang.transform.DOShakeRotation(0.8f, 45, 10, 60);
            var tiao = BaoXiang.transform.DOLocalJump(new Vector3(BaoXiang.transform.localPosition.x, -203, BaoXiang.transform.localPosition.z), 20, 1, 0.3f);

            // Good timing: 0.8 + 1 + 0.5 + 0.8 + 0.3 + 0.5 = 3.9 seconds before OnComplete.
            s.Append(LaZhuTweener).Append(LightTweener).AppendCallback(()=> {
                Light.gameObject.SetActive(true);
            }).Append(BackTweener).Append(zhendong).Append(tiao).AppendCallback(()=> {
                if (isGood) {
                    BaoXiang.sprite = GoodBaoXiangSp[1];
                } else {
                    BaoXiang.sprite = NormalBaoXiangSp[1];
                }
            }).AppendInterval(0.5f).OnComplete(()=> {
                // The caller's callback runs before the halo is switched on.
                if (onComplate != null) {
                    onComplate();
                }
                Halo.gameObject.SetActive(true);
            });

            s.PlayForward();
        } else {
            BaoXiang.sprite = NormalBaoXiangSp[0];
            Light.sprite = NormalLightSp;
            Sequence s = DOTween.Sequence();


            var BackTweener = BaoXiang.transform.DOLocalMoveY(-203, 0.5f);
            // Same shake length and strength as the good path, with vibrato 20 instead of 10.
            var zhendong = BaoXiang.transform.DOShakeRotation(0.8f, 45, 20, 60);
            var tiao = BaoXiang.transform.DOLocalJump(new Vector3(BaoXiang.transform.localPosition.x, -203, BaoXiang.transform.localPosition.z), 20, 1, 0.3f);

            // The normal path skips both fades and turns the light on at once: 0.5 + 0.8 + 0.3 +
            // 0.5 = 2.1 seconds.
            s.AppendCallback(() => {
                Light.gameObject.SetActive(true);
            }).Append(BackTweener).Append(zhendong).Append(tiao).AppendCallback(() => {
                BaoXiang.sprite = NormalBaoXiangSp[1];
            }).AppendInterval(0.5f).OnComplete(() => {
                if (onComplate != null) {
                    onComplate();
                }
                Halo.gameObject.SetActive(true);
            });

            s.PlayForward();
        }


    }

    private void Update() {
        // Releasing A plays the good reveal and releasing B the normal one.
        if (Input.GetKeyUp(KeyCode.A)) {
            Play(true);
        } else if (Input.GetKeyUp(KeyCode.B)) {
            Play(false);
        }
    }

}
