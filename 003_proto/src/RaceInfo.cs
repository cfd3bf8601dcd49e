/*
 * Holds a race type, its unlocked flag and an unlock countdown whose sign meaning is documented
 * below.
 */
using UnityEngine;

public class RaceInfo
{
    public RaceType rType
    {
        get;
        set;
    }

    public bool Unlocked;

    /// <summary>
    /// >0 = 在几秒之后开启，0 = 开启，-1 = 未开启
    /// </summary>
    public int UnlockedTime
    {
        get;
        set;
    }
}
