/*
 * Keeps the player's alliance data: the player's own league, a temporary league used when joining,
 * the list of other leagues and the member lists. Each of these is created empty on first read, so
 * the getters never return null. Update_Info applies server attribute pushes by field number,
 * writing into the own league only when the pushed ID matches SelfLeagueID, and dispatches UI
 * events for what changed. Leaving or disbanding runs through SetBreakLeagueEvent, which clears
 * the own league so the next read starts from a new empty one whose LeagueID is 0, then refreshes
 * player info, closes alliance pages and broadcasts the change.
 */
using LitJson;
using proto.new_message;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UserLeagueData
{
	/// <summary>
	/// 联盟数据对象,于玩家最相关的信息
	/// </summary>
	private UserLeague mUserLeagueInfo;

	/// <summary>
	/// 保存临时用户的相关信息:主要是用在加入联盟的时候
	/// </summary>
	private UserLeague mTempUserLeague;

	/// <summary>
	/// 其他联盟的列表信息
	/// </summary>
	private List<SimLeagueInfo> mOtherLeague;

	public List<LeagueMemberData> Temp_LeagueMemberData = new List<LeagueMemberData>();

	/// <summary>
	/// 联盟成员的列表
	/// </summary>
	private List<UserLeagueMember> mMyUserLeagueMember;

	/// <summary>
	/// Recruit-side member list, created empty on first read like the other lists.
	/// </summary>
	private List<UserLeagueMember> mRecruitUserLeagueMember;

	public AllianceHelpRewards HelpRewards = default(AllianceHelpRewards);

	public UserLeagueData()
	{
	}

	/// <summary>
	/// Reads through UserLeagueInfo, so it never throws. It returns 0 after ClearUserLeagueInfo
	/// until new data arrives.
	/// </summary>
	public int SelfLeagueID
	{
		get
		{
			return this.UserLeagueInfo.LeagueID;
		}
	}

	/// <summary>
	/// Created on first read. Setting null makes the next read build a fresh, empty league.
	/// </summary>
	public UserLeague UserLeagueInfo
	{
		get
		{
			if (this.mUserLeagueInfo == null)
			{
				this.mUserLeagueInfo = new UserLeague();
			}
			return this.mUserLeagueInfo;
		}
		set
		{
			this.mUserLeagueInfo = value;
		}
	}

	/// <summary>
	/// Created lazily like UserLeagueInfo but held in a separate object, so data for a league being
	/// joined never overwrites the player's own league.
	/// </summary>
	public UserLeague TempUserLeague
	{
		get
		{
			if (this.mTempUserLeague == null)
			{
				this.mTempUserLeague = new UserLeague();
			}
			return this.mTempUserLeague;
		}
		set
		{
			this.mTempUserLeague = value;
		}
	}

	public List<SimLeagueInfo> OtherLeague
	{
		get
		{
			if (this.mOtherLeague == null)
			{
				this.mOtherLeague = new List<SimLeagueInfo>();
			}
			return this.mOtherLeague;
		}
		set
		{
			this.mOtherLeague = value;
		}
	}

	public List<UserLeagueMember> MyUserLeagueMember
	{
		get
		{
			if (this.mMyUserLeagueMember == null)
			{
				this.mMyUserLeagueMember = new List<UserLeagueMember>();
			}
			return this.mMyUserLeagueMember;
		}
		set
		{
			this.mMyUserLeagueMember = value;
		}
	}

	public List<UserLeagueMember> RecruitUserLeagueMember
	{
		get
		{
			if (this.mRecruitUserLeagueMember == null)
			{
				this.mRecruitUserLeagueMember = new List<UserLeagueMember>();
			}
			return this.mRecruitUserLeagueMember;
		}
		set
		{
			this.mRecruitUserLeagueMember = value;
		}
	}

	/// <summary>
	/// Sets only the ID, with no UserLeague change event, then asks the alliance red dot to
	/// refresh.
	/// </summary>
	public void UpdateUserLeagueID(int leagueID)
	{
		this.UserLeagueInfo.LeagueID = leagueID;
		EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_RefreshRedPotAlliace, true));
	}

	public void UpdateUserLeagueDescribe(string describe)
	{
		this.UserLeagueInfo.LeagueManifesto = describe;
	}

	/// <summary>
	/// Applies a batch of attribute changes pushed for league. Field 3 and fields 50 through 61 are
	/// gathered for any league, keyed by fieldType so a later duplicate replaces an earlier one,
	/// and sent in one EID_Up_Alliance_Attribute event after the loop. Every field in the switch
	/// below is applied only when league equals SelfLeagueID and is ignored otherwise.
	/// </summary>
	public void Update_Info(int league, List<attr_info> attr)
	{
		Dictionary<int, attr_info> dictionary = new Dictionary<int, attr_info>();
		bool flag = false;
		for (int i = 0; i < attr.Count; i++)
		{
			// City-info code for this attribute, reset for each item. Values 2 through 7 mark what
			// changed, and 0 sends nothing.
			int num = 0;
			int fieldType = attr[i].fieldType;
			if ((fieldType >= 50 && fieldType <= 61) || fieldType == 3)
			{
				dictionary[attr[i].fieldType] = attr[i];
			}
			if (league == this.SelfLeagueID)
			{
				switch (attr[i].fieldType)
				{
				case 1:
					this.UserLeagueInfo.UpdateProperty<long>(UserLeagueAtt.LeagueGold, this.UserLeagueInfo.LeagueGold, attr[i].int64value);
					num = 2;
					break;
				case 62:
					LimitActivitiesData.Instance.UpLimitActivitiesScoreEx(attr[i].stringvalue);
					break;
				case 3:
					// A pushed power of 0 is rejected and only logged while the known power is
					// nonzero. num is still set to 4, so the city-info event fires anyway.
					if (this.UserLeagueInfo.LeaguePower != 0L && attr[i].int64value == 0L)
					{
						Log.E("发送过来的属性值是错误的");
					}
					else
					{
						this.UserLeagueInfo.LeaguePower = attr[i].int64value;
					}
					num = 4;
					break;
				case 4:
					this.UserLeagueInfo.UpdateProperty<int>(UserLeagueAtt.LeagueLevel, this.UserLeagueInfo.LeagueLevel, attr[i].int32value);
					num = 6;
					break;
				case 5:
					this.UserLeagueInfo.LeagueMaxLevel = attr[i].int32value;
					break;
				case 7:
					this.UserLeagueInfo.UpdateProperty<long>(UserLeagueAtt.leagueContract, this.UserLeagueInfo.leagueContract, attr[i].int64value);
					num = 3;
					break;
				case 8:
					this.UserLeagueInfo.leagueDraft = attr[i].int64value;
					break;
				case 10:
					this.UserLeagueInfo.UpdateProperty<int>(UserLeagueAtt.LeagueCastle_State, this.UserLeagueInfo.LeagueCastle_State, attr[i].int32value);
					num = 7;
					break;
				case 11:
					this.UserLeagueInfo.UpdateProperty<int>(UserLeagueAtt.LeagueWar_Count, this.UserLeagueInfo.LeagueWar_Count, attr[i].int32value);
					// Fields 11, 15, 16 and 17 feed Get_Total_Event, so each marks the alliance
					// button count for one refresh after the loop.
					flag = true;
					break;
				case 15:
					this.UserLeagueInfo.Last_COMMENT_Time = attr[i].int32value;
					EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_AllianceMain_Set_Main_Btn_Num, 1));
					flag = true;
					break;
				case 16:
					this.UserLeagueInfo.Last_REFESH_PRICE_Time = attr[i].int32value;
					EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_AllianceMain_Set_Main_Btn_Num, 2));
					flag = true;
					break;
				case 17:
					this.UserLeagueInfo.Last_GROUP_BUY_Time = attr[i].int32value;
					EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_AllianceMain_Set_Main_Btn_Num, 3));
					flag = true;
					break;
				case 12:
				{
					// The value is a JSON object with kingdom, gridX and gridY. Each is read with
					// int.Parse, so a missing or non-numeric value throws and stops the rest of
					// the batch.
					JsonData castleJson = JsonMapper.ToObject(attr[i].stringvalue);
					this.UserLeagueInfo.Castle_KindID = int.Parse(castleJson["kingdom"].ToString());
					this.UserLeagueInfo.Castle_Pos = new Vctor2(int.Parse(castleJson["gridX"].ToString()), int.Parse(castleJson["gridY"].ToString()));
					break;
				}
				case 13:
				{
					JsonData peopleJson = JsonMapper.ToObject(attr[i].stringvalue);
					this.UserLeagueInfo.UpdateProperty<long>(UserLeagueAtt.Max_leaguePeople, this.UserLeagueInfo.Max_leaguePeople, long.Parse(peopleJson["max_population"].ToString()));
					this.UserLeagueInfo.leaguePeople = long.Parse(peopleJson["cur_population"].ToString());
					// hour_output is an hourly figure; dividing by 3600 gives the per-second rate
					// that Count_League_People uses, so 7200 per hour becomes 2 per second.
					this.UserLeagueInfo.People_Recove_H_TO_S = float.Parse(peopleJson["hour_output"].ToString()) / 3600f;
					// Restarts the growth interval now, so population counted later starts from
					// cur_population.
					this.UserLeagueInfo.gameRunTime = Time.time;
					num = 5;
					EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_Update_Alliance_strengthPOP, true));
					break;
				}
				case 14:
					this.UserLeagueInfo.Castle_Exile_Time = attr[i].int32value;
					break;
				case 18:
					this.UserLeagueInfo.UpdateProperty<long>(UserLeagueAtt.League_City_Power, this.UserLeagueInfo.League_City_Power, attr[i].int64value);
					break;
				case 19:
					this.UserLeagueInfo.UpdateProperty<long>(UserLeagueAtt.League_Army_Power, this.UserLeagueInfo.League_Army_Power, attr[i].int64value);
					break;
				case 20:
					this.UserLeagueInfo.UpdateProperty<long>(UserLeagueAtt.League_Army_Count, this.UserLeagueInfo.League_Army_Count, attr[i].int64value);
					break;
				case 21:
					this.UserLeagueInfo.LoseInfo.UpLoseInfo(attr[i].stringvalue);
					break;
				case 22:
					DataMgr.Instance.AlliaCasDataMgr.Update_Enemy_List(attr[i].stringvalue);
					break;
				case 25:
					DataMgr.Instance.AlliaCasDataMgr.Update_Friendly_List(attr[i].stringvalue);
					break;
				case 26:
					DataMgr.Instance.AlliaCasDataMgr.Update_Zone_Buy_Times(attr[i].int32value);
					break;
				case 27:
					this.UserLeagueInfo.UpdateProperty<int>(UserLeagueAtt.MaxMemeber, this.UserLeagueInfo.MaxMemeber, attr[i].int32value);
					break;
				case 81:
					DataMgr.Instance.AlliaCasDataMgr.Update_Zone_Occupy(attr[i].stringvalue);
					break;
				case 23:
					DataMgr.Instance.LeagueData.UserLeagueInfo.GiftLevel = attr[i].int32value;
					EventSysteam.RaiseUpdateAllianceGiftUI();
					break;
				case 24:
					DataMgr.Instance.LeagueData.UserLeagueInfo.GiftExp = attr[i].int64value;
					EventSysteam.RaiseUpdateAllianceGiftUI();
					break;
				}
				// Sent once per attribute, so a batch with fields 1 and 7 sends two events, with
				// codes 2 and 3.
				if (num >= 2)
				{
					EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_Update_Allince_City_Info, num));
				}
			}
		}
		if (dictionary.Count > 0)
		{
			EventMgr.Instance.DispatchEvent<Dictionary<int, attr_info>>(new CoreEvent<Dictionary<int, attr_info>>(ECoreEventType.EID_Up_Alliance_Attribute, dictionary));
		}
		if (flag)
		{
			EventMgr.Instance.DispatchEvent<EButton>(new CoreEvent<EButton>(ECoreEventType.EID_Set_Main_Btn_Num_State, EButton.BtnAlliance));
		}
	}

	public void UpdateSelfLeagueInfo(UserLeague lInfo)
	{
		this.UserLeagueInfo.UpdateUserLeague(lInfo);
	}

	public void UpdateTempLeagueInfo(UserLeague lInfo)
	{
		this.TempUserLeague.UpdateUserLeague(lInfo);
	}

	/// <summary>
	/// Stores the caller's list itself rather than a copy. Passing null makes the next read build
	/// an empty list.
	/// </summary>
	public void UpdateOtherLeagueList(List<SimLeagueInfo> llist)
	{
		this.OtherLeague = llist;
	}

	public void AddMyUserLeagueMemberList(UserLeagueMember member)
	{
		this.MyUserLeagueMember.Add(member);
	}

	/// <summary>
	/// Returns the first entry with the ID, typed as UserLeague, or null when no entry matches.
	/// </summary>
	public UserLeague GetOtherLeagueInfo(int leagueId)
	{
		UserLeague result = null;
		for (int i = 0; i < this.OtherLeague.Count; i++)
		{
			if (this.OtherLeague[i].LeagueID == leagueId)
			{
				result = this.OtherLeague[i];
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Scans the whole list without stopping, so with duplicate IDs the last match decides. An
	/// absent ID gives false.
	/// </summary>
	public bool IsAppliedthisLeague(int leagueId)
	{
		bool result = false;
		foreach (SimLeagueInfo current in this.OtherLeague)
		{
			if (current.LeagueID == leagueId)
			{
				result = current.isApplyed;
			}
		}
		return result;
	}

	/// <summary>
	/// Resets the help counts before dropping the own league. AllianceHelpNum goes through
	/// UpdateProperty, so a nonzero count raises a change event.
	/// </summary>
	public void ClearUserLeagueInfo()
	{
		DataMgr.Instance.LeagueData.UserLeagueInfo.UpdateProperty<int>(UserLeagueAtt.AllianceHelpNum, DataMgr.Instance.LeagueData.UserLeagueInfo.AllianceHelpNum, 0);
		DataMgr.Instance.UserData.AllianceTimeHelpNum = 0;
		DataMgr.Instance.UserData.UpdateUser_LeagueCARD_HELP_NUM(0);

		// The next read of UserLeagueInfo builds a new empty league, so SelfLeagueID reads 0.
		this.mUserLeagueInfo = null;
	}

	public void SetSimLeagueApplyed(int leagueId)
	{
		// Marks every entry with the ID, not just the first.
		foreach (SimLeagueInfo current in this.OtherLeague)
		{
			if (current.LeagueID == leagueId)
			{
				current.isApplyed = true;
			}
		}
	}

	/// <summary>
	/// Shared path after the player leaves or loses the alliance. It clears the own data first, so
	/// anything reading SelfLeagueID during the steps below gets 0. It then requests player info,
	/// closes the main page, and resets the alliance button, help counts and bottom bar through
	/// events.
	/// </summary>
	public void SetBreakLeagueEvent()
	{
		this.ClearUserLeagueInfo();
		NetMgr.Instance.UINetCastleMsg.ReqPlayerInfo(0, null);
		UIMgr.Instance.Close(EUIPage.UI_AllianceMain);
		EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_MoveDownBottomBtn, 2));
		EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_RefreshProBarHelp, 1));
		EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(ECoreEventType.EID_BtnAlliHelpCount, 0));
		EventMgr.Instance.DispatchEvent<EButton>(new CoreEvent<EButton>(ECoreEventType.EID_Set_Main_Btn_Num_State, EButton.BtnAlliance));
		EventMgr.Instance.DispatchEvent<bool>(new CoreEvent<bool>(ECoreEventType.EID_KickOutFromAlliance, true));
		EventSysteam.RaiseLeaveOrJoinAlliance();
	}

	public void LeagueDestoryed()
	{
		// Cleanup runs only when the dialog invokes LeagueDestoryClose, not when the dialog opens.
		PopDialogArg arg = new PopDialogArg(I18N.T("alliance_administration_11_1"), I18N.T("prompt_info_46"), I18N.T("research_16"), new Action(this.LeagueDestoryClose));
		UIMgr.Instance.PopupDialog(arg);
	}

	private void LeagueDestoryClose()
	{
		// Closes the help and main pages, then runs the shared leave path.
		UIMgr.Instance.Close(EUIPage.UI_AllianceHelp);
		UIMgr.Instance.Close(EUIPage.UI_AllianceMain);
		this.SetBreakLeagueEvent();
	}

	public void CreatLeagueFlag(Transform flagObj, LeagueFlagInfo finfo)
	{
		mLeagueFlag component = flagObj.GetComponent<mLeagueFlag>();
		if (component != null)
		{
		}
	}
}
