using UnityEngine;

/// <summary>
/// 人口说明界面: the population notice opened when the city has too few people; closed by its mask or the
/// back key.
/// </summary>
public class UIPopulationPop : UIBase
{
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "PopulationPOP" });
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
