/*
 * Wraps a root Transform for path lookups; the overloads taking a parent search under that
 * Transform instead, and getElement returns null when the child is missing rather than calling
 * GetComponent on it.
 */
using UnityEngine;

public class UIFind : IFindChild
{
    private Transform _root;

    public UIFind(Transform root)
    {
        _root = root;
    }

    public Transform GetChild(string childName)
    {
        return _root.FindChild(childName);
    }

    public Transform GetChild(Transform parent, string childName)
    {
        return parent.FindChild(childName);
    }

    public T getElement<T>(string childName) where T : Component
    {
        Transform child = GetChild(childName);
        if (child)
        {
            return child.GetComponent<T>();
        }
        return null;
    }

    public T getElement<T>(Transform parent, string childName) where T : Component
    {
        Transform child = GetChild(parent, childName);
        if (child)
        {
            return child.GetComponent<T>();
        }
        return null;
    }
}
