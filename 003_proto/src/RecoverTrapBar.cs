/*
 * Runs the wall's Recover_Trap countdown as a city-growth progress bar, turning the base class's
 * Seconds and PassSeds into a time string, a slider value and a button mode. Each OnTick caches
 * the current castle and then redraws text, slider and background. OnLeagueHelpSuc relies on that
 * cached castle. The button shows Help until alliance help is applied to this bar and Speed after
 * that. When the timer finishes, the bar disposes itself.
 */
using System;
using System.Collections.Generic;
//延长伤兵时长
public class RecoverTrapBar : BaseTimeBar
{
    public RecoverTrapBar(int cityid, int seconds, int passSeconds)
        : base(cityid, seconds, passSeconds)
    {
    }

    public override int BuyOrUseId
    {
        // Gives the land slot of the highest-level wall in the current castle, or 0 when the
        // castle has no wall.
        get
        {
            CityBuildInfo buildinfo = DataMgr.CurCastleInfo.BuildData.GetHighestLvBuild(BuildingType.btype_wall);
            return null == buildinfo ? 0:buildinfo.LandID;
        }
    }

    /// <summary>
    /// Set on every tick. It stays null until OnTick has run once.
    /// </summary>
    private UserCastleInfo _castle;
    public override List<CityBuildInfo> BuildInfos
    {
        get
        {
            return DataMgr.Instance.GetCityBuildListByType(CGuID, BuildingType.btype_wall);
        }
    }

    protected override string BarTitle
    {
        get { return I18N.T("progressbar_type_13"); }
    }

    protected override void OnUpdateProrgessbarData(BaseBar bar)
    {
        // Only the count is copied from the incoming bar. Seconds and PassSeds keep their own
        // values.
        BarCount = bar.BarCount;
    }

    public override string TipContent
    {
        get { return string.Format(I18N.T("9"), BarCount); }
    }

    protected override string BarContent
    {
        get
        {
            // Clamps elapsed time to the total so the countdown never goes negative. For example,
            // 300 total and 320 passed becomes 300 and 300, which shows zero.
            if (Seconds <= PassSeds)
                PassSeds = Seconds;
            return UIUsefulTool.FormatTimeStr(Seconds - PassSeds);
        }
    }
    protected override float CurSliderValue
    {
        get
        {
            // A run-out timer reports a full slider instead of asking CurSlider.
            if (Seconds <= PassSeds)
                return 1f;
            else
                return CurSlider();
        }
    }

    public override string Tips
    {
        get
        {
            // 不需要Tips
            return string.Empty;
        }
    }

    public override TimeQueueType Type
    {
        get { return TimeQueueType.Recover_Trap; }
    }

    public override BarCategory Category
    {
        get { return BarCategory.CityGrowth; }
    }

    public override int Order
    {
        get { return 10; }
    }

    protected override string StrFirstIconSprite
    {
        get
        {
            return "Progressbar_Icon_front_4";
        }
    }

    protected override bool BeShowEffect
    {
        get
        {
            return false;
        }
    }

    public override TimeBarMode BarMode
    {
        get
        {
            if (ShowHelp)
            {
                return TimeBarMode.Help;
            }
            return TimeBarMode.Speed;
        }
    }

    public override bool IsBusy
    {
        get { return Seconds > PassSeds; }
    }

    private bool ShowHelp // helped 不影响
    {
        get
        {
            // Help is offered only to a player in an alliance (nonzero SelfLeagueID) and only
            // until help has been applied to this bar.
            if (DataMgr.Instance.LeagueData.SelfLeagueID != 0 && !isHelpApplyed)
            {
                return true;
            }
            return false;
        }
    }

    protected override void DoCheckBarDone()
    {

    }

    protected override void OnLeagueHelpSuc()
    {
        // If no tick has cached a castle yet, the help result is dropped and isHelpApplyed stays
        // false.
        if (_castle == null)
        {
            return;
        }
        isHelpApplyed = true;
        CityBuildInfo buildinfo = _castle.BuildData.GetHighestLvBuild(BuildingType.btype_wall);
        if (buildinfo != null)
        {
            UIMgr.Instance.Remove_Build_FX(buildinfo.LandID, "FXFreeAlliance");
        }
        BtnChangeToNormal();
        OnTick();
    }

    protected override void OnBarFinishedTrigger()
    {
        Dispose();
    }

    protected override void OnTick()
    {
        _castle = DataMgr.CurCastleInfo;
        UpdateText();
        UpdateSlider();
        UpdateBg();
    }
}
