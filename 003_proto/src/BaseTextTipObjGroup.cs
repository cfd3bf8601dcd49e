/*
 * Base for groups that show one text tip at a time over a scene anchor. ShowTips spawns a
 * PatrolTip effect, fills its top label from Tips, and registers a timer callback that moves the
 * tip onto the anchor each tick until MaxCounter runs out or the anchor goes away, then destroys
 * it. Curindex, advanced by MoveNext, lets subclasses pick which text Tips returns. Update must
 * run each frame to rescale the tip with the camera FOV.
 */
using UnityEngine;

public abstract class BaseTextTipObjGroup : System.IDisposable, ITipObjectGroup
{
    protected BaseTextTipObjGroup()
    {
    }

    /// <summary>
    /// Shared with subclasses, which read it in Tips and may clamp or reset it.
    /// </summary>
    protected int Curindex;

    protected abstract int TipsCount { get; }

    protected virtual Transform TagParent
    {
        get
        {
            return null;
        }
    }

    private float _preFov;
    int _preScale = -1;
    private int _scale;
    private Transform _tipGo;

    /// <summary>
    /// Counts timer ticks for the current tip.
    /// </summary>
    private int _counter;
    protected abstract int MaxCounter { get; }

    protected abstract float MinFov { get; }
    protected abstract float MaxFov { get; }
    protected abstract float MinScale { get; }
    protected abstract float MaxScale { get; }

    protected virtual int Scale
    {
        get
        {
            if (FovCamera != null)
            {
                var fov = FovCamera.fieldOfView;
                if (Mathf.Approximately(_preFov, fov))
                    return _scale;
                if (fov < MinFov)
                    fov = MinFov;
                else if (fov > MaxFov)
                    fov = MaxFov;
                // With CastleTipGroup's bounds 20 to 30 and 23 to 46, FOV 22 gives 0.2, then 23 +
                // 4.6 rounds to 28.
                var scale = (fov - MinFov) / (MaxFov - MinFov);
                _scale = Mathf.RoundToInt(MinScale + scale * (MaxScale - MinScale));
                _preFov = fov;
                return _scale;
            }
            return DefaultScale;
        }
    }

    protected abstract int DefaultScale { get; }
    protected abstract Camera FovCamera { get; }
    protected abstract string Tips { get; }
    public abstract void Reset();

    protected virtual void OnDispose()
    {
    }

    protected virtual void OnShowTipsError(int errorCode)
    {
    }

    public void Dispose()
    {
        if (_tipGo)
        {
            UnityEngineExtends.DestroyImmediateObj(_tipGo);
            // Nulling the field also makes a running timer callback see no tip and return false.
            _tipGo = null;
        }
        OnDispose();
    }

    public void MoveNext()
    {
        //保留这个函数是为了让SceneObj那边的对应功能没有异常，不允许随意删除
        Curindex++;
    }

    /// <summary>
    /// Error codes match the sprite group: 1 null anchor, 2 tip already showing, 3 no top child, 4
    /// no tip.
    /// </summary>
    public bool ShowTips(Transform trans, Vector3? offset = null, bool local = true, params object[] args)
    {
        Log.I("patrol", "ShowTips");
        if (trans == null)
        {
            Log.ETag("patrol", "ShowTips trans is null");
            OnShowTipsError(1);
            return false;
        }
        if (_tipGo == null)
        {
            _tipGo = UIMgr.Instance.AddObjectFx("PatrolTip", trans.position, Scale, TagParent);
        }
        else
        {
            Log.ETag("patrol", "tip is showing");
            OnShowTipsError(2);
            return false;
        }
        // Reached only for a newly created tip, so each one gets the full lifetime.
        _counter = 0;
        var tip = Tips;
        Log.DTag("patrol", "ShowTips tip:{0}", tip);
        if (_tipGo)
        {
            TimerMgr.Instance.AddTimer(() =>
            {
                // With MaxCounter 100 the callback repositions the tip 101 times (counter 0 to
                // 100) and destroys it on the next call.
                if (_counter > MaxCounter)
                {
                    if (_tipGo)
                        UnityEngineExtends.DestroyImmediateObj(_tipGo);
                    _tipGo = null;
                    return false;
                }

                if (_tipGo == null)
                    return false;
                if (trans == null)
                {
                    if (_tipGo)
                    {
                        UnityEngineExtends.DestroyImmediateObj(_tipGo);
                        _tipGo = null;
                    }
                    return false;
                }
                // Position is reset to the anchor before the offset is added, so the offset does
                // not build up across ticks.
                _tipGo.transform.position = trans.position;
                if (offset != null)
                {
                    if (local)
                        _tipGo.transform.localPosition += offset.Value;
                    else
                        _tipGo.transform.position += offset.Value;
                }
                ++_counter;
                return true;
            }, 0, 0.01f, 0);
            var tipText = _tipGo.transform.FindChild("top");
            if (tipText)
            {
                var uiLabel = tipText.GetComponent<UILabel>();
                // A missing UILabel is reported but the call still returns true.
                if (uiLabel)
                    uiLabel.text = tip;
                else
                    GalveniaSDK.ReportException("patrol", "the tipGo.top does not have uilabel", "ShowTips");
                return true;
            }
            GalveniaSDK.ReportException("patrol", "the tipGo.top is null", "ShowTips");
            OnShowTipsError(3);
        }
        else
        {
            GalveniaSDK.ReportException("patrol", "the tipGo is null", "ShowTips");
            OnShowTipsError(4);
        }
        return false;
    }

    public void Update()
    {
        if (Scale != _preScale)
        {
            if (_tipGo)
            {
                _preScale = Scale;
                _tipGo.transform.localScale = new Vector3(Scale, Scale, Scale);
            }
        }
    }
}
