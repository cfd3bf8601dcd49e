/*
 * Shows a touch pop-up for the current scene. Open starts loading the TouchPanelUI asset, and
 * fillContent builds a city, kingdom or alliance panel bound to that scene's camera and shows it
 * for the argument data. Dispose releases the pop-up and clears UIMgr's isTouchPanelOpen flag.
 */
using UnityEngine;

public class UITouchPanel : UIBase
{
    private BaseTouchPanelPop _pop;

    public override void ClickReturnBack()
    {
        // The back action is ignored unless IsMax() returns true.
        if (!IsMax()) return;
        Close();
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "TouchPanelUI");
    }

    protected override void fillContent()
    {
        GridInfo info = null;

        switch (SceneMgr.Instance.Cur_Scene)
        {
            case Scene_Type.Scene_City:
                _pop = new CityTouchPanel(SelfTrans, CitySceneMgr.Instance.MainCamera);
                info = this.GetArgData<GridInfo>();
                break;
            case Scene_Type.Scene_KingDom:
                _pop = new KingdomTouchPanel(SelfTrans, Director.Instance.GetCamera(CameraType.KingdomCamera));
                // PointInfo is stored in a GridInfo variable, so it must derive from GridInfo.
                info = this.GetArgData<PointInfo>();
                break;
            case Scene_Type.Scene_Alliance:
                _pop = new AllianceTouchPanel(SelfTrans, AllianceSceneMgr.Instance.m_AllianCamera);
                info = this.GetArgData<GridInfo>();
                break;
            default:
                Log.ETag("ui", "unknown scene type {0}", SceneMgr.Instance.Cur_Scene);
                break;
        }

        // For an unknown scene info stays null, so this check also keeps the unset _pop from being
        // called and the panel closes instead.
        if (info != null) _pop.ShowPop(info);
        else
        {
            Log.ETag("ui", "UITouchPanel gridInfo is null");
            Close();
        }
    }

    public override void Dispose()
    {
        if (_pop != null)
        {
            _pop.Dispose();
        }
        base.Dispose();
        UIMgr.Instance.isTouchPanelOpen = false;
    }
}
