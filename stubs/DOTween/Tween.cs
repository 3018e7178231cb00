// Stand-in for DOTween (DG.Tweening, Demigiant): Tween/Tweener, Ease, TweenCallback and the hidden manager
// object "[DOTween]" whose Update advances every running tween by Time.deltaTime.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InBack, OutBack, InOutBack }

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
            const float s = 1.70158f, s2 = s * 1.525f;
            switch (e)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: { float u = t - 1f; return u * u * u + 1f; }
                case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - 4f * (1f - t) * (1f - t) * (1f - t);
                case Ease.InBack: return t * t * ((s + 1f) * t - s);
                case Ease.OutBack: { float u = t - 1f; return u * u * ((s + 1f) * u + s) + 1f; }
                case Ease.InOutBack:
                    {
                        float u = t * 2f;
                        if (u < 1f) return 0.5f * (u * u * ((s2 + 1f) * u - s2));
                        u -= 2f; return 0.5f * (u * u * ((s2 + 1f) * u + s2) + 2f);
                    }
                default: return 1f - (1f - t) * (1f - t);   // OutQuad / Unset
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
