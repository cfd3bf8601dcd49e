/*
 * Trap recovery land building whose extra progress bar is the castle's Recover_Trap queue; all
 * other behavior is inherited.
 */
using UnityEngine;

/// <summary>
/// 陷阱回收
/// </summary>
public class LandBuildRecoverTrap : LandBuildCommon
{
    public LandBuildRecoverTrap(int landid)
        : base(landid)
    {
    }

    protected sealed override BaseBar ExtraProgressBar
    {
        get { var bar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Recover_Trap); return bar; }
    }
}
