/*
 * Holds one untyped tag per tab; GetTag converts it with Convert.ChangeType, and null reads as
 * default.
 */
using System;
using UnityEngine;
public class UiTabPanelBasic
{
    object _tag;

    public T GetTag<T>()
    {
        return _tag == null ? default(T) : (T)(Convert.ChangeType(_tag, typeof(T)));
    }

    public void SetTag(object tag) { _tag = tag; }
}
