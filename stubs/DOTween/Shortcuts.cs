// Stand-in for DOTween (DG.Tweening): the shortcut extension methods that tween an engine object's value
// (transform, rect transform, canvas group, graphic, image, slider) and act on the tweens of a target.
using System;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// The snapping argument is ignored by every shortcut of this stub that takes one, whereas
        /// in DOTween true rounds the tweened values to whole numbers.
        /// </summary>
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) =>
            Values.To(t, () => t.position, v => t.position = v, endValue, duration);
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) =>
            Values.To(t, () => t.localPosition, v => t.localPosition = v, endValue, duration);
        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) =>
            Values.To(t, () => t.localPosition.y, y => { var p = t.localPosition; p.y = y; t.localPosition = p; }, endValue, duration);
        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) =>
            Values.To(t, () => t.localScale, v => t.localScale = v, endValue, duration);
        public static Tweener DOScale(this Transform t, float endValue, float duration) => t.DOScale(Vector3.one * endValue, duration);
        public static Tweener DOScaleY(this Transform t, float endValue, float duration) =>
            Values.To(t, () => t.localScale.y, y => { var s = t.localScale; s.y = y; t.localScale = s; }, endValue, duration);
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Values.Rotate(t, () => t.eulerAngles, v => t.eulerAngles = v, endValue, duration, mode);
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            Values.Rotate(t, () => t.localEulerAngles, v => t.localEulerAngles = v, endValue, duration, mode);

        /// <summary>Jumps numJumps times (a parabola of jumpPower each) while moving to endValue.</summary>
        public static Tweener DOLocalJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false) =>
            new Tweener(t, duration, tw =>
            {
                // This stub builds the jump as one Tweener, while DOTween's DOLocalJump returns a
                // Sequence, so here the ease set on it bends the whole path, the arcs included.
                Vector3 a = t.localPosition, b = tw.isRelative ? a + endValue : endValue;
                if (tw.isFrom) (a, b) = (b, a);
                return p =>
                {
                    float u = p >= 1 ? 0 : p * numJumps % 1;
                    t.localPosition = a + (b - a) * p + Vector3.up * (4 * jumpPower * u * (1 - u));
                };
            });
        public static Tweener DOShakePosition(this Transform t, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true) =>
            t.DOShakePosition(duration, Vector3.one * strength, vibrato, randomness, snapping, fadeOut);
        /// <summary>
        /// vibrato and randomness are ignored in this stub, which draws a fresh random offset
        /// within strength on each frame, whereas DOTween uses vibrato for how many shakes it makes
        /// and randomness for how far their directions vary.
        /// </summary>
        public static Tweener DOShakePosition(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true) =>
            Values.Shake(t, () => t.localPosition, v => t.localPosition = v, duration, strength, fadeOut);
        /// <summary>
        /// As in DOShakePosition, vibrato and randomness are ignored here, unlike DOTween.
        /// </summary>
        public static Tweener DOShakeRotation(this Transform t, float duration, float strength = 90, int vibrato = 10, float randomness = 90, bool fadeOut = true) =>
            Values.Shake(t, () => t.localEulerAngles, v => t.localEulerAngles = v, duration, Vector3.one * strength, fadeOut);

        public static Tweener DOAnchorPos(this RectTransform t, Vector2 endValue, float duration, bool snapping = false) =>
            Values.To(t, () => t.anchoredPosition, v => t.anchoredPosition = v, endValue, duration);
        public static Tweener DOAnchorPosX(this RectTransform t, float endValue, float duration, bool snapping = false) =>
            Values.To(t, () => t.anchoredPosition.x, x => { var p = t.anchoredPosition; p.x = x; t.anchoredPosition = p; }, endValue, duration);
        public static Tweener DOAnchorPosY(this RectTransform t, float endValue, float duration, bool snapping = false) =>
            Values.To(t, () => t.anchoredPosition.y, y => { var p = t.anchoredPosition; p.y = y; t.anchoredPosition = p; }, endValue, duration);
        public static Tweener DOSizeDelta(this RectTransform t, Vector2 endValue, float duration, bool snapping = false) =>
            Values.To(t, () => t.sizeDelta, v => t.sizeDelta = v, endValue, duration);

        public static Tweener DOFade(this CanvasGroup g, float endValue, float duration) =>
            Values.To(g, () => g.alpha, a => g.alpha = a, endValue, duration);
        public static Tweener DOFade(this Graphic g, float endValue, float duration) =>
            Values.To(g, () => g.color.a, a => { var c = g.color; c.a = a; g.color = c; }, endValue, duration);
        public static Tweener DOFillAmount(this Image i, float endValue, float duration) =>
            Values.To(i, () => i.fillAmount, f => i.fillAmount = f, endValue, duration);
        public static Tweener DOValue(this Slider s, float endValue, float duration, bool snapping = false) =>
            Values.To(s, () => s.value, v => s.value = v, endValue, duration);

        /// <summary>Restarts the target's tweens; returns how many.</summary>
        public static int DORestart(this Component target, bool includeDelay = true) => DOTween.ForTarget(target, t => t.Restart());
        public static int DOPlay(this Component target) => DOTween.ForTarget(target, t => t.Play());
        public static int DOKill(this Component target, bool complete = false) =>
            DOTween.ForTarget(target, t => { if (complete) t.Goto(t.FullDuration); t.Kill(); });
    }
}

namespace DG.Tweening.Plugins.Options
{
    /// <summary>How each kind of value is read, moved between two ends and offset (relative, From, shake, rotation).</summary>
    internal static class Values
    {
        static Tweener To<T>(object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add) =>
            new Tweener(target, duration, tw =>
            {
                T a = get(), b = tw.isRelative ? add(a, end) : end;
                if (tw.isFrom) (a, b) = (b, a);
                return p => set(lerp(a, b, p));
            });
        internal static Tweener To(object target, Func<float> get, Action<float> set, float end, float duration) =>
            To(target, get, set, end, duration, (a, b, p) => a + (b - a) * p, (a, b) => a + b);
        internal static Tweener To(object target, Func<Vector2> get, Action<Vector2> set, Vector2 end, float duration) =>
            To(target, get, set, end, duration, (a, b, p) => a + (b - a) * p, (a, b) => a + b);
        internal static Tweener To(object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration) =>
            To(target, get, set, end, duration, (a, b, p) => a + (b - a) * p, (a, b) => a + b);

        /// <summary>Euler angles; RotateMode.Fast takes the short way round on each axis.</summary>
        internal static Tweener Rotate(object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration, RotateMode mode) =>
            new Tweener(target, duration, tw =>
            {
                Vector3 a = get(), b = tw.isRelative ? a + end : end;
                if (mode == RotateMode.Fast && !tw.isRelative)
                    for (int i = 0; i < 3; i++) b[i] = a[i] + ((b[i] - a[i]) % 360 + 540) % 360 - 180;
                if (tw.isFrom) (a, b) = (b, a);
                return p => set(a + (b - a) * p);
            });

        /// <summary>Random offsets around the start value, fading out if asked; back at the start value at the end.</summary>
        internal static Tweener Shake(object target, Func<Vector3> get, Action<Vector3> set, float duration, Vector3 strength, bool fadeOut) =>
            new Tweener(target, duration, tw =>
            {
                Vector3 start = get();
                return p =>
                {
                    float k = p >= 1 ? 0 : fadeOut ? 1 - p : 1;
                    set(start + Vector3.Scale(strength, new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f))) * k);
                };
            });
    }
}
