/*
 * Shows the armory's trap production (queue type Trap) as a city-growth bar. _extend holds the
 * item being produced and 0 means idle. Every view checks first for an armory in the cached
 * castle, then for _extend. OnTick refreshes that castle, and DoCheck needs it before it can open
 * the training screen. On finish, the bar resets itself to idle instead of disposing.
 */
using System;
using System.Collections.Generic;
//陷阱：生产完成进度条
public class TrapBar : BaseTimeBar
{
    /// <summary>
    /// Config ID of the item in production, used to look up its name. 0 means nothing is queued,
    /// and IsBusy is true only when it is above 0.
    /// </summary>
    private int _extend;
    private UserCastleInfo _castle;
    private bool _hasBuild;

    public TrapBar(int extend, int cityid, int seconds = 0, int passSeconds = 0)
        : base(cityid, seconds, passSeconds)
    {
        _extend = extend;
    }

    protected override string BarContent
    {
        get
        {
            // The armory check comes first, so a castle without one shows its own message even
            // while _extend is set.
            if (!HasBuild)
            {
                return I18N.T("progressbar_state_20");
            }
            if (_extend == 0)
                return I18N.T("progressbar_state_4");
            return UIUsefulTool.FormatTimeStr(Seconds - PassSeds);

        }
    }

    public override string TipContent
    {
        get
        {
            // Looks up the item's name key in fight_arms config for _extend, then fills the tip
            // format with that name and BarCount.
            string fightString = I18N.T(ConfigMgr.Instance.getValue(_extend, "key_name", "fight_arms"));
            return string.Format(I18N.T("4"), fightString, BarCount);
        }
    }

    public override List<CityBuildInfo> BuildInfos
    {
        get
        {
            return DataMgr.Instance.GetCityBuildListByType(CGuID, BuildingType.btype_armory);
        }
    }

    protected override string BarTitle
    {
        get { return I18N.T("progressbar_type_21"); }
    }

    public override string Tips
    {
        get
        {
            // 不显示Tips
            return string.Empty;
        }
    }

    protected override void OnUpdateProrgessbarData(BaseBar bar)
    {
        // The new bar's BuyOrUseId becomes _extend, so an incoming idle bar (0) makes this one
        // idle too.
        _extend = bar.BuyOrUseId;
        Seconds = bar.Seconds;
        PassSeds = bar.PassSeds;
        BarCount = bar.BarCount;
    }

    public override bool IsBusy
    {
        get { return _extend > 0; }
    }

    public override int BuyOrUseId
    {
        get { return _extend; }
    }

    protected override float CurSliderValue
    {
        // Unlike the troop bar, this does not test for idle. It always uses CurSlider.
        get { return CurSlider();}
    }

    public override TimeQueueType Type
    {
        get { return TimeQueueType.Trap; }
    }

    public override BarCategory Category
    {
        get { return BarCategory.CityGrowth; }
    }

    public override int Order
    {
        get { return 6; }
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
            // None without an armory, Check to start production when idle, and Speed while
            // producing.
            if (!HasBuild)
            {
                return TimeBarMode.None;
            }
            if (_extend == 0)
            {
                return TimeBarMode.Check;
            }
            return TimeBarMode.Speed;
        }
    }

    protected override void DoCheckBarDone()
    {

    }
    protected override void DoCheck()
    {
        if (_castle == null)
        {
            return;
        }
        // Points the shared grid info at the highest-level armory before opening the training
        // page, which reads that selection.
        DataMgr.Instance.CSGridInfo.Build = _castle.BuildData.GetHighestLvBuild(BuildingType.btype_armory);
        DataMgr.Instance.CSGridInfo.CityLandID = DataMgr.Instance.CSGridInfo.Build.LandID;
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Training, new Vctor2(1, 0));
    }

    protected override void OnBarFinishedTrigger()
    {
        // 生产完成
        if (_extend > 0)
        {
            // Clears the item and both timer values, then ticks so the bar redraws as idle.
            _extend = 0;
            Seconds = PassSeds = 0;
            OnTick();
        }
    }

    protected override void OnTick()
    {
        _castle = DataMgr.CurCastleInfo;
        UpdateText();
        UpdateSlider();
        UpdateBg();
    }

    protected override void OnLeagueHelpSuc()
    {
        isHelpApplyed = true;
        // Removes the alliance effect from the base class's BuildInfo land, not from a building
        // looked up by type.
        UIMgr.Instance.Remove_Build_FX(BuildInfo.LandID, "FXFreeAlliance");
        BtnChangeToNormal();
        OnTick();
    }


    private bool HasBuild
    {
        get
        {
            BuildingType _castlevel = BuildingType.btype_armory;
            if (_castle == null)
                return false;
            bool value = _castle.BuildData.HasBuild(_castlevel);
            // The field is written only when the value changes, and the result is always the
            // castle's current answer.
            if (_hasBuild != value)
            {
                _hasBuild = value;
            }
            return _hasBuild;
        }
    }
}
