/*
 * Hardware store land building whose extra progress bar is the castle's Equip time queue. It hides
 * the store's scene effect while that queue or a building upgrade is busy for this land, and shows
 * the effect again once both are idle.
 */
using proto.new_message;

/// <summary>
/// 硬件商店
/// </summary>
public class LandBuildHardWare : LandBuildCommon
{
    public LandBuildHardWare(int landid)
        : base(landid)
    {
    }

    protected sealed override BaseBar ExtraProgressBar
    {
        get { return DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Equip); }
    }

    protected sealed override void ShowOrHideMainCityz()
    {
        if (BuildingBar != null
            || ExtraBar != null)
        {
            CitySceneMgr.Instance.HideBuildingEffect(BuildingType.btype_hardware_store);
        }
        else
        {
            CitySceneMgr.Instance.ShowBuildingEffect(BuildingType.btype_hardware_store);
        }
    }
}
