/*
 * Finds children of a root transform by path and returns the transform, a component on it, or a
 * new JalleMexObject wrapping it. Every lookup goes through GetChild(parent, path), which logs
 * under the finder tag and returns null when the parent is null or nothing matches the path. The
 * wrapper and component lookups stop early on that null. The overloads without a parent use the
 * stored root, which SetTrans can replace.
 */
using System;
using UnityEngine;

public class GameObjectFinder {
    private Transform _trans;

    public GameObjectFinder(Transform rootTrans) {
        _trans = rootTrans;
    }

    /// <summary>
    /// A null or destroyed game object leaves the root null, so later lookups log and return null.
    /// </summary>
    public GameObjectFinder(GameObject rootGo) {
        if (rootGo) {
            _trans = rootGo.transform;
        }
    }

    public Transform Trans {
        get {
            return _trans;
        }
    }

    public void SetTrans(Transform trans) {
        _trans = trans;
    }

    private bool Check(Transform trans) {
        if (trans == null) {
            Log.ETag("finder", "the finder's trans is null");
            return false;
        }
        return true;
    }

    public Transform GetChild(string path) {
        return GetChild(_trans, path);
    }

    public Transform GetChild(Transform parent, string path) {
        Transform first = null;

        // The do-while(false) block lets each failed check break out to the single return of null.
        do {
            if (!Check(parent)) {
                break;
            }

            first = parent.Find(path);
            if (first == null) {
                Log.ETag("finder", "can not found the path {0} parent {1}",
                    path, parent.name);
                break;
            }

        } while (false);

        return first;
    }

    public JalleMexObject GetWrapChild(string path, Action<JalleMexObject> onDestroy) {
        return GetWrapChild(_trans, path, onDestroy);
    }

    public JalleMexObject GetWrapChild(Transform parent, string path, Action<JalleMexObject> onDestroy) {
        JalleMexObject wrap = null;

        do {
            Transform trans = GetChild(parent, path);
            if (trans == null) break;

            wrap = new JalleMexObject(trans) {
                AfterDestroy = onDestroy
            };

        } while (false);

        return wrap;
    }

    public T GetElement<T>(string path) where T : Component {
        return GetElement<T>(_trans, path);
    }

    public T GetElement<T>(Transform parent, string path) where T : Component {
        T tarUi = null;
        do {
            Transform childTrans = GetChild(parent, path);
            if (childTrans == null) break;

            tarUi = childTrans.GetComponent<T>();
            if (tarUi == null) {
                Log.ETag("finder", "can not found the component {2} path {0} parent {1}",
                    path, parent.name, typeof(T).Name);
            }
        } while (false);

        return tarUi;
    }
}
