/*
 * Base for land buildings that show a progress-bar effect and a clickable action icon above their
 * land, driven by two castle time queues: the shared Building queue and an extra queue chosen by
 * each subclass. Each state hook calls ShowProgress and then ShowIcon, which create, update or
 * dispose the effect objects held in _progressBar and _curIconGo. A click listener added in the
 * constructor and removed in OnDispose turns icon clicks on this land into advance-finish,
 * alliance-help or troop-collection requests, picked by IconType. A queue only counts when it is
 * busy and tied to this land.
 */
using System;
using proto.new_message;
using UnityEngine;

/// <summary>
/// 带进度条的LandBuild
/// </summary>
public abstract class LandBuildProgressBar : LandBuild
{
    /// <summary>
    /// Wrapper around the spawned progress effect, null while none is shown; only AddProgressBar
    /// sets it and only RemoveProgressBar clears it.
    /// </summary>
    private LandBuildProgress _progressBar;
    /// <summary>
    /// Subclasses return their own time queue here; ExtraBar filters it through IsMyBarBusy, so an
    /// idle or null bar simply means no extra progress.
    /// </summary>
    protected abstract BaseBar ExtraProgressBar { get; }

    protected LandBuildProgressBar(int landid)
        : base(landid)
    {
        // Every instance listens on the same city-land channel; OnDispose removes this listener
        // again.
        AddEventListener();
    }

    protected virtual UnityEngine.Transform BuildIconFxParent
    {
        get
        {
            return null;
        }
    }

    protected virtual int BuildIconFxScale
    {
        get
        {
            return 140;
        }
    }

    /// <summary>
    /// ShowIcon divides this by BuildIconFxScale before use, so overrides give the offset at the
    /// scaled size.
    /// </summary>
    protected virtual Vector3 BuildIconFxOffset
    {
        get
        {
            return Vector3.zero;
        }
    }

    /// <summary>
    /// True once AddProgressBar has succeeded. It is reset only when ShowProgress finds no bar to
    /// show or progress is disabled. Removing a finished bar leaves it true, so no new effect is
    /// spawned until such a reset.
    /// </summary>
    private bool _addProgress;

    protected string ProgressFx
    {
        get { return "FXProgressBar"; }
    }

    /// <summary>
    /// Off by default, so ShowProgress disposes any progress effect unless a subclass opts in.
    /// </summary>
    protected virtual bool CanShowProgressFx
    {
        get
        {
            return false;
        }
    }

    protected virtual int ProgressFxScale
    {
        get
        {
            return 60;
        }
    }

    protected virtual UnityEngine.Vector3 ProgressFxOffset
    {
        get
        {
            return UnityEngine.Vector3.zero;
        }
    }

    private void AddEventListener()
    {
        EventMgr.Instance.AddEventListener<BuildIconEventArgs>(ECmdTo.ECmdTo_CityLand, OnClickBuildIcon);
    }

    private void RemoveEventListener()
    {
        EventMgr.Instance.RemoveEventListener<BuildIconEventArgs>(ECmdTo.ECmdTo_CityLand, OnClickBuildIcon);
    }

    /// <summary>
    /// Each guard drops an event with missing data or one aimed at another land, because every land
    /// building receives every click on this channel.
    /// </summary>
    private void OnClickBuildIcon(CoreEvent<BuildIconEventArgs> arg)
    {
        if (arg.Data == null)
        {
            return;
        }
        if (arg.Data.BuildInfo == null
            || arg.Data.Bar == null)
        {
            return;
        }
        if (arg.Data.BuildInfo.LandID != LandId)
        {
            return;
        }
        BaseBar bar;
        // The action follows this building's current IconType. The clicked bar's Type only picks
        // which queue to finish or to ask help for.
        switch (IconType)
        {
            case BuildIconType.Free:
                {
                    switch (arg.Data.Bar.Type)
                    {
                        // Only Building and Develop queues are finished early here; any other
                        // queue type sends no request.
                        case TimeQueueType.Building:
                            DataMgr.Instance.c2s_AdvanceFinish_request(internal_operate_type.internal_operate_type_build);
                            break;
                        case TimeQueueType.Develop:
                            DataMgr.Instance.c2s_AdvanceFinish_request(internal_operate_type.internal_operate_type_technology);
                            break;
                    }
                }
                break;
            case BuildIconType.Help:
                {
                    switch (arg.Data.Bar.Type)
                    {
                        case TimeQueueType.Building:
                            bar = BuildingBar;
                            break;
                        // Any non-Building queue uses ExtraBar, which is null once that queue is
                        // no longer busy for this land, so no help request is sent.
                        default:
                            bar = ExtraBar;
                            break;
                    }
                    if (bar != null)
                    {
                        NetMgr.Instance.UINetAlliaceMsg.Send_LeagueHelp_Request(bar);
                    }
                }
                break;
            case BuildIconType.GetArmy:
                {
                    // Collection sends only the castle guid and land id; the clicked bar is not
                    // used.
                    TroopArmyMgr.Instance.ReqTroopArmy(DataMgr.CCastleGuid, LandId);
                }
                break;
        }
    }

    /// <summary>
    /// Spawns the progress effect only when the land's scene object exists. ShowProgress stores the
    /// result in _addProgress, so a failed attempt is retried on its next call.
    /// </summary>
    private bool AddProgressBar()
    {
        UnityEngine.Transform landBuildGo = CitySceneMgr.Instance.GetCityLandObj(LandId);
        if (landBuildGo == null)
        {
            return false;
        }

        var go = AddObjectFx(LandId, ProgressFx, ProgressFxScale, null, ProgressFxOffset);
        if (go == null)
        {
            return false;
        }
        go.name = "progress_" + LandId;
        _progressBar = new LandBuildProgress(go);
        return true;
    }

    protected void UpdateProgress(BaseBar bar)
    {
        if (_progressBar != null)
        {
            _progressBar.Update(bar);
        }
    }

    /// <summary>
    /// Does nothing when no effect is shown and always returns true, so it can be called on every
    /// state change.
    /// </summary>
    protected bool RemoveProgressBar()
    {
        if (_progressBar != null)
        {
            _progressBar.Dispose();
            _progressBar = null;
        }

        return true;
    }

    /// <summary>
    /// Recomputed on every read: the extra queue when it is busy and linked to this land, else
    /// null.
    /// </summary>
    protected BaseBar ExtraBar
    {
        get
        {
            var bar = ExtraProgressBar;
            if (IsMyBarBusy(bar))
            {
                return bar;
            }
            return null;
        }
    }

    protected BaseBar BuildingBar
    {
        get
        {
            var bar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Building);
            if (IsMyBarBusy(bar))
            {
                return bar;
            }
            return null;
        }
    }

    /// <summary>
    /// A busy UnLockLandBar counts for any land without a LandID check. Any other busy bar counts
    /// only when one of its BuildInfos names this land. Null or idle bars, and bars with null
    /// BuildInfos, never count.
    /// </summary>
    private bool IsMyBarBusy(BaseBar bar)
    {
        var ret = false;
        if (bar != null
            && bar.IsBusy)
        {
            if (bar is UnLockLandBar)
            {
                ret = true;
            }
            else
            {
                if (bar.BuildInfos != null)
                {
                    ret = bar.BuildInfos.FindIndex(item => item.LandID == LandId) > -1;
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// bar1 is the Building bar, already filtered by the caller or null, and bar2 is the extra
    /// queue. If progress is disabled or neither bar applies, the effect is removed and
    /// _addProgress is reset.
    /// </summary>
    private void ShowProgress(BaseBar bar1)
    {
        if (!CanShowProgressFx)
        {
            RemoveProgressBar();
            _addProgress = false;
            return;
        }
        var bar2 = ExtraBar;
        if (bar1 != null || bar2 != null)
        {
            if (!_addProgress)
            {
                _addProgress = AddProgressBar();
            }
            if (_addProgress)
            {
                if (bar1 != null && bar2 != null)
                {
                    var seds1 = bar1.Seconds - bar1.PassSeds;
                    var seds2 = bar2.Seconds - bar2.PassSeds;
                    // With both running, the bar with less time left is shown. For example, bar1
                    // at 300 s with 100 passed has 200 left and bar2 at 60 s with 30 passed has 30
                    // left, so bar2 is shown; on a tie bar1 wins.
                    if (seds1 > seds2)
                    {
                        UpdateProgress(bar2);
                    }
                    else
                    {
                        UpdateProgress(bar1);
                    }
                }
                else if (bar1 != null)
                {
                    // A lone bar whose passed seconds have reached its total is finished, so the
                    // effect is removed instead of showing a full bar.
                    if (bar1.Seconds <= bar1.PassSeds)
                    {
                        RemoveProgressBar();
                    }
                    else
                    {
                        UpdateProgress(bar1);
                    }
                }
                else
                {
                    if (bar2.Seconds <= bar2.PassSeds)
                    {
                        RemoveProgressBar();
                    }
                    else
                    {
                        UpdateProgress(bar2);
                    }
                }
            }
        }
        else
        {
            RemoveProgressBar();
            _addProgress = false;
        }
    }

    private string _curBuildIconFx;
    private string BuildIconFx
    {
        get
        {
            return "BuildIcon";
        }
    }

    /// <summary>
    /// Sprite name for the icon; None yields an empty string, and ShowIcon hides the icon for None
    /// without applying it.
    /// </summary>
    private string BuildIconFxSprite
    {
        get
        {
            switch (IconType)
            {
                case BuildIconType.Free:
                    return "button_free";
                case BuildIconType.Help:
                    return "button_help";
                case BuildIconType.GetArmy:
                    return "btn_suiji_5";
                default:
                    return string.Empty;
            }
        }
    }

    protected abstract BuildIconType IconType { get; }
    private LandBuildIconObj _curIconGo;
    /// <summary>
    /// Keeps at most one icon. A new effect is spawned only when no icon exists or the wanted
    /// sprite has changed; otherwise the existing icon is shown again. The icon is hidden unless a
    /// queue is busy for this land and the land object exists.
    /// </summary>
    private void ShowIcon(CityBuildInfo info)
    {
        if (BuildingBar == null
            && ExtraBar == null)
        {
            HideIcon();
            return;
        }
        var sprite = BuildIconFxSprite;
        if (IconType != BuildIconType.None)
        {
            var landObj = CitySceneMgr.Instance.GetCityLandObj(LandId);
            if (landObj == null)
            {
                HideIcon();
                return;
            }
            if (_curIconGo == null || sprite != _curBuildIconFx)
            {
                HideIcon();

                // The offset is divided by the scale. For example, the core building's (-42.4,
                // 10.7, -157.7) at the default scale 140 becomes about (-0.303, 0.076, -1.126).
                var go = AddObjectFx(LandId, BuildIconFx, BuildIconFxScale, BuildIconFxParent, BuildIconFxOffset / BuildIconFxScale);
                if (go != null)
                {
                    go.name += "_" + LandId;
                    var sprites = go.GetComponentInChildren<UISprite>();
                    if (sprites)
                    {
                        sprites.spriteName = sprite;
                    }
                    _curBuildIconFx = sprite;

                    // Free prefers a Building bar that can be finished free, then the extra bar.
                    // Help prefers whichever bar has not yet asked for help. If neither qualifies,
                    // _curIconGo stays null and the spawned object is destroyed below.
                    switch (IconType)
                    {
                        case BuildIconType.Free:
                            {
                                if (BuildingBar != null && BuildingBar.IsFree)
                                {
                                    _curIconGo = new LandBuildIconObj(go.transform, LandId, info, BuildingBar);
                                }
                                else if (ExtraBar != null && ExtraBar.IsFree)
                                {
                                    _curIconGo = new LandBuildIconObj(go.transform, LandId, info, ExtraBar);
                                }
                            }
                            break;
                        case BuildIconType.Help:
                            {
                                if (BuildingBar != null && !BuildingBar.isHelpApplyed)
                                {
                                    _curIconGo = new LandBuildIconObj(go.transform, LandId, info, BuildingBar);
                                }
                                else if (ExtraBar != null && !ExtraBar.isHelpApplyed)
                                {
                                    _curIconGo = new LandBuildIconObj(go.transform, LandId, info, ExtraBar);
                                }
                            }
                            break;
                        case BuildIconType.GetArmy:
                            {
                                _curIconGo = new LandBuildIconObj(go.transform, LandId, info, ExtraBar);
                            }
                            break;
                    }
                    // The AfterDestroy callback clears _curIconGo, so a later ShowIcon spawns a
                    // new icon instead of reusing the old reference.
                    var zgo = new JalleMexObject(go);
                    zgo.AfterDestroy = (o) =>
                    {
                        _curIconGo = null;
                    };
                    // No wrapper matched the type's condition, so the object just spawned is
                    // discarded at once.
                    if (_curIconGo == null)
                    {
                        go.DestroyImmediateObj();
                    }
                }
            }
            else
            {
                if (_curIconGo != null)
                {
                    _curIconGo.Show();
                }
            }
        }
        else
        {
            HideIcon();
        }
    }

    private void HideIcon()
    {
        if (_curIconGo != null)
        {
            _curIconGo.Dispose();
            _curIconGo = null;
        }
    }

    /// <summary>
    /// BuildingBar already applies IsMyBarBusy, so only an upgrade on this land drives the progress
    /// effect.
    /// </summary>
    protected sealed override bool OnCreating(CityBuildInfo info)
    {
        ShowProgress(BuildingBar);
        ShowIcon(info);
        return true;
    }

    protected sealed override bool OnUpdating(CityBuildInfo info)
    {
        ShowProgress(BuildingBar);
        ShowIcon(info);
        return true;
    }

    protected sealed override bool OnDestroy(CityBuildInfo info)
    {
        // Same filtering as BuildingBar, written out inline.
        var bbar = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Building);
        if (!IsMyBarBusy(bbar))
        {
            bbar = null;
        }
        ShowProgress(bbar);
        ShowIcon(info);
        return true;
    }

    protected sealed override bool OnNormal(CityBuildInfo info)
    {
        // In the normal state no Building bar is passed; the extra queue alone can still show
        // progress.
        ShowProgress(null);
        ShowIcon(info);
        return true;
    }

    /// <summary>
    /// Releases the icon, the progress effect and the click listener that was added in the
    /// constructor.
    /// </summary>
    protected override void OnDispose()
    {
        HideIcon();
        RemoveProgressBar();
        RemoveEventListener();
    }

    protected override void LateUpdate(CityBuildInfo info)
    {
    }
}

/// <summary>
/// Payload of the land click event. OnClickBuildIcon acts only when both fields are non-null and
/// BuildInfo names its own land.
/// </summary>
public class BuildIconEventArgs
{
    public CityBuildInfo BuildInfo;
    public BaseBar Bar;
}
