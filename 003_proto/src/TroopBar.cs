/*
 * Shows the barracks' troop training (queue type Troop) as a city-growth bar. It works like the
 * trap bar, with _extend as the unit being trained and 0 meaning idle. OnTick caches the castle,
 * and HasBuild and DoCheck depend on it. Without a castle, the bar shows the no-barracks text and
 * a None mode. On finish, it clears _extend, raises a city-change event and ticks. Seconds and
 * PassSeds keep their values until the next data update.
 */
using System;
using System.Collections.Generic;
// 部队：生产完成进度条
public class TroopBar : BaseTimeBar
{
    private int _extend;
    private UserCastleInfo _castle;
    private bool _hasBuild;

    public TroopBar(int extend, int cityid, int seconds = 0, int passSeconds = 0)
        : base(cityid, seconds, passSeconds)
    {
        _extend = extend;
    }

    /// <summary>
    /// Doubles as the unit ID, which TipContent and OnUpdateProrgessbarData also use.
    /// </summary>
    public override int BuyOrUseId
    {
        get { return _extend; }
    }

    public override string TipContent
    {
        get
        {
            string fightString = I18N.T(ConfigMgr.Instance.getValue(_extend, "key_name", "fight_arms"));
            return string.Format(I18N.T("3"), fightString, BarCount);
        }
    }

    protected override string BarContent
    {
        get
        {
            // Building presence takes priority, then the idle state, then the remaining-time
            // countdown.
            if (!HasBuild)
            {
                return I18N.T("progressbar_state_19");
            }
            if (_extend == 0)
                return I18N.T("progressbar_state_3");
            return UIUsefulTool.FormatTimeStr(Seconds - PassSeds);
        }
    }

    public override List<CityBuildInfo> BuildInfos
    {
        get
        {
            return DataMgr.Instance.GetCityBuildListByType(CGuID, BuildingType.btype_barracks);
        }
    }

    protected override string BarTitle
    {
        get { return I18N.T("progressbar_type_22"); }
    }

    protected override void OnUpdateProrgessbarData(BaseBar bar)
    {
        // The source bar's BuyOrUseId is its unit ID, so copying it also copies whether that bar
        // is idle.
        _extend = bar.BuyOrUseId;
        Seconds = bar.Seconds;
        PassSeds = bar.PassSeds;
        BarCount = bar.BarCount;
    }

    protected override float CurSliderValue
    {
        get
        {
            // An idle bar shows an empty slider even if old timing values are still set.
            if (_extend == 0)
                return 0f;
            else
                return CurSlider();
        }
    }

    /// <summary>
    /// Exposes the unit ID through the base class's Extend member.
    /// </summary>
    public override int Extend
    {
        get
        {
            return _extend;
        }
    }

    public override bool IsBusy
    {
        get
        {
            return _extend > 0;
        }
    }

    public override TimeQueueType Type
    {
        get { return TimeQueueType.Troop; }
    }

    public override BarCategory Category
    {
        get { return BarCategory.CityGrowth; }
    }

    public override int Order
    {
        get { return 5; }
    }

    protected override string StrFirstIconSprite
    {
        get
        {
            return "Progressbar_Icon_front_3";
        }
    }

    public override TimeBarMode BarMode
    {
        get
        {
            // None when there are no barracks, Check to open training when idle, and Speed during
            // training.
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

    public override string Tips
    {
        get
        {
            // The idle tip appears only when barracks exist. Otherwise the empty-state text in
            // BarContent covers it.
            if (HasBuild && _extend == 0)
                return I18N.T("progressbar_state_3");
            return string.Empty;
        }
    }
    protected override bool BeShowEffect
    {
        get
        {
            return false;
        }
    }
    protected override void DoCheck()
    {
        if (_castle == null)
        {
            return;
        }
        // Selects the highest-level barracks in the shared grid info so the training page opens on
        // it.
        DataMgr.Instance.CSGridInfo.Build = _castle.BuildData.GetHighestLvBuild(BuildingType.btype_barracks);
        DataMgr.Instance.CSGridInfo.CityLandID = DataMgr.Instance.CSGridInfo.Build.LandID;
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Training, new Vctor2(0, 0));
    }

    protected override void DoCheckBarDone()
    {

    }

    protected override void OnBarFinishedTrigger()
    {
        // 生产完成
        if (_extend > 0)
        {
            // _extend is cleared before the event goes out, so anything that reads this bar during
            // the event already sees it idle.
            _extend = 0;
            EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_City_Change_Check_Event, true));
            OnTick();
        }
    }
    private bool ShowIcon
    {
        get
        {
            // Estimates how many units are done from the share of elapsed time. For example,
            // BarCount 100, 30 of 60 seconds passed gives floor(100 * 30 / 60) = 50, which is true
            // if that reaches GetTrainArmyMinValue.
            if (Seconds > 0 && PassSeds > 0 && Seconds > PassSeds)
            {
                int nProsess = (int)Math.Floor(BarCount * PassSeds * 1f / Seconds);
                if (nProsess >= DataMgr.Instance.UserData.GetTrainArmyMinValue)
                    return true;
            }
            return false;
        }
    }
    private bool HasBuild
    {
        get
        {
            // With no castle cached, the barracks count as missing.
            if (_castle == null)
                return false;
            BuildingType _castlevel = BuildingType.btype_barracks;
            bool value = _castle.BuildData.HasBuild(_castlevel);
            if (_hasBuild != value)
            {
                _hasBuild = value;
            }
            return _hasBuild;
        }
    }
    protected override void OnTick()
    {
        _castle = DataMgr.CurCastleInfo;
        UpdateText();
        UpdateSlider();
        UpdateBg();
    }
}
