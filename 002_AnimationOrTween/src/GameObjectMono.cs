/*
 * Lets code that is not a MonoBehaviour schedule delayed and repeating callbacks and start
 * coroutines. It gets a private Wrap component on a given transform through
 * UnityCommon.AddComponentEx and forwards calls to it. The wrapper stores one one-shot Action and
 * one repeating Action, which Unity's string-based Invoke calls back through InvokeFunc and
 * InvokeRepeatingFunc. The public methods log and do nothing when the component or the callback is
 * null.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

public class GameObjectMono {
    class Wrap : MonoBehaviour {
        private Action _invokeRepeat, _invoke;

        /// <summary>
        /// Holds one repeating callback per wrapper. While one is stored (until it is cancelled),
        /// later calls are logged and ignored.
        /// </summary>
        public void InvokeRepeating(Action invokeRepeat, float time, float time2) {
            if (_invokeRepeat != null) {
                Log.ETag("ui", "Wrap InvokeRepeating has method is InvokeRepeating");
                return;
            }
            _invokeRepeat = invokeRepeat;
            // Unity first calls the method named by the string after time seconds, then every
            // time2 seconds.
            InvokeRepeating("InvokeRepeatingFunc", time, time2);
        }

        public void CancelInvokeRepeating() {
            CancelInvoke("InvokeRepeatingFunc");
            _invokeRepeat = null;
        }

        public void CancelInvokeFun() {
            CancelInvoke("InvokeFunc");
            _invoke = null;
        }

        /// <summary>
        /// As with the repeating slot, a second one-shot request while one is pending is logged and
        /// dropped. The slot frees when the callback fires or is cancelled.
        /// </summary>
        public void Invoke(Action invoke, float time) {
            if (_invoke != null) {
                Log.ETag("ui", "Wrap InvokeRepeating has method is InvokeRepeating");
                return;
            }
            _invoke = invoke;
            Invoke("InvokeFunc", time);
        }

        protected void InvokeRepeatingFunc() {
            if (_invokeRepeat != null) {
                _invokeRepeat();
            } else {
                Log.ETag("ui", "Wrap _invokeRepeat is null");
            }
        }

        protected void InvokeFunc() {
            if (_invoke != null) {
                // The slot is cleared before the call so that the callback can schedule a new
                // Invoke from inside itself.
                Action invoke = _invoke;
                _invoke = null;
                invoke();
            } else {
                Log.ETag("ui", "Wrap _invoke is null");
            }
        }
    }

    private readonly Wrap _native;

    public GameObjectMono(Transform trans) {
        _native = UnityCommon.AddComponentEx<Wrap>(trans);
    }

    public void InvokeRepeating(Action method, float time, float time2) {
        if (_native != null && method != null) {
            _native.InvokeRepeating(method, time, time2);
        } else {
            Log.ETag("ui", "_native or method is null");
        }
    }

    public void CancelInvokeRepeating() {
        if (_native != null) {
            _native.CancelInvokeRepeating();
        } else {
            Log.ETag("ui", "_native is null");
        }
    }

    public void CancelInvoke() {
        if (_native != null) {
            _native.CancelInvokeFun();
        } else {
            Log.ETag("ui", "_native is null");
        }
    }

    public void Invoke(Action method, float time) {
        if (_native != null && method != null) {
            _native.Invoke(method, time);
        } else {
            Log.ETag("ui", "_native or method is null");
        }
    }

    public void StartCoroutine(IEnumerator yi) {
        if (_native != null) {
            _native.StartCoroutine(yi);
        } else {
            Log.ETag("ui", "_native is null");
        }
    }
}
