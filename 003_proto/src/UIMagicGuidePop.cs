using UnityEngine;

/// <summary>
/// 魔法制导界面: the magic help page the magic cards screen opens; closed by its mask or the back key.
/// </summary>
public class UIMagicGuidePop : UIBase
{
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "MagicGuidePOP" });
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
