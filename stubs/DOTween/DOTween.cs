// Stands in for DOTween (DG.Tweening): the DOTween class, which keeps the live tweens and steps them
// each frame from a hidden DontDestroyOnLoad GameObject, as the library does in Unity.
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Ease defaultEaseType = Ease.OutQuad;

        static readonly List<Tween> _tweens = new List<Tween>();
        static DOTweenComponent _component;

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            // Float values are never snapped here, whereas DOTween's FloatOptions carries a
            // snapping flag that rounds them to whole numbers.
            return Add(new TweenerCore<float, float, FloatOptions>(getter, setter, endValue, duration, v => v,
                (t, e) => t.startValue + (t.endValue - t.startValue) * e));
        }

        public static TweenerCore<int, int, NoOptions> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Add(new TweenerCore<int, int, NoOptions>(getter, setter, endValue, duration, v => v,
                (t, e) => (int)Math.Round(t.startValue + (t.endValue - t.startValue) * (double)e)));
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Add(new TweenerCore<Vector3, Vector3, VectorOptions>(getter, setter, endValue, duration, v => v, (t, e) =>
            {
                Vector3 v = t.startValue + (t.endValue - t.startValue) * e;
                if (t.plugOptions.snapping) v = new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z));
                if (t.plugOptions.axisConstraint == AxisConstraint.None) return v;
                Vector3 cur = t.getter();
                if (t.plugOptions.axisConstraint == AxisConstraint.X) cur.x = v.x;
                else cur.y = v.y;
                return cur;
            }));
        }

        // Rotation tweens run over euler angles; Fast takes the shortest way round on each axis.
        internal static TweenerCore<Quaternion, Vector3, QuaternionOptions> ToRotation(DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Vector3 endValue, float duration)
        {
            return Add(new TweenerCore<Quaternion, Vector3, QuaternionOptions>(getter, setter, endValue, duration, q => q.eulerAngles, (t, e) =>
            {
                Vector3 change = t.endValue - t.startValue;
                if (t.plugOptions.rotateMode == RotateMode.Fast)
                    change = new Vector3(Shortest(change.x), Shortest(change.y), Shortest(change.z));
                return Quaternion.Euler(t.startValue + change * e);
            }));
        }

        static float Shortest(float angle)
        {
            angle %= 360;
            if (angle > 180) return angle - 360;
            if (angle < -180) return angle + 360;
            return angle;
        }

        public static int Kill(object targetOrId, bool complete = false)
        {
            int count = 0;
            foreach (Tween t in _tweens.ToArray())
            {
                if (!t.active || !(Equals(t.id, targetOrId) || Equals(t.target, targetOrId))) continue;
                t.Kill(complete);
                count++;
            }
            return count;
        }

        public static int Pause(object targetOrId)
        {
            int count = 0;
            foreach (Tween t in _tweens)
            {
                if (!t.active || !t.isPlaying || !(Equals(t.id, targetOrId) || Equals(t.target, targetOrId))) continue;
                t.isPlaying = false;
                count++;
            }
            return count;
        }

        static T Add<T>(T t) where T : Tween
        {
            if (_component == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                _component = go.AddComponent<DOTweenComponent>();
            }
            _tweens.Add(t);
            return t;
        }

        // Steps every playing tween by deltaTime; tweens made during the step start with the next one.
        internal static void Update(float deltaTime)
        {
            int count = _tweens.Count;
            for (int i = 0; i < count; i++)
            {
                Tween t = _tweens[i];
                if (t.active && t.isPlaying) Step(t, deltaTime);
            }
            _tweens.RemoveAll(t => !t.active);
        }

        static void Step(Tween t, float deltaTime)
        {
            UnityEngine.Object unityTarget = t.target as UnityEngine.Object;
            if ((object)unityTarget != null && unityTarget == null)
            {
                t.active = false; // safe mode: the target was destroyed
                return;
            }
            double dt = deltaTime;
            if (t.delayElapsed < t.delay)
            {
                t.delayElapsed += dt;
                if (t.delayElapsed < t.delay) return;
                dt = t.delayElapsed - t.delay;
            }
            if (!t.started)
            {
                t.started = true;
                if (!ApplySafely(t, -1)) return;
            }
            t.elapsed += dt;
            bool done = t.elapsed >= t.duration;
            if (!ApplySafely(t, done ? 1f : Tween.Evaluate(t.easeType, (float)(t.elapsed / t.duration)))) return;
            Callback(t.onUpdate);
            if (done)
            {
                // A tween that reaches its end is always killed here, while DOTween keeps it when
                // SetAutoKill(false) was set or restarts it for SetLoops; this stub offers neither
                // setting.
                t.active = false;
                Callback(t.onComplete);
            }
        }

        // Safe mode: a tween whose getter or setter throws is killed instead of breaking the loop.
        static bool ApplySafely(Tween t, float position)
        {
            try
            {
                if (position < 0) t.Startup();
                else t.Apply(position);
                return true;
            }
            catch (Exception e)
            {
                t.active = false;
                Debug.LogWarning("DOTween: a tween's target failed and the tween was killed: " + e.Message);
                return false;
            }
        }

        internal static void Callback(TweenCallback callback)
        {
            if (callback == null) return;
            try
            {
                callback();
            }
            catch (Exception e)
            {
                Debug.LogWarning("DOTween: an error inside a tween callback was silently taken care of: " + e);
            }
        }

        internal static void Complete(Tween t)
        {
            if (!t.started)
            {
                t.started = true;
                if (!ApplySafely(t, -1)) return;
            }
            t.active = false;
            if (!ApplySafely(t, 1f)) return;
            Callback(t.onUpdate);
            Callback(t.onComplete);
        }
    }
}

namespace DG.Tweening.Core
{
    // The hidden component whose Update drives all tweens.
    public class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            // Every tween steps by the plain Time.deltaTime here, while DOTween also scales it by
            // DOTween.timeScale and can run tweens on unscaled time or in LateUpdate and
            // FixedUpdate.
            DOTween.Update(Time.deltaTime);
        }
    }
}
