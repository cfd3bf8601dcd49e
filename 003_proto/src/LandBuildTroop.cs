/*
 * Barracks land building whose extra queue is Troop training. It hides the barracks scene effect
 * while training or an upgrade is busy for this land. It uses a smaller icon for troop collection
 * and allows early collection once enough units are estimated finished.
 */
using UnityEngine;

/// <summary>
/// 兵营
/// </summary>
public class LandBuildTroop : LandBuildCommon
{
    public LandBuildTroop(int landid)
        : base(landid)
    {
    }

    protected sealed override BaseBar ExtraProgressBar
    {
        get { return DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Troop); }
    }

    protected sealed override void ShowOrHideMainCityz()
    {
        if (BuildingBar != null || ExtraBar != null)
        {
            CitySceneMgr.Instance.HideBuildingEffect(BuildingType.btype_barracks);
        }
        else
        {
            CitySceneMgr.Instance.ShowBuildingEffect(BuildingType.btype_barracks);
        }
    }

    protected override int BuildIconFxScale
    {
        get
        {
            // Halves the default scale of 140 for the collect icon, which also doubles the divided
            // offset used in ShowIcon.
            if (IconType == BuildIconType.GetArmy)
            {
                return 70;
            }
            return base.BuildIconFxScale;
        }
    }

    protected override bool ShowPreGetTrain
    {
        get
        {
            var ret = false;
            if (base.ShowPreGetTrain)
            {
                ret = true;
            }
            else
            {
                var bar = ExtraBar;
                if (bar != null)
                {
                    var sec = bar.Seconds;
                    var pass = bar.PassSeds;
                    var cnt = bar.BarCount;
                    // Skips bars that have not started or have already run out, and keeps the
                    // division below away from zero.
                    if (sec > 0 && pass > 0 && sec > pass)
                    {
                        // Finished units are estimated in proportion to elapsed time, rounded
                        // down. For example, 10 units over 100 s with 35 s passed gives floor(3.5)
                        // = 3, which is then checked against the configured minimum.
                        var fin = Mathf.FloorToInt(cnt * pass * 1.0f / sec);
                        if (fin >= DataMgr.Instance.UserData.GetTrainArmyMinValue)
                        {
                            ret = true;
                        }
                    }
                }
            }
            return ret;
        }
    }
}
