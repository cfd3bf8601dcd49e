/*
 * Asks the player to confirm removing a magic card passed as the panel's argument. fillContent
 * fills the texts from that card's table name and shows a copy of its card item. Delete sends the
 * removal request by card id. The background, the back button and ClickReturnBack close the panel
 * and destroy the card's GameObject if it has one.
 */
using UnityEngine;

public class UIMagicRemove : UIBase
{
    private MagicCard _mInfo;
    private const string UIAssetName = "MagicRemoveUI";

    public override void Open(UIData uidata, System.Object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void fillContent()
    {
        _mInfo = this.GetArgData<MagicCard>();

        getChild("lbl_Title").GetComponent<UILabel>().text = I18N.T("magic_name_12");
        getChild("lbl_Des0").GetComponent<UILabel>().text = string.Format(I18N.T("magic_name_13"), I18N.T(FGetTableValue.Get_magic_skill_Str(_mInfo.id, "key_name")));
        // The NGUI colour tags tint the inner phrase, and the whole description is wrapped in a
        // second colour.
        string subTitle = string.Format("[FF3A66]{0}[-]", I18N.T("magic_name_15"));
        string des = string.Format(I18N.T("magic_name_14"), subTitle);
        getChild("lbl_Des1").GetComponent<UILabel>().text = string.Format("[DCB291]{0}[-]", des);

        SetButtonClickEvent(getChild("bg0").GetComponent<UIButton>(), OnClosePanel);
        SetButtonClickEvent(getChild("Btn_Back").GetComponent<UIButton>(), OnClosePanel);
        getChild("Btn_Back/lbl_btn").GetComponent<UILabel>().text = I18N.T("magic_name_17");
        SetButtonClickEvent(getChild("Btn_Delete").GetComponent<UIButton>(), On_Delete);
        getChild("Btn_Delete/lbl_btn").GetComponent<UILabel>().text = I18N.T("magic_name_16");

        // The preview card is cloned, given a UICardsItem for this card and stripped of its
        // BoxCollider, then placed in "cardgrid".
        Transform clone = UnityEngineExtends.InstantiateObj(KindomSceneMgr.Instance.mCardsItem, transform.position, transform.rotation);
        clone.gameObject.AddComponent<UICardsItem>().Init(_mInfo);
        UnityEngineExtends.DestroyComponent(clone.GetComponent<BoxCollider>());
        UIUsefulTool.SetGridChild(clone, getChild("cardgrid"), 0.32f, true);
    }

    #region Public

    public override void ClickReturnBack()
    {
        this.OnClosePanel();
    }

    #endregion

    #region Private

    private void On_Delete()
    {
        // This only sends the request; the panel stays open.
        NetMgr.Instance.UINetMagicMsg.Send_Delete_Card_From_Ready_Request(_mInfo.id);
    }

    private void OnClosePanel()
    {
        if (_mInfo != null && _mInfo.go)
        {
            UnityEngineExtends.DestroyImmediateObj(_mInfo.go);
        }
        this.Close();
    }

    #endregion
}
