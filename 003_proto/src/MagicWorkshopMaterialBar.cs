/*
 * Drives a timed progress bar for the workshop's material production in the current castle. It
 * reads its state from DataMgr.CurCastleInfo, not from the seconds passed to the constructor. Each
 * OnTick refreshes the cached castle used by the building checks, then redraws the text, slider
 * and background. A check or finish click goes through OpenWorkShopMaterial, which opens the
 * material panel directly in the city scene. From the kingdom or alliance scene it requests a
 * switch to the city and sets ClickChecked, so a later tick opens the panel once the city is
 * active and UIMgr reports HasClearPanel true again.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class MagicWorkshopMaterialBar : BaseTimeBar
{
    /// <summary>
    /// Castle snapshot, refreshed at the start of each OnTick. It is null until the first tick, and
    /// while null HasBuild and HasBuildLocked both report false.
    /// </summary>
    private UserCastleInfo _castle;
    /// <summary>
    /// Set when a click first had to send the player to the city. OnTick uses it once and then
    /// clears it.
    /// </summary>
    protected bool ClickChecked = false;

    public MagicWorkshopMaterialBar(int cityid, int seconds, int passSeconds)
        : base(cityid, seconds, passSeconds)
    {

    }

    public override int BuyOrUseId
    {
        get
        {
            return 1;
        }
    }

    public override string TipContent
    {
        get
        {
            return string.Empty;
        }
    }

    protected override string BarContent
    {

        get
        {
            // The checks run in order. No workshop gives an empty label, a locked workshop shows a
            // fixed state text, and missing production info gives an empty label. Only after that
            // come the finish text or the remaining time.
            if (!HasBuild)
            {
                return string.Empty;
            }

            if (HasBuildLocked)
            {
                return I18N.T("progressbar_state_27");
            }

            if (DataMgr.CurCastleInfo.MakeMaterialInfo == null)
                return string.Empty;

            if (BarMode == TimeBarMode.Finish)
                return I18N.T("progressbar_state_24");

            // A negative remaining time is clamped to zero, so the formatter never gets a value
            // below zero.
            int seconds = DataMgr.CurCastleInfo.CanMakeMaterial2();
            if (seconds < 0)
                seconds = 0;
            return UIUsefulTool.FormatTimeStr(seconds);
        }
    }

    protected override string BarTitle
    {
        get
        {
            return I18N.T("magic_produce_04");
        }
    }

    protected override float CurSliderValue
    {
        get
        {
            if (DataMgr.CurCastleInfo.MakeMaterialInfo == null)
                return 0;

            // The slider is the elapsed share of the cooldown. For example, a total of 600 with
            // 150 left gives (600-150)/600 = 0.75. Zero or negative time left, or a zero total,
            // shows a full bar and skips the division.
            var cantime = DataMgr.CurCastleInfo.CanMakeMaterial();

            if (cantime <= 0 || DataMgr.CurCastleInfo.MakeMaterialTotalCd == 0)
                return 1;

            return (DataMgr.CurCastleInfo.MakeMaterialTotalCd - cantime) * 1f / DataMgr.CurCastleInfo.MakeMaterialTotalCd;
        }
    }

    public override TimeQueueType Type
    {
        get
        {
            return TimeQueueType.MagicWorkshopMaterial;
        }
    }

    private bool HasBuild
    {
        get
        {
			if(_castle ==null){
				return false;
			}
            var has = _castle.BuildData.HasBuild(BuildingType.btype_workshop);

            return has;
        }
    }

    private bool HasBuildLocked
    {
        get
        {
			if(_castle ==null){
				return false;
			}
            var lockBuild = _castle.BuildData.HasBuildLocked(BuildingType.btype_workshop);
            return lockBuild;
        }
    }

    public override BarCategory Category
    {
        get
        {
            return BarCategory.Magic;
        }
    }

    public override int Order
    {
        get
        {
            return 3;
        }
    }

    public override TimeBarMode BarMode
    {
        get
        {
            // A locked workshop or missing production info leaves the bar with no action.
            // Otherwise a remaining time of zero or less marks it finished, and any other value
            // offers a check.
            if ((HasBuildLocked || DataMgr.CurCastleInfo.MakeMaterialInfo == null))
                return TimeBarMode.None;

            if (DataMgr.CurCastleInfo.CanMakeMaterial() <= 0)
                return TimeBarMode.Finish;

            return TimeBarMode.Check;
        }
    }

    public override List<CityBuildInfo> BuildInfos
    {
        get
        {
            return DataMgr.Instance.GetCityBuildListByType(CGuID, BuildingType.btype_workshop);
        }
    }

    protected override string StrFirstIconSprite
    {
        get { return "Progressbar_Icon_front_15"; }
    }

    protected override bool BeShowEffect
    {
        get { return BarMode == TimeBarMode.Finish; }
    }

    protected override void DoCheckBarDone()
    {

    }

    public override string Tips
    {
        get { return string.Empty; }
    }

    protected override void OnTick()
    {
        // The cache refresh comes first so that HasBuild and HasBuildLocked, which BarContent
        // reads during UpdateText below, see the current castle.
        _castle = DataMgr.CurCastleInfo;

        // Completes a deferred open. It runs only after the scene switch started by
        // OpenWorkShopMaterial has ended in the city scene, and it keeps waiting on later ticks
        // until HasClearPanel turns true.
        if (ClickChecked && !SceneMgr.Instance.Scene_Changing && SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_City)
        {
            if (UIMgr.Instance.HasClearPanel)
            {
                if (DataMgr.CurCastleInfo.MakeMaterialInfo != null)
                {
                    UIMgr.Instance.Open(EUIPage.Ui_Magic_WorkShopMaterial);
                }
                else
                {
                    UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_55"));
                }
                ClickChecked = false;
            }

        }

        UpdateText();
        UpdateSlider();
        UpdateBg();
    }


    protected override void OnBarFinishedTrigger()
    {

    }

    protected override void OnUpdateProrgessbarData(BaseBar bar)
    {

    }

    protected override void DoCheck()
    {
        OpenWorkShopMaterial();
    }

    private void OpenWorkShopMaterial()
    {
        // Outside the city the panel is not opened directly. The click is flagged, HasClearPanel
        // is set to false, and OpenCityTimelyMuseum is dispatched with 1 for the kingdom or 2 for
        // the alliance scene; OnTick finishes the open.
        if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_KingDom)
        {
            ClickChecked = true;
            UIMgr.Instance.HasClearPanel = false;
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventEnum.OpenCityTimelyMuseum, 1));
        }
        else if (SceneMgr.Instance.Cur_Scene == Scene_Type.Scene_Alliance)
        {
            ClickChecked = true;
            UIMgr.Instance.HasClearPanel = false;
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventEnum.OpenCityTimelyMuseum, 2));
        }
        else
        {
            // Any other scene opens the panel at once. Without production info, a notice is shown
            // instead.
            if (DataMgr.CurCastleInfo.MakeMaterialInfo != null)
            {
                UIMgr.Instance.Open(EUIPage.Ui_Magic_WorkShopMaterial);
            }
            else
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("prompt_info_55"));
            }
        }
    }

    protected override void DoFinish()
    {
        // Finish clicks and check clicks share the same opening path.
        OpenWorkShopMaterial();
    }

}
