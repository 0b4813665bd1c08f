// Stand-in for DOTween (DG.Tweening): tweens that move transforms and values over engine frames.
using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<T>();

    public delegate void DOSetter<T>(T value);

    public delegate void TweenCallback();

    public delegate void TweenCallback<T>(T value);

    public enum Ease
    {
        Linear
    }

    public enum PathType
    {
        Linear
    }

    public enum PathMode
    {
        Full3D
    }

    public abstract class Tween
    {
        internal Ease ease;
        internal TweenCallback onComplete;
        internal TweenCallback<int> onWaypointChange;

        internal Tween()
        {
            DOTween.active.Add(this);
        }

        internal abstract bool Dead { get; }

        internal abstract float Advance(float seconds);

        internal float Complete(float leftover)
        {
            onComplete?.Invoke();
            return leftover;
        }
    }

    public class Tweener : Tween
    {
        private readonly UnityEngine.Object target;
        private readonly float duration;
        private float elapsed;
        private bool started;
        internal Action begin;
        internal Action<float> apply;

        internal Tweener(UnityEngine.Object target, float duration)
        {
            this.target = target;
            this.duration = duration;
        }

        internal override bool Dead
        {
            get { return (object)target != null && target == null; }
        }

        internal override float Advance(float seconds)
        {
            if (!started)
            {
                started = true;
                begin?.Invoke();
            }
            elapsed += seconds;
            bool done = elapsed + 0.0001f >= duration;
            apply(done ? 1 : elapsed / duration);
            return done ? Complete(Math.Max(0, elapsed - duration)) : -1;
        }
    }

    public class Sequence : Tween
    {
        private readonly List<Tween> items = new List<Tween>();
        private int index;

        internal Sequence()
        {
        }

        internal override bool Dead
        {
            get { return items.FindIndex(index, t => t.Dead) >= 0; }
        }

        public Sequence Append(Tween t)
        {
            DOTween.active.Remove(t);
            items.Add(t);
            return this;
        }

        internal override float Advance(float seconds)
        {
            for (; index < items.Count; index++)
            {
                seconds = items[index].Advance(seconds);
                if (seconds < 0)
                {
                    return -1;
                }
            }
            return Complete(seconds);
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();

        static DOTween()
        {
            Host.Updated += Update;
            Host.Cleared += active.Clear;
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float from = 0;
            Tweener tween = new Tweener(null, duration);
            tween.begin = () => from = getter();
            tween.apply = t => setter(from + (endValue - from) * t);
            return tween;
        }

        private static void Update(float seconds)
        {
            foreach (Tween tween in active.ToArray())
            {
                if (active.Contains(tween) && (tween.Dead || tween.Advance(seconds) >= 0))
                {
                    active.Remove(tween);
                }
            }
        }
    }

    public static class TweenExtensions
    {
        public static Tweener DOMove(this Transform transform, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            Tweener tween = new Tweener(transform, duration);
            tween.begin = () => from = transform.position;
            tween.apply = t => transform.position = Vector3.Lerp(from, endValue, t);
            return tween;
        }

        public static Tweener DOPath(this Transform transform, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, object gizmoColor = null)
        {
            Vector3[] points = new Vector3[path.Length + 1];
            float[] lengths = new float[path.Length + 1];
            int reached = 0;
            Tweener tween = new Tweener(transform, duration);
            tween.begin = () =>
            {
                points[0] = transform.position;
                for (int i = 1; i < points.Length; i++)
                {
                    points[i] = path[i - 1];
                    lengths[i] = lengths[i - 1] + Vector3.Distance(points[i - 1], points[i]);
                }
                tween.onWaypointChange?.Invoke(0);
            };
            tween.apply = t =>
            {
                float distance = t * lengths[lengths.Length - 1];
                int before = reached;
                while (reached < points.Length - 1 && (t >= 1 || lengths[reached + 1] <= distance))
                {
                    reached++;
                }
                transform.position = reached == points.Length - 1 ? points[reached] : Vector3.Lerp(points[reached], points[reached + 1], (distance - lengths[reached]) / (lengths[reached + 1] - lengths[reached]));
                for (int i = before + 1; i <= reached; i++)
                {
                    tween.onWaypointChange?.Invoke(i);
                }
            };
            return tween;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            return t;
        }

        public static T OnWaypointChange<T>(this T t, TweenCallback<int> action) where T : Tween
        {
            t.onWaypointChange = action;
            return t;
        }
    }
}
