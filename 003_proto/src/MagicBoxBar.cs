/*
 * Tracks the free magic box timer from DataMgr.MagicAllBoxInfo, switching to a finished state when
 * FreeBox _count is above 0 or LegenBox.State is 1. CanGetBox both tests and changes state: when
 * its result flips it reloads or zeroes Seconds and PassSeds. As a result, any getter that reads
 * it can change the times. OnTick reloads the times only when the total changed, then redraws.
 * Check and finish taps both send the same box info request.
 */
using System.Collections.Generic;
using UnityEngine;

public class MagicBoxBar : BaseTimeBar {
    /// <summary>
    /// Last result of CanGetBox, used to detect a flip. It starts false, so the first true result
    /// zeroes the times.
    /// </summary>
    bool _canGetBox;
    public MagicBoxBar(int cityid)
        : base(cityid, 0, 0) {
    }
    public override int BuyOrUseId {
        get {
            return 0;
        }
    }
    public override string TipContent {
        get {
            return string.Empty;
        }
    }
    protected override void OnUpdateProrgessbarData(BaseBar bar) {
    }
    public override List<CityBuildInfo> BuildInfos {
        get {
            return DataMgr.Instance.GetCityBuildListByType(CGuID,BuildingType.btype_magic);
        }
    }
    /// <summary>
    /// Reading CanGetBox first may reset Seconds and PassSeds before they are formatted below.
    /// </summary>
    protected override string BarContent {
        get {
            if (CanGetBox) {
                return I18N.T("progressbar_state_10");
            }
            // Without box info the text is empty rather than a time built from zero or leftover
            // values.
            if (DataMgr.Instance.MagicAllBoxInfo == null) {
                return string.Empty;
            }
            return UIUsefulTool.FormatTimeStr(Seconds - PassSeds);
        }
    }
    protected override string BarTitle {
        get {
            return I18N.T("progressbar_type_08");
        }
    }
    /// <summary>
    /// When a box is available the slider is pinned full; otherwise CurSlider uses times that
    /// CanGetBox may have just reloaded.
    /// </summary>
    protected override float CurSliderValue {
        get {
            if (CanGetBox) {
                return 1f;
            }
            return CurSlider();
        }
    }
    public override TimeQueueType Type {
        get {
            return TimeQueueType.MagicBox;
        }
    }
    public override BarCategory Category {
        get {
            return BarCategory.Magic;
        }
    }

    protected override void DoFinish() {
        // DoFinish and DoCheck send the same request, so a tap behaves the same in Finish and
        // Check mode.
        NetMgr.Instance.UINetMagicMsg.Get_Magic_Box_Info_Request(0, true);
    }

    protected override void DoCheck() {
        NetMgr.Instance.UINetMagicMsg.Get_Magic_Box_Info_Request(0, true);
    }
    public override int Order {
        get {
            return 1;
        }
    }
    public override TimeBarMode BarMode {
        get {
            if (CanGetBox) {
                return TimeBarMode.Finish;
            }
            return TimeBarMode.Check;
        }
    }
    protected override string StrFirstIconSprite {
        get {
            return "Progressbar_Icon_front_17";
        }
    }
    protected override bool BeShowEffect {
        get {
            return CanGetBox;
        }
    }

    protected override void DoCheckBarDone() {
    }
    protected override void OnTick() {
        // Comparing with total_time avoids resetting PassSeds every tick. When the total changes,
        // for example to 14400 with 14000 left, PassSeds becomes 400.
        if (DataMgr.Instance.MagicAllBoxInfo != null && DataMgr.Instance.MagicAllBoxInfo.FreeBox != null &&  Seconds != DataMgr.Instance.MagicAllBoxInfo.FreeBox.total_time) {
            Seconds = DataMgr.Instance.MagicAllBoxInfo.FreeBox.total_time;
            PassSeds = Seconds - DataMgr.Instance.MagicAllBoxInfo.FreeBox.left_time;
        }
        UpdateText();
        UpdateSlider();
        UpdateBg();
    }
    public override string Tips {
        get {
            if (CanGetBox) {
                return I18N.T("progressbar_state_10");
            }
            return string.Empty;
        }
    }
    protected override void OnBarFinishedTrigger() {
    }

    /// <summary>
    /// If any of the three objects is missing the box counts as not available.
    /// </summary>
    bool CanGetBox {
        get {
            bool bo;
            if (DataMgr.Instance.MagicAllBoxInfo == null ||
                DataMgr.Instance.MagicAllBoxInfo.FreeBox == null ||
                DataMgr.Instance.MagicAllBoxInfo.LegenBox == null) {
                bo = false;
            }
            else {
                bo = DataMgr.Instance.MagicAllBoxInfo.FreeBox._count > 0 || DataMgr.Instance.MagicAllBoxInfo.LegenBox.State == 1;
            }
            if (_canGetBox != bo) {
                _canGetBox = bo;
                // On a flip to false, the times are reloaded from FreeBox as total and total minus
                // left. If FreeBox is missing, they stay as they were and an exception report is
                // sent instead.
                if (bo == false) {
                    if (DataMgr.Instance.MagicAllBoxInfo != null && DataMgr.Instance.MagicAllBoxInfo.FreeBox != null) {
                        Seconds = DataMgr.Instance.MagicAllBoxInfo.FreeBox.total_time;
                        PassSeds = DataMgr.Instance.MagicAllBoxInfo.FreeBox.total_time - DataMgr.Instance.MagicAllBoxInfo.FreeBox.left_time;
                    }
                    else {
                        GalveniaSDK.ReportException("DataMgr.Instance.MagicAllBoxInfo or DataMgr.Instance.MagicAllBoxInfo.free_box is null",
                            "DataMgr.Instance.MagicAllBoxInfo or DataMgr.Instance.MagicAllBoxInfo.free_box is null",
                            "MagicBoxBar.CanGetBox");
                    }
                }
                else {
                    // A flip to true zeroes both times, so Seconds <= PassSeds holds while the bar
                    // is in Finish mode.
                    Seconds = PassSeds = 0;
                }
            }
            return _canGetBox;
        }
    }
}
