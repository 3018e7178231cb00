// Stand-in for DOTween (DG.Tweening, Demigiant): Tween/Tweener, Ease, TweenCallback and the hidden manager
// object "[DOTween]" whose Update advances every running tween by Time.deltaTime.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// DOTween's Ease has many more members, but only these three exist here. EaseEval treats any
    /// value other than Linear and OutBack as OutQuad.
    /// </summary>
    public enum Ease { Linear, OutQuad, OutBack }

    public abstract class Tween
    {
        internal object target;
        internal float duration, elapsed;
        internal Ease ease = Ease.OutQuad;   // DOTween's default ease
        internal AnimationCurve easeCurve;
        internal TweenCallback onComplete;
        internal bool started, finished;
        Action<float> apply;
        readonly Func<Action<float>> startup;   // captures the start value at the first update, returns the setter

        internal Tween(object target, float duration, Func<Action<float>> startup)
        {
            this.target = target; this.duration = duration; this.startup = startup;
            TweenManager.Add(this);
        }

        /// <summary>Stops the tween; with complete=true it jumps to the end value and fires OnComplete.</summary>
        public void Kill(bool complete = false)
        {
            if (finished) return;
            if (complete && !TargetGone()) { Apply(1f); Finish(true); }
            else Finish(false);
        }

        internal bool TargetGone() => target is UnityEngine.Object o && o == null;

        void Apply(float t)
        {
            if (!started) { started = true; apply = startup(); }
            apply(easeCurve != null ? easeCurve.Evaluate(t) : EaseEval(ease, t));
        }

        void Finish(bool fire)
        {
            finished = true;
            TweenManager.Remove(this);
            if (fire) onComplete?.Invoke();
        }

        internal void Step(float dt)
        {
            if (finished) return;
            if (TargetGone()) { Finish(false); return; }
            elapsed += dt;
            if (duration <= 0f || elapsed >= duration) { Apply(1f); Finish(true); }
            else Apply(elapsed / duration);
        }

        static float EaseEval(Ease e, float t)
        {
            const float s = 1.70158f;
            switch (e)
            {
                case Ease.Linear: return t;
                case Ease.OutBack: { float u = t - 1f; return u * u * ((s + 1f) * u + s) + 1f; }
                default: return 1f - (1f - t) * (1f - t);   // OutQuad
            }
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(object target, float duration, Func<Action<float>> startup) : base(target, duration, startup) { }
    }

    /// <summary>All running tweens; driven by the hidden "[DOTween]" object's Update.</summary>
    internal static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent driver;

        internal static void Add(Tween t)
        {
            if (driver == null)
            {
                // Unlike DOTween's own driver, this object is not kept across scene loads. After a
                // scene change, running tweens stop advancing until the next Add creates a new
                // driver.
                var go = new GameObject("[DOTween]");
                driver = go.AddComponent<DOTweenComponent>();
            }
            tweens.Add(t);
        }

        internal static void Remove(Tween t) => tweens.Remove(t);

        internal static void Update(float dt)
        {
            foreach (var t in tweens.ToArray()) t.Step(dt);   // snapshot: callbacks may add or kill tweens
        }

        internal static int KillTarget(object target, bool complete)
        {
            int n = 0;
            foreach (var t in tweens.ToArray())
                if (ReferenceEquals(t.target, target) && !t.finished) { t.Kill(complete); n++; }
            return n;
        }
    }

    public class DOTweenComponent : MonoBehaviour
    {
        private void Update() => TweenManager.Update(Time.deltaTime);
    }
}
