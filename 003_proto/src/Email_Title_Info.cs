/*
 * Holds one mail's header fields, filled by Parse from a MailDataEx message, and opens that mail's
 * detail view on request. Each Init method wraps this object in a detail type and fills it from
 * the given content, either by itself or through EmailInfoMgr. It then opens the result on an
 * EUIPage. Email_Sub_Type is set only by Parse, so InitLeagueNotify and InitBattleMail depend on
 * Parse having run first.
 */
using UnityEngine;
using LitJson;

public class Email_Title_Info
{
    public string email_id;
    public EmailType m_type;
    public int Email_Sub_Type;
    public string email_content=null;
    public bool isReaded=false;

    public bool isCollceted = false;
    public int time_stamp=0;

    public string email_Icon;
    public int atlas;
    public string email_Pic;

    public int res_Count;
    public int res_Id;
    /// <summary>
    /// Holds 2 until Parse copies mailData.get into it.
    /// </summary>
    public int get_reward = 2;

    public string email_title
    {
        get;
        protected set;
    }

    /// <summary>
    /// Copies header fields from the message. A templet id of 0 returns at once and leaves every
    /// field as it was.
    /// </summary>
    public void Parse(proto.new_message.MailDataEx mailData)
    {
        int templet_id = ProtocolExtend.GetMailId(mailData);

        if (templet_id == 0)
            return;

        email_id = mailData.guid;

        m_type = (EmailType)(mailData.type);

        Email_Sub_Type = mailData.subType;

        // Gather mails carry no content text. The digest is JSON whose p1 value is the resource
        // count, and the sub type doubles as the resource id. A non-numeric p1 makes int.Parse
        // throw.
        if (m_type == EmailType.gather_email)
        {
            JsonData jsondata = LitJson.JsonMapper.ToObject(mailData.digest);
            res_Count = int.Parse(jsondata["p1"].ToString());
            res_Id = Email_Sub_Type;
        }
        else
            email_content = ProtocolExtend.GetContent(mailData);

        email_title = ProtocolExtend.GetTitle(mailData);

        email_Icon = ProtocolExtend.GetIcon(mailData);
        atlas = ProtocolExtend.GetAtlas(mailData);

        // Looked up by the templet id, not by a field of the message.
        email_Pic = ConfigMgr.Instance.getValue(templet_id,"banner","mail_type");

        get_reward = mailData.get;
        time_stamp = mailData.stamp;

        // State 1 means unread and any other state means read. State 3 also marks the mail
        // collected. isCollceted is only ever set to true, so reparsing this object keeps an
        // earlier true.
        if (mailData.state == 1u)
        {
            isReaded = false;
        }
        else
        {
            isReaded = true;
            if (mailData.state == 3u)
                isCollceted = true;
        }
    }

    public void InitSystemMail(string content,string reward)
    {
        Email_System_LNotify_info sys_mail_info = new Email_System_LNotify_info(this);

        sys_mail_info.ParseSystemInfo(content,reward);
        sys_mail_info.Open(EUIPage.UI_Email_System);
    
    }

    public void InitPrivateMail(string content)
    {
        Email_Private_info private_mail_info = new Email_Private_info(this);
        private_mail_info.ParseInfo(content);
        private_mail_info.Open(EUIPage.UI_Email_private);
    }

    public void InitLeagueNotify(string content)
    {
        Email_System_LNotify_info notify_mail_info = new Email_System_LNotify_info(this);

        notify_mail_info.ParseLeagueNotice(content);

        // Sub types 10 through 19 and 24 show on the system page, and every other sub type shows
        // on the league notice page. Each branch first closes the page it does not use, so the two
        // pages are not left open together.
        if (Email_Sub_Type >= 10 && Email_Sub_Type <= 19)
        {
            UIMgr.Instance.Close(EUIPage.UI_Email_Lea_Notify);
            notify_mail_info.Open(EUIPage.UI_Email_System);
        }
        else if (Email_Sub_Type == 24)
        {
            UIMgr.Instance.Close(EUIPage.UI_Email_Lea_Notify);
            notify_mail_info.Open(EUIPage.UI_Email_System);
        }
        else
        {
            UIMgr.Instance.Close(EUIPage.UI_Email_System);
            notify_mail_info.Open(EUIPage.UI_Email_Lea_Notify);
        }
    }

    public void InitMonsterMail(string content)
    {
        Email_Attack_Monster_info monst_email_info = new Email_Attack_Monster_info(this);
        monst_email_info.ParseInfo(content);
        monst_email_info.Open(EUIPage.UI_Email_Battle_Hero);
    }

    public void InitGatherMmail(string content)
    {
        Email_Gather_Info gather_mail_info = new Email_Gather_Info(this);

        // Filling goes through EmailInfoMgr here, unlike the private and monster mails, which
        // parse their own content.
        EmailInfoMgr.Add_Gather_Report_info(gather_mail_info,content);

        gather_mail_info.Open(EUIPage.UI_Email_Collect);
    }

    public void InitCampaignMail(string content, string reward)
    {
        Email_System_LNotify_info camp_mail_info = new Email_System_LNotify_info(this);

        EmailInfoMgr.Add_Campaign_Info(camp_mail_info,content,reward);

        camp_mail_info.Open(EUIPage.UI_Email_System);
    }

    public void InitTransNotify(string content)
    {
        Email_Trans_Info trans_info = new Email_Trans_Info(this);
        EmailInfoMgr.Add_trans_notify(trans_info, content);
        trans_info.Open(EUIPage.UI_Email_TransRes);
    }

    /// <summary>
    /// content must be JSON. It is parsed once and passed to the filler that matches the sub type.
    /// m_page starts as the recon page, and only the default branch changes it to the battle report
    /// page.
    /// </summary>
    public void InitBattleMail(string content)
    {
        JsonData jd = LitJson.JsonMapper.ToObject(content);

        EmailDetailInfo mail_detail = null;

        EUIPage m_page = EUIPage.UI_Recon_Response_Email;

        Email_Recon_Info Rinfo;
        switch ((SubMailType_Fight)Email_Sub_Type)
        {
            case SubMailType_Fight.spy_city:
                Rinfo = new Email_Recon_Info(this);
                EmailInfoMgr.Add_Recon_Type1(Rinfo, jd);

                UIMgr.Instance.Close(EUIPage.UI_BattleReport);
                mail_detail = Rinfo;
                break;
            case SubMailType_Fight.spy_army:
                Rinfo = new Email_Recon_Info(this);
                EmailInfoMgr.Add_Recon_Type2(Rinfo, jd);

                UIMgr.Instance.Close(EUIPage.UI_BattleReport);
                mail_detail = Rinfo;
                break;
            case SubMailType_Fight.spy_rank_out:
                Rinfo = new Email_Recon_Info(this);

                EmailInfoMgr.Add_Recon_Type3(Rinfo, jd);
                UIMgr.Instance.Close(EUIPage.UI_BattleReport);
                mail_detail = Rinfo;
                break;
		// Reads only the castle's kingdom and coordinates straight from castle_info, without
		// calling EmailInfoMgr.
		case SubMailType_Fight.spy_null:
			Rinfo = new Email_Recon_Info(this);
			Rinfo.kingdomID = int.Parse(jd["castle_info"]["kingdomID"].ToString());
			Rinfo.posX = int.Parse(jd["castle_info"]["posX"].ToString());
			Rinfo.posY = int.Parse(jd["castle_info"]["posY"].ToString());
			UIMgr.Instance.Close(EUIPage.UI_BattleReport);
			mail_detail = Rinfo;
			break;
            // Opens a recon view with nothing filled in from jd.
            case SubMailType_Fight.unspy_item:
                Rinfo = new Email_Recon_Info(this);

                UIMgr.Instance.Close(EUIPage.UI_BattleReport);
                mail_detail = Rinfo;
                break;
            case SubMailType_Fight.be_spyed:
                Rinfo = new Email_Recon_Info(this);
                EmailInfoMgr.Add_Recon_Type6(Rinfo, jd);

                UIMgr.Instance.Close(EUIPage.UI_BattleReport);
                mail_detail = Rinfo;
                break;
            // Any sub type not listed above is treated as a battle report. This branch closes the
            // recon page instead of the battle report page.
            default:
                {
                    Email_Battle_Info battle_info = new Email_Battle_Info(this);
                    EmailInfoMgr.Add_Battle_type1(battle_info, jd);
                    UIMgr.Instance.Close(EUIPage.UI_Recon_Response_Email);
                    m_page = EUIPage.UI_BattleReport;
                    mail_detail = battle_info;
                    break;
                }
        }

        // Every branch of the switch assigns mail_detail, so it is never null here.
        mail_detail.Open(m_page);
    }
}
