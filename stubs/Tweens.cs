// Stand-ins for the tween libraries DOTween and LeanTween, and for the Odin inspector, which only
// exist inside Unity. Running tweens advance each frame through a hidden updater behaviour.
using System;
using System.Collections.Generic;
using UnityEngine;

// The scripts only import Odin's namespace; a namespace needs a type to exist in an assembly.
namespace Sirenix.OdinInspector { internal static class Namespace { } }

namespace DG.Tweening
{
    public enum Ease { Linear, InCirc }

    public class Tweener : TweenRunner.Tween
    {
        internal Tweener(float from, float to, float duration, Action<float> setter) : base(null, from, to, duration, setter) { }

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease == Ease.InCirc ? t => 1f - (float)Math.Sqrt(1 - t * t) : t => t;
            return this;
        }
    }

    public static class DOTween
    {
        /// <summary>
        /// Without SetEase this tween moves linearly, while DOTween's own default ease is OutQuad.
        /// </summary>
        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration) =>
            TweenRunner.Add(new Tweener(getter(), endValue, duration, setter));
    }
}

public class LTDescr : TweenRunner.Tween
{
    internal LTDescr(GameObject owner, float from, float to, float time, Action<float> onUpdate) : base(owner, from, to, time, onUpdate) { }

    public LTDescr setEaseInOutSine()
    {
        ease = t => (1f - (float)Math.Cos(Math.PI * t)) / 2f;
        return this;
    }
}

public static class LeanTween
{
    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time) =>
        TweenRunner.Add(new LTDescr(gameObject, from, to, time, callOnUpdate));

    public static void cancel(GameObject gameObject) => TweenRunner.RemoveAll(t => t.owner == gameObject);
}

/// <summary>The hidden behaviour that advances the running tweens on each frame.</summary>
public class TweenRunner : MonoBehaviour
{
    public abstract class Tween
    {
        internal readonly GameObject owner;
        readonly float from, to, duration;
        readonly Action<float> setter;
        protected Func<float, float> ease = t => t;
        float elapsed;

        protected Tween(GameObject owner, float from, float to, float duration, Action<float> setter)
        {
            this.owner = owner;
            this.from = from;
            this.to = to;
            this.duration = duration;
            this.setter = setter;
        }

        internal bool Advance(float deltaTime)
        {
            elapsed += deltaTime;
            float t = duration > 0 ? Math.Min(1f, elapsed / duration) : 1f;
            setter(from + (to - from) * ease(t));
            return t >= 1f;
        }
    }

    static TweenRunner instance;
    readonly List<Tween> tweens = new List<Tween>();

    internal static T Add<T>(T tween) where T : Tween
    {
        if (!instance) instance = new GameObject("[Tweens]").AddComponent<TweenRunner>();
        instance.tweens.Add(tween);
        return tween;
    }

    internal static void RemoveAll(Predicate<Tween> match)
    {
        if (instance) instance.tweens.RemoveAll(match);
    }

    void Update()
    {
        foreach (var tween in tweens.ToArray())
            if (tween.Advance(Time.deltaTime)) tweens.Remove(tween);
    }
}
