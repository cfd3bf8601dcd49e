/*
 * Shows a clickable hero face icon over one anchor and, when clicked, opens the reward page of the
 * AllianceHeroObj passed as the first click argument. ShowTips spawns a HeroPlayerIcon effect at
 * the anchor and wraps its BoxCollider in a ClickableObj; Dispose destroys it. Update applies
 * Scale to the icon each frame.
 */
using UnityEngine;


public class HeroPlayerFaceTip : System.IDisposable, ITipObjectGroup
{
    protected string Icon;
    public HeroPlayerFaceTip(string icon)
    {
        Icon = icon;
    }

    int _preScale = -1;
    private Transform _tipGo;
    private float _preFov;

    private int _scale;
    protected virtual float MinFov
    {
        get { return 3; }
    }
    protected virtual float MaxFov
    {
        get { return 6; }
    }
    protected virtual float MinScale
    {
        get { return DefaultScale; }
    }
    protected virtual float MaxScale
    {
        get { return 60; }
    }
    protected virtual int DefaultScale
    {
        get { return 30; }
    }
    protected virtual Camera FovCamera
    {
        get { return Director.Instance.GetCamera(CameraType.MainCamera); }
    }
    private Transform _trans;
    /// <summary>
    /// Returns 30 regardless of the camera, so the FOV bounds above do not affect the size unless a
    /// subclass overrides Scale.
    /// </summary>
    protected virtual int Scale
    {
        get
        {
            return 30;
        }
    }

    public virtual void Reset()
    {
    }

    public void MoveNext()
    {
    }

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
            _tipGo = null;
        }
        OnDispose();
    }





    public bool ShowTips(Transform trans, Vector3? offset = null, bool local = true, params object[] args)
    {
        Log.I("patrol", "ShowTips");
        if (trans == null)
        {
            Log.ETag("patrol", "ShowTips trans is null");
            OnShowTipsError(1);
            return false;
        }
        // Only one icon per instance: a second call while it exists fails with error code 2.
        if (_tipGo == null)
        {
            _trans = trans;
            _tipGo = UIMgr.Instance.AddObjectFx("HeroPlayerIcon", trans.position, Scale, null);
        }
        else
        {
            Log.ETag("patrol", "tip is showing");
            OnShowTipsError(2);
            return false;
        }
        if (_tipGo)
        {
            // The click id is the icon's own instance ID; args are passed through, so args[0] must
            // be the owning AllianceHeroObj for the click to do anything.
            ClickableObj co = new ClickableObj(_tipGo.GetComponent<BoxCollider>(), _tipGo.GetInstanceID(), ClickAllianceHeroFace, args);
            co.Init();
            return true;

        }

        GalveniaSDK.ReportException("patrol", "the tipGo is null", "ShowTips");
        OnShowTipsError(4);

        return false;
    }

    private void ClickAllianceHeroFace(object[] args)
    {
        if (args == null || args.Length == 0)
        {
            Log.ETag("alliance", "ClickAllianceHeroFace args error");
            return;
        }
        var ahObj = args[0] as AllianceHeroObj;
        if (ahObj == null)
        {
            Log.ETag("alliance", "ClickAllianceHeroFace args type error");
            return;
        }
        ahObj.ShowUi();
    }

    public void Update()
    {
        if (Scale != _preScale)
        {
            if (_tipGo)
            {
                // With a constant Scale this runs once after the icon appears, then never again.
                _preScale = Scale;
                _tipGo.transform.localScale = new Vector3(Scale, Scale, Scale);
            }
        }
    }
}
