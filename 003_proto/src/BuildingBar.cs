/*
 * Drives the progress bar for one building job (construction, upgrade or demolition) in a city, on
 * top of BaseTimeBar's Seconds/PassSeds countdown. The bar holds a single CityBuildInfo. A null
 * info or a BuildID of 0 makes the bar idle: it shows the "can build" text, an empty slider and
 * Check mode, and DoCheck then sends the player to a land to build on or upgrade. While a job
 * runs, BarMode chooses between Free, Help and Speed. OnUpdateProrgessbarData copies state in from
 * another bar, and OnBarFinishedTrigger replaces the info with an empty one, zeroes the timer and
 * redraws through OnTick.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 建造建筑，拆除建筑的进度条
/// </summary>
public class BuildingBar : BaseTimeBar
{
    #region 成员

    /// <summary>
    /// binfo may be null; the getters below that check for it treat null like a BuildID of 0,
    /// meaning no job is running.
    /// </summary>
    public BuildingBar(CityBuildInfo binfo, int cityid, int seconds = 0, int passSeconds = 0)
        : base(cityid, seconds, passSeconds)
    {
        BuildInfo = binfo;
    }

    protected override string BarContent
    {
        get
        {
            if (null == BuildInfo || 0 == BuildInfo.BuildID)
            {
                return I18N.T("progressbar_state_1");
            }

            // Remaining time is Seconds minus PassSeds, so 300 and 120 are formatted as 180
            // seconds.
            return UIUsefulTool.FormatTimeStr(Seconds - PassSeds);
        }
    }

    public override int BuyOrUseId
    {
        get
        {
            if (null == BuildInfo)
                return 0;
            return BuildInfo.BuildID;
        }
    }
    public override string TipContent
    {
        get
        {
            if (null == BuildInfo)
                return string.Empty;
            // The display name comes from the city_building config row for BuildID, and each
            // state's localized format gets the name as {0} and the level as {1}.
            string name = I18N.T(ConfigMgr.Instance.getValue(BuildInfo.BuildID, "key_name", "city_building"));
            switch (BuildInfo.State)
            {
                case buildState.creating:
                    return string.Format(I18N.T("1"), name, BuildInfo.BuildLv);
                case buildState.updating:
                    return string.Format(I18N.T("7"), name, BuildInfo.BuildLv);
                case buildState.destroy:
                    return string.Format(I18N.T("2"), name, BuildInfo.BuildLv);
                default:
                    // Any state other than creating, updating or destroy logs an error and gives
                    // an empty tip.
                    Log.ETag(GameDefine.TAG_PROGGRESS_BAR, "unsupport state:{0}", BuildInfo.State);
                    return string.Empty;
            }
        }
    }

    protected override float CurSliderValue
    {
        get
        {
            if (null == BuildInfo || 0 == BuildInfo.BuildID)
            {
                return 0f;
            }

            return CurSlider();
        }
    }

    public override TimeQueueType Type
    {
        get
        {
            return TimeQueueType.Building;
        }
    }

    public override BarCategory Category
    {
        get { return BarCategory.CityGrowth; }
    }

    public override int Order
    {
        get { return 3; }
    }

    public override List<CityBuildInfo> BuildInfos
    {
        get
        {
            // A new list is built on each read and holds only BuildInfo, so it contains a null
            // entry when BuildInfo is null.
            List<CityBuildInfo> ls = new List<CityBuildInfo>();
            ls.Add(BuildInfo);
            return ls;
        }
    }

    protected override string StrFirstIconSprite
    {
        get
        {
            return "Progressbar_Icon_front_1";
        }
    }

    public override TimeBarMode BarMode
    {
        get
        {
            if (Type == TimeQueueType.Delete_Build)
            {
                return TimeBarMode.Finish;

            }

            // The checks run in this order: idle gives Check, then Free wins over Help and Help
            // wins over Speed. For example, a league member with 200 seconds left and an
            // AdvanceFinishTime of 300 sees Free, not Help.
            if (null == BuildInfo || 0 == BuildInfo.BuildID)
            {
                return TimeBarMode.Check;
            }

            if (ShowFree)
                return TimeBarMode.Free;

            if (ShowHelp)
                return TimeBarMode.Help;

            return TimeBarMode.Speed;
        }
    }

    protected override void DoCheck()
    {
        UserCastleInfo castle = DataMgr.CurCastleInfo;
        if (null == castle)
        {
            Log.ETag(GameDefine.TAG_PROGGRESS_BAR, "can not found current castle information:{0}", DataMgr.CCastleGuid);
            return;
        }

        //刷新城池建造状态
        DataMgr.Instance.RefreshAllLandUpState();

        // These are the fallback target, land 1 with action "upgrade", used when no land below
        // qualifies.
        int landid = 1;
        string action = "upgrade";

        // mintime holds the shortest next-level build time found so far among lands whose building
        // has isUp set.
        int mintime = Int32.MaxValue;
        foreach (var land in castle.BuildData.CityLands.Values)
        {
            //外城墙不能选
            if (land.LandID == 71)
                continue;

            // An empty land in the normal state, other than land 14, is taken at once with an
            // empty action and ends the scan. It replaces any upgrade candidate found earlier in
            // the loop.
            if (land.State == landState.normal && land.Build == null && land.LandID != 14) //玩家住宅可能初始未建造
            {
                landid = land.LandID;
                action = string.Empty;
                break;
            }

            if (land.Build != null && land.Build.isUp)
            {
                // The next level's config row is BuildID+1, and its "time" field is the upgrade
                // time. If that row has no time, the error is logged and the land is skipped.
                int buildId= land.Build.BuildID+1;

                string citybuilding_buildTimeStr = ConfigMgr.Instance.getValue(buildId, "time", "city_building");

                if (string.IsNullOrEmpty(citybuilding_buildTimeStr))
                {
                    Log.ETag("cfg", "haserr citybuilding field time id {0}", buildId);
                    continue;
                }

                int upTime = Int32.Parse(citybuilding_buildTimeStr);

                // Strict less-than keeps the earlier land on a tie. Times of 900 then 300 pick the
                // second land, while 600 then 600 keep the first.
                if (upTime < mintime)
                {
                    mintime = upTime;
                    landid = land.LandID;
                }
            }
        }
        if (landid > 0)
            TaskGuideMgr.Instance.GotoLandById(landid, action);
    }

    protected override string BarTitle
    {
        get { return I18N.T("progressbar_type_02"); }
    }

    protected override bool BeShowEffect
    {
        get
        {
            return ShowFree;
        }
    }

    public override bool IsBusy
    {
        get
        {
            // A null BuildInfo counts as busy here, while a BuildID of 0 does not.
            return null == BuildInfo || 0 < BuildInfo.BuildID;
        }
    }

    protected override void DoCheckBarDone()
    {
    }

    protected override void OnLeagueHelpSuc()
    {
        // Setting the flag makes ShowHelp false, so BarMode falls back to Free or Speed. The bar
        // then redraws and removes the alliance effect from the land. BuildInfo must not be null
        // here.
        isHelpApplyed = true;

        BtnChangeToNormal();
        UpdateText();
        UpdateSlider();
        UpdateBg();

        UIMgr.Instance.Remove_Build_FX(BuildInfo.LandID, "FXFreeAlliance");
    }

    protected override void OnBarFinishedTrigger()
    {
        if (BuildInfo != null && BuildInfo.BuildID > 0)
        {
            UIMgr.Instance.Remove_Build_FX(BuildInfo.LandID, "FXFree");
            UIMgr.Instance.Remove_Build_FX(BuildInfo.LandID, "FXFreeAlliance");
            Log.DTag(GameDefine.TAG_PROGGRESS_BAR, "OnBarFinishedTrigger");
            // A fresh CityBuildInfo replaces the finished job, so later reads of BuildInfo in this
            // class get an object rather than null.
            BuildInfo = new CityBuildInfo();
        }

        // Zeroing both values sets the remaining time to 0 before OnTick redraws the bar.
        Seconds = PassSeds = 0;
        OnTick();
    }

    protected override void OnUpdateProrgessbarData(BaseBar bar)
    {
        // The job, the timer and the help flag are all taken from the given bar, so help already
        // applied elsewhere still hides the Help mode here.
        BuildInfo = bar.BuildInfo;
        Seconds = bar.Seconds;
        PassSeds = bar.PassSeds;

        isHelpApplyed = bar.isHelpApplyed;
        if (BuildInfo != null)
        {
            Log.DTag(GameDefine.TAG_PROGGRESS_BAR, "OnUpdateProgressBar landid:{0}", BuildInfo.LandID);
        }
    }

    protected override void OnTick()
    {
        //由于对战等原因，时间流逝，检查一次城池建造状态是否变化
        DataMgr.Instance.RefreshAllLandUpState();

        UpdateText();
        UpdateSlider();
        UpdateBg();
    }

    protected override void DoFree()
    {
        // When the bar is idle this returns without doing anything. Otherwise it asks the server
        // to finish the build queue early.
        if (null == BuildInfo || 0 == BuildInfo.BuildID || Type != TimeQueueType.Building)
            return;

        DataMgr.Instance.c2s_AdvanceFinish_request(proto.new_message.internal_operate_type.internal_operate_type_build);
    }

    bool ShowHelp
    {
        get
        {
            if (DataMgr.Instance.LeagueData.SelfLeagueID == 0)
                return false;

            // Help is offered only for a running job that is not a demolition and has not yet been
            // helped.
            if (null != BuildInfo && BuildInfo.BuildID > 0 && BuildInfo.State != buildState.destroy &&  DataMgr.Instance.LeagueData.SelfLeagueID != 0 && false == isHelpApplyed)
                return true;
            return false;
        }
    }
    bool ShowFree
    {
        get
        {
            if (null == BuildInfo || 0 == BuildInfo.BuildID || Type != TimeQueueType.Building)
                return false;

            if (BuildInfo.State == buildState.destroy)
                return false;

            // Free applies once the remaining time is at or below AdvanceFinishTime. For example,
            // Seconds 500 and PassSeds 350 leave 150, which is within a limit of 180. Demolitions
            // are never free.
            return (Seconds - PassSeds) <= DataMgr.Instance.AdvanceFinishTime;
        }
    }

    protected override bool CanAutoHide
    {
        get { 
            // Auto-hide is blocked while a guide is in progress.
            return ! (GuideMgr.Instance != null && GuideMgr.Instance.IsGuideing); 
        }
    }

    public override string Tips
    {
        get
        {
            if (null == BuildInfo || 0 == BuildInfo.BuildID)
                return I18N.T("progressbar_state_1");//提示可以建造了
            return string.Empty;
        }
    }
    #endregion
}
