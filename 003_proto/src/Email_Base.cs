/*
 * Shared base for the mail detail pages. A subclass fills the page in UpdateMail, and this class
 * supplies the previous and next arrows, the title and sender text from the mail_type config,
 * material icons, and the collect, delete, jump and close actions. Collect requests go to the
 * server through UIEmail_ReadEnter.Op_mail_EX_request. The reply arrives through
 * UIMsgEmailNew.op_emial_by_state in OpMailByStateCallback, which updates the collected flag, the
 * delete button and the collect sprite. Init must run after fillContent, because it reads the
 * BtnLeft and BtnRight transforms that fillContent finds, and every close goes through
 * ClosePage_Base, which also resets the shared read-mode state.
 */
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;

public abstract class Email_Base : UIBase
{
    /// <summary>
    /// Read from the page argument in fillContent. It is null when the argument is not an
    /// Email_Title_Info. Delete_email_Base checks it for null, but the collect callbacks write
    /// isCollceted on it directly.
    /// </summary>
    protected Email_Title_Info MailTitleInfo;
    /// <summary>
    /// Neither m_spr_Collect nor BtnDel is assigned in this class, so a subclass sets them. Both
    /// are null-checked before every use here.
    /// </summary>
    protected UISprite m_spr_Collect;
    protected UIButton BtnDel;
    protected Transform BtnLeft;
    protected Transform BtnRight;


    /// <summary>
    /// 点击r邮件信息
    /// </summary>
    protected abstract void UpdateMail(EmailDetailInfo info);
    protected override void addEventListener()
    {
        UIMsgEmailNew.op_emial_by_state += OpMailByStateCallback;
        // Each arrow asks UIEmail_ReadEnter for the neighbouring mail, -1 for back and 1 for
        // forward. The id is null because that method takes the id from curKey whenever the order
        // is nonzero.
        if (BtnLeft)
            UIEventListener.Get(BtnLeft).onClick = () => UIEmail_ReadEnter.Get_mail_Data_Ex_request(null, -1);
        if (BtnRight)
            UIEventListener.Get(BtnRight).onClick = () => UIEmail_ReadEnter.Get_mail_Data_Ex_request(null, 1);
    }

    protected override void fillContent()
    {
        //消息类型
        MailTitleInfo = GetArgData() as Email_Title_Info;


        // The scroll bar that holds the arrows is visible only while UINetEmailMsgNew.read is
        // false.
        getChild("DragPanel/BarScroll").SetActive(!NetMgr.Instance.UINetEmailMsgNew.read);
        //邮件的切换
        BtnLeft = getChild("DragPanel/BarScroll/left/bg");
        BoxCollider b = BtnLeft.GetComponent<BoxCollider>();
        // Widens the arrow hit area to 100 by 100 in x and y; z is left at 0.
        b.size = new Vector3(100, 100);

        BtnRight = getChild("DragPanel/BarScroll/right/bg");
        b = BtnRight.GetComponent<BoxCollider>();
        b.size = new Vector3(100, 100);
    }

    protected override void handleLanguage()
    {
    }

    protected override void removeEventListener()
    {
        UIMsgEmailNew.op_emial_by_state -= OpMailByStateCallback;
    }

    protected override void afterFillContent()
    {

    }

    public void Init(EmailDetailInfo info)
    {
        // The page content is filled first, and then each arrow is hidden at its end of the loaded
        // list. IsLastMail is false while the server still has more mails, so the forward arrow
        // stays visible then.
        UpdateMail(info);
        BtnLeft.gameObject.SetActive(!UIEmail_ReadEnter.IsFirstMail);
        BtnRight.gameObject.SetActive(!UIEmail_ReadEnter.IsLastMail);
    }

    /// <summary>
    /// 服务器返回后的操作
    /// </summary>
    private void OpMailByStateCallback(MailOp op, List<string> mails)
    {
        // Only the save and unsave replies change this page; every other op is ignored here.
        if (op == MailOp.save_mail)
            Set_Collected_callback(op, mails);
        else if (op == MailOp.unsave_mail)
            Set_UnCollected_callback(op, mails);
    }

    protected void Init_Title_From(UILabel lblTitle, string txtTitle, UILabel lblFrom, string txtFrom, int type, int subType)
    {
        // The config row id combines both codes; for example, type 3 with subType 12 reads row
        // 30012. If the row is missing, both labels keep whatever text they already had.
        int mailid = type * 10000 + subType;
        Dictionary<string, string> ctList = ConfigMgr.Instance.getLine(mailid, "mail_type");
        if (ctList == null)
        {
            return;
        }

        if (lblTitle != null)
        {
            // A value of "NA" in the config means the caller's text is used; any other value is
            // treated as a translation key.
            if (ctList["mail_header_key"] != "NA")
                lblTitle.text = I18N.T(ctList["mail_header_key"]);
            else
                lblTitle.text = txtTitle;
        }

        if (lblFrom != null)
        {
            if (ctList["mail_npc_key"] != "NA")
                lblFrom.text = I18N.T(ctList["mail_npc_key"]);
            else
                lblFrom.text = txtFrom;
        }
    }

    /// <summary>
    /// 材料的处理
    /// </summary>
    protected void Init_Material_Item(Transform item, Materialitem info, string nameColor, string countColor, string addBeforeCount = "+")
    {
        // Turns on the child named after the item's sprite_name before the icon helper fills the
        // item. The count prefix defaults to "+".
        Transform sprName = item.FindChild(info.sprite_name);
        sprName.SetActive(true);
        UiMaterialIcon icon = new UiMaterialIcon(item);
        icon.Init_Icon(info, nameColor, countColor, addBeforeCount);
    }

    #region 通用的按钮

    /// <summary>
    /// 邮件收藏的调用
    /// </summary>
    protected void Collect_email_Base(string id, bool isColleced)
    {
        // In read mode the mail cannot be collected, so nothing is sent.
        if (NetMgr.Instance.UINetEmailMsgNew.read)
        {
            Log.I("mail", "从分享里面读取模式,不能收藏");
            return;
        }
        if (string.IsNullOrEmpty(id))
        {
            Log.ETag("mail", "当前要{0}的邮件id为空", !isColleced ? "取消收藏" : "收藏");
            return;
        }

        Log.I("mail", "{0},mailId:{1}", !isColleced ? "取消收藏邮件" : "收藏邮件", id);
        List<string> mails = new List<string>() { id };
        // isColleced is the mail's current state: a collected mail sends unsave_mail and an
        // uncollected one sends save_mail. The page itself changes only when the server reply
        // reaches OpMailByStateCallback.
        UIEmail_ReadEnter.Op_mail_EX_request(mails, isColleced ? MailOp.unsave_mail : MailOp.save_mail);
    }

    /// <summary>
    /// 收藏成功之后的操作
    /// </summary>
    /// <param name="op"></param>
    /// <param name="mails"></param>
    protected virtual void Set_Collected_callback(MailOp op, List<string> mails)
    {
        // The event goes out first, then the local flag is set and the delete button is disabled
        // for as long as the mail stays collected.
        EventMgr.Instance.DispatchEvent(new CoreEvent<List<string>>(GameEventType.EMAIL_MAIL_COLLECT, mails));

        MailTitleInfo.isCollceted = true;
        if (BtnDel)
        {
            BtnDel.isEnabled = false;
        }
        else
        {
            Log.ETag("mail", "删除按钮被销毁");
        }
        if (m_spr_Collect)
        {
            m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing02";
        }
    }
    /// <summary>
    /// 取消收藏后的操作
    /// </summary>
    /// <param name="op"></param>
    /// <param name="mails"></param>
    protected virtual void Set_UnCollected_callback(MailOp op, List<string> mails)
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent<List<string>>(GameEventType.EMAIL_MAIL_CANCEL_COLLECT, mails));

        MailTitleInfo.isCollceted = false;
        if (BtnDel)
        {
            BtnDel.isEnabled = true;
        }
        else
        {
            Log.ETag("mail", "删除按钮被销毁");
        }
        if (m_spr_Collect)
        {
            m_spr_Collect.spriteName = "Back_Zhanbao_WuJiaoXing01";
        }
        // isCollect_Model is 2 when the list page was opened for type 100. In that mode, removing
        // a mail from the collection also closes its detail page.
        if (UIMsgEmailNew.isCollect_Model == 2)
        {
            ClosePage_Base();
        }
    }
    #endregion
    /// <summary>
    /// 删除邮件
    /// </summary>
    protected void Delete_email_Base()
    {
        if (MailTitleInfo == null)
        {
            Log.ETag("mail", "当前的邮件信息为空");
            return;
        }
        // Shared mails cannot be deleted while in read mode.
        if (NetMgr.Instance.UINetEmailMsgNew.read)
        {
            Log.I("mail", "分享里面读取模式不能删除");
            return;
        }
        Log.I("mail", "抛出删除邮件时间,idlist:{0}", MailTitleInfo.email_id);
        List<string> ids = new List<string>() { MailTitleInfo.email_id };

        // No request is sent from here. The single id is broadcast as EMAIL_MAIL_DELETE for
        // listeners to act on, and the page then closes.
        EventMgr.Instance.DispatchEvent(new CoreEvent<List<string>>(GameEventType.EMAIL_MAIL_DELETE, ids));
        ClosePage_Base();
    }

    /// <summary>
    /// 切换语言
    /// </summary>
    protected void Change_Langue_Base()
    {
        Log.E("切换语言");
    }

    /// <summary>
    /// 跳转按钮
    /// </summary>
    /// <param name="mailId"></param>
    /// <param name="pos"></param>
    protected void Goto_Linkaddress_Base(int mailId, Vctor2 pos)
    {
        // Closes this page, the mail list page and the mail total page before the jump, so no mail
        // page stays open behind the target.
        ClosePage_Base();
        UIMgr.Instance.Close(EUIPage.UI_Email_ReadEnter);
        UIMgr.Instance.Close(EUIPage.UI_Email_Total);
        UnityEngineExtends.Click_Btn_GotoTar(mailId, pos, true);
    }

    public override void ClickReturnBack()
    {
        ClosePage_Base();
    }


    /// <summary>
    /// 共用的关闭窗口代码块
    /// </summary>
    protected void ClosePage_Base()
    {
        // In read mode the chat page is closed as well.
        if (NetMgr.Instance.UINetEmailMsgNew.read)
        {
            UIMgr.Instance.Close(EUIPage.UI_ChatSystem);
        }
        Close();
        Log.DTag("mail", "ClosePage_Base");
        // Clearing curKey, the read flag and the share user id makes the next mail open in normal
        // mode with no current mail.
        UIEmail_ReadEnter.curKey = string.Empty;
        NetMgr.Instance.UINetEmailMsgNew.read = false;
        NetMgr.Instance.UINetEmailMsgNew.shareEmailUserID = 0;
    }
}
