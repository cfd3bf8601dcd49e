/*
 * Dragon magic gift bar, matching the gold bar but reading TickMgr's dragonMagicBox, opening the
 * DragonMagic box type and using its own title key and order 2. OnTick first finishes a pending
 * check tap in the city scene. It then reloads Seconds and PassSeds from the box's total and left
 * time and redraws.
 */
using System.Collections.Generic;
using UnityEngine;

public class DragonMagicBar : DragonBar {
    public DragonMagicBar(int cityid)
        : base(cityid) {
    }

    protected override string BarTitle {
        get {
            return I18N.T("progressbar_type_05");
        }
    }
    public override TimeQueueType Type {
        get {
            return TimeQueueType.DragonMagic;
        }
    }
    public override List<CityBuildInfo> BuildInfos {
        get {
            return null;
        }
    }
    public override int Order {
        get {
            return 2;
        }
    }

    protected override void DoFinish() {
        // Opening is only requested when the server reports no left time; otherwise a notice is
        // added to the main UI.
        if (TickMgr.Instance.dragonMagicBox.left_time > 0) {
            UIMgr.Instance.AddMainUINotify(I18N.T("dragon_gift_10"), false);
            return;
        }
        Utils.ReqOpenBox(BoxType.DragonMagic, TickMgr.Instance.dragonMagicBox.itemid, OpenMagicBoxResp);
    }


    protected override void OnTick() {
        if (ClickChecked && !SceneMgr.Instance.Scene_Changing
            && SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City
            && UIMgr.Instance.HasClearPanel) {
            UIMgr.Instance.Open(EUIPage.UI_Dragon_Gift);
            ClickChecked = false;
        }

        // Without box data the bar keeps its previous times and is not redrawn this tick.
        if (TickMgr.Instance == null || TickMgr.Instance.dragonMagicBox == null) {
            return;
        }
        // For example, total 7200 with left 0 gives PassSeds 7200, so BarContent shows the ready
        // text and BarMode returns Finish.
        Seconds = TickMgr.Instance.dragonMagicBox.total_time;
        PassSeds = Seconds - TickMgr.Instance.dragonMagicBox.left_time;
        UpdateText();
        UpdateSlider();
        UpdateBg();
    }

    protected override string BarContent {
        get {
            if (Seconds <= PassSeds) {
                return I18N.T("progressbar_state_10");
            }
            return UIUsefulTool.FormatTimeStr(Seconds - PassSeds);
        }
    }

    protected override void OnUpdateProrgessbarData(BaseBar bar) {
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
