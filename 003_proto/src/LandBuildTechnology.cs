/*
 * Research building whose extra queue is Develop. It hides the institute's scene effect while
 * research or an upgrade is busy for this land. It also widens the free-finish and help conditions
 * to cover research.
 */
using proto.new_message;

/// <summary>
/// 研究院
/// </summary>
public class LandBuildTechnology : LandBuildCommon
{
    public LandBuildTechnology(int landid)
        : base(landid)
    {
    }

    protected sealed override BaseBar ExtraProgressBar
    {
        get { return DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Develop); }
    }

    protected sealed override void ShowOrHideMainCityz()
    {
        if (BuildingBar != null
            || ExtraBar != null)
        {
            CitySceneMgr.Instance.HideBuildingEffect(BuildingType.btype_institute);
        }
        else
        {
            CitySceneMgr.Instance.ShowBuildingEffect(BuildingType.btype_institute);
        }
    }

    protected override bool ShowFree
    {
        get
        {
            if (base.ShowFree)
            {
                return true;
            }
               
            // Research counts as free once its remaining time drops below AdvanceFinishTime. For
            // example, 300 s total with 250 passed leaves 50 s, which qualifies if the threshold
            // is above 50.
            if (ExtraBar != null && ExtraBar.Seconds - ExtraBar.PassSeds < DataMgr.Instance.AdvanceFinishTime)
            {
                return true;
            }

            return false;
        }
    }

    protected override bool ShowHelp
    {
        get
        {
            if (base.ShowHelp)
            {
                return true;
            }
            // No alliance (league id 0) means no help offer, whatever the research bar says.
            if (DataMgr.Instance.LeagueData.SelfLeagueID == 0)
            {
                return false;
            }
            return ExtraBar != null && !ExtraBar.isHelpApplyed;
        }
    }
}
