/*
 * Armory land building whose extra progress bar is the castle's Trap queue. Its scene effect is
 * hidden while that queue or an upgrade is busy for this land, and shown otherwise.
 */
using UnityEngine;

/// <summary>
/// 兵工厂
/// </summary>
public class LandBuildTrap : LandBuildCommon
{
    public LandBuildTrap(int landid)
        : base(landid)
    {
    }

    protected sealed override BaseBar ExtraProgressBar
    {
        get { return DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Trap); }
    }

    protected sealed override void ShowOrHideMainCityz()
    {
        if (BuildingBar != null || ExtraBar != null)
        {
            CitySceneMgr.Instance.HideBuildingEffect(BuildingType.btype_armory);
        }
        else
        {
            CitySceneMgr.Instance.ShowBuildingEffect(BuildingType.btype_armory);
        }
    }
}
