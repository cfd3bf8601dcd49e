/*
 * Shows one "LabelTip" effect above a transform, filling its lblName and lblDesc labels with Text
 * and Text2. Only one tip can exist per instance: ShowTips creates it once, and further calls fail
 * until Dispose destroys it. Update is meant to be called each frame by the owner, and it writes
 * Scale as a uniform local scale only when the value changes. Failures are passed to
 * OnShowTipsError with code 1 for a null transform, 2 when a tip is already showing and 4 when the
 * effect could not be created.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class LabelTip : IDisposable, ITipObjectGroup
{
    private float _preFov;

    /// <summary>
    /// Starts at -1, so the first Update applies Scale as long as Scale is not -1.
    /// </summary>
    private int _preScale = -1;

    private int _scale;

    private Transform _tipGo;

    private Transform _trans;
    protected string Text;

    protected string Text2;

    /// <summary>
    ///     根据屏幕可视范围调整大小的最小视野值
    /// </summary>
    protected virtual float MinFov
    {
        get { return 3f; }
    }

    /// <summary>
    ///     根据屏幕可视范围调整大小的最大视野值
    /// </summary>
    protected virtual float MaxFov
    {
        get { return 6f; }
    }

    /// <summary>
    ///     动态的缩放值的下限值，部分情况下一直保持相机大小缩放的时候会有效果
    /// </summary>
    protected virtual float MinScale
    {
        get { return 35f; }
    }

    /// <summary>
    ///     动态的缩放值的上限值
    /// </summary>
    protected virtual float MaxScale
    {
        get { return 70f; }
    }

    protected virtual int DefaultScale
    {
        get { return 35; }
    }

    /// <summary>
    ///     动态预设缩放的参考摄像机
    /// </summary>
    protected virtual Camera FovCamera
    {
        get { return Director.Instance.GetCamera(CameraType.MainCamera); }
    }

    protected virtual int Scale
    {
        get { return 46; }
    }

    /// <summary>
    ///     重置某个提示框组，让他重新布局
    /// </summary>
    public virtual void Reset()
    {
    }

    /// <summary>
    ///     通知移动到下一个提示
    /// </summary>
    public void MoveNext()
    {
    }

    protected virtual void OnDispose()
    {
    }

    protected virtual void OnShowTipsError(int errorCode)
    {
    }
    #region IDisposable

    /// <summary>
    ///     透传给具体提示框组，有回调时回调，有自己的释放函数
    /// </summary>
    public void Dispose()
    {
        // Destroyed immediately and nulled, so the next ShowTips can create a fresh tip.
        if (_tipGo)
        {
            _tipGo.DestroyImmediateObj();
            _tipGo = null;
        }

        OnDispose();
    }
    #endregion  

    public LabelTip(string text, string text2)
    {
        Text = text;
        Text2 = text2;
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
        // The effect is placed at the world position of trans and scaled by Scale when it is
        // created.
        if (_tipGo == null)
        {
            _trans = trans;
            _tipGo = UIMgr.Instance.AddObjectFx("LabelTip", trans.position, Scale);
            if (_tipGo)
                _tipGo.transform.localRotation = Quaternion.identity;
        }
        else
        {
            Log.ETag("patrol", "tip is showing");
            OnShowTipsError(2);
            return false;
        }
        if (_tipGo)
        {
            // When local is true the offset is added to localPosition, otherwise to the world
            // position.
            if (offset != null)
            {
                if (local)
                    _tipGo.transform.localPosition += offset.Value;
                else
                    _tipGo.transform.position += offset.Value;
            }
            var lbl = _tipGo.transform.FindChild("lblName").GetComponent<UILabel>();
            var lbl2 = _tipGo.transform.FindChild("lblDesc").GetComponent<UILabel>();

            if (lbl)
            {
                lbl.transform.SetActive(true);
                lbl.text = Text;
            }

            if (lbl2)
            {
                lbl2.transform.SetActive(true);
                lbl2.text = Text2;
            }
            return true;
        }

        GalveniaSDK.ReportException("patrol", "the tipGo is null", "ShowTips");
        OnShowTipsError(4);
        return false;
    }

    /// <summary>
    /// For example, with Scale at 46 the first call sets the scale to (46, 46, 46), and later calls
    /// do nothing until Scale returns a different value.
    /// </summary>
    public void Update()
    {
        if (Scale != _preScale && _tipGo)
        {
            _preScale = Scale;
            _tipGo.transform.localScale = new Vector3(Scale, Scale, Scale);
        }
    }
}
