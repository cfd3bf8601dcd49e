/*
 * Counts the time until the current castle's magic resource is full. Seconds is recomputed from
 * Res_magic when the bar is built and on every tick, and PassSeds is kept at 0. When the resource
 * is full, a check tap goes to the castle's kingdom position. In the city scene it also shows the
 * magic touch panel; otherwise it sets ClickChecked so OnTick keeps clicking the castle's map
 * point until that succeeds. While the resource is not full, the tap sends a card stars time
 * request behind a request block.
 */
using System.Collections.Generic;
using UnityEngine;

public class MagicPowerBar : BaseTimeBar {
    bool ClickChecked;
    public MagicPowerBar(int cityid)
        : base(cityid, 0, 0) {
        // DataMgr.CurCastleInfo must already be set when the bar is built, since it is read here
        // and in OnTick without a null check.
        Seconds = DataMgr.CurCastleInfo.Res_magic.ToFullNeedSeconds_Magic();
        PassSeds = 0;
    }
    public override int BuyOrUseId {
        get {
            return 0;
        }
    }
    public override string TipContent {
        get { return string.Empty; }
    }
    public override List<CityBuildInfo> BuildInfos {
        get {
            return DataMgr.Instance.GetCityBuildListByType(CGuID,BuildingType.btype_magic);
        }
    }
    protected override void OnUpdateProrgessbarData(BaseBar bar) {
    }
    /// <summary>
    /// With PassSeds always 0, full means Seconds at or below 0. Seconds 0 shows the full text,
    /// while Seconds 90 shows the formatted 90 seconds.
    /// </summary>
    protected override string BarContent {
        get {
            if (Seconds <= PassSeds) {
                return I18N.T("progressbar_state_13");
            }
            return UIUsefulTool.FormatTimeStr(Seconds - PassSeds);
        }
    }
    protected override string BarTitle {
        get {
            return I18N.T("progressbar_type_09");
        }
    }
    protected override float CurSliderValue {
        get {
            if (Seconds <= PassSeds) {
                return 1f;
            }
            return CurSlider();
        }
    }
    public override TimeQueueType Type {
        get {
            return TimeQueueType.MagicPower;
        }
    }
    public override BarCategory Category {
        get {
            return BarCategory.Magic;
        }
    }
    public override int Order {
        get {
            return 2;
        }
    }
    public override TimeBarMode BarMode {
        get {
            return TimeBarMode.Check;
        }
    }
    protected override void DoCheck() {
        // Uses the same full test as BarContent; the castle info is checked here before its
        // position is used.
        if (Seconds <= PassSeds) {
            UserCastleInfo info = DataMgr.CurCastleInfo;
            if (info == null) {
                Log.ETag("progressbar", "没有获取到城市信息");
                return;
            }
            if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City) {
                TaskGuideMgr.Instance.KingdomTargertPos = info.Pos;
                UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, info.Pos, false);
                GameMgr.Instance.LiveNessController.ShowTouchPanel("magic");
            } else {
                UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, info.Pos, false);
                ClickChecked = true;
            }
        } else {
            UIMgr.Instance.OpenReqBlock();
            NetMgr.Instance.UINetMagicMsg.Send_Card_stars_Time_Request(302);
        }
    }
    /// <summary>
    /// Always true, unlike EquipBar, which auto-hides only when idle.
    /// </summary>
    protected override bool CanAutoHide {
        get {
            return true;
        }
    }
    protected override string StrFirstIconSprite {
        get {
            return "Progressbar_Icon_front_15";
        }
    }
    protected override bool BeShowEffect {
        get {
            return Seconds <= PassSeds && Seconds > 0;
        }
    }
    protected override void DoCheckBarDone() {
    }
    public override string Tips {
        get {
            if (Seconds <= PassSeds) {
                return I18N.T("progressbar_state_13");
            }
            return string.Empty;
        }
    }
    protected override void OnTick() {
        // ClickMapPoint is retried on every tick until it returns true, and then the flag clears.
        if (ClickChecked) {
            UserCastleInfo info = DataMgr.CurCastleInfo;
            if (KindomSceneMgr.Instance.ClickMapPoint(info.Pos, "magic")) {
                ClickChecked = false;
            }
        }
        // Recomputed every tick so the countdown follows the resource amount instead of counting
        // PassSeds up.
        Seconds = DataMgr.CurCastleInfo.Res_magic.ToFullNeedSeconds_Magic();
        PassSeds = 0;
        UpdateText();
        UpdateSlider();
        UpdateBg();
    }
    protected override void OnBarFinishedTrigger() {
    }


}
