/*
 * Keeps an ordered list of transforms and shows exactly the one at a given index while hiding the
 * rest.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 用于显示和隐藏一列面板
/// </summary>
public class TogglePanel
{
    private readonly List<Transform> _transList = new List<Transform>();

    public TogglePanel(params Transform[] transforms)
    {
        _transList.AddRange(transforms);
    }

    public void AddPanel(Transform trans)
    {
        _transList.Add(trans);
    }

    public void Show(int index)
    {
        // An index outside the list hides every panel.
        for (int i = 0, count = _transList.Count; i < count; i++)
        {
            _transList[i].SetActive(i == index);
        }
    }
}
