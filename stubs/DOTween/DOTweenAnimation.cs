// Stand-in for DOTween (DG.Tweening): the DOTweenAnimation component, a tween set up on an object (in the editor,
// here by its fields) and played by the view's code.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum DOTweenAnimationType { None, LocalMove, Scale, Fade, ShakePosition }

    public class DOTweenAnimation : MonoBehaviour
    {
        public DOTweenAnimationType animationType;
        public float duration = 1, delay;
        public Ease easeType = Ease.OutQuad;
        public int loops = 1;
        public bool isRelative, isFrom, autoPlay = true;
        public Vector3 endValueV3;
        public float endValueFloat;

        Tween tween;

        void Start() { if (Get() != null && !autoPlay) tween.Rewind(); }

        /// <summary>The tween, made on first use (it stays after completing so that it can be played again).</summary>
        Tween Get()
        {
            if (tween != null || animationType == DOTweenAnimationType.None) return tween;
            Tweener t;
            switch (animationType)
            {
                case DOTweenAnimationType.LocalMove: t = transform.DOLocalMove(endValueV3, duration); break;
                case DOTweenAnimationType.Scale: t = transform.DOScale(endValueV3, duration); break;
                case DOTweenAnimationType.ShakePosition: t = transform.DOShakePosition(duration, endValueV3); break;
                default:
                    var group = GetComponent<CanvasGroup>();
                    t = group != null ? group.DOFade(endValueFloat, duration) : GetComponent<Graphic>().DOFade(endValueFloat, duration);
                    break;
            }
            t.SetDelay(delay).SetEase(easeType).SetLoops(loops);
            if (isRelative) t.SetRelative();
            if (isFrom) t.From();
            t.autoKill = false;
            return tween = t;
        }

        public void DOPlay() => Get()?.Play();
        public void DOPlayForward() => Get()?.PlayForward();
        public void DOPlayBackwards() { if (Get() == null) return; tween.backwards = true; tween.Play(); }
        public void DORestart(bool fromHere = false) => Get()?.Restart();
    }
}
