/*
 * Skeleton UIBase page. Open runs the base open and then requests the asset named by UIAssetName
 * from the ui.ab bundle, with onLoadRes as the callback. The remaining overrides are empty hooks
 * for a concrete page to fill in.
 */
using System.Collections.Generic;
using UnityEngine;

public class UITempLate : UIBase
{
    private readonly string UIAssetName = "xxx";
    public UITempLate()
    {
        
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new[] { UIAssetName });
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
    }

    protected override void addEventListener()
    {
    }

    protected override void fillContent()
    {
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
    }

    protected override void afterFillContent()
    {
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    public override void ClickReturnBack()
    {
    }
}
