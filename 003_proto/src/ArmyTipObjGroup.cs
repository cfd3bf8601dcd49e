/*
 * Text tip group for army events: Reset picks tip texts in random order without repeats, the Tips
 * getter serves the one at the current index, and IsOver reports when MoveNext has stepped past
 * the last one.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArmyTipObjGroup : BaseTextTipObjGroup
{
    private readonly string[] _tips;

    public ArmyTipObjGroup(int tipCount)
    {
        _tips = new string[tipCount];
    }

    protected override int DefaultScale
    {
        get { return 35; }
    }
    protected override float MinFov
    {
        get { return 3; }
    }
    protected override float MaxFov
    {
        get { return 6; }
    }
    protected override float MinScale
    {
        get { return 35; }
    }
    protected override float MaxScale
    {
        get { return 70; }
    }
    protected override Camera FovCamera
    {
        get { return Director.Instance.GetCamera(CameraType.MainCamera); }
    }
    protected override string Tips
    {
        get
        {
            // The getter writes the clamped index back, so reading Tips after the end pulls
            // Curindex to the last tip and IsOver turns false again.
            if (Curindex >= _tips.Length)
                Curindex = _tips.Length - 1;
            if (Curindex < 0)
                Curindex = 0;
            return _tips[Curindex];
        }
    }

    public bool IsOver
    {
        get { return Curindex >= _tips.Length; }
    }
    protected override int TipsCount
    {
        get { return 3; }
    }

    protected override int MaxCounter
    {
        get { return 100; }
    }

    public override void Reset()
    {
        Log.I("army", "Reset");
        Curindex = 0;
        var list = new List<int>();
        // Random.Range with int bounds excludes the upper one, so indices run 1 to 3; the loop
        // finishes only when tipCount is at most TipsCount, e.g. tipCount 3 yields an order such
        // as 2, 3, 1.
        var index = Random.Range(1, TipsCount + 1);
        while (list.Count < _tips.Length)
        {
            if (list.Contains(index))
            {
                index = Random.Range(1, TipsCount + 1);
                continue;
            }
            list.Add(index);
        }
        for (var i = 0; i < _tips.Length; i++)
        {
            _tips[i] = I18N.T("random_event_caoc_0" + list[i]);
        }
    }

}
