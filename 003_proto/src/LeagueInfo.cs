/*
 * Client-side league models: a defeat state, a flag (emblem), and a league summary for invitations
 * and lists. LeagueFlagInfo converts both ways between the protocol league_flag_info and flat
 * arrays, using the same slot order in each direction. SimLeagueInfo fills inherited UserLeague
 * fields from two protocol message kinds, routing some through UpdateProperty and assigning the
 * rest directly.
 */
using LitJson;
using proto.new_message;

/// <summary>
/// Defeat state; each UpLoseInfo overload overwrites all three fields.
/// </summary>
public class LeagueSLoseInfo
{
    public bool isLosing = false;
    public long endTime = 0;
    public string winTag;

    public void UpLoseInfo(string sLoseInfo)
    {
        JsonData t_data = JsonMapper.ToObject(sLoseInfo);
        // isLosing arrives as a number, and any value of 1 or more counts as losing, so 0 or a
        // negative means not losing; non-numeric text makes int.Parse throw.
        isLosing = int.Parse(t_data["isLosing"].ToString()) >= 1;
        endTime = long.Parse(t_data["endTime"].ToString());
        winTag = t_data["tag"].ToString();
    }

    public void UpLoseInfo(JsonData loseData)
    {
        isLosing = int.Parse(loseData["isLosing"].ToString()) >= 1;
        endTime = long.Parse(loseData["endTime"].ToString());
        winTag = loseData["tag"].ToString();
    }

    /// <summary>
    /// Used when only the flag and the winner tag are known; endTime is reset to 0.
    /// </summary>
    public void UpLoseInfo(int isLose, string fighter_tag)
    {
        isLosing = isLose >= 1;
        endTime = 0;
        winTag = fighter_tag;
    }
}

public class LeagueFlagInfo
{
    /// <summary>
    /// The constructor and convert_Flag_info both rely on this index order, so changing it breaks
    /// the round trip; these defaults stay until a protocol flag is copied in.
    /// </summary>
    public int[] flag_value_id = new int[]{
		101,   // 底图的id
		201,    //图案的id
		1,     //底图第一块的颜色
		1,     //底图第二块的颜色
		301,     //图标的id
		1,     //图标的颜色
		401     // 特效的id
		};
    /// <summary>
    /// RGB components, index 0 red, 1 green, 2 blue; all zero when built with the parameterless
    /// constructor.
    /// </summary>
    public int[] bg_color1 = new int[3];
    public int[] bg_color2 = new int[3];
    public int[] Logo_color = new int[3];
    public LeagueFlagInfo()
    {

    }
    /// <summary>
    /// Each protocol colour splits in two: its colour type goes into flag_value_id and its RGB into
    /// the matching array. The nested colour objects must be non-null.
    /// </summary>
    public LeagueFlagInfo(league_flag_info _lfi)
    {
        flag_value_id[0] = _lfi.flag_form;
        flag_value_id[1] = _lfi.flag_pattern;
        flag_value_id[2] = _lfi.flag_bf_color1.color_type;
        flag_value_id[3] = _lfi.flag_bf_color2.color_type;
        flag_value_id[4] = _lfi.flag_icon;
        flag_value_id[5] = _lfi.flag_icon_color.color_type;
        flag_value_id[6] = _lfi.flag_effect;
        bg_color1[0] = _lfi.flag_bf_color1.color_r;
        bg_color1[1] = _lfi.flag_bf_color1.color_g;
        bg_color1[2] = _lfi.flag_bf_color1.color_b;
        bg_color2[0] = _lfi.flag_bf_color2.color_r;
        bg_color2[1] = _lfi.flag_bf_color2.color_g;
        bg_color2[2] = _lfi.flag_bf_color2.color_b;
        Logo_color[0] = _lfi.flag_icon_color.color_r;
        Logo_color[1] = _lfi.flag_icon_color.color_g;
        Logo_color[2] = _lfi.flag_icon_color.color_b;
    }
    /// <summary>
    /// Builds a new protocol flag from this instance's arrays with fresh ColorInfo objects, so the
    /// result shares no objects with this instance.
    /// </summary>
    public league_flag_info convert_Flag_info(LeagueFlagInfo _info)
    {
        league_flag_info lflg = new league_flag_info();

        lflg.flag_form = flag_value_id[0];
        lflg.flag_pattern = flag_value_id[1];

        ColorInfo t_color1 = new ColorInfo();
        t_color1.color_type = flag_value_id[2];
        t_color1.color_r = bg_color1[0];
        t_color1.color_g = bg_color1[1];
        t_color1.color_b = bg_color1[2];

        ColorInfo t_color2 = new ColorInfo();
        t_color2.color_type = flag_value_id[3];
        t_color2.color_r = bg_color2[0];
        t_color2.color_g = bg_color2[1];
        t_color2.color_b = bg_color2[2];

        lflg.flag_bf_color1 = t_color1;
        lflg.flag_bf_color2 = t_color2;

        lflg.flag_icon = flag_value_id[4];
        ColorInfo t_color3 = new ColorInfo();
        t_color3.color_type = flag_value_id[5];
        t_color3.color_r = Logo_color[0];
        t_color3.color_g = Logo_color[1];
        t_color3.color_b = Logo_color[2];
        lflg.flag_icon_color = t_color3;

        lflg.flag_effect = flag_value_id[6];
        return lflg;
    }
}

/// <summary>
/// League summary shown in invitation and search lists, with flags for an existing application and
/// an invitation.
/// </summary>
public class SimLeagueInfo : UserLeague
{
	public bool isApplyed = false;  //true表示已经申请了公会
	public bool isAgree = false;  //true表示为邀请
	
	public void Parse(LeagueInvitInfo info)
	{
		LeagueID = (int)info.league_id;
		// Name, language, member count, capacity and tag pass through UpdateProperty with the
		// current and the new value; the other fields are assigned directly.
		this.UpdateProperty<string>(UserLeagueAtt.LeagueName, LeagueName, info.league_name);
		LeaguePower = info.league_power;
		LeaderName = info.leader_name;
		this.UpdateProperty<int>(UserLeagueAtt.Language, LeagueLanguage, info.league_language);
		this.UpdateProperty<int>(UserLeagueAtt.LeagueMebCount, LeagueMebCount, info.cur_count);
		// A new flag object is built on every parse rather than updating the previous one.
		LeagueFlag = new LeagueFlagInfo(info.league_emblem);
		// InvitePlayerName takes the inviting player's name.
		InvitePlayerName = info.invit_name;
        this.UpdateProperty<int>(UserLeagueAtt.MaxMemeber, MaxMemeber, info.max_count);
        this.UpdateProperty<string>(UserLeagueAtt.LeagueTag, LeagueTag, info.league_tag);
	}
	public void Parse(league_simple_info info)
	{
		LeagueID = (int)info.league_id;
		this.UpdateProperty<string>(UserLeagueAtt.LeagueName, LeagueName, info.league_name);
		this.UpdateProperty<string>(UserLeagueAtt.LeagueTag, LeagueTag, info.league_tag);
		LeagueManifesto = info.league_declar;
		
		LeaguePower = info.league_power;
		LeaderUserID = (int)info.leader_userid;
		LeaderName = info.leader_name;
		LeaderPower = info.leader_power;
		LeaderIconID = info.leader_iconid;
		this.UpdateProperty<int>(UserLeagueAtt.Language, LeagueLanguage, info.league_language);
		this.UpdateProperty<int>(UserLeagueAtt.LeagueMebCount, LeagueMebCount, info.league_mbercount);
		
		this.UpdateProperty<int>(UserLeagueAtt.MaxMemeber, MaxMemeber, info.max_num);
        // is_applyed is compared to exactly 1; any other value leaves isApplyed false.
        isApplyed = info.is_applyed==1 ? true : false;
        LeagueFlag = new LeagueFlagInfo(info.league_emblem);
        // For this message kind InvitePlayerName is filled with the leader's name.
        InvitePlayerName = info.leader_name;
	}
}
