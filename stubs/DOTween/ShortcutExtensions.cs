// Stand-in for DOTween (DG.Tweening, Demigiant): the shortcut extensions (core, UI and Audio modules) the game calls,
// plus TweenSettingsExtensions (SetEase, OnComplete).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);

        /// <summary>
        /// DOTween's DOMove also takes an optional snapping flag. This stub has none, so positions
        /// are never rounded to whole units.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(target, duration, () => { var s = target.position; return t => target.position = Lerp(s, endValue, t); });

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) =>
            new Tweener(target, duration, () =>
            {
                float s = target.localPosition.y;
                return t => { var p = target.localPosition; target.localPosition = new Vector3(p.x, s + (endValue - s) * t, p.z); };
            });

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(target, duration, () => { var s = target.localScale; return t => target.localScale = Lerp(s, endValue, t); });

        /// <summary>RotateMode.Fast: each euler component takes the shortest way (at most 180 degrees).</summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(target, duration, () =>
            {
                // DOTween takes an optional RotateMode here, but this stub has no mode argument.
                // As a result, a full turn always collapses: going from 0 to 360 gives Wrap(360) =
                // 0, so the object does not rotate.
                var s = target.localEulerAngles;
                var d = new Vector3(Wrap(endValue.x - s.x), Wrap(endValue.y - s.y), Wrap(endValue.z - s.z));
                return t => target.localEulerAngles = new Vector3(s.x + d.x * t, s.y + d.y * t, s.z + d.z * t);
            });

        static float Wrap(float a) { a %= 360f; if (a > 180f) a -= 360f; else if (a < -180f) a += 360f; return a; }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration) =>
            new Tweener(target, duration, () =>
            {
                var s = target.anchoredPosition;
                return t => target.anchoredPosition = new Vector2(s.x + (endValue.x - s.x) * t, s.y + (endValue.y - s.y) * t);
            });

        public static Tweener DOColor(this Graphic target, Color endValue, float duration) =>
            new Tweener(target, duration, () =>
            {
                var s = target.color;
                return t => target.color = new Color(s.r + (endValue.r - s.r) * t, s.g + (endValue.g - s.g) * t,
                    s.b + (endValue.b - s.b) * t, s.a + (endValue.a - s.a) * t);
            });

        /// <summary>Audio module: tweens the source's volume.</summary>
        public static Tweener DOFade(this AudioSource target, float endValue, float duration) =>
            new Tweener(target, duration, () => { float s = target.volume; return t => target.volume = s + (endValue - s) * t; });

        /// <summary>Kills every tween whose target is this component; does nothing on a null or destroyed one.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            if (target == null) return 0;
            return TweenManager.KillTarget(target, complete);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null) { t.ease = ease; t.easeCurve = null; }
            return t;
        }

        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween
        {
            if (t != null) t.easeCurve = animCurve;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null) t.onComplete = action;
            return t;
        }
    }
}
