// Stands in for DOTween (DG.Tweening): the tween types, their callbacks, eases and options.
using System;
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only six eases exist here, numbered from Linear as 0; DOTween's Ease has many more and
    /// starts with Unset, so their numbers differ.
    /// </summary>
    public enum Ease { Linear, OutQuad, InCubic, OutCubic, OutQuint, InOutCirc }

    /// <summary>
    /// DOTween's RotateMode also has WorldAxisAdd and LocalAxisAdd.
    /// </summary>
    public enum RotateMode { Fast, FastBeyond360 }

    /// <summary>
    /// DOTween's AxisConstraint also has Z and W and uses flag values, so None, X and Y number
    /// differently there.
    /// </summary>
    public enum AxisConstraint { None, X, Y }

    public abstract class Tween
    {
        public object id;
        internal object target;
        internal float duration, delay;
        internal Ease easeType = DOTween.defaultEaseType;
        internal TweenCallback onComplete, onUpdate;
        internal bool active = true, isPlaying = true, started;
        internal double elapsed, delayElapsed;

        internal abstract void Startup();
        internal abstract void Apply(float easedPosition);

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.OutQuad: return -t * (t - 2);
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: t -= 1; return t * t * t + 1;
                case Ease.OutQuint: t -= 1; return t * t * t * t * t + 1;
                case Ease.InOutCirc:
                    t *= 2;
                    if (t < 1) return -0.5f * (Mathf.Sqrt(1 - t * t) - 1);
                    t -= 2;
                    return 0.5f * (Mathf.Sqrt(1 - t * t) + 1);
                default: return t;
            }
        }
    }

    public abstract class Tweener : Tween
    {
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    // A tween of a getter/setter pair: T1 is the property's type, T2 the type of the start and end values.
    public class TweenerCore<T1, T2, TOptions> : Tweener where TOptions : struct
    {
        public T2 startValue, endValue;
        public TOptions plugOptions;
        public DOGetter<T1> getter;
        public DOSetter<T1> setter;
        readonly Func<T1, T2> _toValue;
        readonly Func<TweenerCore<T1, T2, TOptions>, float, T1> _evaluate;

        internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration,
            Func<T1, T2> toValue, Func<TweenerCore<T1, T2, TOptions>, float, T1> evaluate)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            _toValue = toValue;
            _evaluate = evaluate;
        }

        internal override void Startup()
        {
            startValue = _toValue(getter());
        }

        internal override void Apply(float easedPosition)
        {
            setter(_evaluate(this, easedPosition));
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct NoOptions
    {
    }

    public struct FloatOptions
    {
    }

    public struct VectorOptions
    {
        public AxisConstraint axisConstraint;
        public bool snapping;
    }

    public struct QuaternionOptions
    {
        public RotateMode rotateMode;
    }
}
