// Stands in for DOTween (DG.Tweening): the extension methods that set up, control and start tweens.
using UnityEngine;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// Settings apply here even to a tween that has been killed, whereas DOTween's SetEase,
        /// SetDelay, OnComplete and OnUpdate return an inactive tween unchanged.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.easeType = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (!t.started) t.delay = delay;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (!t.active) return;
            if (complete) DOTween.Complete(t);
            t.active = false;
        }
    }

    public static class ShortcutExtensions
    {
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return On(target, DOTween.To(() => target.localScale, x => target.localScale = x, endValue, duration));
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            var t = On(target, DOTween.To(() => target.localPosition, x => target.localPosition = x, endValue, duration));
            t.plugOptions.snapping = snapping;
            return t;
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return LocalMoveAxis(target, new Vector3(endValue, 0, 0), duration, AxisConstraint.X, snapping);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return LocalMoveAxis(target, new Vector3(0, endValue, 0), duration, AxisConstraint.Y, snapping);
        }

        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            var t = On(target, DOTween.ToRotation(() => target.localRotation, x => target.localRotation = x, endValue, duration));
            t.plugOptions.rotateMode = mode;
            return t;
        }

        static TweenerCore<Vector3, Vector3, VectorOptions> LocalMoveAxis(Transform target, Vector3 endValue, float duration, AxisConstraint axis, bool snapping)
        {
            var t = DOLocalMove(target, endValue, duration, snapping);
            t.plugOptions.axisConstraint = axis;
            return t;
        }

        static T On<T>(Transform target, T t) where T : Tween
        {
            t.target = target;
            return t;
        }
    }
}
