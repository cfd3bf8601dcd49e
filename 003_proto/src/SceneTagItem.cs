/*
 * A UI page that loads the SceneTagItem asset from the ui.ab bundle when opened. Once loaded, it
 * dispatches a LodingState event carrying UI_SceneTagLoadDone, so listeners know the page is
 * ready.
 */
using System.Collections.Generic;
using UnityEngine;

public class SceneTagItem : UIBase
{
    readonly string UIAssetName = "SceneTagItem";
    public SceneTagItem()
    {
    }

    public override void ClickReturnBack()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);

        EventMgr.Instance.DispatchEvent(new CoreEvent<lodingState>(EventMgr.EventType.LodingState, lodingState.UI_SceneTagLoadDone));
    }
}
