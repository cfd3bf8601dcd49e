/*
 * Dragon gold gift bar. Each tick it copies the gold box's total and left time from TickMgr into
 * Seconds and PassSeds and redraws text, slider and background. On finish it asks to open the box,
 * with DragonBar's response handler as the callback. It also completes a pending check tap by
 * opening the gift page once the city scene is active, no scene change is running and
 * HasClearPanel is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class DragonGoldBar : DragonBar {
    public DragonGoldBar(int cityid)
        : base(cityid) {
    }

    protected override void OnUpdateProrgessbarData(BaseBar bar) {
    }

    public override List<CityBuildInfo> BuildInfos {
        get {
            return null;
        }
    }
    protected override string BarTitle {
        get {
            return I18N.T("progressbar_type_04");
        }
    }
    protected override string BarContent {
        get {
            if (Seconds <= PassSeds) {
                return I18N.T("progressbar_state_10");
            }
            return UIUsefulTool.FormatTimeStr(Seconds - PassSeds);
        }
    }
    public override TimeQueueType Type {
        get {
            return TimeQueueType.DragonGold;
        }
    }
    public override int Order {
        get {
            return 1;
        }
    }

    protected override void DoFinish() {
        // The server's left time gates the open request: while any time remains only a main UI
        // notice is added, even if the local bar already reads finished.
        if (TickMgr.Instance.dragonGoldBox.left_time > 0) {
            UIMgr.Instance.AddMainUINotify(I18N.T("dragon_gift_10"), false);
            return;
        }
        Utils.ReqOpenBox(BoxType.DragonGold, TickMgr.Instance.dragonGoldBox.itemid,OpenMagicBoxResp);
    }

    protected override string StrFirstIconSprite {
        get {
            return "Progressbar_Icon_front_7";
        }
    }

    protected override void OnTick() {
        if (ClickChecked && !SceneMgr.Instance.Scene_Changing
            && SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City
            && UIMgr.Instance.HasClearPanel) {
            UIMgr.Instance.Open(EUIPage.UI_Dragon_Gift);
            ClickChecked = false;
        }

        // This check comes after the click handling, so a pending tap can still open the page
        // before box data exists.
        if (TickMgr.Instance == null || TickMgr.Instance.dragonGoldBox == null) {
            return;
        }
        // PassSeds is total minus left. For example, total 3600 and left 600 give PassSeds 3000,
        // and BarContent shows 600 seconds.
        Seconds = TickMgr.Instance.dragonGoldBox.total_time;
        PassSeds = Seconds - TickMgr.Instance.dragonGoldBox.left_time;
        UpdateText();
        UpdateSlider();
        UpdateBg();
    }

    public override string Tips {
        get {
            if (Seconds <= PassSeds) {
                return I18N.T("progressbar_state_10");
            }
            return string.Empty;
        }
    }

}
