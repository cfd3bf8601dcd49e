using UnityEngine;

/// <summary>
/// 概述界面: the overview page kept beside the kingdom page (shown and hidden with it; the back key
/// does not close it).
/// </summary>
public class UIOverview : UIBase
{
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "OverviewUI" });
    }
}
