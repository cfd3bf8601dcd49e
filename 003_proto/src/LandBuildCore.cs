/*
 * Land building that only overrides where its build icon effect sits, using a fixed offset from
 * the land object.
 */
using UnityEngine;

/// <summary>
/// 处理核心
/// </summary>
public class LandBuildCore : LandBuildCommon
{
    public LandBuildCore(int landid)
        : base(landid)
    {
    }

    protected override Vector3 BuildIconFxOffset
    {
        get
        {
            return new Vector3(-42.4f, 10.7f, -157.7f) + Vector3.zero;
        }
    }
}
