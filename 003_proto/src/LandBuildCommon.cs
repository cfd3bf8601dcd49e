/*
 * Default plot behavior for building types with no dedicated class: it has no extra bar, always
 * allows the progress effect, and picks its icon by priority. ShowPreGetTrain returns false and
 * ShowOrHideMainCityz does nothing, so both are left for subclasses to override.
 */
using UnityEngine;


public class LandBuildCommon : LandBuildProgressBar
{
    public LandBuildCommon(int landid)
        : base(landid)
    {
    }

    protected override BaseBar ExtraProgressBar
    {
        get { return null; }
    }

    protected override bool CanShowProgressFx
    {
        get { return true; }
    }

    protected sealed override BuildIconType IconType
    {
        get
        {
            // The checks run in priority order. For example, when both ShowFree and ShowHelp are
            // true, the icon is Free.
            var iconType = BuildIconType.None;
            if (ShowFree)
            {
                iconType = BuildIconType.Free;
            }
            else if (ShowHelp)
            {
                iconType = BuildIconType.Help;
            }
            else if (ShowPreGetTrain)
            {
                iconType = BuildIconType.GetArmy;
            }

            return iconType;
        }
    }

    protected virtual bool ShowHelp
    {
        get
        {
            // A league id of 0 always hides the help icon. Otherwise help shows only while a
            // building bar exists, help has not been applied, and no guide is running.
            if (DataMgr.Instance.LeagueData.SelfLeagueID == 0)
            {
                return false;
            }

            return BuildingBar != null && !BuildingBar.isHelpApplyed && !GuideMgr.Instance.IsGuideing;
        }
    }

    protected virtual bool ShowFree
    {
        get
        {
            // Free shows when the remaining time is under the advance-finish limit. For example,
            // Seconds 300 and PassSeds 250 leave 50, which is under a limit of 60.
            if (BuildingBar != null && BuildingBar.Seconds - BuildingBar.PassSeds < DataMgr.Instance.AdvanceFinishTime)
            {
                return true;
            }

            return false;
        }
    }

    protected virtual bool ShowPreGetTrain
    {
        get { return false; }
    }


    protected override void LateUpdate(CityBuildInfo info)
    {
        // The base LateUpdate runs before the main-city hook, so the hook sees state that has
        // already been updated.
        base.LateUpdate(info);
        ShowOrHideMainCityz();
    }

    protected virtual void ShowOrHideMainCityz()
    {
    }
}
