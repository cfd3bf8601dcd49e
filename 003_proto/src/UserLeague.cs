/*
 * Keeps one alliance's state on the client and also fills a list row that shows it. Fields tracked
 * by the UserLeagueAtt enum are written through UpdateProperty, which raises
 * EID_UserLeagueDataChanged only when the new value differs from the current one. UpdateUserLeague
 * copies a whole league into this one, and Parse fills part of it from a search result. Population
 * grows locally in Count_League_People from a per-second rate and the Time.time of the last
 * update, and the unread-item counts compare server times with times kept in PlayerPrefs. Init
 * wires an invite row or a join row, and the invite buttons send an accept or reject request whose
 * reply shows a notice or a server error.
 */
using LitJson;
using proto.new_message;
using System;
using UnityEngine;

/// <summary>
/// Derives from UiMonoClazz, whose GetElement, SetText, GetChild and SetButtonClickEvent helpers
/// the row setup below uses.
/// </summary>
public class UserLeague : UiMonoClazz
{
	/// <summary>
	/// Gives every string an empty value instead of null, so the Equals check in UpdateProperty has
	/// a non-null current name and tag. LeagueFlag stays null until Parse or a copy sets it, and
	/// LeagueRackName gets five slots that UpdateUserLeague later fills in place.
	/// </summary>
	public UserLeague()
	{
		this.LeagueID = 0;
		this.LeagueServerID = 0;
		this.LeagueName = string.Empty;
		this.LeagueTag = string.Empty;
		this.LeagueTitle = string.Empty;
		this.LeagueLevel = 0;
		this.LeagueManifesto = string.Empty;
		this.LeagueCreatTime = 0L;
		this.IsAutoAccept = false;
		this.LeaguePower = 0L;
		this.LeagueMebCount = 0;
		this.LeagueLanguage = 0;
		this.LeagueFlag = null;
		this.LeagueRackName = new string[5];
		this.LeagueColor = 1;
		this.LeaderUserID = 0;
		this.LeaderName = string.Empty;
		this.LeaderIconID = 0;
		this.LeaderPower = 0;
		this.GiftLevel = 0;
		this.GiftExp = 0L;
		this.LeagueGold = 0L;
		this.LeagueGoldLoss = 0L;
		this.LoseInfo = new LeagueSLoseInfo();
	}

	/// <summary>
	/// Writes will into the field chosen by att and raises a change event if will differs from cur.
	/// cur is whatever the caller passes as the current value, so the check depends on the caller
	/// reading the right field. Numeric values go through Convert.ChangeType, so an int can feed a
	/// long field: UpdateProperty&lt;int&gt; with 5 for League_City_Power stores 5L. An att with no
	/// case here stores nothing but still raises the event when the two values differ.
	/// </summary>
	public void UpdateProperty<T>(UserLeagueAtt att, T cur, T will)
	{
		// Compared before the switch writes, because cur is usually read from the same field that
		// is about to change.
		bool flag = !cur.Equals(will);
		UserLeagueAtt userLeagueAtt = att;
		switch (userLeagueAtt)
		{
		case UserLeagueAtt.League_Army_Power:
			this.League_Army_Power = (long)Convert.ChangeType(will, typeof(long));
			break;
		case UserLeagueAtt.League_Army_Count:
			this.League_Army_Count = (long)Convert.ChangeType(will, typeof(long));
			break;
		case UserLeagueAtt.League_City_Power:
			this.League_City_Power = (long)Convert.ChangeType(will, typeof(long));
			break;
        case UserLeagueAtt.Max_leaguePeople:
            this.Max_leaguePeople = (long)Convert.ChangeType(will, typeof(long));
            break;
            case UserLeagueAtt.LeagueCastle_State:
			this.LeagueCastle_State = (int)Convert.ChangeType(will, typeof(int));
			break;
		case UserLeagueAtt.LeagueName:
			this.LeagueName = will.ToString();
			break;
		case UserLeagueAtt.LeagueTag:
			this.LeagueTag = will.ToString();
			break;
		case UserLeagueAtt.MaxMemeber:
			this.MaxMemeber = (int)Convert.ChangeType(will, typeof(int));
			break;
		case UserLeagueAtt.LeagueMebCount:
			this.LeagueMebCount = (int)Convert.ChangeType(will, typeof(int));
			break;
		case UserLeagueAtt.Language:
			this.LeagueLanguage = (int)Convert.ChangeType(will, typeof(int));
			break;
		case UserLeagueAtt.leagueContract:
			this.leagueContract = (long)Convert.ChangeType(will, typeof(long));
			break;
		case UserLeagueAtt.LeagueGold:
			this.LeagueGold = (long)Convert.ChangeType(will, typeof(long));
			break;
		case UserLeagueAtt.LeagueLevel:
			this.LeagueLevel = (int)Convert.ChangeType(will, typeof(int));
			break;
		case UserLeagueAtt.LeagueWar_Count:
			this.LeagueWar_Count = (int)Convert.ChangeType(will, typeof(int));
			break;
		case UserLeagueAtt.AllianceLeagueGift:
			this.AllianceLeagueGift = (int)Convert.ChangeType(will, typeof(int));
			break;
		case UserLeagueAtt.AllianceHelpNum:
			this.AllianceHelpNum = (int)Convert.ChangeType(will, typeof(int));
			break;
		}
		// Raised after the write, so listeners that read the league from the event already see the
		// new value.
		if (flag)
		{
			this.TriggerPropertyChanged(att);
		}
	}

	public int LeagueID { get; set; }

	public int LeagueServerID { get; set; }

	public string LeagueName { get; set; }

	public string LeagueTag { get; set; }

	public string LeagueTitle { get; set; }

	/// <summary>
	/// This private setter, and those on LeagueLanguage, AllianceLeagueGift, AllianceHelpNum,
	/// LeagueGold, leagueContract and LeagueWar_Count, means outside code changes these only
	/// through this class's methods, mainly UpdateProperty, which also raises the change event.
	/// </summary>
	public int LeagueLevel { get; private set; }

	public int MaxMemeber { get; set; }

	public string LeagueManifesto { get; set; }

	public long LeagueCreatTime { get; set; }

	public bool IsAutoAccept { get; set; }

	public long LeaguePower { get; set; }

	public long League_City_Power { get; set; }

	public long League_Army_Power { get; set; }

	public long League_Army_Count { get; set; }

	public int LeagueMebCount { get; set; }

	public int LeagueLanguage { get; private set; }

	/// <summary>
	/// Null after construction, so row setup relies on Parse or UpdateUserLeague having set it
	/// first.
	/// </summary>
	public LeagueFlagInfo LeagueFlag { get; set; }

	public string[] LeagueRackName { get; set; }

	public int LeagueColor { get; set; }

	/// <summary>
	/// Not set by UpdateUserLeague or Parse; only the invite row reads it.
	/// </summary>
	public string InvitePlayerName { get; set; }

	public int LeaderUserID { get; set; }

	public string LeaderName { get; set; }

	public int LeaderIconID { get; set; }

	public int LeaderPower { get; set; }

	public int Castle_KindID { get; set; }

	public Vctor2 Castle_Pos { get; set; }

	public int GiftLevel { get; set; }

	public int JoinAllianceNeedLevel { get; set; }

	public int JoinAllianceNeedPower { get; set; }

	public int AllianceLeagueGift { get; private set; }

	public int AllianceHelpNum { get; private set; }

	/// <summary>
	/// True when both gift targets in the union_gift_level config for the current GiftLevel are the
	/// string "0"; if only one of them is "0", the level does not count as maximum.
	/// </summary>
	public bool IsGiftLevelMax
	{
		get
		{
			string value = ConfigMgr.Instance.getValue(this.GiftLevel, "gift_point_target", "union_gift_level");
			string value2 = ConfigMgr.Instance.getValue(this.GiftLevel, "need_gift_point", "union_gift_level");
			return value == "0" && value2 == "0";
		}
	}

	public long GiftExp { get; set; }

	public long LeagueGold { get; private set; }

	public long LeagueGoldLoss { get; set; }

	public long leagueContract { get; private set; }

	public long leagueDraft { get; set; }

	public int LeagueMaxLevel { get; set; }

	public int LeagueCastle_State { get; set; }

	public int Castle_Exile_Time { get; set; }

	public int LeagueWar_Count { get; private set; }

	/// <summary>
	/// Server times that Get_New_Count compares with PlayerPrefs values; a value of 0 means there
	/// is nothing new of that kind.
	/// </summary>
	public int Last_COMMENT_Time { get; set; }

	public int Last_REFESH_PRICE_Time { get; set; }

	public int Last_GROUP_BUY_Time { get; set; }

	public int declare_war { get; set; }

    public long leaguePeople { get; set; }

    public long Max_leaguePeople { get; set; }

    /// <summary>
    /// Population gained per second. Update_Info derives it from an hourly figure divided by 3600,
    /// and Count_League_People sets it to 0 once the cap is reached.
    /// </summary>
    public float People_Recove_H_TO_S { get; set; }

    /// <summary>
    /// Time.time of the last population update, which is the start of the next growth interval.
    /// </summary>
    public float gameRunTime { get; set; }

	public LeagueSLoseInfo LoseInfo { get; set; }

	public int ZoneBuyTimes { get; set; }

	/// <summary>
	/// Copies every field of league into this instance, so references already held to this object
	/// stay valid while its contents change. Tracked fields go through UpdateProperty and each
	/// raises its own event, so one copy can fire several events. The other fields are assigned
	/// silently; LeagueLanguage is assigned directly here, so a language change raises no event
	/// from this method.
	/// </summary>
	public void UpdateUserLeague(UserLeague league)
	{
		this.LeagueID = league.LeagueID;
		this.LeagueServerID = league.LeagueServerID;
		this.UpdateProperty<string>(UserLeagueAtt.LeagueName, this.LeagueName, league.LeagueName);
		this.LeagueFlag = league.LeagueFlag;
		this.UpdateProperty<string>(UserLeagueAtt.LeagueTag, this.LeagueTag, league.LeagueTag);
		this.LeagueTitle = league.LeagueTitle;
		this.UpdateProperty<int>(UserLeagueAtt.LeagueLevel, this.LeagueLevel, league.LeagueLevel);
		this.UpdateProperty<int>(UserLeagueAtt.MaxMemeber, this.MaxMemeber, league.MaxMemeber);
		this.LeagueManifesto = league.LeagueManifesto;
		this.LeagueCreatTime = league.LeagueCreatTime;
		this.IsAutoAccept = league.IsAutoAccept;
		this.LeaguePower = league.LeaguePower;
		this.UpdateProperty<long>(UserLeagueAtt.League_City_Power, this.League_City_Power, league.League_City_Power);
		this.UpdateProperty<long>(UserLeagueAtt.League_Army_Power, this.League_Army_Power, league.League_Army_Power);
		this.UpdateProperty<long>(UserLeagueAtt.League_Army_Count, this.League_Army_Count, league.League_Army_Count);
		this.UpdateProperty<int>(UserLeagueAtt.LeagueMebCount, this.LeagueMebCount, league.LeagueMebCount);
		this.LeagueLanguage = league.LeagueLanguage;
		this.LeagueColor = league.LeagueColor;
		this.LeaderUserID = league.LeaderUserID;
		this.LeaderName = league.LeaderName;
		this.LeaderIconID = league.LeaderIconID;
		this.LeaderPower = league.LeaderPower;
		this.GiftLevel = league.GiftLevel;
		this.GiftExp = league.GiftExp;
		this.UpdateProperty<long>(UserLeagueAtt.LeagueGold, this.LeagueGold, league.LeagueGold);
		this.LeagueGoldLoss = league.LeagueGoldLoss;
		this.declare_war = league.declare_war;
		this.LeagueMaxLevel = league.LeagueMaxLevel;
		this.UpdateProperty<long>(UserLeagueAtt.leagueContract, this.leagueContract, league.leagueContract);
		this.leagueDraft = league.leagueDraft;
		this.UpdateProperty<int>(UserLeagueAtt.LeagueCastle_State, this.LeagueCastle_State, league.LeagueCastle_State);
		this.Castle_Exile_Time = league.Castle_Exile_Time;
		this.UpdateProperty<int>(UserLeagueAtt.LeagueWar_Count, this.LeagueWar_Count, league.LeagueWar_Count);
		this.Castle_KindID = league.Castle_KindID;
		this.Castle_Pos = league.Castle_Pos;
		this.UpdateProperty<long>(UserLeagueAtt.Max_leaguePeople, this.Max_leaguePeople, league.Max_leaguePeople);
		this.leaguePeople = league.leaguePeople;
		this.People_Recove_H_TO_S = league.People_Recove_H_TO_S;
		this.gameRunTime = league.gameRunTime;
		this.Last_COMMENT_Time = league.Last_COMMENT_Time;
		this.Last_REFESH_PRICE_Time = league.Last_REFESH_PRICE_Time;
		this.Last_GROUP_BUY_Time = league.Last_GROUP_BUY_Time;
		this.JoinAllianceNeedLevel = league.JoinAllianceNeedLevel;
		this.JoinAllianceNeedPower = league.JoinAllianceNeedPower;
		// Copies element by element into this instance's own array rather than sharing the source
		// array. The source must have no more elements than this array holds, which is five after
		// the constructor.
		for (int i = 0; i < league.LeagueRackName.Length; i++)
		{
			this.LeagueRackName[i] = league.LeagueRackName[i];
		}
	}

	/// <summary>
	/// Adds the population grown since gameRunTime and restarts the interval. Example: a rate of 2
	/// with 3.7 seconds elapsed gives (long)7.4 = 7, and the 0.4 is dropped because gameRunTime
	/// moves to now. Reaching Max_leaguePeople clamps the value and zeroes the rate, so later calls
	/// add nothing until Update_Info sets a new rate.
	/// </summary>
	public void Count_League_People()
	{
		this.leaguePeople += (long)((Time.time - this.gameRunTime) * this.People_Recove_H_TO_S);
		if (this.leaguePeople >= this.Max_leaguePeople)
		{
			this.leaguePeople = this.Max_leaguePeople;
			this.People_Recove_H_TO_S = 0f;
		}
		this.gameRunTime = Time.time;
	}

	public int Get_Total_Event()
	{
		// Adds the war count, the three new-item flags (0 or 1 each), the help count and the gift
		// count. Example: 2 wars, only a new comment, 3 helps and 1 gift give 2+1+0+0+3+1 = 7.
		return this.LeagueWar_Count + this.Get_New_Comment_count() + this.Get_New_REFESH_PRICE_count() + this.Get_New_GROUP_BUY_count() + this.AllianceHelpNum + this.AllianceLeagueGift;
	}

	public int Get_New_Comment_count()
	{
		return this.Get_New_Count("ACommentT", this.Last_COMMENT_Time);
	}

	public int Get_New_REFESH_PRICE_count()
	{
		return this.Get_New_Count("AREFESHPRICET", this.Last_REFESH_PRICE_Time);
	}

	public int Get_New_GROUP_BUY_count()
	{
		return this.Get_New_Count("AGROUPBUYT", this.Last_GROUP_BUY_Time);
	}

	/// <summary>
	/// Returns 1 when the server time _compare marks something unseen, otherwise 0. _key names a
	/// PlayerPrefs string holding the last time seen. A _compare of 0 means nothing to show, and a
	/// missing key means never seen. Example with _compare 1000: stored 900 gives 1, stored 1000
	/// also gives 1 because only a stored time strictly greater counts as seen, and stored 1001
	/// gives 0. The stored string must parse as a long, or long.Parse throws.
	/// </summary>
	private int Get_New_Count(string _key, int _compare)
	{
		int result;
		if (_compare == 0)
		{
			result = 0;
		}
		else
		{
			if (PlayerPrefs.HasKey(_key))
			{
				if (long.Parse(PlayerPrefs.GetString(_key)) > (long)_compare)
				{
					result = 0;
				}
				else
				{
					result = 1;
				}
			}
			else
			{
				result = 1;
			}
		}
		return result;
	}

	private void TriggerPropertyChanged(UserLeagueAtt prop)
	{
		// The event context carries both the changed attribute and this league object, so handlers
		// can read any field without looking the league up.
		EventMgr.Instance.DispatchEvent<UserLeagueContext>(new CoreEvent<UserLeagueContext>(ECoreEventType.EID_UserLeagueDataChanged, new UserLeagueContext
		{
			Att = prop,
			League = this
		}));
	}

	/// <summary>
	/// 解析搜索到的联盟信息
	/// </summary>
	/// <param name="leagueInfo"></param>
	public void Parse(SearchLeagueInfo leagueInfo)
	{
		// Fills only the fields a search result carries. Every other field keeps its earlier
		// value, so reusing one object for several results leaves fields such as LeagueLevel or
		// LeaderUserID from earlier data.
		this.UpdateProperty<string>(UserLeagueAtt.LeagueTag, this.LeagueTag, leagueInfo.league_tag);
		this.UpdateProperty<string>(UserLeagueAtt.LeagueName, this.LeagueName, leagueInfo.league_name);
		this.LeaderName = leagueInfo.leader_name;
		this.UpdateProperty<int>(UserLeagueAtt.LeagueMebCount, this.LeagueMebCount, leagueInfo.member_num);
		this.UpdateProperty<int>(UserLeagueAtt.Language, this.LeagueLanguage, leagueInfo.language);
		this.LeaguePower = (long)((ulong)leagueInfo.league_power);
		// Builds a new LeagueFlagInfo on every parse instead of updating the old one.
		this.LeagueFlag = new LeagueFlagInfo(leagueInfo.league_flag);
		this.UpdateProperty<int>(UserLeagueAtt.MaxMemeber, this.MaxMemeber, leagueInfo.max_num);
		// Set directly, so a changed ID raises no event.
		this.LeagueID = leagueInfo.league_id;
	}

    /// <summary>
    /// Fills the row under trans for this league. Invite builds accept and reject buttons plus
    /// invite details, and Join makes the whole row open the alliance page. Any other type leaves
    /// the row untouched.
    /// </summary>
    public void Init(Transform trans, AllianceNewListType type)
    {
        switch (type)
        {
            case AllianceNewListType.Invite:
                InitInviteItem(trans, this);
                break;
            case AllianceNewListType.Join:
                InitLeagueItem(trans, this);
                break;
        }
    }

    private void InitInviteItem(Transform tr, UserLeague league)
    {
        // The buttons get localized labels and callbacks that answer the invite for this
        // instance's LeagueID.
        var yesButton = GetElement<UIButton>(tr, "Btn_yes");
        SetText(yesButton.transform, "Lbl", I18N.T("alliance_5"));
        SetButtonClickEvent(yesButton, new EventDelegate.Callback(ClickYes));
        var noButton = GetElement<UIButton>(tr, "Btn_no");
        SetText(noButton.transform, "Lbl", I18N.T("alliance_6"));
        SetButtonClickEvent(noButton, new EventDelegate.Callback(ClickNo));

        // The inviter label is filled from the inviting player's name.
        var inviterName = league.InvitePlayerName;
        GetElement<UILabel>(tr, "lbl_InvitorName").text = string.Format(I18N.T("alliance_3_1"), inviterName);
        var leagueName = UnityEngine.UnityEngineExtends.GetStr(league.LeagueName, 12, "...");
        // Shows the tag in brackets before the name, so tag ABC and name Foo appear as [ABC]Foo;
        // the name first passes through GetStr with 12 and "...".
        SetText(tr, "lbl_Name", "[{0}]{1}", league.LeagueTag, leagueName);
        SetText(tr, "lbl_LeaderName", I18N.T("alliance_11"), league.LeaderName);
        // Shows the member count as current over maximum, for example 18 / 50.
        SetText(tr, "lbl_Count", "{0} / {1}", league.LeagueMebCount, league.MaxMemeber);
        // Reads the language config row keyed by the league's language; its key_name is a text key
        // and its icon is a sprite name.
        var language = ConfigMgr.Instance.getLine(league.LeagueLanguage, "language");
        SetText(tr, "lbl_Lang", I18N.T("alliance_2_2") + "：{0}", I18N.T(language["key_name"]));
        SetText(tr, "lbl_Power", I18N.T("alliance_2_3"), league.LeaguePower.ToPermil());
        var power = GetElement<UISprite>(tr, "spr_Power");
        // Uses Unity's object bool test, so the icon is set only when a live sprite was found.
        if (power)
        {
            power.spriteName = language["icon"];
        }

        GetChild(tr, "LeagueFlag/FlagItem").gameObject.AddComponent<LeagueFlag_Item>().InitFields(league.LeagueFlag, EUIStyle.mvpInfo_finalRank_head);
        var alliaceLogo = GetElement<Transform>(tr, "LeagueFlag/FlagItem/logo");
        // The closure captures league, so a click on the logo opens the alliance main page for
        // this row's league.
        UIEventListener.Get(alliaceLogo).onClick = delegate()
        {
            UIMgr.Instance.OpenWithInt(EUIPage.UI_AllianceMain, league.LeagueID);
        };
    }

    private void InitLeagueItem(Transform tr, UserLeague league)
    {
        // The whole row is the button, and a click opens the alliance page through
        // OnClickLeagueInfo.
        SetButtonClickEvent(tr.GetComponent<UIButton>(), new EventDelegate.Callback(OnClickLeagueInfo));

        var leagueName = UnityEngine.UnityEngineExtends.GetStr(league.LeagueName, 12, "...");
        SetText(tr, "lbl_Name", "[{0}]{1}", league.LeagueTag, leagueName);
        SetText(tr, "lbl_LeaderName", I18N.T("alliance_11"), league.LeaderName);
        SetText(tr, "lbl_Count", "{0} / {1}", league.LeagueMebCount, league.MaxMemeber);
        SetText(tr, "lbl_Power", league.LeaguePower.ToPermil());

        var language = ConfigMgr.Instance.getLine(league.LeagueLanguage, "language");
        // Without a config row for the language, the language label and icon keep their previous
        // content.
        if (language != null)
        {
            SetText(tr, "lbl_Lang", I18N.T(language["key_name"]));
            var power = GetElement<UISprite>(tr, "spr_Power");
            if (power)
            {
                power.spriteName = language["icon"];
            }
        }

        GetChild(tr, "LeagueFlag/FlagItem").gameObject.AddComponent<LeagueFlag_Item>().InitFields(league.LeagueFlag, EUIStyle.mvpInfo_finalRank_head);
    }

    private void OnClickLeagueInfo()
    {
        UIMgr.Instance.OpenWithInt(EUIPage.UI_AllianceMain, this.LeagueID);
    }

    /// <summary>
    /// 同意邀请
    /// </summary>
    private void ClickYes()
    {
        ReqInviteOption(LeagueID, 1);
	}

    /// <summary>
    /// 拒绝邀请
    /// </summary>
    private void ClickNo()
    {
        ReqInviteOption(LeagueID, 0);
    }

    /// <summary>
    /// Sends the answer with opt 1 for accept and 0 for reject. The league ID goes into the request
    /// as uint, and RespInviteOption receives the reply bytes.
    /// </summary>
    private void ReqInviteOption(int leagudid, uint opt)
	{
		var request = new c2s_league_be_invited_opt_request();
		request.league_id = (uint)leagudid;
		request.opt = opt;
		NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_league_be_invited_opt_request, Serialize.GetProtocolBuffer<c2s_league_be_invited_opt_request>(request), RespInviteOption);
	}

	private void RespInviteOption(byte[] msg)
	{
        // Decodes the reply and passes it on; the handling lives in ProcessBeInvitedOption.
        var resp = Serialize.Gamelogic_Deserialize<s2c_league_be_invited_opt_response>(msg);
        ProcessBeInvitedOption(resp);
    }

    /// <summary>
    /// 处理被邀请响应
    /// </summary>
    /// <param name="resp"></param>
    private void ProcessBeInvitedOption(s2c_league_be_invited_opt_response resp)
	{
        // An error_id of 0 means success. The opt echoed in the reply, not the button pressed,
        // picks which notice is shown.
        if (resp.error_id == 0)
        {
            if (resp.opt == 0)          // 拒绝
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("union_info_6"));
            }
            else
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("union_info_7"));
            }
        }
        else
        {
            // 1、错误
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_id);
        }
    }
}
