/*
 * Progress bar for the equipment forge queue, tied to the city's hardware store building. _extend
 * holds the queue state: -1 means idle, and any other value means a forge is running that counts
 * Seconds against PassSeds in Speed mode. Queue data arrives through OnUpdateProrgessbarData,
 * which copies another bar's extend, times and equip. Finishing returns the bar to idle,
 * dispatches change and button status events and redraws. In the city scene, a check tap moves the
 * camera to the building, and the next camera-move message opens its touch panel unless a finger
 * gesture cancels it first.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipBar : BaseTimeBar {
    /// <summary>
    /// Also returned by BuyOrUseId and Extend. The value -1 selects the idle text, Check mode,
    /// auto-hide and IsBusy false.
    /// </summary>
    private int _extend;
    /// <summary>
    /// Set by DoCheck when the camera move starts and cleared by any finger gesture, so only camera
    /// moves that follow a check tap open the touch panel.
    /// </summary>
    private bool showHide = false;

    public EquipBar(int extend, int cityid, int seconds = 0, int passSeconds = 0)
        : base(cityid, seconds, passSeconds) {
            _extend = extend;
    }

    /// <summary>
    /// False when no castle info exists for CGuID, which sends BarContent and BarMode to their
    /// no-building results.
    /// </summary>
    private bool HasBuild {
        get {
            UserCastleInfo info = DataMgr.Instance.GetCastleInfoByGuid(CGuID);
            if (info == null) {
                return false;
            }
            bool flag = info.BuildData.HasBuild(BuildingType.btype_hardware_store);
            return flag;
        }
    }
    private bool HasBuildLocked {
        get {
            UserCastleInfo info = DataMgr.Instance.GetCastleInfoByGuid(CGuID);
            if (info == null) {
                return false;
            }
            bool flag = info.BuildData.HasBuildLocked(BuildingType.btype_hardware_store);
            return flag;
        }
    }
    public override List<CityBuildInfo> BuildInfos {
        get {
            return DataMgr.Instance.GetCityBuildListByType(CGuID, BuildingType.btype_hardware_store);
        }
    }
    /// <summary>
    /// equip is the row key into item_equipment; that row's key_name is translated and inserted
    /// into the format string.
    /// </summary>
    public override string TipContent {
        get {
            return string.Format(I18N.T("5"),
                I18N.T(ConfigMgr.Instance.getValue(equip, "key_name", "item_equipment")));
        }
    }
    protected override string BarTitle {
        get {
            return I18N.T("progressbar_type_06");
        }
    }
    /// <summary>
    /// The order of checks sets the priority: no building, then a locked building, then idle, and
    /// only then the remaining time.
    /// </summary>
    protected override string BarContent {
        get {
            if (!HasBuild) {
                return I18N.T("progressbar_state_16");
            }

            if (HasBuildLocked) {
                return I18N.T("progressbar_state_25");
            }
            if (_extend == -1) {
                return I18N.T("progressbar_state_5");
            }
            return UIUsefulTool.FormatTimeStr(Seconds - PassSeds);
        }
    }
    protected override bool CanAutoHide {
        get {
            if (_extend == -1) {
                return true;
            }
            return false;
        }
    }

    public override int BuyOrUseId {
        get {
            return _extend;
        }
    }

    protected override float CurSliderValue {
        get {
            return CurSlider();
        }
    }
    public override TimeQueueType Type {
        get {
            return TimeQueueType.Equip;
        }
    }
    public override bool IsBusy {
        get {
            if (_extend == -1) {
                return false;
            }
            return true;
        }
    }
    public override int Extend {
        get {
            return _extend;
        }
    }

    public override BarCategory Category {
        get {
            return BarCategory.Equip;
        }
    }

    public override string Tips {
        get {
            return string.Empty;
        }
    }
    public override int Order {
        get {
            return 1;
        }
    }
    protected override string StrFirstIconSprite {
        get {
            return "Progressbar_Icon_front_7";
        }
    }

    /// <summary>
    /// Returns None whenever the building is missing or locked, whatever _extend holds; Check
    /// applies only to an idle queue on a usable building.
    /// </summary>
    public override TimeBarMode BarMode {
        get {
            if (!HasBuild) {
                return TimeBarMode.None;
            }
            if (HasBuildLocked) {
                return TimeBarMode.None;
            }
            if (_extend == -1) {
                return TimeBarMode.Check;
            }
            return TimeBarMode.Speed;
        }
    }
    /// <summary>
    /// Outside the city scene the forge page opens at once. Inside it, the highest level hardware
    /// store becomes the camera target.
    /// </summary>
    protected override void DoCheck() {
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City) {
            UserCastleInfo info = DataMgr.Instance.GetCastleInfoByGuid(CGuID);
            if(info != null) {
                // BuildInfo is kept so that Update_Popup_Position can reuse it when the camera
                // message arrives.
                BuildInfo = info.BuildData.GetHighestLvBuild(BuildingType.btype_hardware_store);
            } else {
                BuildInfo = null;
            }
            
            if (BuildInfo == null) {
                Log.ETag("progressbar", "cannot found hardware_house");
                return;
            }

            showHide = true;
            CitySceneMgr.Instance.MainCamMoveToLand(BuildInfo.LandID,3f);
        } else {
            UIMgr.Instance.Open(EUIPage.UI_Equip_Forge);
        }
    }

    /// <summary>
    /// The base listeners are added first and then the two EventSysteam handlers;
    /// RemoveEventListener detaches the same pair, keeping subscriptions balanced.
    /// </summary>
    protected override void AddEventListener() {
        Log.I( "progressbar" , "AddEventListener" );
        base.AddEventListener();
        EventSysteam.MoveCamerMsg += Update_Popup_Position;
        EventSysteam.FingerGesturesMsg += FingerGesturesEventMsg;
    }

    protected override void RemoveEventListener() {
        Log.I( "progressbar" , "RemoveEventListener" );
        base.RemoveEventListener();
        EventSysteam.MoveCamerMsg -= Update_Popup_Position;
        EventSysteam.FingerGesturesMsg -= FingerGesturesEventMsg;
    }

    /// <summary>
    /// Takes its whole state from the given bar, including equip, which TipContent and the finish
    /// handler read.
    /// </summary>
    protected override void OnUpdateProrgessbarData(BaseBar bar) {
        Log.DTag("progressbar", "{0} OnUpdateBaseBar _extend:{1},type:{2},cguid:{3}",
            GetType().Name, bar.Extend, bar.Type, bar.CGuID);
        _extend = bar.Extend;
        Seconds = bar.Seconds;
        PassSeds = bar.PassSeds;
        equip = bar.equip;
    }

    /// <summary>
    /// Runs on every camera-move message but acts only while showHide is set. It fills the
    /// CSGridInfo object held by DataMgr with the land id, building and scene object before opening
    /// the touch panel.
    /// </summary>
    private void Update_Popup_Position() {
        if (showHide == false) {
            return;
        }

        if (BuildInfo == null) {
            Log.ETag("progressbar", "cannot found hardware_house");
            return;
        }

        Transform c_trans = CitySceneMgr.Instance.GetCityLandObj(BuildInfo.LandID);
        if (c_trans == null) {
            return;
        }
        GridInfo inf = DataMgr.Instance.CSGridInfo;
        inf.CityLandID = BuildInfo.LandID;
        inf.Build = BuildInfo;
        inf.obj = c_trans.gameObject;
        UIMgr.Instance.OpenWithObj(EUIPage.UI_TouchPanel, inf);
    }

    private void FingerGesturesEventMsg() {
        showHide = false;
    }
    protected override bool BeShowEffect {
        get { return false; }
    }
    protected override void DoCheckBarDone() {
    }
    /// <summary>
    /// The _extend &gt; -1 guard makes a repeated finish trigger on an idle bar do nothing.
    /// </summary>
    protected override void OnBarFinishedTrigger() {
        if (_extend > -1) {
            _extend = -1;
            Seconds = 0;
            PassSeds = 0;
            BtnChangeToNormal();
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ECoreEventType.EID_City_Change_Check_Event, true));

            // 更改配方按钮状态
            if (equip > 0) {
                // A refine status of 0 sets the button status to 1, and any other value sets it to
                // 0; the event is only sent when an equip id is set.
                RefineConditionStatus rs = ForgeDataMgr.GetRefineConditionStatus(equip);
                EventMgr.Instance.DispatchEvent(new CoreEvent<EquipDetailBtnStatus>(ECoreEventType.EID_EquipDetailBtnStatusChanged, new EquipDetailBtnStatus {
                    Id = 1,
                    Status = (rs != 0) ? 0 : 1
                }));

            }

            // Redrawing right away shows the idle text and mode without waiting for the next tick.
            OnTick();
        }
    }
    /// <summary>
    /// Nothing is loaded here; the times only change through OnUpdateProrgessbarData or the finish
    /// reset.
    /// </summary>
    protected override void OnTick() {
        UpdateText();
        UpdateSlider();
        UpdateBg();
    }
}
