// Stand-in for DOTween (DG.Tweening): DOScale, DOMove and DOLocalMove from the current value to the target over the
// duration in scene time, with an ease, then OnStepComplete and OnComplete. As in DOTween, the start value is read when
// the tween starts, on its first update. Tweens advance from a hidden script's
// Update, as the library's own runtime does; a tween whose target is destroyed stops.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only these six eases exist here, a small subset of DOTween's.
    /// </summary>
    public enum Ease { Linear, OutQuad, OutBack, InQuint, InCubic, InOutSine }

    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal Func<Action<float>> start;
        internal Action<float> apply;
        internal TweenCallback onComplete, onStepComplete;

        internal static float Evaluate(Ease e, float t)
        {
            switch (e)
            {
                case Ease.Linear: return t;
                case Ease.OutBack: { const float c1 = 1.70158f, c3 = c1 + 1; float u = t - 1; return 1 + c3 * u * u * u + c1 * u * u; }
                case Ease.InQuint: return t * t * t * t * t;
                case Ease.InCubic: return t * t * t;
                case Ease.InOutSine: return (float)(-(Math.Cos(Math.PI * t) - 1) / 2);
                default: return 1 - (1 - t) * (1 - t);
            }
        }
    }

    public class Tweener : Tween { }

    class DOTweenComponent : MonoBehaviour
    {
        internal static DOTweenComponent instance;
        internal readonly List<Tween> tweens = new List<Tween>();

        internal static Tweener Add(Transform target, float duration, Func<Action<float>> start)
        {
            if (instance == null)
            {
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<DOTweenComponent>();
            }
            var t = new Tweener { target = target, duration = duration, start = start };
            instance.tweens.Add(t);
            return t;
        }

        void Update()
        {
            foreach (var t in tweens.ToArray())
            {
                if (t.target == null) { tweens.Remove(t); continue; }
                if (t.apply == null) t.apply = t.start();
                t.elapsed += Time.deltaTime;
                float p = t.duration <= 0 ? 1 : Math.Min(1, t.elapsed / t.duration);
                t.apply(Tween.Evaluate(t.ease, p));
                if (p < 1) continue;
                tweens.Remove(t);
                try { t.onStepComplete?.Invoke(); t.onComplete?.Invoke(); }
                catch (Exception e) { Engine.LogException(e, "tween callback"); }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTweenComponent.Add(target, duration, () => { var from = target.localScale; return p => target.localScale = Vector3.Lerp(from, endValue, p); });
        }
        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTweenComponent.Add(target, duration, () => { var from = target.position; return p => target.position = Vector3.Lerp(from, endValue, p); });
        }
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTweenComponent.Add(target, duration, () => { var from = target.localPosition; return p => target.localPosition = Vector3.Lerp(from, endValue, p); });
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.onStepComplete = action; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
    }
}
