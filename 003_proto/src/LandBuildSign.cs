/*
 * Sign-in land building with no time queue and no progress effect. Each LateUpdate polls the
 * activity state held by NetMgr and acts only when that state changes. None calls RemoveSignTag,
 * Sign calls ShowSign and any other state calls ShowSignReward. The stored state then suppresses
 * repeats until the next change.
 */
using proto.new_message;

/// <summary>
/// 签到
/// </summary>
public class LandBuildSign : LandBuildCommon
{
    public LandBuildSign(int landid)
        : base(landid)
    {
    }

    protected sealed override BaseBar ExtraProgressBar
    {
        get { return null; }
    }

    protected override bool CanShowProgressFx
    {
        get
        {
            return false;
        }
    }

    protected override void LateUpdate(CityBuildInfo info)
    {
        base.LateUpdate(info);
        ShowFx();
    }

    /// <summary>
    /// Last handled activity state as an int. It starts at 0, so whichever state casts to 0 counts
    /// as already handled on the first frame and triggers no call.
    /// </summary>
    private int _curSignActivityState;
    private void ShowFx()
    {
        // Returns without action while the network manager or its activity handler is not
        // available yet, and checks again next frame.
        if (NetMgr.Instance == null)
        {
            return;
        }
        if (NetMgr.Instance.UIMsgActivity != null)
        {
            if (NetMgr.Instance.UIMsgActivity.ActivityState == SignActivityState.None)
            {
                if (_curSignActivityState != (int) NetMgr.Instance.UIMsgActivity.ActivityState)
                {
                    NetMgr.Instance.UIMsgActivity.RemoveSignTag();
                    _curSignActivityState = (int)NetMgr.Instance.UIMsgActivity.ActivityState;
                }
            }
            else if (NetMgr.Instance.UIMsgActivity.ActivityState == SignActivityState.Sign)
            {
                if (_curSignActivityState != (int)NetMgr.Instance.UIMsgActivity.ActivityState)
                {
                    NetMgr.Instance.UIMsgActivity.ShowSign();
                    _curSignActivityState = (int)NetMgr.Instance.UIMsgActivity.ActivityState;
                }
            }
            else
            {
                if (_curSignActivityState != (int) NetMgr.Instance.UIMsgActivity.ActivityState)
                {
                    NetMgr.Instance.UIMsgActivity.ShowSignReward();
                    _curSignActivityState = (int)NetMgr.Instance.UIMsgActivity.ActivityState;
                }
            }
        }
    }
}
