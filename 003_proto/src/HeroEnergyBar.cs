/*
 * Shows how long the hero point resource needs to fill its store, deriving a countdown from
 * DataMgr's HeroPoint data. Each tick the needed seconds are recomputed; when the result differs
 * from Seconds, the count restarts with PassSeds 0, and then the bar redraws. While the store is
 * filling, a check tap opens the speed up page. Once it is full, the tap opens the resource finder
 * in the kingdom scene. From another scene it moves to the castle position, and OnTick opens the
 * finder once the kingdom scene is active.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroEnergyBar : BaseTimeBar {
    /// <summary>
    /// Set when DoCheck starts the move from outside the kingdom scene, and cleared in OnTick after
    /// the resource finder opens.
    /// </summary>
    bool ClickChcked;
    public HeroEnergyBar(int cityid)
        : base(cityid, 0, 0) {
            ResourceData haseData = DataMgr.Instance.UserData.HeroPoint;
            Seconds = NeedSeconds;
            PassSeds = 0;
    }
    public override string TipContent {
        get { return string.Empty; }
    }
    protected override void OnUpdateProrgessbarData(BaseBar bar) {
    }
    public override List<CityBuildInfo> BuildInfos {
        get {
            return null;
        }
    }
    /// <summary>
    /// A zero or negative output rate returns 0, which keeps the division below from dividing by
    /// zero. Example: store 1000, current 400 and output 120 give 600 * 3600 / 120 = 18000 seconds.
    /// A current value above the store gives a negative result, which the Seconds &lt;= PassSeds
    /// tests read as full.
    /// </summary>
    int NeedSeconds {
        get {
            ResourceData haseData = DataMgr.Instance.UserData.HeroPoint;
            if (haseData.OutputNum <= 0) {
                return 0;
            }
            //需要多少秒 = (仓库容量 - 当前剩余值) * 3600 / 产出速率
            return (int)((haseData.StoreNum - haseData.CurrentNum) * 3600L / haseData.OutputNum);
        }   
    }
    protected override string BarTitle {
        get {
            return I18N.T("progressbar_type_07");
        }
    }
    /// <summary>
    /// Reads the resource directly, while BarContent compares times: with output at or below 0,
    /// Seconds is 0, so BarContent shows the full text even when this returns empty.
    /// </summary>
    public override string Tips {
        get {
            ResourceData haseData = DataMgr.Instance.UserData.HeroPoint;
            if (haseData.StoreNum <= haseData.CurrentNum) {
                return I18N.T("progressbar_state_14");
            }
            return string.Empty;
        }
    }
    public override int BuyOrUseId {
        get {
            return 0;
        }
    }
    protected override string BarContent {
        get {
            if(Seconds <= PassSeds ) {
                return I18N.T("progressbar_state_14");
            }
            return UIUsefulTool.FormatTimeStr(Seconds - PassSeds);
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
            return TimeQueueType.HeroEnergy;
        }
    }
    public override BarCategory Category {
        get {
            return BarCategory.Hero;
        }
    }
    public override int Order {
        get {
            return 1;
        }
    }
    /// <summary>
    /// Both branches return Check, so the mode is Check whatever the times are.
    /// </summary>
    public override TimeBarMode BarMode {
        get {
            if (Seconds > PassSeds) {
                return TimeBarMode.Check;
            }
            return TimeBarMode.Check;
        }
    }
    /// <summary>
    /// Any remaining time opens the speed up page with use-only data and resets
    /// UIHeroChangeCommon.defaultHeroID to 0.
    /// </summary>
    protected override void DoCheck() {
        if (Seconds > PassSeds) {
            UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataOnlyUse("res_7", string.Empty));
            UIHeroChangeCommon.defaultHeroID = 0;
        } else {
            if(SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom) {
                UIMgr.Instance.Open(EUIPage.UI_FindResource);
            } else {
                UserCastleInfo uc = DataMgr.CurCastleInfo;
                TaskGuideMgr.Instance.KingdomTargertPos = uc.Pos;
                UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, uc.Pos, false);
                ClickChcked = true;
            }

        }
    }

    protected override string StrFirstIconSprite {
        get {
            return "Progressbar_Icon_front_16";

        }
    }

    protected override bool BeShowEffect {
        get {
            ResourceData haseData = DataMgr.Instance.UserData.HeroPoint;
            return haseData.StoreNum <= haseData.CurrentNum;
        }
    }

    protected override void DoCheckBarDone() {
    }
    protected override void OnTick() {
        if (ClickChcked && !SceneMgr.Instance.Scene_Changing && SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom) {
                        
            UIMgr.Instance.Open(EUIPage.UI_FindResource);
            ClickChcked = false;
        }
        // PassSeds is zeroed on every change, so whenever the needed time moves, for example after
        // points are spent, the bar restarts from the new total.
        if (NeedSeconds != Seconds) {
            Seconds = NeedSeconds;
            PassSeds = 0;
        }
        UpdateText();
        UpdateSlider();
        UpdateBg();
    }
    protected override void OnBarFinishedTrigger() {
    }
}
