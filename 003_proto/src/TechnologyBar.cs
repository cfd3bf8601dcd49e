/*
 * Shows the institute's research queue (Develop) as a city-growth bar. A TechInfo with ID 0 means
 * nothing is being researched. The text, slider, tips and button mode all branch first on whether
 * the castle has an institute and then on that ID. OnUpdateProrgessbarData copies timing, research
 * and help state from a fresh bar, and clears everything when the copied timer has already run
 * out. OnTick and OnBarFinishedTrigger cache the current castle, and a null castle keeps most
 * views in their empty state. Finishing raises a city-change event, removes the institute's
 * effects and resets the research.
 */
using System;
using System.Collections.Generic;
// 科技进度条
public class TechnologyBar : BaseTimeBar
{
    private UserCastleInfo _castle;
    /// <summary>
    /// Holds the last HasBuild result. HasBuild recomputes it on every read.
    /// </summary>
    private bool _hasBuild;

    public TechnologyBar(CityTechInfo tinfo, int cityid, int seconds = 0, int passSeconds = 0)
        : base(cityid, seconds, passSeconds)
    {
        TechInfo = tinfo;
    }

    public override int BuyOrUseId
    {
        get { return TechInfo.ID; }
    }

    public override List<CityBuildInfo> BuildInfos
    {
        get
        {
            return DataMgr.Instance.GetCityBuildListByType(CGuID, BuildingType.btype_institute);
        }
    }

    protected override string BarContent
    {
        get
        {
            // The order matters. A missing institute wins over an idle queue, and only active
            // research shows a countdown.
            if (!HasBuild)
                return I18N.T("progressbar_state_18");
            if (TechInfo.ID == 0)
                return I18N.T("progressbar_state_2");
            return UIUsefulTool.FormatTimeStr(Seconds - PassSeds);
        }
    }

    private bool HasBuild
    {
        get
        {
            BuildingType _castlevel = BuildingType.btype_institute;
            if (_castle == null)
            {
                return false;
            }
            // Returns false while no castle is cached, so before the first tick the bar reads as
            // having no institute.
            _hasBuild = _castle.BuildData.HasBuild(_castlevel);
            return _hasBuild;
        }
    }

    public override string Tips
    {
        get
        {
            if (HasBuild && TechInfo.ID == 0)
                return I18N.T("progressbar_state_2");
            return string.Empty;
        }
    }

    protected override float CurSliderValue
    {
        get
        {
            // With no research running, the slider is empty even if old timing values remain.
            if (TechInfo.ID == 0)
                return 0f;
            else
                return CurSlider();
        }
    }

    /// <summary>
    /// Busy is based only on having a research ID, not on remaining time.
    /// </summary>
    public override bool IsBusy
    {
        get { return TechInfo.ID > 0; }
    }

    public override TimeQueueType Type
    {
        get { return TimeQueueType.Develop; }
    }

    protected override string BarTitle
    {
        get { return I18N.T("progressbar_type_20"); }
    }

    public override BarCategory Category
    {
        get { return BarCategory.CityGrowth; }
    }

    public override int Order
    {
        get { return 4; }
    }

    protected override string StrFirstIconSprite
    {
        get
        {
            return "Progressbar_Icon_front_2";
        }
    }

    public override TimeBarMode BarMode
    {
        get
        {
            // Modes are chosen in this order: None without castle or institute, Check when idle,
            // Free inside the advance-finish window, Help when alliance help is still available,
            // and Speed otherwise.
            if (_castle == null)
            {
                return TimeBarMode.None;
            }
            CityBuildInfo buildinfo = _castle.BuildData.GetHighestLvBuild(BuildingType.btype_institute);
            if (buildinfo == null)
            {
                return TimeBarMode.None;
            }
            if (TechInfo.ID == 0)
            {
                return TimeBarMode.Check;
            }
            if (ShowFree)
            {
                return TimeBarMode.Free;
            }
            if (ShowHelp)
            {
                return TimeBarMode.Help;
            }
            return TimeBarMode.Speed;
        }
    }

    protected override void DoCheck()
    {
        UiOpener.OpenTechnology(0, 0);
    }

    protected override bool BeShowEffect
    {
        get
        {
            // 可以免费加速
            return ShowFree;
        }
    }

    protected override void OnLeagueHelpSuc()
    {
        // Unlike the other bars, this one redraws directly and does not re-read the castle first.
        isHelpApplyed = true;
        BtnChangeToNormal();
        UpdateText();
        UpdateSlider();
        UpdateBg();
    }

    protected override void DoCheckBarDone()
    {

    }

    protected override void OnReset()
    {
        // A blank CityTechInfo sets ID to 0, which puts every view back to idle.
        TechInfo = new CityTechInfo();
    }

    protected override void OnTick()
    {
        _castle = DataMgr.CurCastleInfo;
        if (_castle == null)
        {
            return;
        }
        UpdateText();
        UpdateSlider();
        UpdateBg();
    }

    public override string TipContent
    {
        get
        {
            // Looks up the research name's key in the Research config for this ID and translates
            // it. If the name comes out empty, there is no tip.
            string name = I18N.T(ConfigMgr.Instance.getValue(TechInfo.ID, "key_1", "Research"));
            if (string.IsNullOrEmpty(name))
            {
                return string.Empty;
            }
            return string.Format(I18N.T("6"), name, BarCount);
        }
    }

    protected override void OnBarFinishedTrigger()
    {
        // 科技进度走完了应该通知成功，且去除FX特效
        // A bar that no screen has shown has not read its castle yet (OnTick reads it).
        _castle = DataMgr.CurCastleInfo;
        if (_castle == null)
        {
            return;
        }
        // Effects are cleared and the event is sent only when research was running. The timer is
        // zeroed either way.
        if (TechInfo.ID > 0)
        {
            EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_City_Change_Check_Event, true));

            CityBuildInfo buildinfo = _castle.BuildData.GetHighestLvBuild(BuildingType.btype_institute);
            int landId = buildinfo.LandID;
            UIMgr.Instance.Remove_Build_FX(landId, "FXFreeAlliance");
            UIMgr.Instance.Remove_Build_FX(landId, "FXFree");
            TechInfo = new CityTechInfo();
        }
        Seconds = PassSeds = 0;
        // Ticks right away so the bar shows its idle state without waiting for the timer.
        OnTick();
    }

    protected override void DoFree()
    {
        if (Type != TimeQueueType.Develop)
        {
            return;
        }
        // Asks the server to finish the technology queue early. The result comes back through
        // later bar updates.
        DataMgr.Instance.c2s_AdvanceFinish_request(proto.new_message.internal_operate_type.internal_operate_type_technology);
    }
    protected override void OnUpdateProrgessbarData(BaseBar bar)
    {
        Seconds = bar.Seconds;
        PassSeds = bar.PassSeds;
        // An incoming bar that has already run out (for example 600 total and 600 passed) is
        // turned into a fully idle bar. Its stale research ID, count and help flag are not kept.
        if (PassSeds >= Seconds)
        {
            Seconds = PassSeds = 0;
            TechInfo = new CityTechInfo();
            BarCount = 0L;
            isHelpApplyed = false;
        }
        else
        {
            TechInfo = bar.TechInfo;
            BarCount = bar.BarCount;
            isHelpApplyed = bar.isHelpApplyed;
        }
    }
    private bool ShowHelp // helped 不影响
    {
        get
        {
            // Once the timer has run out, help is no longer offered, whatever the research ID.
            if (PassSeds >= Seconds)
            {
                return false;
            }
            if (TechInfo.ID > 0 && DataMgr.Instance.LeagueData.SelfLeagueID != 0 && !isHelpApplyed)
            {
                return true;
            }
            return false;
        }
    }

    // 一键完成
    private bool ShowFree
    {
        get
        {
            if (TechInfo.ID == 0 || Type != TimeQueueType.Develop)
            {
                return false;
            }
            if (PassSeds >= Seconds)
            {
                return false;
            }
            // Free finishing applies only inside the window. For example, 600 total, 540 passed
            // and AdvanceFinishTime 300 leaves 60 seconds, which is within 300, so it is true.
            return Seconds - PassSeds <= DataMgr.Instance.AdvanceFinishTime;
        }
    }
}
