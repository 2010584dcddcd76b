// Stand-in for DOTween (DG.Tweening): tweens, sequences and the per-frame runner. A tween moves its target's value
// over its duration on the engine stand-in's clock (Time.deltaTime, from a hidden "[DOTween]" object's Update),
// honouring delay, loops, From, relative and Kill, and fires OnComplete and sequence callbacks in time order.
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Unset, Linear, InSine, OutSine, InQuad, OutQuad, InCubic, OutCubic, InQuart, OutQuart, InQuint, OutQuint, InExpo, OutExpo, InCirc, OutCirc, InBack, OutBack }
    public enum RotateMode { Fast, FastBeyond360 }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();
        static DOTweenComponent runner;

        public static Sequence Sequence() => new Sequence();

        internal static void Add(Tween t)
        {
            active.Add(t);
            if (runner == null)
            {
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<DOTweenComponent>();
            }
        }

        /// <summary>Advances every playing tween that is not inside a sequence; drops the killed ones.</summary>
        internal static void Update(float dt)
        {
            foreach (var t in active.ToArray())
            {
                if (t.target is UnityEngine.Object o && o == null) t.killed = true;
                if (t.killed || t.inSequence || !t.playing) continue;
                try { t.Goto(t.position + (t.backwards ? -dt : dt)); }
                catch (Exception e) { Debug.LogException(e); t.killed = true; }
            }
            active.RemoveAll(t => t.killed || t.inSequence);
        }

        internal static int ForTarget(object target, Action<Tween> action)
        {
            var ts = active.Where(t => t.target == target && !t.killed).ToArray();
            foreach (var t in ts) action(t);
            return ts.Length;
        }

        internal static float Evaluate(Ease ease, float p)
        {
            if (ease == Ease.Linear) return p;
            if (ease == Ease.Unset) ease = Ease.OutQuad;
            string n = ease.ToString();
            bool isOut = n.StartsWith("Out");
            Func<float, float> f = n.Substring(isOut ? 3 : 2) switch
            {
                "Sine" => x => 1 - Mathf.Cos(x * Mathf.PI / 2),
                "Quad" => x => x * x,
                "Cubic" => x => x * x * x,
                "Quart" => x => x * x * x * x,
                "Quint" => x => x * x * x * x * x,
                "Expo" => x => x == 0 ? 0 : Mathf.Pow(2, 10 * (x - 1)),
                "Circ" => x => 1 - Mathf.Sqrt(1 - x * x),
                _ => x => x * x * (2.70158f * x - 1.70158f), // Back
            };
            return isOut ? 1 - f(1 - p) : f(p);
        }
    }

    public abstract class Tween
    {
        internal object target;
        internal float duration, delay, position;
        internal int loops = 1;
        internal Ease ease = Ease.OutQuad;
        internal bool isFrom, isRelative, autoKill = true, playing = true, backwards, inSequence, killed, complete, startedUp;
        internal TweenCallback onComplete;

        protected Tween() { DOTween.Add(this); }

        internal float FullDuration => delay + (loops < 0 ? float.PositiveInfinity : duration * loops);

        /// <summary>Moves to a time (delay included): starts up, renders the point in the current loop, completes at the end.</summary>
        internal void Goto(float p)
        {
            position = Mathf.Clamp(p, 0, FullDuration);
            float t = position - delay;
            if (t < 0 && !startedUp) return;
            if (!startedUp) { startedUp = true; Startup(); }
            t = Mathf.Max(0, t);
            float lt = duration <= 0 ? 0 : loops >= 0 && t >= duration * loops ? duration : t % duration;
            Render(lt);
            if (backwards && position <= 0) playing = false;
            else if (!backwards && position >= FullDuration && !complete)
            {
                complete = true;
                playing = false;
                onComplete?.Invoke();
                if (autoKill) killed = true;
            }
        }

        internal virtual void Startup() { }
        /// <summary>Shows the state at lt seconds into one loop.</summary>
        internal abstract void Render(float lt);

        public void Play() { if (!killed) playing = true; }
        public void PlayForward() { backwards = false; Play(); }
        public void Rewind()
        {
            if (startedUp) Render(0);
            position = 0; complete = false; playing = false;
        }
        public void Kill() { killed = true; }
        internal void Restart() { Rewind(); backwards = false; Play(); }
    }

    /// <summary>A tween of one value: Startup reads the start value and returns how to show an eased fraction.</summary>
    public class Tweener : Tween
    {
        readonly Func<Tweener, Action<float>> setup;
        Action<float> apply;

        internal Tweener(object target, float duration, Func<Tweener, Action<float>> setup)
        {
            this.target = target; this.duration = duration; this.setup = setup;
        }

        internal override void Startup() => apply = setup(this);
        internal override void Render(float lt) => apply(DOTween.Evaluate(ease, duration <= 0 ? 1 : lt / duration));

        /// <summary>Tweens from the end value (the start value plus it, if relative) back to the current one.</summary>
        public Tweener From() { isFrom = true; return this; }
    }

    public sealed class Sequence : Tween
    {
        class Item { public float at; public Tween tween; public TweenCallback callback; }
        readonly List<Item> items = new List<Item>();
        float lastStart, rendered = -1;

        internal Sequence() { ease = Ease.Linear; }

        public Sequence Append(Tween t) => Insert(duration, t);
        public Sequence Join(Tween t) => Insert(lastStart, t);
        public Sequence Insert(float at, Tween t)
        {
            t.inSequence = true;
            items.Add(new Item { at = at, tween = t });
            lastStart = at;
            duration = Mathf.Max(duration, at + t.FullDuration);
            return this;
        }
        public Sequence AppendInterval(float interval) { duration += interval; return this; }
        public Sequence AppendCallback(TweenCallback callback) => InsertCallback(duration, callback);
        public Sequence InsertCallback(float at, TweenCallback callback)
        {
            items.Add(new Item { at = at, callback = callback });
            duration = Mathf.Max(duration, at);
            return this;
        }

        internal override void Startup()
        {
            foreach (var i in items) if (i.tween != null && i.tween.isFrom) i.tween.Goto(0);
        }

        /// <summary>Moves the nested tweens to the time and fires the callbacks passed, in the order they end.</summary>
        internal override void Render(float lt)
        {
            foreach (var i in items.OrderBy(i => i.at + (i.tween?.FullDuration ?? 0)))
            {
                // A nested tween that has completed is never moved again in this stub, so
                // rewinding the sequence, playing it backwards or looping it leaves such tweens at
                // their end, unlike DOTween, which renders them again.
                if (i.tween != null) { if (!i.tween.complete && lt >= i.at) i.tween.Goto(lt - i.at); }
                else if (i.at <= lt && i.at > rendered) i.callback?.Invoke();
            }
            rendered = lt;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        /// <summary>
        /// Every loop restarts from the start value in this stub, which has no LoopType argument,
        /// while DOTween's SetLoops can also take Yoyo or Incremental.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }
        public static T SetRelative<T>(this T t) where T : Tween { t.isRelative = true; return t; }
    }
}

namespace DG.Tweening.Core
{
    /// <summary>The hidden object that runs the tweens each frame.</summary>
    public class DOTweenComponent : MonoBehaviour
    {
        void Update() => DOTween.Update(Time.deltaTime);
    }
}
