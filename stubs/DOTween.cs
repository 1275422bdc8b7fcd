// Stand-in for DOTween (DG.Tweening) and its DOTweenAnimation component: tweens run each frame from
// the value at their start and land exactly on the end value. Not the package: a plain replacement.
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
        OutQuad,
        InOutBounce
    }

    public class Tween
    {
        static readonly List<Tween> running = new List<Tween>();
        readonly UnityEngine.Object target;
        readonly float duration;
        readonly Action<float> apply;
        readonly int born = Engine.Frame;
        int frames;
        Ease ease = Ease.OutQuad;
        TweenCallback complete;

        internal Tween(UnityEngine.Object target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            running.Add(this);
        }

        public Tween OnComplete(TweenCallback action)
        {
            complete = action;
            return this;
        }

        public Tween SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        /// <summary>
        /// Advances each tween from the frame after it was made; a tween whose target is gone is dropped.
        /// </summary>
        internal static void Run()
        {
            foreach (Tween t in running.ToList().Where(t => t.born < Engine.Frame))
            {
                if (!t.target)
                {
                    running.Remove(t);
                    continue;
                }
                t.frames++;
                float p = t.duration > 0 ? t.frames * Engine.deltaTime / t.duration : 1;
                if (p < 0.9999f)
                {
                    t.apply(t.Eased(p));
                    continue;
                }
                t.apply(1);
                running.Remove(t);
                try
                {
                    t.complete?.Invoke();
                }
                catch (Exception e)
                {
                    Engine.Report(e);
                }
            }
        }

        float Eased(float p) => ease == Ease.OutQuad ? p * (2 - p) : p < 0.5f ? (1 - Bounce(1 - 2 * p)) / 2 : (1 + Bounce(2 * p - 1)) / 2;

        static float Bounce(float p)
        {
            if (p < 1 / 2.75f)
            {
                return 7.5625f * p * p;
            }
            if (p < 2 / 2.75f)
            {
                return 7.5625f * (p -= 1.5f / 2.75f) * p + 0.75f;
            }
            if (p < 2.5f / 2.75f)
            {
                return 7.5625f * (p -= 2.25f / 2.75f) * p + 0.9375f;
            }
            return 7.5625f * (p -= 2.625f / 2.75f) * p + 0.984375f;
        }
    }

    public static class ShortcutExtensions
    {
        static float To(float from, float to, float p) => p >= 1 ? to : from + (to - from) * p;

        static Vector3 To(Vector3 from, Vector3 to, float p) => p >= 1 ? to : from + (to - from) * p;

        public static Tween DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            float from = target.localPosition.x;
            return new Tween(target, duration, p => target.localPosition = new Vector3(To(from, endValue, p), target.localPosition.y, target.localPosition.z));
        }

        public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.position;
            return new Tween(target, duration, p => target.position = To(from, endValue, p));
        }

        /// <summary>
        /// snapping is ignored here; in DOTween, true rounds the moved value to whole numbers.
        /// </summary>
        public static Tween DOMoveY(this Transform target, float endValue, float duration, bool snapping)
        {
            float from = target.position.y;
            return new Tween(target, duration, p => target.position = new Vector3(target.position.x, To(from, endValue, p), target.position.z));
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localScale;
            return new Tween(target, duration, p => target.localScale = To(from, endValue, p));
        }

        public static Tween DORotate(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.eulerAngles;
            return new Tween(target, duration, p => target.eulerAngles = To(from, endValue, p));
        }

        /// <summary>
        /// Shakes the scale about its start by punch, vibrato times, and ends on the start scale.
        /// </summary>
        public static Tween DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            Vector3 from = target.localScale;
            // elasticity is ignored here, while in DOTween it sets how far the shake swings back
            // beyond the start scale.
            return new Tween(target, duration, p => target.localScale = from + punch * ((1 - p) * (float)Math.Sin(2 * Math.PI * vibrato * p)));
        }

        public static Tween DOFade(this Image target, float endValue, float duration)
        {
            float from = target.color.a;
            return new Tween(target, duration, p => target.color = new Color(target.color.r, target.color.g, target.color.b, To(from, endValue, p)));
        }
    }

    /// <summary>
    /// The animation component: DOPlay moves its object to endValueV3 over duration.
    /// </summary>
    public class DOTweenAnimation : Behaviour
    {
        public Vector3 endValueV3;
        public float duration = 1f;

        /// <summary>
        /// The component is a Behaviour here, not a MonoBehaviour as in DOTween, so the frame loop
        /// gives it no Awake or Start, and it moves only when DOPlay is called.
        /// </summary>
        public void DOPlay() => transform.DOMove(endValueV3, duration);
    }
}
