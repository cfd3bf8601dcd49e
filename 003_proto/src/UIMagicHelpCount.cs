/*
 * Shows how many cards of one magic skill the player received as help, with text naming that skill
 * and a preview card built from config. All values come from
 * DataMgr.Instance.Receive_Help_Card_Info. Closing reports a finished event to the server and, if
 * the magic cards page is open, tells it which card's count changed.
 */
using UnityEngine;

public class UIMagicHelpCount : UIBase
{
    UIButton m_btn_Close;

    public override void Open(UIData uidata, object data = null)
    {

        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(onLoadRes), "ui.ab", new string[] { "MagicHelpCountUI" });
    }
    public override void ClickReturnBack()
    {
        // The back action closes the panel only when IsMax() returns true; the close button calls
        // OnClosePanel directly.
        if (!IsMax()) return;
        OnClosePanel();
    }
    protected override void fillContent()
    {
        InitFields();
    }
    protected override void afterFillContent()
    {
        // InitFields already runs in fillContent; run it here only if that phase did not.
        if (m_btn_Close == null) InitFields();
    }
    public override void Dispose()
    {
        m_btn_Close = null;
        base.Dispose();
    }
    void InitFields()
    {
        m_btn_Close = getChild("btn_Close").GetComponent<UIButton>();
        m_btn_Close.transform.FindChild("lbl_name").GetComponent<UILabel>().text = I18N.T("magic_btn_4");
        getChild("lbl_Title").GetComponent<UILabel>().text = I18N.T("magic_name_10");
        // The skill's key_name is looked up from the table, then translated, and fills the
        // placeholder in magic_name_35.
        string key_name = I18N.T(FGetTableValue.Get_magic_skill_Str(DataMgr.Instance.Receive_Help_Card_Info.Res_id, "key_name"));
        getChild("lbl_Count").GetComponent<UILabel>().text = DataMgr.Instance.Receive_Help_Card_Info.Res_count.ToString();
        getChild("lbl_Count/lbl_Des0").GetComponent<UILabel>().text = I18N.T("magic_name_34");
        getChild("lbl_Count/lbl_Des1").GetComponent<UILabel>().text = string.Format(I18N.T("magic_name_35"), key_name);

        SetButtonClickEvent(m_btn_Close, OnClosePanel);
        InitCardInfo();
    }
    void InitCardInfo()
    {
        MagicCard card_info = new MagicCard();

        card_info.id = DataMgr.Instance.Receive_Help_Card_Info.Res_id;
        card_info.level = 0;
        card_info.card_State = 1;
        // The config key packs id and level, e.g. id 12 at level 0 gives 12000.
        int Showid = card_info.id * 1000 + card_info.level;
        card_info.consumption = int.Parse(ConfigMgr.Instance.getValue(Showid, "consumption", "magic_exp"));
        card_info.Arrtibute = ConfigMgr.Instance.getValue(Showid, "change", "magic_exp");

        // Adds a new UICardsItem component to the CardsItem object and fills it with this card.
        getChild("CardsItem").gameObject.AddComponent<UICardsItem>().Init(card_info);
    }

    void OnClosePanel()
    {
        Close();
        NetMgr.Instance.UINetCastleMsg.FinishEventRequest(402);
        // The update event is sent only while the magic cards page exists, and it carries the
        // received card's id.
        if (UIMgr.Instance.GetPage(EUIPage.UI_MagicCards) != null)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_Update_Card_count_E, DataMgr.Instance.Receive_Help_Card_Info.Res_id));
        }
    }
}
