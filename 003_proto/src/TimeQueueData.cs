/*
 * One time queue of a given type: progress bars keyed by id, with a capacity limit. SortTimeQueue
 * rebuilds the dictionary in ascending PassSeds order, and GetFirstBarInfo returns the bar under
 * the first key in enumeration order.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class TimeQueueData
{
    public TimeQueueType Type;
    public int MaxNum;
    public Dictionary<ulong, BaseBar> UIBarsEx;

    public TimeQueueData(TimeQueueType type, int maxNum)
    {
        Type = type;
        MaxNum = maxNum;
        UIBarsEx = new Dictionary<ulong, BaseBar>();
    }

    /// <summary>
    /// 时间队列是否已达最大数量
    /// </summary>
    public bool HasOverMaxNum()
    {
        // Full once the count reaches MaxNum; a MaxNum of 0 or less counts as full even when
        // empty.
        return UIBarsEx.Count >= MaxNum;
    }

    /// <summary>
    /// 获取时间队列中第一条信息
    /// </summary>
    public BaseBar GetFirstBarInfo()
    {
        BaseBar temp = null;
        if (UIBarsEx.Count > 0)
        {
            // Keys are copied to a list so the first enumerated key can be indexed; an empty queue
            // returns null.
            var t_ids = new List<ulong>(UIBarsEx.Keys);
            temp = UIBarsEx[t_ids[0]];
        }
        return temp;
    }

    /// <summary>
    /// 按seed排序
    /// </summary>
    public void SortTimeQueue()
    {
        if (UIBarsEx.Count <= 1)
        {
            return;
        }

        var new_dict = new Dictionary<ulong, BaseBar>();

        var t_ids = new List<ulong>(UIBarsEx.Keys);
        for (int i = 0; i < t_ids.Count; i++)
        {
            // Bubble sort by ascending PassSeds: each outer pass moves the largest remaining value
            // to the end, e.g. 5,2,9 becomes 2,5,9; equal values are not swapped, so their order
            // holds.
            for (int j = 0; i + j < t_ids.Count - 1; j++)
            {
                if (UIBarsEx[t_ids[j]].PassSeds > UIBarsEx[t_ids[j + 1]].PassSeds)
                {
                    var t_id = t_ids[j];
                    t_ids[j] = t_ids[j + 1];
                    t_ids[j + 1] = t_id;
                }
            }
        }
        for (int i = 0; i < t_ids.Count; i++)
        {
            new_dict.Add(t_ids[i], UIBarsEx[t_ids[i]]);
        }
        // The same dictionary instance is cleared and refilled in sorted order, so every holder of
        // UIBarsEx sees the new order.
        UIBarsEx.Clear();
        for (int i = 0; i < t_ids.Count; i++)
        {
            UIBarsEx.Add(t_ids[i], new_dict[t_ids[i]]);
        }
    }
}
