/*
 * Reports the relic worship state for a city's cloister buildings. Content and mode check the same
 * things in order: no cloister, a locked cloister, a relic that can be placed (an unused relic and
 * an empty position), and finally the running countdown. The timer comes from the current castle's
 * RelicData.MinTime and is copied into Seconds in OnTick, which also refreshes the _castle field
 * read by HasBuild and HasBuildLocked. DoCheck and DoFinish both block the UI and request worship
 * data for the current castle.
 */
using System.Collections.Generic;
using UnityEngine;

public class RelicBar : BaseTimeBar
{
    /// <summary>
    /// This field is set only in OnTick. Until then, HasBuild is false, so the bar shows the
    /// no-cloister text and None mode.
    /// </summary>
    private UserCastleInfo _castle;

    public RelicBar(int cityid) :
            base(cityid, 0, 0)
    {
    }

    public override int BuyOrUseId { get { return 0; } }

    public override string TipContent { get { return string.Empty; } }

    protected override void OnUpdateProrgessbarData(BaseBar bar) { }

    public override List<CityBuildInfo> BuildInfos
    {
        get
        {
            return DataMgr.Instance.GetCityBuildListByType(CGuID,
                BuildingType.btype_cloister);
        }
    }

    bool HasBuild
    {
        get
        {
            if (null == _castle)
                return false;
            return _castle.BuildData.HasBuild(BuildingType.btype_cloister);
        }
    }
    bool HasBuildLocked
    {
        get
        {
            if (null == _castle)
                return false;
            return _castle.BuildData.HasBuildLocked(BuildingType.btype_cloister);
        }
    }

    protected override string BarTitle
    {
        get { return I18N.T("progressbar_type_16"); }
    }

    /// <summary>
    /// A relic can be placed only when the castle has both an unused relic and an empty position.
    /// </summary>
    bool CanSetRelic { get { return HasNoUseRelic && HasEmptyPos; } }

    bool HasNoUseRelic
    {
        get
        {
            bool b = false;
            UserCastleInfo castle = DataMgr.CurCastleInfo;
            if (null == castle)
                return b;
            b = castle.RelicData.HasNoUse;
            return b;
        }
    }
    bool HasEmptyPos
    {
        get
        {
            bool b = false;
            UserCastleInfo castle = DataMgr.CurCastleInfo;
            if (null == castle)
                return b;
            b = castle.RelicData.HasEmptyPos;
            return b;
        }
    }

    int MinTime
    {
        get
        {
            int sec = 0;
            UserCastleInfo castle = DataMgr.CurCastleInfo;

            if (null == castle)
                return sec;
            sec = castle.RelicData.MinTime;

            return sec;
        }
    }
    protected override string BarContent
    {
        get
        {
            if (false == HasBuild)
                return I18N.T("progressbar_state_17");//没有建修道院
            if (HasBuildLocked)
                return I18N.T("progressbar_state_26");//暂时无法上阵圣物
            if (CanSetRelic)
                return I18N.T("progressbar_state_15");//可以上阵圣物
            // A MinTime of 0 also shows the "can place" text, but the slider and mode here do not
            // check MinTime.
            if (0 == MinTime)
                return I18N.T("progressbar_state_15");//可以上阵圣物

            return UIUsefulTool.FormatTimeStr(Seconds - PassSeds);//正在参拜
        }
    }

    protected override float CurSliderValue
    {
        get
        {
            // The slider is full when a relic can be placed; otherwise it follows the base
            // countdown.
            if (CanSetRelic)
                return 1f;

            return CurSlider();
        }
    }

    public override TimeQueueType Type
    {
        get
        {
            return TimeQueueType.Relic;
        }
    }

    public override BarCategory Category
    {
        get { return BarCategory.Relic; }
    }

    public override int Order
    {
        get { return 1; }
    }

    public override TimeBarMode BarMode
    {
        get
        {
            if (false == HasBuild)
                return TimeBarMode.None;
            if (HasBuildLocked)
                return TimeBarMode.None;
            if (CanSetRelic)
                return TimeBarMode.Finish;

            // Check mode covers both a running worship and the case where MinTime is 0 but no
            // relic can be placed.
            return TimeBarMode.Check;
        }
    }
    public override string Tips
    {
        get
        {
            if (BarMode == TimeBarMode.Finish)
                return I18N.T("progressbar_state_15");//可以上阵圣物
            return string.Empty;
        }
    }
    protected override void DoCheck()
    {
        //没有建修道院或者修道院被锁定则弹提示 不主动换页跳转
        if (false == HasBuild)
            UIMgr.Instance.AddMainUINotify(I18N.T("progressbar_state_17"), false);//没有修道院
        else if (HasBuildLocked)
            UIMgr.Instance.AddMainUINotify(I18N.T("progressbar_state_17"), false);//没有修道院
        else
        {
            // The request block is opened before the worship request is sent.
            UIMgr.Instance.OpenReqBlock();
            RelicsDataMgr.Instance.GetCityRelicWorshipRequest(
            DataMgr.CCastleGuid);
        }
    }
    protected override void DoFinish()
    {
        UIMgr.Instance.OpenReqBlock();
        RelicsDataMgr.Instance.GetCityRelicWorshipRequest(
            DataMgr.CCastleGuid);
    }

    protected override string StrFirstIconSprite
    {
        get
        {
            return "Progressbar_Icon_front_20";
        }
    }

    protected override bool BeShowEffect
    {
        get
        {
            return CanSetRelic;
        }
    }
    protected override void DoCheckBarDone()
    {
    }

    protected override void OnTick()
    {
        _castle = DataMgr.CurCastleInfo;

        // A positive MinTime that differs from Seconds restarts the countdown from it. For
        // example, Seconds 600 and PassSeds 200 with MinTime 450 become 450 and 0.
        if (0 < MinTime && Seconds != MinTime)
        {
            Seconds = MinTime;
            PassSeds = 0;
        }

        // When the countdown has run out, both values are reset to zero.
        if (Seconds == PassSeds)
        {
            Seconds = 0;
            PassSeds = 0;
        }

        UpdateText();
        UpdateSlider();
        UpdateBg();
    }

    protected override void OnBarFinishedTrigger() { }
}
