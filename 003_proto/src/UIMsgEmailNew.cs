using System.Collections.Generic;
using proto.new_message;

/// <summary>
/// Mail requests and replies: unread counts (in all and per mail type), title pages, the mail a
/// chat share opens, sending personal and alliance mail, checking a receiver name, claiming an
/// attachment, blocking a sender, and the mail operation event the mail screens listen to.
/// </summary>
public class UIMsgEmailNew
{
    public delegate void OpMailHandler(MailOp op, List<string> mails);

    /// <summary>
    /// Raised after the server confirmed an operation (read, delete, save...) on these mails.
    /// </summary>
    public static event OpMailHandler op_emial_by_state;

    /// <summary>
    /// Mode of the open mail list: 0 plain, 1 the sent-mail list (type 10), 2 the saved-mail list
    /// (type 100); UIEmail_ReadEnter sets it, the detail pages read it.
    /// </summary>
    public static int isCollect_Model;

    /// <summary>
    /// True while a mail shared in chat is shown: it opens read-only, and shareEmailUserID is the
    /// player who shared it, so the report reads from that player's side. Closing the page clears
    /// both.
    /// </summary>
    public bool read;
    public int shareEmailUserID;

    public static void Op_email_event(MailOp op, List<string> mails)
    {
        if (op_emial_by_state != null)
        {
            op_emial_by_state(op, mails);
        }
    }

    /// <summary>
    /// Unread count in all, for the main screen's mail button.
    /// </summary>
    public void Get_Unread_email_EX_Request()
    {
        var req = new c2s_get_new_mail_count_request();
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_new_mail_count_request, Serialize.GetProtocolBuffer(req), Get_Unread_email_EX_Response);
    }

    private void Get_Unread_email_EX_Response(byte[] msg)
    {
        var resp = Serialize.Gamelogic_Deserialize<s2c_get_new_mail_count_response>(msg);
        EmailDataMgr.Unread_Email_num = resp.count;
        EventMgr.Instance.DispatchEvent(new CoreEvent<EButton>(ECoreEventType.EID_Set_Main_Btn_Num_State, EButton.BtnMail));
    }

    /// <summary>
    /// Unread count per mail type; the reply opens the mail box.
    /// </summary>
    public void Get_type_mail_EX_request()
    {
        UIMgr.Instance.OpenReqBlock();
        var req = new c2s_get_type_mail_request();
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_type_mail_request, Serialize.GetProtocolBuffer(req), Get_type_mail_EX_Response);
    }

    private void Get_type_mail_EX_Response(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        var resp = Serialize.Gamelogic_Deserialize<s2c_get_type_mail_response>(msg);
        var counts = DataMgr.Instance.EmailDataMgr.email_unread_num_list;
        counts.Clear();
        for (int i = 0; i < EmailDataMgr.Email_Type_Count; i++)
        {
            counts.Add(0);
        }
        int total = 0;
        for (int i = 0; i < resp.mail.Count; i++)
        {
            int slot = TypeSlot(resp.mail[i].type);
            if (slot < 0) continue;
            counts[slot] += resp.mail[i].total;
            total += resp.mail[i].total;
        }
        EmailDataMgr.Unread_Email_num = total;
        EventMgr.Instance.DispatchEvent(new CoreEvent<EButton>(ECoreEventType.EID_Set_Main_Btn_Num_State, EButton.BtnMail));
        UIMgr.Instance.Open(EUIPage.UI_Email_Total);
    }

    /// <summary>
    /// A new mail of one type arrived: the counts go up by one.
    /// </summary>
    public void New_mail_notify(byte[] msg)
    {
        var ntf = Serialize.Gamelogic_Deserialize<s2c_new_mail_notify>(msg);
        EmailDataMgr.Unread_Email_num++;
        var counts = DataMgr.Instance.EmailDataMgr.email_unread_num_list;
        int slot = TypeSlot(ntf.type);
        if (slot >= 0 && slot < counts.Count)
        {
            counts[slot]++;
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent<EButton>(ECoreEventType.EID_Set_Main_Btn_Num_State, EButton.BtnMail));
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_UpdateEmailItem, ntf.type));
    }

    /// <summary>
    /// A page of titles of one type, from offset on; UIEmail_ReadEnter takes the reply (3104),
    /// which also closes the request block.
    /// </summary>
    public void Get_mail_Title_requestEx(int type, int offset)
    {
        UIMgr.Instance.OpenReqBlock();
        var req = new c2s_get_mail_ex_request { type = type, page = offset };
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_mail_ex_request, Serialize.GetProtocolBuffer(req), null);
    }

    /// <summary>
    /// Opens a battle mail shared in chat, read-only, from the side of the player who shared it.
    /// </summary>
    public void Get_Battle_email(MailData mail, string content, int userId)
    {
        var data = new MailDataEx
        {
            guid = mail.guid,
            stamp = mail.stamp,
            type = mail.type,
            state = mail.state,
            title = mail.title,
            subType = mail.subType,
        };
        Email_Title_Info info = DataMgr.Instance.EmailDataMgr.Add_Email_Title_Info(data);
        read = true;
        shareEmailUserID = userId;
        info.InitBattleMail(content);
    }

    public void Send_Email_Request(int receiverId, string receiverName, string title, string content)
    {
        var req = new c2s_send_email_request
        {
            sender_id = (ulong)DataMgr.Instance.UserData.UserId,
            recieve_id = (ulong)receiverId,
            receiver_name = receiverName,
            titel = title,
            content = content,
        };
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_send_email_request, Serialize.GetProtocolBuffer(req), Send_Email_Response);
    }

    private void Send_Email_Response(byte[] msg)
    {
        var resp = Serialize.Gamelogic_Deserialize<s2c_send_email_response>(msg);
        if (resp.error_id == 0)
        {
            UIMgr.Instance.Close(EUIPage.UI_Email_Write);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_id);
        }
    }

    /// <summary>
    /// Mail to every member of the player's alliance.
    /// </summary>
    public void Send_League_Email_Request(string title, string content)
    {
        var req = new c2s_send_League_email_request
        {
            sender_id = (ulong)DataMgr.Instance.UserData.UserId,
            league_id = (uint)DataMgr.Instance.UserData.LeagueId,
            titel = title,
            content = content,
        };
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_send_League_email_request, Serialize.GetProtocolBuffer(req), Send_League_Email_Response);
    }

    private void Send_League_Email_Response(byte[] msg)
    {
        var resp = Serialize.Gamelogic_Deserialize<s2c_send_League_email_response>(msg);
        if (resp.error_code == 0)
        {
            UIMgr.Instance.Close(EUIPage.UI_Email_Write);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
    }

    /// <summary>
    /// Looks a receiver up by name; the reply hands the writing page the receiver's id, 0 when no
    /// player has that name.
    /// </summary>
    public void Confirm_userName_Request(string userName)
    {
        var req = new c2s_confirm_userName_request { user_name = userName };
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_confirm_userName_request, Serialize.GetProtocolBuffer(req), Confirm_userName_Response);
    }

    private void Confirm_userName_Response(byte[] msg)
    {
        var resp = Serialize.Gamelogic_Deserialize<s2c_confirm_userName_response>(msg);
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(ECoreEventType.EID_GetReceiverid, (int)resp.recieve_id));
    }

    /// <summary>
    /// Claims a mail's attachment; on success the rewards are shown and the mail pages told.
    /// </summary>
    public void Get_Mail_Reward_Request(string guid)
    {
        var req = new c2s_get_mail_reward_request { guid = guid };
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_mail_reward_request, Serialize.GetProtocolBuffer(req), Get_Mail_Reward_Response);
    }

    private void Get_Mail_Reward_Response(byte[] msg)
    {
        var resp = Serialize.Gamelogic_Deserialize<s2c_get_mail_reward_response>(msg);
        if (resp.error_id != 0)
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_id);
            return;
        }
        var rewards = resp.reward.ParseMaterialitemList();
        if (rewards.Count > 0)
        {
            UIUsefulTool.Open_Common_ReWard(rewards);
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent<List<string>>(ECoreEventType.EID_Email_Get_Reward_Success, new List<string> { resp.guid }));
    }

    /// <summary>
    /// Blocks the sender of a private mail (type says how).
    /// </summary>
    public void Send_Defriend_Request(int senderId, uint type)
    {
        var req = new c2s_Del_Friend_Request { type = (int)type, roleid = senderId };
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_Del_Friend_Request, Serialize.GetProtocolBuffer(req), null);
    }

    /// <summary>
    /// Slot of a mail type in EmailDataMgr.email_unread_num_list: type 1 at 0; saved mail (100)
    /// in the last slot; -1 for a type with no slot.
    /// </summary>
    private static int TypeSlot(int type)
    {
        if (type == (int)EmailType.save_type) return EmailDataMgr.Email_Type_Count - 1;
        return type >= 1 && type < EmailDataMgr.Email_Type_Count ? type - 1 : -1;
    }
}
