/*
 * Base for groups that show sprite tips over several scene anchors at once, one per anchor
 * transform, keyed by its instance ID. ShowTips spawns a ResObjTip effect, sets its top sprite
 * from SpriteName and makes it clickable to request a workshop reward; HideTip and Dispose destroy
 * tips. Update rescales every live tip when the camera-derived Scale changes, so it must be called
 * each frame. Subclasses supply the FOV and scale bounds, camera, sprite name and optional parent.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class BaseSpriteTipObjGroup : System.IDisposable, ITipObjectGroup
{
    protected BaseSpriteTipObjGroup()
    {
    }

    /// <summary>
    /// Maps an anchor transform's instance ID to the tip spawned for it; HideTip must be given that
    /// same ID.
    /// </summary>
    private readonly Dictionary<int, Transform> _tipGos = new Dictionary<int, Transform>();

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
                // _preFov holds the clamped value, so a camera FOV outside the bounds misses this
                // shortcut and is recomputed on each call.
                if (Mathf.Approximately(_preFov, fov))
                    return _scale;
                if (fov < MinFov)
                    fov = MinFov;
                else if (fov > MaxFov)
                    fov = MaxFov;
                // Maps FOV linearly onto the scale range; with bounds 3 to 6 and 35 to 70, FOV 4
                // gives 1/3, then 35 + 11.67 rounds to 47.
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

    public virtual void Reset()
    {
    }
    protected abstract string SpriteName { get; }

    protected virtual void OnDispose()
    {
    }

    protected virtual void OnShowTipsError(int errorCode)
    {
    }

    public void Dispose()
    {
        if (_tipGos.Count > 0)
        {
            foreach (var obj in _tipGos.Values)
            {
                UnityEngineExtends.DestroyImmediateObj(obj);
            }
            _tipGos.Clear();
        }
        OnDispose();
    }

    protected virtual void SetTweenRotation(TweenRotation rotation)
    {
    }

    public void MoveNext()
    {
    }

    /// <summary>
    /// args must hold at least two items with args[1] an int: it offsets the click id from 9990
    /// and, with args[0], feeds the workshop reward request. Error codes passed to OnShowTipsError
    /// are 1 for a null anchor, 2 for an anchor already showing a tip, 3 for a missing top child
    /// and 4 for a missing tip.
    /// </summary>
    public bool ShowTips(Transform trans, Vector3? offset = null, bool local = true, params object[] args)
    {
        if (trans == null)
        {
            Log.ETag("resobj", "ShowTips trans is null");
            OnShowTipsError(1);
            return false;
        }
        Transform tipGo = null;
        if (!_tipGos.ContainsKey(trans.GetInstanceID()))
        {
            _tipGos[trans.GetInstanceID()] = UIMgr.Instance.AddObjectFx("ResObjTip", trans.position, Scale, TagParent);
            var rotation = _tipGos[trans.GetInstanceID()].GetComponentInChildren<TweenRotation>();
            if (rotation)
                SetTweenRotation(rotation);
            // The offset is applied once at creation; the tip does not follow the anchor
            // afterwards.
            if (offset != null)
            {
                if (local)
                    _tipGos[trans.GetInstanceID()].transform.localPosition += offset.Value;
                else
                    _tipGos[trans.GetInstanceID()].transform.position += offset.Value;
            }
        }
        else
        {
            Log.ETag("resobj", "tip is showing");
            OnShowTipsError(2);
            return false;
        }
        var tip = SpriteName;
        Log.DTag("resobj", "ShowTips tip:{0}", tip);
        tipGo = _tipGos[trans.GetInstanceID()];
        if (tipGo)
        {
            var co = new ClickableObj(tipGo.GetComponent<BoxCollider>(), 9990 + (int)args[1], ClickResObj, args);
            co.Init();
            var tipText = tipGo.transform.FindChild("top");

            if (tipText)
            {
                var uiSprite = tipText.GetComponent<UISprite>();
                // A missing UISprite is reported but the call still returns true.
                if (uiSprite)
                    uiSprite.spriteName = tip;
                else
                    GalveniaSDK.ReportException("resobj", "the tipGo.top does not have UISprite", "ShowTips");
                return true;
            }
            GalveniaSDK.ReportException("resobj", "the tipGo.top is null", "ShowTips");
            OnShowTipsError(3);
        }
        else
        {
            GalveniaSDK.ReportException("resobj", "the tipGo is null", "ShowTips");
            OnShowTipsError(4);
        }
        return false;
    }

    private void ClickResObj(object[] args)
    {
        // Any other argument count ignores the click.
        if (args.Length == 2)
            WorkShopMgr.Instance.ReqWorkShopReward((int)args[0], (BuildingType)((int)args[1]));
    }

    public bool HideTip(int id)
    {
        if (_tipGos.ContainsKey(id))
        {
            UnityEngineExtends.DestroyImmediateObj(_tipGos[id]);
            _tipGos.Remove(id);
            return true;
        }
        return false;
    }

    public void Update()
    {
        if (Scale != _preScale)
        {
            foreach (var tipGo in _tipGos.Keys)
            {
                if (_tipGos[tipGo])
                {
                    // _preScale is set only when a live tip exists, so the check repeats every
                    // frame until one is shown.
                    _preScale = Scale;
                    _tipGos[tipGo].transform.localScale = new Vector3(Scale, Scale, Scale);
                }
            }
        }
    }
}
