/*
 * Contract for finding a child Transform by name, under the implementer or under a given parent,
 * and for fetching a Component of type T from such a child.
 */
using UnityEngine;

public interface IFindChild
{
    Transform GetChild(string childName);
    Transform GetChild(Transform parent, string childName);
    T getElement<T>(Transform parent, string childName) where T : Component;
    T getElement<T>(string childName) where T : Component;
}
