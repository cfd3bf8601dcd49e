/*
 * Text tip group that holds tipCount distinct, randomly chosen localized lines from the keys
 * random_event_xunluo_01 to random_event_xunluo_15. Reset draws the numbers and resets Curindex.
 * Tips returns the line at Curindex, clamps a negative index to 0 and returns the _00 text once
 * the index passes the end.
 */
using System.Collections.Generic;
using UnityEngine;

public class PatrolTipObjGroup : BaseTextTipObjGroup
{
    private readonly string[] _tips;

    public PatrolTipObjGroup(int tipCount)
    {
        // tipCount must not exceed TipsCount, because Reset only finishes once it has drawn that
        // many distinct values.
        _tips = new string[tipCount];
    }

    protected override int TipsCount
    {
        get { return 15; }
    }

    protected override int MaxCounter
    {
        get { return 100; }
    }

    protected override int DefaultScale
    {
        get { return 35; }
    }

    protected override float MinFov
    {
        get { return 3f; }
    }

    protected override float MaxFov
    {
        get { return 6f; }
    }

    protected override float MinScale
    {
        get { return 35f; }
    }

    protected override float MaxScale
    {
        get { return 70f; }
    }

    /// <summary>
    ///     动态预设缩放的参考摄像机
    /// </summary>
    protected override Camera FovCamera
    {
        get { return Director.Instance.GetCamera(CameraType.MainCamera); }
    }

    protected override string Tips
    {
        get
        {
            if (Curindex >= _tips.Length)
            {
                return I18N.T("random_event_xunluo_00");
            }
            if (Curindex < 0)
                Curindex = 0;

            return _tips[Curindex];
        }
    }

    #region interface

    public override void Reset()
    {
        Curindex = 0;

        var valuelist = new List<int>();
        // The integer Random.Range excludes its upper bound, so values run from 1 to 15.
        var value = Random.Range(1, TipsCount + 1);

        // A repeated draw is thrown away and redrawn until every slot holds a distinct number.
        while (valuelist.Count < _tips.Length)
        {
            if (valuelist.Contains(value))
            {
                value = Random.Range(1, TipsCount + 1);
            }
            else
                valuelist.Add(value);
        }

        for (var i = 0; i < _tips.Length; i++)
        {
            // For example, drawn values 7, 2 and 12 become the keys random_event_xunluo_07,
            // random_event_xunluo_02 and random_event_xunluo_12.
            _tips[i] = I18N.T("random_event_xunluo_" + valuelist[i].ToString().PadLeft(2, '0'));
        }
    }

    #endregion
}
