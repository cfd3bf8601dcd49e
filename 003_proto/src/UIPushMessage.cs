using UnityEngine;

/// <summary>
/// 推送: the push-message page of the more-menu; closed by its mask or the back key.
/// </summary>
public class UIPushMessage : UIBase
{
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "PushMessageUI" });
    }

    protected override void fillContent()
    {
        UIEventListener.Get(getChild("Mask")).onClick = Close;
    }

    public override void ClickReturnBack()
    {
        Close();
    }
}
