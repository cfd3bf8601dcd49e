/*
 * Text tip group that labels the current castle on the kingdom map: a single tip, sized from the
 * kingdom camera's FOV, parented under the scene tag root's KindomMapLabel child, and kept for up
 * to 500 timer ticks.
 */
using UnityEngine;

public class CastleTipGroup : BaseTextTipObjGroup
{
    public CastleTipGroup()
    {
    }

    protected override int TipsCount
    {
        get { return 1; }
    }

    protected override int MaxCounter
    {
        get { return 500; }
    }

    protected override float MinFov
    {
        get { return 20; }
    }
    protected override float MaxFov
    {
        get { return 30; }
    }
    protected override float MinScale
    {
        get { return 23; }
    }
    protected override float MaxScale
    {
        get { return 46; }
    }
    protected override int DefaultScale
    {
        get { return 23; }
    }
    protected override Camera FovCamera
    {
        get { return Director.Instance.GetCamera(CameraType.KingdomCamera); }
    }

    protected override Transform TagParent
    {
        get
        {
            // Returns null, meaning no parent, when the UI manager or tag root is missing.
            if (UIMgr.Instance && UIMgr.Instance.SceneTagRoot)
                return UIMgr.Instance.SceneTagRoot.FindChild("KindomMapLabel");
            return null;
        }
    }
    protected override string Tips
    {
        get
        {
            // With no current castle info the name is empty and the map_11 text is shown with a
            // blank slot.
            var info = DataMgr.CurCastleInfo;
            var castleName = string.Empty;
            if (info != null)
                castleName = info.Name;
            return string.Format(I18N.T("map_11"), castleName);
        }
    }

    public override void Reset()
    {
    }
}
