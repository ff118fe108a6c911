// Stands in for DOTween's Tween, Tweener, TweenCallback, LoopType, RotateMode and their settings (working replacement:
// a tween moves its target to the end value over its duration, one step per engine frame, then calls OnComplete).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast }

    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration, elapsed;
        internal int loops = 1, loopsDone;
        internal LoopType loopType;
        internal bool backward, killed;
        internal Action<float> apply;
        internal TweenCallback onComplete;

        // Moves the tween on by dt seconds; true once it has ended.
        internal bool Step(float dt)
        {
            elapsed += dt;
            if (elapsed < duration)
            {
                apply(backward ? 1f - elapsed / duration : elapsed / duration);
                return false;
            }
            if (loops < 0 || ++loopsDone < loops)
            {
                elapsed -= duration;
                if (loopType == LoopType.Yoyo) backward = !backward;
                apply(backward ? 1f : 0f);
                return false;
            }
            apply(backward ? 0f : 1f);
            if (onComplete != null) onComplete();
            return true;
        }
    }

    public class Tweener : Tween { }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        // loops -1 repeats for ever.
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }
    }

    // Hidden object that steps every running tween once per frame; tweens whose target was destroyed are dropped.
    class DOTweenRunner : MonoBehaviour
    {
        static DOTweenRunner instance;
        readonly List<Tween> tweens = new List<Tween>();

        internal static Tweener Add(UnityEngine.Object target, float duration, Action<float> apply)
        {
            if (instance == null)
            {
                GameObject go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<DOTweenRunner>();
            }
            Tweener t = new Tweener { target = target, duration = duration, apply = apply };
            instance.tweens.Add(t);
            return t;
        }

        internal static void Kill(UnityEngine.Object target)
        {
            if (instance == null) return;
            foreach (Tween t in instance.tweens) if (t.target == target) t.killed = true;
            instance.tweens.RemoveAll(t => t.killed);
        }

        void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (t.killed) continue;
                if (t.target == null || t.Step(Time.deltaTime))
                {
                    t.killed = true;
                    tweens.Remove(t);
                }
            }
        }
    }
}
