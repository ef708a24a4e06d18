// Stand-in for DOTween and its DOTweenPath component: tweens of a Transform's position and
// rotation run by the host's frames, eased, with their end callbacks. Not DOTween's code.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, InBounce, OutBounce, OutQuad }

    public class Tween
    {
        internal float duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal Action<float> apply;
        internal Action start;
        internal TweenCallback onComplete;
        internal Transform target;
        internal bool started;
    }

    public class Tweener : Tween { }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();

        internal static void Clear() => running.Clear();

        internal static Tweener To(Transform target, float duration, Func<Action<float>> setup)
        {
            var t = new Tweener { target = target, duration = duration };
            t.start = () => t.apply = setup();
            running.Add(t);
            return t;
        }

        /// <summary>Moves every running tween by dt; a finished one applies its end value and calls OnComplete.</summary>
        internal static void Advance(float dt)
        {
            foreach (var t in running.ToList())
            {
                if (t.target == null) { running.Remove(t); continue; }
                if (!t.started) { t.started = true; t.start(); }
                else t.elapsed += dt;
                float p = t.duration <= 0 ? 1f : Math.Min(1f, t.elapsed / t.duration);
                if (t.duration <= 0 && t.elapsed == 0) { t.elapsed = dt; p = 1f; }
                t.apply(Eased(t.ease, p));
                if (p >= 1f)
                {
                    running.Remove(t);
                    t.onComplete?.Invoke();
                }
            }
        }

        static float Eased(Ease e, float p)
        {
            switch (e)
            {
                case Ease.Linear: return p;
                case Ease.OutBounce: return Bounce(p);
                case Ease.InBounce: return 1f - Bounce(1f - p);
                default: return 1f - (1f - p) * (1f - p);
            }
        }

        static float Bounce(float p)
        {
            const float n = 7.5625f, d = 2.75f;
            if (p < 1 / d) return n * p * p;
            if (p < 2 / d) { p -= 1.5f / d; return n * p * p + 0.75f; }
            if (p < 2.5 / d) { p -= 2.25f / d; return n * p * p + 0.9375f; }
            p -= 2.625f / d; return n * p * p + 0.984375f;
        }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored here, whereas DOTween rounds the tweened values to whole numbers
        /// when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) =>
            DOTween.To(t, duration, () => { var from = t.position; return p => t.position = p >= 1f ? endValue : Vector3.LerpUnclamped(from, endValue, p); });

        public static Tweener DOMoveX(this Transform t, float endValue, float duration, bool snapping = false) =>
            DOTween.To(t, duration, () => { var from = t.position.x; return p => { var v = t.position; v.x = p >= 1f ? endValue : from + (endValue - from) * p; t.position = v; }; });

        public static Tweener DOMoveY(this Transform t, float endValue, float duration, bool snapping = false) =>
            DOTween.To(t, duration, () => { var from = t.position.y; return p => { var v = t.position; v.y = p >= 1f ? endValue : from + (endValue - from) * p; t.position = v; }; });

        /// <summary>Turns by the shortest way to the given angles.</summary>
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration) =>
            DOTween.To(t, duration, () =>
            {
                var from = t.eulerAngles;
                var delta = new Vector3(Shortest(from.x, endValue.x), Shortest(from.y, endValue.y), Shortest(from.z, endValue.z));
                return p => t.eulerAngles = from + delta * p;
            });

        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration) =>
            DOTween.To(t, duration, () =>
            {
                var from = t.localEulerAngles;
                var delta = new Vector3(Shortest(from.x, endValue.x), Shortest(from.y, endValue.y), Shortest(from.z, endValue.z));
                return p => t.localEulerAngles = from + delta * p;
            });

        /// <summary>Shakes the rotation around where it began, fading out, and ends where it began.</summary>
        public static Tweener DOShakeRotation(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool fadeOut = true) =>
            DOTween.To(t, duration, () =>
            {
                var from = t.localEulerAngles;
                // randomness is ignored here: the shake is a sine along strength that fades to
                // zero, whereas DOTween shakes in random directions.
                return p => t.localEulerAngles = p >= 1f ? from : from + strength * ((float)Math.Sin(p * vibrato * 2 * Math.PI) * (fadeOut ? 1f - p : 1f));
            }).SetEase(Ease.Linear);

        static float Shortest(float from, float to)
        {
            float d = (to - from) % 360f;
            if (d > 180f) d -= 360f;
            if (d < -180f) d += 360f;
            return d;
        }
    }

    /// <summary>Carries its object along its waypoints over its duration, then invokes onComplete.</summary>
    public class DOTweenPath : MonoBehaviour
    {
        public float duration = 1f;
        public List<Vector3> wps = new List<Vector3>();
        public List<Vector3> fullWps = new List<Vector3>();
        public bool wpsDropdown;
        public UnityEvent onComplete = new UnityEvent();

        public void DOPlay()
        {
            var points = wps.ToList();
            if (points.Count == 0) return;
            DOTween.To(transform, duration, () => p =>
            {
                // Every segment gets an equal share of the duration whatever its length, while
                // DOTween's paths move by distance along the whole path.
                float f = p * (points.Count - 1);
                int i = Math.Min((int)f, points.Count - 2);
                transform.position = points.Count == 1 ? points[0] : Vector3.LerpUnclamped(points[i], points[i + 1], f - i);
            }).SetEase(Ease.Linear).OnComplete(() => onComplete.Invoke());
        }

        /// <summary>
        /// includeDelay is ignored, and a fresh tween starts beside any that is still running,
        /// unlike DOTween's DORestart, which rewinds and replays the same tween.
        /// </summary>
        public void DORestart(bool includeDelay = false) => DOPlay();
    }
}
