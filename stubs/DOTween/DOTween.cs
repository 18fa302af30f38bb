// Stand-in for the DOTween tweening library: tweens run on a hidden runner object in the player loop and move their targets.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only five of DOTween's eases exist in this stub; the library itself offers many more.
    /// </summary>
    public enum Ease { Unset, Linear, InOutSine, OutQuad, OutExpo }

    public enum LoopType { Restart, Yoyo }

    public delegate void TweenCallback();

    public class Tweener
    {
        internal UnityEngine.Object target;
        internal float duration;
        internal float elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool unscaled;
        internal bool killed;
        internal bool started;
        internal Func<Vector3> getter;
        internal Action<Vector3> setter;
        internal Func<Vector3, Vector3> endFrom;
        internal Vector3 from;
        internal Vector3 to;
        internal TweenCallback onComplete;

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops == 0 ? 1 : loops;
            this.loopType = loopType;
            return this;
        }

        /// <summary>
        /// Only the choice of time scale is kept; DOTween can also run a tween in LateUpdate or
        /// FixedUpdate, but here every tween steps in the runner's Update.
        /// </summary>
        public Tweener SetUpdate(bool isIndependentUpdate)
        {
            unscaled = isIndependentUpdate;
            return this;
        }

        // Advances by dt; returns true when the tween has finished.
        internal bool Step(float dt)
        {
            if (!started && getter != null)
            {
                from = getter();
                to = endFrom(from);
                started = true;
            }
            elapsed += dt;
            bool done = duration <= 0 || (loops > 0 && elapsed >= duration * loops);
            float p = 1;
            if (!done)
            {
                float cycle = elapsed / duration;
                int n = (int)cycle;
                p = cycle - n;
                if (loopType == LoopType.Yoyo && n % 2 == 1)
                    p = 1 - p;
            }
            if (setter != null)
                setter(from + (to - from) * Evaluate(ease, p));
            return done;
        }

        static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InOutSine: return -(Mathf.Cos(Mathf.PI * t) - 1) / 2;
                case Ease.OutExpo: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
                default: return 1 - (1 - t) * (1 - t); // OutQuad, the default
            }
        }
    }

    class DOTweenRunner : MonoBehaviour
    {
        static DOTweenRunner runner;
        readonly List<Tweener> tweens = new List<Tweener>();

        internal static Tweener Add(Tweener t)
        {
            if (runner == null)
            {
                GameObject go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<DOTweenRunner>();
            }
            runner.tweens.Add(t);
            return t;
        }

        internal static void Kill(UnityEngine.Object target)
        {
            if (runner == null)
                return;
            foreach (Tweener t in runner.tweens)
                if (ReferenceEquals(t.target, target))
                    t.killed = true;
            runner.tweens.RemoveAll(t => t.killed);
        }

        void Update()
        {
            foreach (Tweener t in tweens.ToArray())
            {
                if (t.killed)
                    continue;
                if (!ReferenceEquals(t.target, null) && t.target == null)
                    t.killed = true;
                else if (t.Step(t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime))
                {
                    t.killed = true;
                    if (t.onComplete != null)
                        t.onComplete();
                }
            }
            tweens.RemoveAll(t => t.killed);
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener To(UnityEngine.Object target, Func<Vector3> getter, Action<Vector3> setter, Func<Vector3, Vector3> endFrom, float duration)
        {
            return DOTweenRunner.Add(new Tweener { target = target, getter = getter, setter = setter, endFrom = endFrom, duration = duration });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.localScale, v => target.localScale = v, f => endValue, duration);
        }

        // Each angle turns the short way round toward its end value.
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.localEulerAngles, v => target.localEulerAngles = v,
                f => new Vector3(Mathf.LerpAngle(f.x, endValue.x, 1), Mathf.LerpAngle(f.y, endValue.y, 1), Mathf.LerpAngle(f.z, endValue.z, 1)), duration);
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            return To(target, () => new Vector3(target.sizeDelta.x, target.sizeDelta.y, 0), v => target.sizeDelta = new Vector2(v.x, v.y),
                f => new Vector3(endValue.x, endValue.y, 0), duration);
        }

        /// <summary>
        /// Unlike DOTween's DOKill, this takes no complete flag, so a killed tween stops where it
        /// is and never jumps to its end value.
        /// </summary>
        public static void DOKill(this Component target)
        {
            DOTweenRunner.Kill(target);
        }
    }

    public static class DOVirtual
    {
        public static Tweener DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            return DOTweenRunner.Add(new Tweener { duration = delay, unscaled = ignoreTimeScale, onComplete = callback });
        }
    }
}
