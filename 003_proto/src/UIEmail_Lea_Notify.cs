/*
 * Shows one system notification mail in a read panel. Open starts loading the UI asset, and
 * fillContent binds the labels and buttons, reads the mail passed as the argument, and calls Init.
 * Init sets the delete button's state, refreshes the time, star and body through UpdatePage, and
 * then sets the title. UpdateMail swaps in another mail and reruns Init. afterFillContent hides
 * the mail list page, and Dispose shows it again.
 */
using UnityEngine;
public class UIEmail_Lea_Notify : Email_Base
{
    private UIButton m_Btn_Back;
    private UIButton m_Btn_Collect;
    private UIButton m_Change_Langue;

    /// <summary>
    /// Name of the asset requested from "ui.ab" in Open; onLoadRes receives it.
    /// </summary>
    private readonly string UIAssetName = "Email_Lea_NotifyUI";
    /// <summary>
    /// Mail on display, replaced by UpdateMail and cleared in Dispose; Init and the button handlers
    /// read it without a null check.
    /// </summary>
    private Email_System_LNotify_info m_cur_email_info;

    private UILabel m_S_Title;
    private UILabel m_From;

    public UIEmail_Lea_Notify()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void fillContent()
    {
        base.fillContent();

        m_cur_email_info = GetArgData<Email_System_LNotify_info>();

        getChild("TitleReport/lbl_name").GetComponent<UILabel>().text = I18N.T("mail_3");

        m_S_Title = getChild("TitleReport/lbl_title").GetComponent<UILabel>();
        m_From = getChild("type_private/lbl_name").GetComponent<UILabel>();

        m_Btn_Back = getChild("Btn_panel/Btn_Back").GetComponent<UIButton>();
        m_Btn_Collect = getChild("Btn_panel/Btn_collect").GetComponent<UIButton>();

        BtnDel = getChild("Btn_panel/Btn_delete").GetComponent<UIButton>();

        m_Change_Langue = getChild("Btn_panel/Btn_Change_Languega").GetComponent<UIButton>();
        m_Change_Langue.GetComponentInChildren<UILabel>().text = I18N.T("mail_10");

        BtnDel.GetComponentInChildren<UILabel>().text = I18N.T("ui_report_13");

        // Star sprite inside the collect button; UpdatePage switches its sprite name to show
        // whether the mail is collected.
        m_spr_Collect = m_Btn_Collect.transform.FindChild("spr_bg").GetComponent<UISprite>();
        getChild("Notify_panel/lbl_title").GetComponent<UILabel>().text = I18N.T("mail_16");

        SetButtonClickEvent(m_Btn_Back, new EventDelegate.Callback(OnClosePanel));
        SetButtonClickEvent(m_Btn_Collect, new EventDelegate.Callback(Collect_email_Btn));
        SetButtonClickEvent(BtnDel, new EventDelegate.Callback(Delete_email));
        SetButtonClickEvent(m_Change_Langue, new EventDelegate.Callback(Change_Langue));



        Init();

        // The previous and next arrows are hidden at the first and last mail.
        BtnLeft.gameObject.SetActive(!UIEmail_ReadEnter.IsFirstMail);
        BtnRight.gameObject.SetActive(!UIEmail_ReadEnter.IsLastMail);
    }

    protected override void UpdateMail(EmailDetailInfo info)
    {
        m_cur_email_info = info as Email_System_LNotify_info;
        Init();
    }

    void Init()
    {
        // Delete stays disabled while the mail is collected.
        BtnDel.isEnabled = !m_cur_email_info.isCollceted;

        UpdatePage();

        // The sender is passed as an empty string, and m_type is cast to int.
        Init_Title_From(m_S_Title, m_cur_email_info.email_title, m_From, string.Empty, (int)m_cur_email_info.m_type, m_cur_email_info.Email_Sub_Type);
    }
    protected override void afterFillContent()
    {
        UIMgr.Instance.Hide(EUIPage.UI_Email_ReadEnter);
    }

    public override void Dispose()
    {
        m_cur_email_info = null;
        UIMgr.Instance.Show(EUIPage.UI_Email_ReadEnter);
        base.Dispose();
    }

    void UpdatePage()
    {
        if (m_cur_email_info != null)
        {
            // The timestamp is read as server time and shown in local time as month/day/year with
            // a 24-hour clock.
            getChild("TitleReport/lbl_time").GetComponent<UILabel>().text = DateTimeUtil.GetServerTime(m_cur_email_info.time_stamp.ToString()).ToLocalTime().ToString("MM/dd/yyyy HH:mm:ss");

			if (m_cur_email_info.isCollceted)
            {
				//have been collceted.
				m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing02";
			}
            else
            {
				m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing01";
            }

            UILabel ul =  getChild("Detial_Grid/DetialPanel/lbl_des").GetComponent<UILabel>();
            // The label turns white only when the content contains "[-]" and is never reset here,
            // so a later mail without it keeps the white colour.
            if(m_cur_email_info._dis_content.Contains("[-]"))
            {
                ul.color = Color.white;
            }
            ul.text = m_cur_email_info._dis_content;
        }
        
    }

    protected void Collect_email_Btn()
    {
        // The current collected flag is passed along with the mail id.
        Collect_email_Base(m_cur_email_info.email_id, m_cur_email_info.isCollceted);
    }

    protected void Delete_email()
    {
        Delete_email_Base();
    }

    protected void Change_Langue()
    {
        Change_Langue_Base();
    }

    protected void OnClosePanel()
    {
        // curKey is cleared before closing; Dispose then shows the mail list page again.
        UIEmail_ReadEnter.curKey = string.Empty;
        Close();
    }
}
