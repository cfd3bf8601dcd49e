/*
 * On Open, this panel asks for the MarchTouchPanelUI asset from the ui.ab bundle, with onLoadRes
 * as the callback. Apart from calls to the base class, every other hook here is empty.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gameplay
/// </summary>
public class UIMarchTouchPanel : UIBase
{
    private readonly string UIAssetName = "MarchTouchPanelUI";

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { UIAssetName });
    }

    /// <summary>
    /// Does nothing and does not call the base version.
    /// </summary>
    public override void ClickReturnBack()
    {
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
}
