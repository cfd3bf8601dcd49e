/*
 * Shows a city's culture progress toward the cost of one policy, whose id is kept in _extend and
 * looked up in the "policies" config. The target is the culture resource's ProtectNum plus the
 * policy's culturepoint value. The text shows current/target, and the slider shows their ratio
 * capped at 1. Reaching the target switches the mode from Check to Finish. The bar is not a
 * countdown: it starts with zero seconds, ignores finish and data-update calls, and redraws only
 * when an Event_Update_ProgressBar for its own type and city arrives with a different
 * target_system. DoCheck and DoFinish choose a country or research page by the policy type.
 */
using UnityEngine;

public class CultureBar : BaseTimeBar
{
    /// <summary>
    /// _extend is the policy id. It is replaced whenever a matching update event brings a different
    /// target_system.
    /// </summary>
    private int _extend;
    public CultureBar(int exntend ,int cityid)
            : base(cityid, 0, 0)
    {
        _extend = exntend;
    }

    protected int ExntedId { get { return _extend; } }

    public override string TipContent { get { return string.Empty; } }

    public override System.Collections.Generic.List<CityBuildInfo> BuildInfos
    {
        get
        {
            return DataMgr.Instance.GetCityBuildListByType(CGuID, BuildingType.btype_school);
        }
    }

    protected override string BarTitle
    {
        get { return I18N.T("progressbar_type_03"); }
    }

    protected override string BarContent
    {
        get
        {
            UserCastleInfo citycastle = DataMgr.Instance.GetCastleInfoByGuid(CGuID);
            if (null == citycastle)
                return string.Empty;
            // A locked school shows the locked text before any config value is parsed.
            if (citycastle.BuildData.HasBuildLocked(BuildingType.btype_school))
            {
                return I18N.T("progressbar_state_28");
            }
            // int.Parse throws if the policy's culturepoint field is missing or not numeric.
            int culture = citycastle.Res_culture.ProtectNum + int.Parse(ConfigMgr.Instance.getValue(ExntedId,
                "culturepoint", "policies"));
            // N0 adds group separators with no decimals, as in "12,500/20,000".
            return string.Format("{0:N0}/{1:N0}", citycastle.Res_culture.CurrentNum, culture);
        }
    }

    public override int BuyOrUseId { get { return 0; } }

    protected override float CurSliderValue
    {
        get
        {
            // Reads the bar's city by CGuID, like BarContent. There is no null check here.
            UserCastleInfo citycastle = DataMgr.Instance.GetCastleInfoByGuid(
                CGuID);
            int culture = citycastle.Res_culture.ProtectNum + int.Parse(ConfigMgr.Instance.getValue(ExntedId,
                "culturepoint", "policies"));
            // A target of zero gives an empty slider and avoids dividing by zero.
            if (culture == 0)
                return 0;

            if (citycastle.Res_culture.CurrentNum >= culture)
            {
                return 1f;
            }
            // For example, 5000 culture out of a 20000 target gives 0.25.
            return (citycastle.Res_culture.CurrentNum * 1f) / culture;

        }
    }
    protected override void OnBarFinishedTrigger()
    {
        //保持当前，不做消除或类似操作
    }

    public override TimeQueueType Type
    {
        get
        {
            return TimeQueueType.Follow_System;
        }
    }

    protected override void OnUpdateProrgessbarData(BaseBar bar)
    {
    }

    public override int Extend { get { return ExntedId; } }
          

    public override BarCategory Category
    {
        get { return BarCategory.CityGrowth; }
    }

    public override int Order
    {
        get { return 2; }
    }

    protected override string StrFirstIconSprite
    {
        get
        {
            return "Progressbar_Icon_front_14";
        }
    }

    public override TimeBarMode BarMode
    {
        get
        {
            // The mode is None when the city is unknown or its school is locked, Check below the
            // culture target, and Finish at or above it.
            UserCastleInfo citycastle = DataMgr.Instance.GetCastleInfoByGuid(CGuID);
            if (null == citycastle)
                return TimeBarMode.None;
            if (citycastle.BuildData.HasBuildLocked(BuildingType.btype_school))
            {
                return TimeBarMode.None;
            }
            if (false == HasEnoughCulture)
                return TimeBarMode.Check;
            return TimeBarMode.Finish;
        }
    }

    bool HasEnoughCulture
    {
        get
        {
            UserCastleInfo citycastle = DataMgr.Instance.GetCastleInfoByGuid(
            CGuID);
            // HasEnoughCulture uses the same target as the slider, so Finish mode and the effect
            // appear together with a full bar.
            int culture = citycastle.Res_culture.ProtectNum + int.Parse(ConfigMgr.Instance.getValue(ExntedId,
                "culturepoint", "policies"));

            if (citycastle.Res_culture.CurrentNum < culture)
            {
                return false;
            }
            return true;
        }
    }

    protected override void DoCheck()
    {
        int type = int.Parse(ConfigMgr.Instance.getValue(ExntedId, "type", "policies"));
        // Policy types 4 and 5 open the country system page. Any other type requests the research
        // system info.
        if (type == 4 || type == 5)
            SystemDataMgr.Instance.OpenSystemCountry();
        else
            SystemDataMgr.Instance.System_Info_Request(OpenSystemType.Research);
    }

    protected override void DoFinish()
    {
        int type = int.Parse(ConfigMgr.Instance.getValue(ExntedId, "type", "policies"));
        if (type == 4 || type == 5)
            SystemDataMgr.Instance.OpenSystemCountryAndStudy();
        else
            SystemDataMgr.Instance.System_Info_Request();
    }

    protected override bool BeShowEffect
    {
        get
        {
            return HasEnoughCulture;
        }
    }

    protected override void DoCheckBarDone()
    {
       
    }

    protected override void AddEventListener()
    {
        // Only this listener is added; the override does not call base.AddEventListener.
        EventMgr.Instance.AddEventListener<BaseBar>(EventId.Event_Update_ProgressBar, OnUpdateProgressBar);
    }

    void OnUpdateProgressBar(CoreEvent<BaseBar> arg)
    {
        // Events for other bar types or other cities are ignored.
        if (arg.Data == null || this.Type != arg.Data.Type || CGuID != arg.Data.CGuID)
            return;
        // Only a change of target_system triggers a redraw, so repeated events with the same
        // target do nothing.
        if (_extend != SystemDataMgr.Instance.systemData.target_system)
        {
            _extend = SystemDataMgr.Instance.systemData.target_system;
            OnTick();
        }
    }
    protected override void RemoveEventListener()
    {
        EventMgr.Instance.RemoveEventListener<BaseBar>(EventId.Event_Update_ProgressBar, OnUpdateProgressBar);
    }

    protected override void OnTick()
    {
        UpdateText();
        UpdateBg();
        UpdateSlider();
    }

    public override string Tips {
        get
        {
            UserCastleInfo citycastle = DataMgr.Instance.GetCastleInfoByGuid(CGuID);
            if (null == citycastle)
                return string.Empty;
            // Approximately allows for float error in the full-slider check. The tip also requires
            // the school to be unlocked.
            if (Mathf.Approximately(CurSliderValue, 1f)
                && !citycastle.BuildData.HasBuildLocked(BuildingType.btype_school))
                return "可学习制度";
            return string.Empty;
        } }
}
