/*
 * Shows the hospital's Recover_Troop countdown as a city-growth bar that mirrors the wall's
 * trap-recovery bar. OnTick stores the current castle, and BuyOrUseId and OnLeagueHelpSuc read
 * that stored castle. Before the first tick they return 0 or do nothing. The bar has two modes:
 * Help while the player is in an alliance and has not applied help yet, and Speed otherwise. It
 * disposes itself when the countdown ends.
 */
using System;
using System.Collections.Generic;
// 治疗部队进度条
public class RecoverTroopBar : BaseTimeBar
{
    public RecoverTroopBar(int cityid, int seconds, int passSeconds)
        : base(cityid, seconds, passSeconds)
    {
    }

    public override int BuyOrUseId
    {
        get
        {
            // Guards against reading buildings before OnTick has cached a castle.
            if (_castle == null)
            {
                return 0;
            }
            CityBuildInfo buildinfo = _castle.BuildData.GetHighestLvBuild(BuildingType.btype_hospital);
            return null == buildinfo ? 0:buildinfo.LandID;
        }
    }

    public override string TipContent
    {
        get { return string.Format(I18N.T("8"), BarCount); }
    }

    private UserCastleInfo _castle;
    public override List<CityBuildInfo> BuildInfos
    {
        get
        {
            return DataMgr.Instance.GetCityBuildListByType(CGuID, BuildingType.btype_hospital);
        }
    }

    protected override string BarTitle
    {
        get { return I18N.T("progressbar_type_14"); }
    }

    protected override string BarContent
    {
        get
        {
            // Writing PassSeds back keeps later reads consistent. For example, 120 total and 150
            // passed becomes 120 and 120, so FormatTimeStr gets 0 instead of -30.
            if (Seconds <= PassSeds)
                PassSeds = Seconds;
            return UIUsefulTool.FormatTimeStr(Seconds - PassSeds);
        }
    }

    protected override float CurSliderValue
    {
        get
        {
            // Once elapsed time reaches the total, the slider is pinned at 1.
            if (Seconds <= PassSeds)
                return 1f;
            else
                return CurSlider();
        }
    }

    public override TimeQueueType Type
    {
        get { return TimeQueueType.Recover_Troop; }
    }

    public override BarCategory Category
    {
        get { return BarCategory.CityGrowth; }
    }

    public override bool IsBusy
    {
        get { return Seconds > PassSeds; }
    }

    public override int Order
    {
        get { return 9; }
    }

    public override string Tips
    {
        get
        {
            // 不显示Tips
            return string.Empty;
        }
    }
    protected override string StrFirstIconSprite
    {
        get
        {
            return "Progressbar_Icon_front_3";
        }
    }
    protected override bool BeShowEffect
    {
        get
        {
            return false;
        }
    }
    protected override void DoCheckBarDone()
    {

    }

    protected override void OnBarFinishedTrigger()
    {
        Dispose();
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
    private bool ShowHelp // helped 不影响
    {
        get
        {
            // Being in an alliance is not enough. Once isHelpApplyed is set, the mode drops to
            // Speed.
            if (DataMgr.Instance.LeagueData.SelfLeagueID != 0 && !isHelpApplyed)
            {
                return true;
            }
            return false;
        }
    }

    protected override void OnTick()
    {
        _castle = DataMgr.CurCastleInfo;
        UpdateText();
        UpdateSlider();
        UpdateBg();
    }
    protected override void OnUpdateProrgessbarData(BaseBar bar)
    {
        BarCount = bar.BarCount;
    }
    protected override void OnLeagueHelpSuc()
    {
        if (_castle == null)
        {
            return;
        }
        // The flag is set before the button reset and the tick, so the forced OnTick already sees
        // BarMode as Speed.
        isHelpApplyed = true;
        CityBuildInfo buildinfo = _castle.BuildData.GetHighestLvBuild(BuildingType.btype_hospital);
        if (buildinfo != null)
        {
            UIMgr.Instance.Remove_Build_FX(buildinfo.LandID, "FXFreeAlliance");
        }
        // Resets the button, then ticks immediately, so the screen updates without waiting for the
        // next timer tick.
        BtnChangeToNormal();
        OnTick();
    }
}
