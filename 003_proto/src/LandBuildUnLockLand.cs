
/// <summary>
/// 解锁土地
/// </summary>
public class LandBuildUnLockLand : LandBuildCommon
{
    public LandBuildUnLockLand(int landid)
        : base(landid)
    {
    }

    /// <summary>
    /// Extra progress comes from the UnlockLand queue; a busy UnLockLandBar passes IsMyBarBusy
    /// without any land check.
    /// </summary>
    protected sealed override BaseBar ExtraProgressBar
    {
        get { return DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.UnlockLand); }
    }
}
