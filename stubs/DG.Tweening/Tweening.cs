// Stand-in for the tweening library that the scripts use through DG.Tweening (not served by any
// registry here): the shortcut tweens they call, run on the engine's frames. Its tween type is
// Tweener only, since CheckQuestCount.cs also uses SimpleTween's Tween.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        OutBack
    }

    public class Tweener
    {
        internal Component target;
        internal float duration, delay, elapsed;
        internal bool begun;
        /// <summary>
        /// A tween that never calls SetEase stays Linear here, unlike DOTween, whose default ease
        /// is OutQuad.
        /// </summary>
        internal Ease ease;
        internal Action begin;
        internal Action<float> step;
        internal TweenCallback onComplete;

        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        /// <summary>Moves on one frame; true once finished.</summary>
        internal bool Advance(float deltaTime)
        {
            elapsed += deltaTime;
            if (elapsed < delay)
                return false;
            if (!begun)
            {
                // The start value is read when the delay ends.
                begun = true;
                begin();
            }
            float t = duration > 0f ? Mathf.Clamp01((elapsed - delay) / duration) : 1f;
            step(Eased(t));
            return t >= 1f;
        }

        float Eased(float t)
        {
            if (ease != Ease.OutBack)
                return t;
            const float c1 = 1.70158f;
            float u = t - 1f;
            return 1f + (c1 + 1f) * u * u * u + c1 * u * u;
        }
    }

    /// <summary>Runs the tweens every frame; the engine's new scene takes it and its tweens away.</summary>
    internal class TweenRunner : MonoBehaviour
    {
        static TweenRunner instance;
        readonly List<Tweener> tweens = new List<Tweener>();

        internal static Tweener Add<T>(Component target, Func<T> get, Action<T> set, Func<T, float, T> at, float duration)
        {
            if (!instance)
                instance = new GameObject("[DOTween]").AddComponent<TweenRunner>();
            T start = default(T);
            var tween = new Tweener { target = target, duration = duration, begin = () => start = get() };
            tween.step = t => set(at(start, t));
            instance.tweens.Add(tween);
            return tween;
        }

        internal static int Kill(Component target, bool complete)
        {
            if (!instance)
                return 0;
            List<Tweener> killed = instance.tweens.Where(t => t.target == target).ToList();
            foreach (Tweener tween in killed)
            {
                instance.tweens.Remove(tween);
                if (complete)
                {
                    tween.step(1f);
                    tween.onComplete?.Invoke();
                }
            }
            return killed.Count;
        }

        void Update()
        {
            foreach (Tweener tween in tweens.ToList())
            {
                if (tweens.Contains(tween) && tween.Advance(Time.deltaTime))
                {
                    tweens.Remove(tween);
                    tween.onComplete?.Invoke();
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        // A punch swings out along the punch vector and back, dying away, and ends where it began.
        static Vector3 Punch(Vector3 start, Vector3 punch, int vibrato, float t)
        {
            return start + punch * (Mathf.Sin(t * Mathf.PI * Math.Max(1, vibrato)) * (1f - t));
        }

        /// <summary>
        /// The elasticity argument is ignored in this stub, unlike DOTween, where it sets how far
        /// the punch swings back past its start.
        /// </summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            return TweenRunner.Add(target, () => target.localScale, v => target.localScale = v, (s, t) => Punch(s, punch, vibrato, t), duration);
        }

        public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f, bool snapping = false)
        {
            return TweenRunner.Add(target, () => target.localPosition, v => target.localPosition = v, (s, t) => Punch(s, punch, vibrato, t), duration);
        }

        /// <summary>
        /// Snapping is ignored here, unlike DOTween, which rounds the moved value to whole numbers
        /// when snapping is true.
        /// </summary>
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return TweenRunner.Add(target, () => target.localPosition.y, y => target.localPosition = new Vector3(target.localPosition.x, y, target.localPosition.z),
                (s, t) => s + (endValue - s) * t, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return TweenRunner.Add(target, () => target.localScale, v => target.localScale = v, (s, t) => s + (Vector3.one * endValue - s) * t, duration);
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return TweenRunner.Add(target, () => target.color.a, a => target.color = new Color(target.color.r, target.color.g, target.color.b, a),
                (s, t) => s + (endValue - s) * t, duration);
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return TweenRunner.Add(target, () => target.fillAmount, f => target.fillAmount = f, (s, t) => s + (endValue - s) * t, duration);
        }

        /// <summary>Stops the target's tweens; only with complete do they jump to their end and call back.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            return TweenRunner.Kill(target, complete);
        }
    }
}
