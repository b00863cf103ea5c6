using System;
using System.Collections.Generic;
using UnityEngine;

namespace SimpleTween
{
    public delegate void Callback();

    /// <summary>
    /// Eases that map a tween's progress (0 to 1) to the share of the way from its start value to
    /// its target.
    /// </summary>
    public static class Easing
    {
        /// <summary>Goes out to the target and back, so the value ends where it started.</summary>
        public static float EaseKick(float t)
        {
            return Mathf.Sin(t * Mathf.PI);
        }
    }

    /// <summary>
    /// One value moving to its target over a duration. A delayed tween reads its start value when
    /// its delay ends.
    /// </summary>
    public class Tween
    {
        internal float duration;
        float delay;
        float elapsed;
        bool begun;
        Func<float, float> ease = t => t;
        internal Callback onCompleted;
        internal Action begin;
        internal Action<float> step;

        public Tween Delay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public Tween Ease(Func<float, float> ease)
        {
            this.ease = ease;
            return this;
        }

        public Tween OnCompleted(Callback callback)
        {
            onCompleted = callback;
            return this;
        }

        /// <summary>The engine here has no time scale, so real time and game time run alike.</summary>
        public Tween UseRealTime(bool useRealTime)
        {
            return this;
        }

        /// <summary>Moves on one frame; true once finished.</summary>
        internal bool Advance(float deltaTime)
        {
            elapsed += deltaTime;
            if (elapsed < delay)
            {
                return false;
            }
            if (!begun)
            {
                begun = true;
                begin();
            }
            float t = duration > 0f ? Mathf.Clamp01((elapsed - delay) / duration) : 1f;
            step(ease(t));
            return t >= 1f;
        }
    }

    public static class SimpleTweener
    {
        public static Tween AddTween<T>(Func<T> get, Action<T> set, T target, float duration)
        {
            object lerp = typeof(T) == typeof(float)
                ? (Func<float, float, float, float>)((a, b, t) => a + (b - a) * t)
                : (object)(Func<Vector3, Vector3, float, Vector3>)((a, b, t) => a + (b - a) * t);
            var at = (Func<T, T, float, T>)lerp;
            T start = default(T);
            var tween = new Tween { duration = duration, begin = () => start = get() };
            tween.step = t => set(at(start, target, t));
            SimpleTweenRunner.Instance.tweens.Add(tween);
            return tween;
        }

        /// <summary>Stops the tween without its callback. Null does nothing.</summary>
        public static void RemoveTween(Tween tween)
        {
            SimpleTweenRunner.Instance.tweens.Remove(tween);
        }
    }

    /// <summary>
    /// Runs the tweens on the engine's frames. SimpleTweener creates it for itself; a new scene
    /// takes it away with its tweens.
    /// </summary>
    internal class SimpleTweenRunner : MonoBehaviour
    {
        static SimpleTweenRunner instance;

        internal readonly List<Tween> tweens = new List<Tween>();

        internal static SimpleTweenRunner Instance
        {
            get
            {
                if (!instance)
                {
                    instance = new GameObject("SimpleTweener").AddComponent<SimpleTweenRunner>();
                }
                return instance;
            }
        }

        void Update()
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (tweens.Contains(tween) && tween.Advance(Time.deltaTime))
                {
                    tweens.Remove(tween);
                    if (tween.onCompleted != null)
                    {
                        tween.onCompleted();
                    }
                }
            }
        }
    }
}
