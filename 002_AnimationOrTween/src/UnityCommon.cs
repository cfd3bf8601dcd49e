/*
 * Extension helpers for Transform and GameObject: destroying children, reparenting with a reset
 * transform, hooking destruction through JalleMexObject, and getting or adding a component. Each
 * helper logs and returns false or null on a null argument instead of throwing.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public static class UnityCommon
{
    public static bool RemoveAllChild(this Transform trans, bool imme = true, int startIndex = 0)
    {
        Log.I("plugin", "RemoveAllChild imme {0} startIndex {1} trans {2}", imme, startIndex,
            trans != null ? trans.name : "NULL");

        bool destroyed = false;
        if (trans == null)
        {
            return destroyed;
        }

        // Iterating from the last child down keeps the lower indices valid while children are
        // removed; with 5 children and startIndex 2, indices 4, 3 and 2 are destroyed and 0 and 1
        // stay.
        for (int n = trans.childCount - 1; n >= startIndex; --n)
        {
            var go = trans.GetChild(n);
            if (go)
            {
                if (imme)
                {
                    Object.DestroyImmediate(go.gameObject);
                }
                else
                {
                    // Destroy defers removal to the end of the frame, so childCount is unchanged
                    // when this returns.
                    Object.Destroy(go.gameObject);
                }

                destroyed = true;
            }
        }

        if (!destroyed)
        {
            Log.I("plugin", "has not child node to destroy");
        }

        return destroyed;
    }

    public static bool SetGameObjectParent(this GameObject child, Transform parent, bool visible = true)
    {
        bool ret = false;
        if (child == null)
        {
            Log.ETag("plugin", "UnityCommon SetParent the child is null");
            return ret;
        }

        if (parent == null)
        {
            Log.ETag("asset", "UnityCommon SetParent the parent is null");
            return ret;
        }
        // Assigning parent keeps the world pose, so local scale and position are then reset to the
        // parent's origin, and world rotation is set to identity.
        child.transform.parent = parent;
        child.transform.localScale = Vector3.one;
        child.transform.localPosition = Vector3.zero;
        child.transform.rotation = Quaternion.identity;
        if (child.activeSelf != visible)
            child.SetActive(visible);

        ret = true;


        return ret;
    }

    public static bool SetTransformParent(this Transform child, Transform parent, bool visible = true)
    {
        bool ret = false;
        if (child == null)
        {
            Log.ETag("plugin", "UnityCommon SetParent the child is null");
            return ret;
        }

        ret = SetGameObjectParent(child.gameObject, parent, visible);
        return ret;
    }

    public static JalleMexObject AddGameObjectEventListener(this Transform trans, Action<JalleMexObject> onDestroy)
    {
        JalleMexObject ret = null;
        if (trans == null)
        {
            return ret;
        }
        // onDestroy is invoked with the returned object when the game object is destroyed.
        ret = new JalleMexObject(trans) { AfterDestroy = onDestroy };
        return ret;
    }

    public static JalleMexObject AddGameObjectEventListener(this GameObject go, Action<JalleMexObject> onDestroy)
    {
        JalleMexObject ret = null;
        if (go == null)
        {
            return ret;
        }
        ret = go.transform.AddGameObjectEventListener(onDestroy);
        return ret;
    }

    public static T AddComponentEx<T>(this Component com) where T : Component
    {
        T ret = null;
        if (com == null)
        {
            Log.ETag("ui", "com is null");
            return ret;
        }
        // An existing component is returned if there is one, so repeated calls never add a second
        // one.
        ret = com.gameObject.GetComponent<T>();
        if (ret == null)
        {
            ret = com.gameObject.AddComponent<T>();
        }
        return ret;
    }
}
