/*
 * Drives a guide camera sweep on the object it is attached to. Inst schedules Inve 2.5 seconds
 * later, which records the start position, disables CameraDrag and starts the motion. OpenCloud
 * activates the guide root 5 seconds after Inve, and CloseMove, at 6 seconds, stops the motion,
 * re-enables CameraDrag and raises RemoveALL. If a network error is seen in Update or CloseMove,
 * the component destroys itself instead.
 */
using UnityEngine;

public class GuideDACamove : MonoBehaviour
{
    private const float XMax = 10f;
    private const float ZMax = 25f;

    /// <summary>
    /// Start position captured in Inve; each frame the sweep offsets are added to these values.
    /// </summary>
    private float _saveAxisY;
    private float _saveAxisX;
    private float _moveAxisX;
    private float _saveAxisZ;
    private float _moveAxisZ;

    private bool _isMove;

    private float _xValue;

    private float _zValue;

    private float speed = 0.6f;
    private float sprrd_2 = 10;

    protected void OnDestroy()
    {
        Log.I("guide", "GuideDACamove destroy");
    }
    public void Inst()
    {
        Invoke("Inve", 2.5f);
    }

    private void Inve()
    {
        _saveAxisY = gameObject.transform.localPosition.y;
        _saveAxisX = gameObject.transform.localPosition.x;
        _moveAxisX = gameObject.transform.localPosition.x;
        _saveAxisZ = gameObject.transform.localPosition.z;
        _moveAxisZ = gameObject.transform.localPosition.z;
        try
        {
            Log.I("guide", "Inve disable CameraDrag");
            CameraDrag.Instance.enabled = false;
        }
        catch
        {
        }
        _isMove = true;

        Invoke("OpenCloud", 5);
        Invoke("CloseMove", 6);
        Log.I("guide", "Inve");
    }

    protected void Update()
    {
        if ((bool) NetMgr.Instance && NetMgr.Instance.State == NetWorkState.Error)
        {
            Log.ETag("guide", "网络异常销毁GuideDACamove");
            this.DestroyComponent();
            return;
        }
        if (_isMove)
        {
            UpdatePosition();
        }
    }

    private void UpdatePosition()
    {
        
        // Amplitudes grow by 10 units per second and are capped: X reaches its limit of 10 after 1
        // second, and Z reaches 25 after 2.5 seconds.
        this._xValue += Time.deltaTime * this.sprrd_2;
        this._zValue += Time.deltaTime * this.sprrd_2;
        if (_xValue >= XMax)
        {
            _xValue = XMax;
        }
        if (_zValue >= ZMax)
        {
            _zValue = ZMax;
        }

        // Phase angles start at the saved coordinates and advance 0.6 radians per second, so the
        // camera traces a widening loop around its start point.
        _moveAxisX += Time.deltaTime*speed;
        _moveAxisZ += Time.deltaTime * speed;

        gameObject.transform.localPosition = new Vector3(_saveAxisX + _xValue*Mathf.Sin(_moveAxisX),
            _saveAxisY, _saveAxisZ + _zValue*Mathf.Cos(_moveAxisZ));

        // HasReady is set once, on the first moving frame.
        if (!CameraDrag.Instance.HasReady)
        {
            CameraDrag.Instance.HasReady = true;
            Log.I("guide", "UpdatePosition HasReady {0} localPosition {1}", CameraDrag.Instance.HasReady,
                gameObject.transform.localPosition);
        }
    }

    /// <summary>
    /// 开启云层
    /// </summary>
    private void OpenCloud()
    {
        GuideMgr.Instance.GuideRoot.gameObject.SetActive(true);
        Log.I("guide", "OpenCloud");
    }

    private void CloseMove()
    {
        if (NetMgr.Instance.State == NetWorkState.Error)
        {
            Log.ETag("guide", "网络异常销毁GuideDACamove");
            this.DestroyComponent();
            return;
        }
        _isMove = false;
        try
        {
            CameraDrag.Instance.enabled = true;
        }
        catch
        {
        }
        EventSysteam.RaiseRemoveALL();
        Log.I("guide", "CloseMove");
    }
}
