// Stand-in for DOTween (DG.Tweening): the move and colour tweens and the delay that UIAnimation uses.
// A tween takes its start value when its delay is over and moves to the target over the duration,
// linearly, on the engine's frames and scaled time.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration, delay, elapsed;
        internal Action begin;
        internal Action<float> apply;
        internal bool begun;
    }

    public class Tweener : Tween { }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        internal static Tweener Add(UnityEngine.Object target, float duration, Action begin, Action<float> apply)
        {
            var t = new Tweener { target = target, duration = duration, begin = begin, apply = apply };
            tweens.Add(t);
            return t;
        }

        internal static void Step(float deltaTime)
        {
            foreach (var t in tweens.ToArray())
            {
                if (!t.target) { tweens.Remove(t); continue; }
                t.elapsed += deltaTime;
                if (t.elapsed < t.delay) continue;
                if (!t.begun) { t.begun = true; t.begin(); }
                // Progress runs linearly from 0 to 1, and DOMove and DOColor lerp on it directly,
                // whereas real DOTween eases with OutQuad by default unless SetEase is called.
                float p = t.duration <= 0 ? 1 : Mathf.Clamp01((t.elapsed - t.delay) / t.duration);
                t.apply(p);
                if (p >= 1) tweens.Remove(t);
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return DOTween.Add(target, duration, () => from = target.position, p => target.position = Vector3.Lerp(from, endValue, p));
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            Color from = Color.white;
            return DOTween.Add(target, duration, () => from = target.color, p => target.color = Color.Lerp(from, endValue, p));
        }
    }
}
