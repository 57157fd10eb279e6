// Stand-ins for the tween plug-ins DOTween (DG.Tweening) and LeanTween: small working replacements.
// Tweens really run, frame by frame on their ease curves, as UnityHost steps; LeanTween's LTDescr is
// built on the same Tween.
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public enum Ease { OutBack, InBack }

    public class Tween
    {
        internal static readonly List<Tween> all = new List<Tween>();
        readonly Object target;
        readonly Func<Vector3> get;
        readonly Action<Vector3> set;
        readonly Vector3 to;
        Vector3 from;
        internal float time, delay, passed;
        bool started;
        /// <summary>
        /// Without SetEase, a tween here moves linearly. DOTween's own default ease is OutQuad.
        /// </summary>
        internal Func<float, float> ease = t => t;
        Action onComplete;

        internal Tween(Object target, float time, Vector3 to, Func<Vector3> get, Action<Vector3> set)
        {
            this.target = target;
            this.time = time;
            this.to = to;
            this.get = get;
            this.set = set;
            all.Add(this);
        }

        public Tween SetEase(Ease e)
        {
            const float c = 1.70158f;
            ease = e == Ease.OutBack ? t => 1 + (c + 1) * (t - 1) * (t - 1) * (t - 1) + c * (t - 1) * (t - 1)
                : t => (c + 1) * t * t * t - c * t * t;
            return this;
        }

        public Tween SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public Tween OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }

        internal static void UpdateAll(float seconds)
        {
            foreach (Tween t in all.ToArray())
                if (t.Advance(seconds)) all.Remove(t);
        }

        /// <summary>True once done, or once its object is destroyed.</summary>
        bool Advance(float seconds)
        {
            if (target is not null && !target) return true;
            if ((passed += seconds) < delay) return false;
            if (!started) from = get == null ? to : get();
            started = true;
            float k = time > 0 ? Math.Min(1, (passed - delay) / time) : 1;
            set?.Invoke(from + (to - from) * ease(k));
            if (k < 1) return false;
            onComplete?.Invoke();
            return true;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOScale(this Transform target, float endValue, float duration) =>
            new Tween(target, duration, Vector3.one * endValue, () => target.localScale, v => target.localScale = v);
        public static Tween DOMove(this Transform target, Vector3 endValue, float duration) =>
            new Tween(target, duration, endValue, () => target.position, v => target.position = v);
    }
}

public class LTDescr : Tween
{
    internal LTDescr(Object target, float time, Vector3 to, Func<Vector3> get, Action<Vector3> set) : base(target, time, to, get, set) { }

    public LTDescr setEaseInSine()
    {
        ease = t => 1 - (float)Math.Cos(t * Math.PI / 2);
        return this;
    }

    public LTDescr setEaseInQuad()
    {
        ease = t => t * t;
        return this;
    }

    public LTDescr setEaseOutQuad()
    {
        ease = t => t * (2 - t);
        return this;
    }
}

/// <summary>Runs what is appended one after another.</summary>
public class LTSeq
{
    float total;

    public LTSeq append(LTDescr tween)
    {
        tween.delay = total;
        total += tween.time;
        return this;
    }

    public LTSeq append(Action callback)
    {
        new LTDescr(null, 0, default, null, null) { delay = total }.OnComplete(callback);
        return this;
    }
}

public static class LeanTween
{
    public static LTSeq sequence(bool initSequence = true) => new LTSeq();

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        return new LTDescr(gameObject, time, to, () => t.position, v => t.position = v);
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        return new LTDescr(gameObject, time, to, () => t.localScale, v => t.localScale = v);
    }

    public static LTDescr moveY(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        return Axis(gameObject, to, time, () => t.position.y, y => t.position = new Vector3(t.position.x, y, t.position.z));
    }

    public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        return Axis(gameObject, to, time, () => t.localPosition.y, y => t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z));
    }

    public static LTDescr rotateX(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        return Axis(gameObject, to, time, () => t.localEulerAngles.x, x => t.localEulerAngles = new Vector3(x, t.localEulerAngles.y, t.localEulerAngles.z));
    }

    /// <summary>Fades the object's own materials.</summary>
    public static LTDescr alpha(GameObject gameObject, float to, float time)
    {
        MeshRenderer r = gameObject.GetComponent<MeshRenderer>();
        return Axis(gameObject, to, time, () => r ? r.material.color.a : to, a => Array.ForEach(r ? r.materials : new Material[0], m => m.color.a = a));
    }

    static LTDescr Axis(GameObject gameObject, float to, float time, Func<float> get, Action<float> set) =>
        new LTDescr(gameObject, time, new Vector3(to, 0, 0), () => new Vector3(get(), 0, 0), v => set(v.x));
}
