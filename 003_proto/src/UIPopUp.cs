/*
 * Opens a popup page from the PopupUI asset in ui.ab, sets its panel depth to 200 and switches on
 * its Waiting child.
 */
using UnityEngine;

public class UIPopUp : UIBase
{

    public UIPopUp() { }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "PopupUI");
    }

    protected override void fillContent()
    {
        m_PageUI.GetComponent<UIPanel>().depth = 200;
        SetWaitingPanel();
    }

    public void SetWaitingPanel()
    {
        Transform tran = getChild("Waiting");
        tran.gameObject.SetActive(true);
    }
}
