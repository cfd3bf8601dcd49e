/*
 * Compose page for a new mail or a prepared reply. With no argument it is a free write: submitting
 * the receiver name sends a name-confirmation request, and a non-zero id from the
 * EID_GetReceiverid event unlocks sending. With an Email_User_info argument the receiver is fixed
 * and sending is allowed at once. Input handlers cap the name by UTF-8 bytes, the title by
 * characters and the body by label height. Any edit makes Back ask before leaving, and Send_Email
 * checks the fields and picks the private or league request by write type.
 */
using UnityEngine;

public class UIEmail_Write : UIBase
{
    private readonly string UIAssetName = "Email_WriteUI";

    private UIButton m_back_button;
    private UIButton m_SendEmail_button;
    private UILabel m_lbl_SendEmail;
    private UILabel m_lbl_title;
    private UIButton m_Friends_Bt;

    private UIInput m_Receiver_name;
    private UIInput m_input_title;
    private UIInput m_input_content;


    /// <summary>
    /// Receiver id sent with private mail. It stays 0 until InitReturn or the EID_GetReceiverid
    /// event sets it.
    /// </summary>
    private int m_receiver_id = 0;
    /// <summary>
    /// Gate for Send_Email. It becomes true in InitReturn or when a non-zero receiver id arrives,
    /// and false again when an accepted name edit happens.
    /// </summary>
    private bool isCanSend_email = false;
    /// <summary>
    /// Write mode from the argument: 0 and 2 send private mail and 1 sends league mail. It stays 0
    /// for a free write.
    /// </summary>
    private int m_write_type = 0;
    /// <summary>
    /// Last body text that fitted the label height; OnInputChange puts it back when an edit makes
    /// the label too tall.
    /// </summary>
    private string m_String_pre;
    private string m_String_now;
    private string m_Now_Name;
    /// <summary>
    /// Last accepted receiver name; OnNameChange puts it back when an edit goes over the byte
    /// limit.
    /// </summary>
    private string m_pre_Name;
    private string m_Now_title;

    /// <summary>
    /// Argument of a prepared reply. On close it is used to return to the page named in From; it is
    /// null for a free write.
    /// </summary>
    private Email_User_info _info;

    /// <summary>
    /// Set by any name, title or body edit; once true, Back asks for confirmation before closing.
    /// </summary>
    private bool input_changed = false;

    public override void ClickReturnBack()
    {
        // The return action is ignored unless IsMax() holds; otherwise it acts like the back
        // button.
        if (!IsMax())
        {
            return;
        }

        OnClosePanel();
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", this.UIAssetName);
    }



    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<string>(ECoreEventType.EID_SendReceiveEmailUser, SendReceiveEmailUser);
        EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_GetReceiverid, GetReceiverid);
    }

    protected override void fillContent()
    {
        InitFields();
        // InitFields runs first in both cases, so the inputs exist before InitReturn fills them.
        if (HasArg())
        {
            InitReturn(GetArgData<Email_User_info>());
        }
        else
        {
            // Only a free write hooks the name input to the confirmation request; in every
            // argument mode the name input is locked instead.
            InitWrite();
        }
    }

    protected override void afterFillContent()
    {

    }

    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<string>(ECoreEventType.EID_SendReceiveEmailUser, SendReceiveEmailUser);
        EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_GetReceiverid, GetReceiverid);
    }

    public override void Dispose()
    {
        // In league mode the alliance page is shown again before the base disposes this page.
        Show_Hide_Page();
        base.Dispose();
    }
    private void InitFields()
    {
        m_back_button = getChild("Title/btn_Back").GetComponent<UIButton>();
        m_SendEmail_button = getChild("Title/btn_SendEmail").GetComponent<UIButton>();
        m_lbl_title = getChild("Title/lbl_Title").GetComponent<UILabel>();
        m_lbl_SendEmail = m_SendEmail_button.transform.FindChild("Lable").GetComponent<UILabel>();


        m_Friends_Bt = getChild("NameItem/Friends_Bt").GetComponent<UIButton>();
        m_Receiver_name = getElement<UIInput>("NameItem/TO_Input");
        m_Receiver_name.defaultText = I18N.T("mail_17");
        m_input_title = getElement<UIInput>("TitleItem/Title_Input");
        m_input_title.defaultText = I18N.T("mail_19");
        m_input_content = getElement<UIInput>("BodyItem/Cont_Input");
        m_input_content.defaultText = I18N.T("mail_87");


        m_lbl_title.text = I18N.T("mail_writing");
        m_lbl_SendEmail.text = I18N.T("mail_send");
        SetButtonClickEvent(m_back_button, () => OnClosePanel());
        SetButtonClickEvent(m_SendEmail_button, () => Send_Email());
        SetButtonClickEvent(m_Friends_Bt, () => Choice_Friend());

        Init_Input();
    }
    private void InitWrite()
    {
        // NGUI EventDelegate finds the handler by its method name on this object, so
        // CheckRepeat_Name and the other handlers must keep their names. The Parameter entries
        // fill the handler arguments in order.
        EventDelegate ed = new EventDelegate(this, "CheckRepeat_Name");
        m_Receiver_name.onSubmit.Add(ed);

        ed = new EventDelegate(this, "OnNameChange");
        ed.parameters[0] = new EventDelegate.Parameter(m_Receiver_name);
        m_Receiver_name.onChange.Add(ed);
    }
    private void InitReturn(Email_User_info info)
    {
        _info = info;
        m_receiver_id = info.UserId;
        m_write_type = info.WriteType;
        isCanSend_email = true;

        // The name input's active colour is reused for the locked fields, so prefilled text looks
        // like typed text.
        Color txtcomp = getChild("NameItem/TO_Input").GetComponent<UIInput>().activeTextColor;
        // Reply mode fixes the receiver and the title and turns off the title collider so the
        // title can't be edited; only the body is typed.
        if (info.WriteType == 0)  //私人,好友回复
        {
            m_Receiver_name.value = info.UserName;
            m_input_title.value = info.Title;
            m_input_title.activeTextColor = txtcomp;
            getChild("TitleItem/Title_Input").GetComponent<BoxCollider>().enabled = false;
        }
        else if (info.WriteType == 1)
        {
            // League mode shows the mail_3 text in both name and title and locks the title;
            // Send_Email does not use the name in this mode.
            m_Receiver_name.value = I18N.T("mail_3");
            m_input_title.value = I18N.T("mail_3");
            m_input_title.activeTextColor = txtcomp;
            getChild("TitleItem/Title_Input").GetComponent<BoxCollider>().enabled = false;
        }
        else if (info.WriteType == 2)
        {
            // Mode 2 prefills name, title and body and leaves the title and body editable.
            m_Receiver_name.value = info.UserName;
            m_input_title.value = info.Title;
            m_input_content.value = info.Content;
        }
        // In every argument mode the receiver is fixed: the friend picker is hidden and the name
        // input is locked.
        m_Friends_Bt.gameObject.SetActive(false);
        m_Receiver_name.activeTextColor = txtcomp;
        getChild("NameItem/TO_Input").GetComponent<BoxCollider>().enabled = false;
    }
    private void Init_Input()
    {
        UIInput uiInput = getElement<UIInput>("BodyItem/Cont_Input");
        UILabel lblContent = getElement<UILabel>("BodyItem/Cont_Input/Lbl_Content");
        EventDelegate ed = new EventDelegate(this, "OnInputChange");
        ed.parameters[0] = new EventDelegate.Parameter(uiInput);
        ed.parameters[1] = new EventDelegate.Parameter(lblContent);
        uiInput.onChange.Add(ed);

        UIInput uiTit = getElement<UIInput>("TitleItem/Title_Input");
        ed = new EventDelegate(this, "OnTitleChange");
        ed.parameters[0] = new EventDelegate.Parameter(uiTit);
        uiTit.onChange.Add(ed);
    }
    public void OnNameChange(UIInput input)
    {
        input_changed = true;
        m_Now_Name = input.value;
        // The limit counts UTF-8 bytes, not characters: 21 ASCII letters pass, while 8 characters
        // of three bytes each (24 bytes) bring back the previous name.
        if (System.Text.Encoding.UTF8.GetBytes(m_Now_Name).Length > 21)
        {
            input.value = m_pre_Name;
            return;
        }
        m_pre_Name = m_Now_Name;
        // A changed name must be confirmed again before sending.
        isCanSend_email = false;
    }
    public void OnTitleChange(UIInput input)
    {
        input_changed = true;
        m_Now_title = input.value;
        // A title over 21 characters is cut to its first 18 plus "...", which gives exactly 21, so
        // the next change event passes the check.
        if (m_Now_title.Length > 21)
        {
            input.value = m_Now_title.Substring(0, 18) + "...";
            return;
        }
    }
    public void OnInputChange(UIInput input, UILabel lblContent)
    {
        input_changed = true;
        m_String_now = input.value;
        // The body is limited by rendered height: if the label grows past 262, the last text that
        // fitted is put back.
        if (lblContent.height > 262)
        {
            input.value = m_String_pre;
            return;
        }
        m_String_pre = m_String_now;
    }
    private void Send_Email()
    {
        // Sending needs a confirmed receiver first; without one, a dialog asks for the receiver
        // name.
        if (isCanSend_email)
        {
            // Title and body are checked after trimming, so text made only of whitespace counts as
            // empty and shows the matching hint.
            string Title = m_input_title.value.Trim();
            if (string.IsNullOrEmpty(Title))
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("mail_19"), false);
                return;
            }
            string content = m_input_content.value.Trim();
            if (string.IsNullOrEmpty(content))
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("mail_87"), false);
                return;
            }

            // Private modes also need a non-empty receiver name, and the request sends both the id
            // and the trimmed name.
            if (m_write_type == 0 || m_write_type == 2)
            {
                if (string.IsNullOrEmpty(m_Receiver_name.value.Trim()))
                {
                    UIMgr.Instance.AddMainUINotify(I18N.T("mail_17"), false);
                    return;
                }
                NetMgr.Instance.UINetEmailMsgNew.Send_Email_Request(m_receiver_id, m_Receiver_name.value.Trim(), m_input_title.value.Trim(), m_input_content.value.Trim());
            }
            else if (m_write_type == 1) //联盟发信
            {
                // League mail carries only the title and the body, with no receiver.
                NetMgr.Instance.UINetEmailMsgNew.Send_League_Email_Request(m_input_title.value.Trim(), m_input_content.value.Trim());


            }
        }
        else
        {
            UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), I18N.T("mail_17"));
        }
    }
    private void Choice_Friend()
    {
        Log.E("打开好友界面");
    }
    private void SendReceiveEmailUser(CoreEvent<string> info)
    {
        // Fills the name field from the event data; the send gate is set separately by
        // GetReceiverid.
        m_Receiver_name.value = info.Data;
    }
    private void GetReceiverid(CoreEvent<int> id)
    {
        m_receiver_id = id.Data;
        // A zero id means there is no confirmed receiver, so sending is locked; any other id
        // unlocks it.
        if (m_receiver_id != 0)
        {
            isCanSend_email = true;
        }
        else
        {
            isCanSend_email = false;
        }
    }
    private void CheckRepeat_Name()
    {
        // Asks for the trimmed name to be confirmed. Until GetReceiverid gets a non-zero id,
        // Send_Email shows the dialog instead of sending.
        NetMgr.Instance.UINetEmailMsgNew.Confirm_userName_Request(m_Receiver_name.value.Trim());
    }

    private void OnClosePanel()
    {
        // With edits, a dialog asks first and OnCallback closes on choice 1. Without edits the
        // page closes at once, first returning to the hero list or hero detail page when the reply
        // came from there.
        if (input_changed)
        {
            UIMgr.Instance.PopupDialog(OnCallback, I18N.T("world_info_9"), I18N.T("research_17"), I18N.T("research_16"), I18N.T("mail_leave"));
        }
        else
        {
            if (_info != null && _info.From == EUIPage.UI_HeroList)
            {
                UIMgr.Instance.Open(EUIPage.UI_HeroList);
            }
            else if (_info != null && _info.From == EUIPage.UI_HeroParticularInfo)
            {
                UIMgr.Instance.Show(EUIPage.UI_HeroParticularInfo);
            }
            Close();
        }
    }

    private void OnCallback(int ret)
    {
        // Only result 1 leaves the page; any other result keeps the page and its text.
        if (ret == 1)
        {
            if (_info != null && _info.From == EUIPage.UI_HeroList)
            {
                UIMgr.Instance.Open(EUIPage.UI_HeroList);
            }
            else if (_info != null && _info.From == EUIPage.UI_HeroParticularInfo)
            {
                UIMgr.Instance.Show(EUIPage.UI_HeroParticularInfo);
            }
            Close();
        }
    }

    private void Show_Hide_Page()
    {
        // Only league mode shows another page on dispose; normal mode and any other value show
        // nothing.
        switch (m_write_type)
        {
            case (int)Email_Write_type.NORMAL:
                break;
            case (int)Email_Write_type.LEGUE:
                UIMgr.Instance.Show(EUIPage.UI_AllianceMain);
                break;
        }
    }
}
