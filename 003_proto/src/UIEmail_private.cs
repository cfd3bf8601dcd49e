/*
 * Shows one private or alliance mail with reply, collect, delete, translate and coordinate-jump
 * actions. InitFields reads the Email_Private_info argument, binds the buttons and calls
 * UpdatePage, which UpdateMail also calls when another mail is shown. UpdatePage refills every
 * text, resets the translation state and sets which buttons work from
 * UIMsgEmailNew.isCollect_Model. Translation toggles between the original text kept in srcText and
 * the translated text. Reply opens the write page with the sender filled in and closes this page.
 */
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

public class UIEmail_private : Email_Base
{
    private readonly string UIAssetName = "Email_privateUI";

    private UIButton m_Btn_Back;
    private UIButton m_Btn_Linkaddress;
    private UIButton m_Btn_Collect;
    private UIButton m_Btn_Defriend;
    private UIButton m_Btn_Reply;
    private UIButton m_Change_Langue;
    private Email_Private_info m_cur_email_info;
    private int m_re_co_unre;
    /// <summary>
    /// 0 when the sender rank is 0, otherwise 1; 1 shows the mail_3 header and the rank icon.
    /// </summary>
    private int m_type;

    /// <summary>
    /// hasTranslate means the label shows translated text, and translating means a request is
    /// running. Together they drive the toggle in Change_Langue.
    /// </summary>
    private bool hasTranslate;
    private bool translating;
    private string srcText;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", this.UIAssetName);
    }

    protected override void fillContent()
    {
        base.fillContent();
        InitFields();
    }

    protected override void afterFillContent()
    {
        UIMgr.Instance.Hide(EUIPage.UI_Email_ReadEnter);
    }

    public override void Dispose()
    {
        m_cur_email_info = null;
        UIMgr.Instance.Show(EUIPage.UI_Email_ReadEnter, null);
        base.Dispose();
    }

    private void InitFields()
    {
        m_cur_email_info = GetArgData<Email_Private_info>();
        // m_type is fixed when the page opens, and UpdatePage keeps using it for later mails shown
        // by paging.
        this.m_type = (m_cur_email_info.email_sender_Rank == 0) ? 0 : 1;
        if (m_type == 1)
        {
            getChild("TitleReport/lbl_name").GetComponent<UILabel>().text = I18N.T("mail_3");
        }
        else
        {
            getChild("TitleReport/lbl_name").GetComponent<UILabel>().text = I18N.T("mail_2");
        }
        m_Btn_Back = getChild("Btn_panel/Btn_Back").GetComponent<UIButton>();
        m_Btn_Collect = getChild("Btn_panel/Btn_collect").GetComponent<UIButton>();
        BtnDel = getChild("Btn_panel/btn_Delete").GetComponent<UIButton>();
        m_Btn_Defriend = getChild("Btn_panel/btn_Defriend").GetComponent<UIButton>();
        m_Btn_Reply = getChild("Btn_panel/btn_Reply").GetComponent<UIButton>();
        m_Btn_Linkaddress = getChild("type_private/Btn_address").GetComponent<UIButton>();
        m_Change_Langue = this.getChild("Btn_panel/Btn_Change_Languega").GetComponent<UIButton>();
        m_Change_Langue.GetComponentInChildren<UILabel>().text = I18N.T("translation_2");
        getChild("Notify_panel/lbl_title").GetComponent<UILabel>().text = I18N.T("mail_16");

        SetButtonClickEvent(m_Btn_Back, () => OnClosePanel());
        SetButtonClickEvent(m_Btn_Collect, () => Collect_email_Btn());
        SetButtonClickEvent(BtnDel, () => Delete_email());
        SetButtonClickEvent(m_Btn_Defriend, () => Send_Defriend());
        m_Btn_Defriend.gameObject.SetActive(false);
        SetButtonClickEvent(m_Btn_Reply, () => Reply_email());
        SetButtonClickEvent(m_Change_Langue, () => Change_Langue());
        SetButtonClickEvent(m_Btn_Linkaddress, () => Goto_Linkaddress());

        // UpdatePage needs the buttons bound above, including the translate label that it resets.
        UpdatePage();

        BtnLeft.gameObject.SetActive(!UIEmail_ReadEnter.IsFirstMail);
        BtnRight.gameObject.SetActive(!UIEmail_ReadEnter.IsLastMail);
    }

    protected override void UpdateMail(EmailDetailInfo info)
    {
        m_cur_email_info = info as Email_Private_info;
        UpdatePage();
    }

    private void UpdatePage()
    {
        if (m_cur_email_info != null)
        {
            // The header title shows email_content, while the body label shows dis_content after
            // sensitive-word filtering.
            getChild("TitleReport/lbl_title").GetComponent<UILabel>().text = m_cur_email_info.email_content;
            getChild("TitleReport/lbl_time").GetComponent<UILabel>().text =
                DateTimeUtil.GetServerTime(m_cur_email_info.time_stamp.ToString()).ToLocalTime().ToString("MM/dd/yyyy HH:mm:ss");

            // The coordinates get a colour tag and an underline tag; Goto_Linkaddress jumps to the
            // same kingdom and position.
            string KpoxXY = string.Format("[{0}]{1}[-]", "0A28B6", "K:" + m_cur_email_info.target_kindid + "X:" + m_cur_email_info.target_pox_x + " Y:" +
                                           m_cur_email_info.target_pox_y);
            m_Btn_Linkaddress.transform.GetComponent<UILabel>().text = string.Format("[u]{0}[/u]", KpoxXY);


            // Here the star is the button's normalSprite, and the collect and uncollect callbacks
            // below swap it after the base handlers run.
            if (m_cur_email_info.isCollceted)
            {
                m_Btn_Collect.normalSprite = "Back_Zhanbao_WuJiaoXing02";
            }
            else
            {
                m_Btn_Collect.normalSprite = "Back_Zhanbao_WuJiaoXing01";
            }

            getChild("type_private/spr_icon").GetComponent<UISprite>().spriteName = m_cur_email_info.email_Icon;
            getChild("type_private/lbl_name").GetComponent<UILabel>().text = m_cur_email_info.Sender_name;
            getChild("Detial_Grid/DetialPanel/lbl_des").GetComponent<UILabel>().text = UIUsefulTool.FilterSensitiveWord(m_cur_email_info.dis_content);
            // Each shown mail starts untranslated; clearing srcText makes the next translation
            // save this mail's text.
            hasTranslate = false;
            srcText = null;
            m_Change_Langue.GetComponentInChildren<UILabel>().text = I18N.T("translation_2");

            if (m_type == 1)
            {
                UISprite usprite = getChild("type_private/spr_Rank_icon").GetComponent<UISprite>();
                usprite.gameObject.SetActive(true);

                usprite.spriteName = string.Format("Spr_LianMeng_{0}", m_cur_email_info.email_sender_Rank);
            }

            // Model 2 allows only collect and reply, and model 1 only delete; for any other value
            // the buttons keep their previous state.
            if (UIMsgEmailNew.isCollect_Model == 2)       //收藏页面  只能收藏和回复
            {
                BtnDel.isEnabled = false;
                m_Btn_Collect.isEnabled = true;
                m_Btn_Reply.isEnabled = true;
            }
            else if (UIMsgEmailNew.isCollect_Model == 1)   //删除页面  只能删除
            {
                BtnDel.isEnabled = true;
                m_Btn_Collect.isEnabled = false;
                m_Btn_Reply.isEnabled = false;
            }
            // With auto translate on, every page change translates the newly shown mail.
            if (DataMgr.Instance.GetConfig(RoleConfigType.AutoTranslate)) Change_Langue();
        }
    }

    private void Collect_email_Btn()
    {
        Collect_email_Base(m_cur_email_info.email_id, m_cur_email_info.isCollceted);
    }

    protected override void Set_Collected_callback(MailOp op, List<string> mails)
    {
        base.Set_Collected_callback(op, mails);
        m_Btn_Collect.normalSprite = "Back_Zhanbao_WuJiaoXing02";
    }

    protected override void Set_UnCollected_callback(MailOp op, List<string> mails)
    {
        base.Set_UnCollected_callback(op, mails);
        m_Btn_Collect.normalSprite = "Back_Zhanbao_WuJiaoXing01";
    }

    private void Delete_email()
    {
        Delete_email_Base();
    }

    private void Goto_Linkaddress()
    {
        Goto_Linkaddress_Base(m_cur_email_info.target_kindid, new Vctor2(m_cur_email_info.target_pox_x, m_cur_email_info.target_pox_y));
    }

    private void Change_Langue()
    {
        if (!hasTranslate)
        {
            // A second press while a request is running is ignored.
            if (translating) return;
            // srcText keeps the untranslated text of the shown mail and is cleared when another
            // mail is shown.
            if (string.IsNullOrEmpty(srcText)) srcText = getChild("Detial_Grid/DetialPanel/lbl_des").GetComponent<UILabel>().text;
            translating = true;
            // The callback shows the translated text and puts the returned tg text on the button;
            // the next press puts srcText back.
            TranslationApi.Translation(getChild("Detial_Grid/DetialPanel/lbl_des").GetComponent<UILabel>().text, (str, tg) =>
            {
                hasTranslate = true;
                translating = false;
                getChild("Detial_Grid/DetialPanel/lbl_des").GetComponent<UILabel>().text = str;
                m_Change_Langue.GetComponentInChildren<UILabel>().text = tg;
            });
        }
        else
        {
            // Switching back restores the saved original text and the default button text.
            hasTranslate = false;
            translating = false;
            if (!string.IsNullOrEmpty(srcText)) getChild("Detial_Grid/DetialPanel/lbl_des").GetComponent<UILabel>().text = srcText;
            m_Change_Langue.GetComponentInChildren<UILabel>().text = I18N.T("translation_2");
        }



    }


    private void Send_Defriend()
    {
        // Defriending yourself only shows an info dialog. For another sender, a confirm dialog
        // runs Defriend_OnCallback, which sends the request on choice 1.
        if (m_cur_email_info.Sender_id == DataMgr.Instance.UserData.UserId)
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("mail_9"), I18N.T("research_16"), I18N.T("mail_9_1"));
        }
        else
        {
            UIMgr.Instance.PopupDialog(Defriend_OnCallback, I18N.T("world_info_9"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("mail_ignore_1"));
        }
    }

    private void Defriend_OnCallback(int ret)
    {
        if (ret == 1)
        {
            NetMgr.Instance.UINetEmailMsgNew.Send_Defriend_Request(m_cur_email_info.Sender_id, (uint)Defriend_massage_Type.DEFRIEND);
        }
    }

    private void Reply_email()
    {
        Log.DTag("mail", "id {0} name {1} title {2}", m_cur_email_info.Sender_id, m_cur_email_info.Sender_name, m_cur_email_info.email_title);
        // The reply keeps the sender's id and name and prefixes the title, e.g. Hello becomes
        // Re:Hello. The write page receives it as its argument, and this page closes.
        Email_User_info ui_info = new Email_User_info(m_cur_email_info.Sender_id, m_cur_email_info.Sender_name, "Re:" + m_cur_email_info.email_title, 0, string.Empty);
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Email_Write, ui_info);
        Close();
    }

    private void OnClosePanel()
    {
        // Clears UIEmail_ReadEnter.curKey before closing; Dispose then shows the read-mail list
        // again.
        UIEmail_ReadEnter.curKey = string.Empty;
        Close();
    }
}
