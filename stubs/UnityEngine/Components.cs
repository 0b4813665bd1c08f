// Stand-in for Unity's built-in components, coroutine types, attributes and PlayerPrefs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity components, coroutine handles, inspector attributes and PlayerPrefs,
    /// recording state without rendering, simulating or persisting anything.
    /// </summary>
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal float wakeTime;
        internal int wakeFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class ParticleSystem : Component
    {
        internal bool playing;

        public void Play()
        {
            playing = true;
        }

        /// <summary>
        /// Ignores withChildren, so children never play, unlike Unity, which also plays them when
        /// it is true.
        /// </summary>
        public void Play(bool withChildren)
        {
            playing = true;
        }

        public void Stop()
        {
            playing = false;
        }
    }

    public sealed class LineRenderer : Component
    {
        internal Vector3[] positions = new Vector3[0];

        public float startWidth { get; set; }

        public float endWidth { get; set; }

        public void SetPositions(Vector3[] points)
        {
            positions = (Vector3[])points.Clone();
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public sealed class CircleCollider2D : Collider2D
    {
    }

    public sealed class Animator : Behaviour
    {
        /// <summary>
        /// Only logs; unlike Unity, no trigger parameter is set.
        /// </summary>
        public void SetTrigger(string trigger)
        {
            Debug.Log(name + " animation " + trigger);
        }
    }

    public sealed class Sprite : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept only in memory, unlike Unity's PlayerPrefs, which persist between runs.
        /// </summary>
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) ? (int)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) ? (float)value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object value) ? (string)value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }
}
