/*
 * MonoBehaviour base with path lookups under a given parent; GetElement returns null when the
 * child is missing, and otherwise the child's T component or null.
 */
using UnityEngine;

public abstract class UiMono : MonoBehaviour
{

    protected UiMono()
    {
    }


    protected Transform GetChild(Transform parent, string path)
    {
        return parent.FindChild(path);
    }

    protected T GetElement<T>(Transform parent, string path) where T : Component
    {
        Transform child = GetChild(parent, path);
        if (child == null)
        {
            return null;
        }
        return child.GetComponent<T>();
    }
}
