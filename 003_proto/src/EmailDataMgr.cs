/*
 * Turns mail records into display objects. EmailDataMgr parses a MailDataEx into an
 * Email_Title_Info, and EmailDetailInfo copies that title's fields into a detail object that
 * subclasses extend per mail kind. The notice class reads a JSON body, picks a text template by
 * Email_Sub_Type, fills _dis_content and collects attached items through SetResource. The
 * private-mail and monster-attack classes read named keys into fields. A detail object is shown by
 * handing it to the UI page manager.
 */
using System.Collections.Generic;
using proto.new_message;
using LitJson;

/// <summary>
/// 邮件的基本信息
/// </summary>
public class EmailDataMgr
{
    /// <summary>
    /// Unread_Email_num and Email_Type_Count are static, so every EmailDataMgr instance reads and
    /// writes the same values; m_Enter_total_email and email_unread_num_list belong to each
    /// instance.
    /// </summary>
    public static int Unread_Email_num = 0;
    public int m_Enter_total_email = 0;
    public static int Email_Type_Count = 11;
    public List<int> email_unread_num_list = new List<int>();

    /// <summary>
    /// Builds a fresh title object from one server record on each call and returns it without
    /// storing it here, so the caller decides where the title lives; the parsing itself is done by
    /// Email_Title_Info.Parse.
    /// </summary>
    public Email_Title_Info Add_Email_Title_Info(MailDataEx mailData)
    {
        Email_Title_Info title = new Email_Title_Info();
        title.Parse(mailData);
        return title;
    }
}


/// <summary>
/// Base for every mail detail view below: it holds the title fields copied from an existing
/// Email_Title_Info and knows how to show itself on a UI page.
/// </summary>
public class EmailDetailInfo : Email_Title_Info
{
    /// <summary>
    /// Copies each listed title field onto this object so a subclass starts with the same title
    /// data; a title field not listed here keeps its default on the detail object.
    /// </summary>
    public EmailDetailInfo(Email_Title_Info info)
    {
        email_id = info.email_id;
        email_title = info.email_title;
        m_type = info.m_type;
        Email_Sub_Type = info.Email_Sub_Type;
        email_content = info.email_content;
        isReaded = info.isReaded;
        isCollceted = info.isCollceted;
        get_reward = info.get_reward;
        time_stamp = info.time_stamp;
        email_Icon = info.email_Icon;
        atlas = info.atlas;
        email_Pic = info.email_Pic;
        res_Id = info.res_Id;
        res_Count = info.res_Count;
    }
    /// <summary>
    /// If the page is not open, the manager opens it with this object as its data; if it is open,
    /// its UI is cast to Email_Base and re-initialised with this object, so the open page is reused
    /// to show another mail.
    /// </summary>
    public void Open(EUIPage page)
    {
        UIData RealData = UIMgr.Instance.GetPage(page);
        if (RealData == null)
        {
            UIMgr.Instance.OpenWithObj(page, this);
        }
        else
        {
            (RealData.UI as Email_Base).Init(this);
        }
    }
}

/// <summary>
/// Detail for system and league notices; the caller picks ParseSystemInfo or ParseLeagueNotice,
/// which fills _dis_content and the item lists from the mail's JSON body.
/// </summary>
public class Email_System_LNotify_info : EmailDetailInfo
{
    /// <summary>
    /// Final text to display; it stays null when the sub type matches no case that sets it, as with
    /// Donate_Rank_Notify.
    /// </summary>
    public string _dis_content;

    /// <summary>
    /// Readonly only fixes the list reference; SetResource keeps appending to this same list, so
    /// items from several sources end up together.
    /// </summary>
    public readonly List<Materialitem> MailReses = new List<Materialitem>();

    //点击物品跳转到对应的建筑界面
    public int target_kindid;
    public int target_pox_x;
    public int target_pox_y;

    public List<Materialitem> get_material = new List<Materialitem>();

    public List<Email_Buff_Info> Donate_Rank_info = new List<Email_Buff_Info>();

    //万能圣物简称邮件
    public int relic_itemId = 0;
    public string relic_deadline;
    public Email_System_LNotify_info(Email_Title_Info info)
        : base(info)
    {

    }

    /// <summary>
    /// Parses a JSON item list through StringExtend and appends the result to MailReses; an empty
    /// result adds nothing, and two calls add both lists, which ParseSystemInfo relies on when a
    /// mail has both a dropList and a reward.
    /// </summary>
    public void SetResource(string json)
    {
        List<Materialitem> temps = StringExtend.ParseMaterialitemList(json);
        if (temps.Count > 0)
            MailReses.AddRange(temps);
    }

    /// <summary>
    /// Sets _dis_content from content according to Email_Sub_Type, then gathers attachments: first
    /// any dropList inside content, then the separate reward JSON. The cases that index jd need
    /// content to be a JSON object.
    /// </summary>
    public void ParseSystemInfo(string content, string reward)
    {
        JsonData jd = null;
        // Leading spaces are trimmed before the check, so "  {...}" is still parsed; any other
        // text leaves jd null.
        if (content.Trim().StartsWith("{"))
        {
            jd = JsonMapper.ToObject(content);
        }

        switch ((SystemMailNoticeType)Email_Sub_Type)
        {
            case SystemMailNoticeType.SystemNotice:
                _dis_content = content;
                break;
            case SystemMailNoticeType.PrivateNotice:
                _dis_content = content;
                break;
            case SystemMailNoticeType.RefusedByAlliance:
                _dis_content = this.email_content;
                break;
            case SystemMailNoticeType.FirstTip:
                // The tip value is a translation key, so the shown text is its translation, not
                // the raw value.
                _dis_content = I18N.T(jd["tip"].ToString());
                break;
            case SystemMailNoticeType.order_reward:
                _dis_content = string.Format(I18N.T("mail_27"), jd["order_rank"]);
                break;
            case SystemMailNoticeType.Tarot_Reward:
                // When mana is present it fills {0} of the translated tip template; without it the
                // translated tip is shown as is.
                if(jd.Contains("mana"))
                     _dis_content = string.Format(I18N.T(jd["tip"].ToString()),jd["mana"]);
                else
                    _dis_content = I18N.T(jd["tip"].ToString());
                break;

            case SystemMailNoticeType.Relic_Email:
                {
                    _dis_content = this.email_content;
                    {
                        // All five keys are read without Contains checks, so a relic mail's
                        // content must carry posK, posX, posY, end_time and template_id, the
                        // numeric ones as integer text.
                        target_kindid = int.Parse(jd["posK"].ToString());
                        target_pox_x = int.Parse(jd["posX"].ToString());
                        target_pox_y = int.Parse(jd["posY"].ToString());
                        relic_deadline = jd["end_time"].ToString();
                        relic_itemId = int.Parse(jd["template_id"].ToString());
                    }               
                }
                break;
            case SystemMailNoticeType.Donate_Rank_Notify:
                // The list is read only when it exists and has elements; each element must hold
                // player_name and an integer order_rank. Entries are appended, so parsing the same
                // mail twice doubles the list.
                if (jd != null && jd.Contains("reward_list") && jd["reward_list"].ToJson() != null && jd["reward_list"].Count > 0)
                {
                    //解析btuffb信息
                    for (int i = 0; i < jd["reward_list"].Count; i++)
                    {
                        Email_Buff_Info info = new Email_Buff_Info();
                        info._Name = jd["reward_list"][i]["player_name"].ToString();
                        info._Count = int.Parse(jd["reward_list"][i]["order_rank"].ToString());
                        Donate_Rank_info.Add(info);
                    }
                }
                break;
            case SystemMailNoticeType.Get_Relic_Notify:
                // relic_id is looked up twice in the relic_attribute table, once for its level and
                // once for its name key, which is translated; the two values fill the mail_86
                // template in that order.
                _dis_content = string.Format(I18N.T("mail_86"), ConfigMgr.Instance.getValue(jd["relic_id"].ToString(), "level", "relic_attribute", true), I18N.T(ConfigMgr.Instance.getValue(jd["relic_id"].ToString(), "name", "relic_attribute", true)));
                break;
            case SystemMailNoticeType.Get_Release_Hero_Notify:
            case SystemMailNoticeType.Hero_Be_Rescued_Notify:
            case SystemMailNoticeType.MagicHYJLEffectNtf:
            case SystemMailNoticeType.MagicBSJLEffectNtf:
                _dis_content = this.email_content;
                break;
        }

        // Runs for every sub type, so any JSON body with a non-empty dropList adds those items to
        // MailReses.
        if (jd != null && jd.Contains("dropList") && jd["dropList"].ToJson() != null && jd["dropList"].Count > 0)
        {
            JsonData data = jd["dropList"];
            SetResource(data.ToJson());
        }
        // The reward string is parsed and re-serialised before SetResource, so it must be valid
        // JSON; null or empty means no extra items.
        if (!string.IsNullOrEmpty(reward))
        {
            JsonData jdreward = JsonMapper.ToObject(reward);
            SetResource(jdreward.ToJson());
        }
    }

    /// <summary>
    /// Null or empty json becomes "{}" so parsing itself succeeds, but each case still reads its
    /// own keys, so the payload must hold those keys for its sub type.
    /// </summary>
    public void ParseLeagueNotice(string json)
    {
        if (string.IsNullOrEmpty(json))
            json = "{}";
        JsonData jd = JsonMapper.ToObject(json);

        string leagueName = string.Empty;
        string userName = string.Empty;

        // Email_Sub_Type is cast to the league enum here, so the same numeric field is read with a
        // different meaning than in ParseSystemInfo.
        switch ((SubMailType_League)Email_Sub_Type)
        {
            case SubMailType_League.league_join:
                leagueName = jd["league_name"].ToString();
                userName = jd["member_name"].ToString();
                _dis_content = string.Format(I18N.T("mail_7_1"), userName);
                break;
            case SubMailType_League.league_quit:
                leagueName = jd["league_name"].ToString();
                userName = jd["member_name"].ToString();
                _dis_content = string.Format(I18N.T("mail_7_2"), userName);
                break;
            case SubMailType_League.league_dissolve:
                _dis_content = this.email_content;
                break;
            case SubMailType_League.league_declare_war:
                _dis_content = string.Format(I18N.T("union_battle_46"),
                        jd["d_l_n"],
                        jd["d_r_n"],
                        jd["b_l_n"]);
                break;
            case SubMailType_League.league_declared_war:
                // Names are shown as the tag in brackets followed by the name: d_l_t "AB" with
                // d_r_n "Name" gives "(AB)Name".
                string d_name = string.Format("({0}){1}", jd["d_l_t"], jd["d_r_n"]);

                string r_name = jd["b_r_n"].ToString();
                string b_name = string.Empty;
                // When b_r_n is empty the league name b_l_n follows the tag instead, so b_l_t "CD"
                // with b_l_n "Lg" gives "(CD)Lg"; otherwise b_r_n is used.
                if (r_name == null || r_name == string.Empty)
                {
                    b_name = string.Format("({0}){1}", jd["b_l_t"], jd["b_l_n"]);
                }
                else
                {
                    b_name = string.Format("({0}){1}", jd["b_l_t"], r_name);
                }

                _dis_content = string.Format(I18N.T("union_battle_45"),
                    d_name,
                    b_name,
                    jd["d_l_n"],
                    jd["b_l_n"]);
                break;
            case SubMailType_League.league_make_peace:
                // a must be integer text; only the value 1 picks union_battle_49, which takes five
                // arguments and repeats a_l_n and r_l_n, while any other value picks
                // union_battle_48 with four.
                int is_attacker = int.Parse(jd["a"].ToString());
                string b_l_name = string.Format("({0}){1}", jd["r_l_t"], jd["r_r_n"]);

                if (is_attacker == 1)
                {
                    _dis_content = string.Format(I18N.T("union_battle_49"),
                        jd["a_l_n"],
                        jd["r_l_n"],
                        b_l_name,
                        jd["a_l_n"],
                        jd["r_l_n"]);
                }
                else
                {
                    _dis_content = string.Format(I18N.T("union_battle_48"),
                        jd["a_l_n"],
                        jd["r_l_n"],
                        b_l_name,
                        jd["a_l_n"]);
                }
                break;
            case SubMailType_League.league_War_Win:
                string w_l_name = string.Format("({0}){1}", jd["w_t"], jd["w_r"]);
                _dis_content = string.Format(I18N.T("union_battle_47"),
                    w_l_name,
                    jd["l_n"],
                    jd["w_n"]);
                break;
            case SubMailType_League.league_Quited_Other:
                leagueName = jd["league_name"].ToString();
                userName = jd["member_name"].ToString();
                _dis_content = string.Format(I18N.T("union_183"), jd["member_name"], jd["member_name2"]);
                break;
            case SubMailType_League.league_Quited_Me:
                leagueName = jd["league_name"].ToString();
                userName = jd["member_name"].ToString();
                _dis_content = string.Format(I18N.T("union_181"), jd["member_name"]);
                break;
            
                case SubMailType_League.league_Donate_fail:
                _dis_content = I18N.T(jd["tip"].ToString());
                break;
            case SubMailType_League.league_Donate_food:
            case SubMailType_League.league_Donate_wood:
            case SubMailType_League.league_Donate_stone:
            case SubMailType_League.league_Donate_iron:
            case SubMailType_League.league_Donate_sliver:
            case SubMailType_League.league_Donate_gold:
            case SubMailType_League.league_Donate_spice:
            case SubMailType_League.league_Donate_script:
            case SubMailType_League.league_Donate_reel:
				string donateType = string.Empty;
				string donateStr = "mail_35";
				// donate_type is an item id whose key_name in the item bag table is translated to
				// name the donated resource; the nine resource sub types share this branch and
				// differ only in their JSON values.
				donateType = I18N.T (UnityEngine.FGetTableValue.Get_item_bag_Str (int.Parse(jd["donate_type"].ToString()), "key_name"));

				// {1:N0} adds group separators and drops decimals, so a contribution of 12345
				// becomes "12,345" under a culture using commas. contribution and donate_num are
				// parsed as ulong, so they must be non-negative integer text.
				string coutribution =  string.Format("[{0}]{1:N0}[-]", "003d11", ulong.Parse(jd["contribution"].ToString()));
				_dis_content = string.Format (I18N.T (donateStr), ulong.Parse (jd ["donate_num"].ToString ()), donateType, coutribution);

                // Attached reward items are added to MailReses and get_reward is set to 2; without
                // reward_item, get_reward keeps the value copied from the title.
                if (jd != null && jd.Contains("reward_item") && jd["reward_item"].ToJson() != null && jd["reward_item"].Count > 0)
                {
					JsonData data = jd["reward_item"];
					SetResource(data.ToJson());
                    this.get_reward = 2;
                }
                break;
            case SubMailType_League.league_Donate_army:
				{
					string donateType_soldier = I18N.T ("mail_39");
					string donateStr_soldier = "mail_37";
					// The shown type name comes from donate_type's key_name in the item bag table,
					// the same lookup as the resource branch, while the sentence uses the mail_37
					// template.
					donateType_soldier = I18N.T (UnityEngine.FGetTableValue.Get_item_bag_Str (int.Parse(jd["donate_type"].ToString()), "key_name"));

					string coutribution_soldier =  string.Format("[{0}]{1:N0}[-]", "003d11", ulong.Parse(jd["contribution"].ToString()));
					_dis_content = string.Format (I18N.T (donateStr_soldier), ulong.Parse (jd ["donate_num"].ToString ()), donateType_soldier, coutribution_soldier);

					if (jd != null && jd.Contains("reward_item") && jd["reward_item"].ToJson() != null && jd["reward_item"].Count > 0)
					{
						JsonData data = jd["reward_item"];
						SetResource(data.ToJson());
						this.get_reward = 2;
					}
                }
                break;   
			case SubMailType_League.league_donate_kingdom:
				_dis_content = I18N.T ("mail_59_1");
				if (jd != null && jd.Contains("reward_item") && jd["reward_item"].ToJson() != null && jd["reward_item"].Count > 0)
				{
					JsonData data = jd["reward_item"];
					SetResource(data.ToJson());
					this.get_reward = 2;
				}
				break;
            case SubMailType_League.league_groupshop_success:
                {
                    string donate_people = string.Empty;
                    string global_history = string.Empty;
                    string union_count = string.Empty;
                    // Each of p1, p2 and p3 is optional: a missing one leaves an empty string in
                    // its slot of mail_45_2.
                    if (jd.Contains("p1")) 
                    {
                        donate_people = "[003d11]" + jd["p1"] + "[-]";
                    }
                    if (jd.Contains("p2")) 
                    {
                        global_history = jd["p2"].ToString();
                    }
                    if (!string.IsNullOrEmpty(global_history))
                    {
                        // p2 is an item id and is shown as its translated key_name from the item
                        // bag table.
                        global_history = "[003d11]" + I18N.T(ConfigMgr.Instance.getValue(global_history, "key_name", "item_bag", true)) + "[-]";
                    }
                    if (jd.Contains("p3"))
                    {
                        union_count = "[003d11]" + jd["p3"] + "[-]";
                    }
                    _dis_content = "[381600]" + string.Format(I18N.T("mail_45_2"), donate_people, global_history, union_count) + "[-]";
                    if (jd != null && jd.Contains("reward_item") && jd["reward_item"].ToJson() != null && jd["reward_item"].Count > 0)
                    {
                        JsonData data = jd["reward_item"];
                        SetResource(data.ToJson());
                        this.get_reward = 2;
                    }
                }
                break;
            case SubMailType_League.league_groupshop_fail:
                {
                    string donate_people = string.Empty;
                    if (jd.Contains("p1"))
                    {
                        donate_people = "[003d11]" + jd["p1"] + "[-]";
                    }
                    _dis_content = "[381600]" + string.Format(I18N.T("mail_45_3"), donate_people) + "[-]";
                    if (jd != null && jd.Contains("reward_item") && jd["reward_item"].ToJson() != null && jd["reward_item"].Count > 0)
                    {
                        JsonData data = jd["reward_item"];
                        SetResource(data.ToJson());
                        this.get_reward = 2;
                    }
                }
                break; 

        }


    }
}

/// <summary>
/// Detail for player-to-player mail; ParseInfo fills the sender's name, id, rank, position and
/// message text from the JSON body.
/// </summary>
public class Email_Private_info : EmailDetailInfo
{
    //点击物品跳转到对应的建筑界面
    public int target_kindid;
    public int target_pox_x;
    public int target_pox_y;

    public int Sender_id;
    public string Sender_name;
    public int email_sender_Rank;
    public string dis_content;

    public Email_Private_info(Email_Title_Info info)
        : base(info)
    {

    }

    /// <summary>
    /// Reads each field only if its key exists, logging an error for each missing key and leaving
    /// that field at its earlier value, so a partial payload still fills what it can. Present
    /// numeric keys must hold integer text.
    /// </summary>
    public void ParseInfo(string json)
    {
        Log.I("mail", "ParseInfo json {0}", json);

        JsonData jd = JsonMapper.ToObject(json);

        if (jd == null)
        {
            return;
        }
        if (jd.Contains("dis_content"))
        {
            dis_content = jd["dis_content"].ToString();
        }
        else
        {
            Log.ETag("mail", "does not contains dis_content");
        }
        if (jd.Contains("Sender_kingid"))
        {
            target_kindid = int.Parse(jd["Sender_kingid"].ToString());
        }
        else
        {
            Log.ETag("mail", "does not contains Sender_kingid");
        }
        if (jd.Contains("Sender_pox_x"))
        {
            target_pox_x = int.Parse(jd["Sender_pox_x"].ToString());
        }
        else
        {
            Log.ETag("mail", "does not contains Sender_pox_x");
        }
        if (jd.Contains("Sender_pox_y"))
        {
            target_pox_y = int.Parse(jd["Sender_pox_y"].ToString());
        }
        else
        {
            Log.ETag("mail", "does not contains Sender_pox_y");
        }
        if (jd.Contains("Sender_name"))
        {
            Sender_name = jd["Sender_name"].ToString();
        }
        else
        {
            Log.ETag("mail", "does not contains Sender_name");
        }
        if (jd.Contains("Sender_id"))
        {
            Sender_id = int.Parse(jd["Sender_id"].ToString());
        }
        else
        {
            Log.ETag("mail", "does not contains Sender_id");
        }
		if (jd.Contains("sender_rank")) {
			email_sender_Rank = int.Parse (jd ["sender_rank"].ToString ());
		} else {
			Log.ETag ("mail", "does not contains sender_rank");
		}
    }
}

/// <summary>
/// Detail for a mail about attacking a monster: target position, the hero's gain and damage, the
/// monster's health and the dropped items.
/// </summary>
public class Email_Attack_Monster_info : EmailDetailInfo
{
    public int target_kindid;
    public int target_pox_x;
    public int target_pox_y;

    public int hero_id;
    public string hero_name;
    public int hero_Add_Exp;
    public int hero_Attack_Boold;

    public int Monster_id;
    public int Left_Blood;
    public int Total_Blood;

    public readonly List<Materialitem> MailReses = new List<Materialitem>();

    public Email_Attack_Monster_info(Email_Title_Info info)
        : base(info)
    {

    }

    public void SetResource(string json)
    {
        List<Materialitem> temps = StringExtend.ParseMaterialitemList(json);
        if (temps.Count > 0)
            MailReses.AddRange(temps);

    }

    /// <summary>
    /// Every key is read without a Contains check, so content must hold all nine fields read below
    /// plus get_material; the hero id comes from face_id and the kingdom from target_kingid.
    /// </summary>
    public void ParseInfo(string content)
    {
        JsonData jd = JsonMapper.ToObject(content);

        target_kindid = int.Parse(jd["target_kingid"].ToString());
        target_pox_x = int.Parse(jd["target_pox_x"].ToString());
        target_pox_y = int.Parse(jd["target_pox_y"].ToString());

        hero_id = int.Parse(jd["face_id"].ToString());
        hero_name = jd["hero_name"].ToString();
        hero_Add_Exp = int.Parse(jd["hero_exp"].ToString());

        Monster_id = int.Parse(jd["monster_id"].ToString());

        // Total health comes from the life column of the boss table row for Monster_id, while
        // remaining and lost health come from the mail; life 1000 with monster_left_hp 400 gives
        // Left_Blood 400 of Total_Blood 1000.
        Total_Blood = int.Parse(UnityEngine.FGetTableValue.Get_Boss_Content(Monster_id, "life"));
        Left_Blood = int.Parse(jd["monster_left_hp"].ToString());
        hero_Attack_Boold = int.Parse(jd["monster_lost_hp"].ToString());

        // get_material is re-serialised and appended to MailReses, so calling ParseInfo twice
        // doubles the items.
        SetResource(jd["get_material"].ToJson());

    }
}

/// <summary>
/// Detail for gathering mails; it adds a target position, a resource id and two item lists to the
/// copied title data.
/// </summary>
public class Email_Gather_Info : EmailDetailInfo
{
    //点击物品跳转到对应的建筑界面
    public int target_kindid;
    public int target_pox_x;
    public int target_pox_y;

    public int res_id;
    //采集资源
    public List<Materialitem> get_resource = new List<Materialitem>();
    //战火纷飞
    public List<Materialitem> get_material = new List<Materialitem>();

    public Email_Gather_Info(Email_Title_Info info)
        : base(info)
    {
    }
}

public class Email_Campaign_Info : EmailDetailInfo
{
    public Email_Campaign_Info(Email_Title_Info info)
        : base(info)
    {
    }
}

/// <summary>
/// Detail for transport mails: sender and receiver identity, rank and map position, a text body and
/// the carried resources. Receiver_id is a ulong while Sender_id is an int.
/// </summary>
public class Email_Trans_Info : EmailDetailInfo
{
    public int Sender_id;
    public string Sender_name;
    public int email_sender_Rank;
    public int Sender_K_Id;
    public int Sender_pox_x;
    public int Sender_pox_y;
    public int Sender_head_id;

    public string Receiver_name;
    public ulong Receiver_id;
    public int Receiver_head_id;
    public int Receiver_Rank;
    public int Receiver_x;
    public int Receiver_y;

    public string dis_content;

    //运输资源
    public List<Materialitem> get_resource = new List<Materialitem>();


    public Email_Trans_Info(Email_Title_Info info)
        : base(info)
    {
    }
}

/// <summary>
/// Detail for battle reports with mirrored attacker and defender fields: identity, origin, power,
/// army counts, losses, gains, buffs, members and magic ids, plus the captured hero and the
/// resources, materials and relics won.
/// </summary>
public class Email_Battle_Info : EmailDetailInfo
{
    public int battletype;
    public int winner_id;
    public int win_type;

    public int attack_user_id;
    public string attack_user_name;

    public int attack_icon_id;
    public string A_Hero_Name;

    public int attack_from_x;
    public int attack_from_y;
    public int power_attack;

    public int Total_Army_attack;
    public int TribeLost_attack;
    public int wounded_attack;
    public int dead_attack;
    public int left_attack;

    public int A_Trap_lose;
    public int A_people_lose;

    public int hero_exp_Attack;
    public int people_Attack;
    public int culture_Attack;

    public ulong defense_user_id;
    public string defense_league_tag;
    public string defense_user_name;

    public int defense_icon_id;
    public string D_Hero_Name;


    public int ArrestHeroID;
    public int ArrestFaceIcon;
    public string ArrestName;


    public int target_kindid;
    public int target_pox_x;
    public int target_pox_y;

    public int defense_from_x;
    public int defense_from_y;
    public int power_defense;

    public int Total_Army_defense;
    public int TribeLost_defense;
    public int wounded_defense;
    public int dead_defense;
    public int left_defense;

    public int D_Trap_lose;
    public int D_people_lose;

    public int hero_exp_defense;
    public int people_defense;
    public int culture_defense;

    public string attack_player_name = string.Empty;
    public List<Army_Info> before_attack = new List<Army_Info>();
    public List<Army_Info> after_attack = new List<Army_Info>();

    public List<Email_Buff_Info> A_hero_buff_list = new List<Email_Buff_Info>();
    public List<Email_Buff_Info> A_fight_buff_list = new List<Email_Buff_Info>();
    public List<Email_Member_Info> A_member_list = new List<Email_Member_Info>();
    public List<int> A_Magic_list = new List<int>();

    public string defense_player_name = string.Empty;
    public List<Army_Info> before_defense = new List<Army_Info>();
    public List<Army_Info> after_defense = new List<Army_Info>();

    public List<Email_Buff_Info> D_hero_buff_list = new List<Email_Buff_Info>();
    public List<Email_Buff_Info> D_fight_buff_list = new List<Email_Buff_Info>();
    public List<Email_Member_Info> D_member_list = new List<Email_Member_Info>();
    public List<int> D_Magic_list = new List<int>();

    //资源
    public List<Materialitem> get_resource = new List<Materialitem>();

    //战争资源
    public List<Materialitem> get_material = new List<Materialitem>();

    //文物
    public List<RelicItemInfo> get_Relics = new List<RelicItemInfo>();


    public Email_Battle_Info(Email_Title_Info info)
        : base(info)
    {
    }


}

/// <summary>
/// Detail for scouting reports: the target's identity and position, resource amounts, support,
/// traps, armies and buffs.
/// </summary>
public class Email_Recon_Info : EmailDetailInfo
{
    public string spy_tip;

    public string playerName;
    public string castleName;
    public int iconID;

    public string leagueFlag;

    public int kingdomID;
    public int posX;
    public int posY;

    public ulong magicPower;
    /// <summary>
    /// Each amount is declared next to a fuzzy companion field of the same type, one pair for magic
    /// power and one for each resource.
    /// </summary>
    public ulong mp_isValueFuzzy;

    public ulong food_value;
    public ulong fv_isValueFuzzy;

    public ulong wood_value;
    public ulong wv_isValueFuzzy;

    public ulong stone_value;
    public ulong sv_isValueFuzzy;

    public ulong iron_value;
    public ulong iv_isValueFuzzy;

    public ulong sliver_value;
    public ulong sli_isValueFuzzy;

    public int supportTotal;
    public string supportInfo;

    public int trapTotal;

    public int armyTotal;

    public List<ReconArmyStruct> trapGroup = new List<ReconArmyStruct>();

    public List<ReconArmyStruct> armyGroup = new List<ReconArmyStruct>();

    public List<BuffStruct> BuffGroup = new List<BuffStruct>();

    public Email_Recon_Info(Email_Title_Info info)
        : base(info)
    {
    }
}



/// <summary>
/// Pairs an unread count with a total mail count.
/// </summary>
public class Email_Num
{
    public int unread_num;
    public int total_email;
}
