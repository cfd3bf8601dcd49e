/*
 * Troop recovery land building whose extra progress bar is the castle's Recover_Troop queue, and
 * which also offers alliance help while that queue runs.
 */
using UnityEngine;

/// <summary>
/// 兵营回收
/// </summary>
public class LandBuildRecoverTroop : LandBuildCommon
{
    public LandBuildRecoverTroop(int landid)
        : base(landid)
    {
    }

    protected sealed override BaseBar ExtraProgressBar
    {
        get { return DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Recover_Troop); }
    }

    protected override bool ShowHelp
    {
        get
        {
            if (base.ShowHelp)
            {
                return true;
            }
            // Beyond the base rule, help needs an alliance (league id 0 means none) and an extra
            // bar that has not yet asked for help.
            if (DataMgr.Instance.LeagueData.SelfLeagueID == 0)
            {
                return false;
            }
            return ExtraBar != null && !ExtraBar.isHelpApplyed;
        }
    }
}
