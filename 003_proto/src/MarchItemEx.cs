/*
 * Shows one other player's march relating to a city as a list row. Init takes an OtherMarchInfo
 * and a city id, fills the type, name, position and state icon, starts the clockwise time bar, and
 * looks up the linked march id. The constructor finds child widgets by path, wires three buttons
 * and the position label, and subscribes to a time-change event and a march-added event; Dispose
 * removes both subscriptions. The handlers read _mOtherMarchInfo, which only Init sets, so Init
 * has to run before any click or event.
 */
using proto.new_message;
using UnityEngine;

public class MarchItemEx : UiComponent
{
	/// <summary>
	/// Castle guid used for every castle lookup; Init sets it before ShowTime and UpdateMarchId,
	/// which both need it.
	/// </summary>
	private int _mCityId;
	/// <summary>
	/// The incoming march id as an int, used as the key into the road army table for the jump
	/// button.
	/// </summary>
	private int _mid;
	/// <summary>
	/// Linked march id from the castle; 0 makes the goto button fall back to the castle's own
	/// position.
	/// </summary>
	private int _marchId;
	private OtherMarchInfo _mOtherMarchInfo;

	private readonly UILabel _marchType;
	private readonly UILabel _nameLable;
	private readonly UILabel _posLable;
	private readonly UISprite _stateSp;
	private readonly ClockWiseTimeBar _timeBar;
	private readonly Transform _infoButton;
	private readonly Transform _allButtonGroup;

	/// <summary>
	/// Written only as a side effect of GetTypeStr, which Init calls before choosing the state
	/// sprite from it.
	/// </summary>
	private int _stateValue = -1;
	
	/// <summary>
	/// Values follow relation_type from the march data; Trade = 3 is the literal that Init tests.
	/// </summary>
	enum MarchType : int
	{
		Peace = 0,					///< 无
	    Attack = 1,					///< 攻击
	    Conflict = 2,				///< 冲突
	    Trade = 3,					///< 交易
	    ManyAttack = 4,				///< 多人攻击
	    Aid = 5,					///< 援助
	};
	
	public MarchItemEx(Transform trans) : base(trans)
	{
		_marchType = GetElement<UILabel>("lbl_Type");
		_nameLable = GetElement<UILabel>("lbl_name");
		_posLable = GetElement<UILabel>("lbl_pos");
		_stateSp = GetElement<UISprite>("StateIcon");
		_timeBar = GetElement<ClockWiseTimeBar>("TimBar");
		
		var tip1 = GetElement<UILabel>("TimBar/lbl_num");
		
		var btn1Label = GetElement<UILabel>("Btns/Btn_1/Label");
		var btn2Label = GetElement<UILabel>("Btns/Btn_2/Label");
		var btn3Label = GetElement<UILabel>("Btns/Btn_3/Label");
		
		_infoButton = GetChild("Btns/Btn_1");
		var gotoButton = GetChild("Btns/Btn_2");
		var jumpButton = GetChild("Btns/Btn_3");
		_allButtonGroup = GetChild("Btns");
		
		UIEventListener.Get(_infoButton).onClick = InfoButtonFunc;
		UIEventListener.Get(gotoButton).onClick = GotoButtonFunc;
		UIEventListener.Get(jumpButton).onClick = JumpButtonFunc;
		EventSysteam.Rechange_ChangeTimeNotify += Rechange_ChangeTimeNotifyFunc;

		tip1.text = string.Format("{0}:", I18N.T("union_battle_25"));
		btn1Label.text = I18N.T("research_21");
		btn2Label.text = I18N.T("march_management_6");
		btn3Label.text = I18N.T("btn_city_20");

		UIEventListener.Get(_posLable).onClick = ClickPos;
		// The event carries a march id, and the handler refreshes _marchId from it.
		EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_OtherMarchInfoAdd, OnOtherMarchInfoAdd);
    }

	#region events
	private void ClickPos()
	{
		// Moves the view to the march's own kingdom and coordinates, passing false where the goto
		// button passes true.
		UnityEngineExtends.Click_Btn_GotoTar(_mOtherMarchInfo.kingID, new Vctor2(_mOtherMarchInfo.x, _mOtherMarchInfo.y), false);
	}
	public override void Dispose()
	{
		base.Dispose();
		EventSysteam.Rechange_ChangeTimeNotify -= Rechange_ChangeTimeNotifyFunc;
		EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_OtherMarchInfoAdd, OnOtherMarchInfoAdd);
	}

	private void OnOtherMarchInfoAdd(CoreEvent<int> arg)
	{
		UpdateMarchId(arg.Data);
	}

	private void Rechange_ChangeTimeNotifyFunc(int maechId)
	{
		// Reacts only to this row's march. It restarts the bar at total minus left, e.g. total 300
		// and left 120 start it at 180 of 300.
		if (maechId == _mOtherMarchInfo.march_id)
		{
			int CurTime = _mOtherMarchInfo.total_time - _mOtherMarchInfo.left_time;
			_timeBar.CreatTimeInfo(CurTime, _mOtherMarchInfo.total_time);
		}
	}

	private void InfoButtonFunc()
	{
		ReconMgr.Instance.c2s_March_Spy_Info_Request(_mCityId, _mOtherMarchInfo.march_id);
	}

	private void GotoButtonFunc()
	{
		// A zero id means no linked march, so the view moves to the castle's position.
		if (_marchId == 0)
		{
			UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, DataMgr.Instance.GetCastleInfoByGuid(_mCityId).Pos, true);
		}
		else
		{
			// Otherwise it searches the player's bars for the same city and bar id. If none has
			// march info, the view stays put, but the page still closes below.
			BaseBar bar = DataMgr.Instance.AllBars.Find(b => b.CGuID == _mCityId && b.BarId == _marchId);
			if (bar != null && bar.MarchBarInfo != null)
			{
				marchinfo info = bar.MarchBarInfo;
				UnityEngineExtends.Click_Btn_GotoTar(info.Kingdom_id, info.Target, true);
			}
		}
		UIMgr.Instance.Close(EUIPage.UI_Recon_Pasiva_Info);
	}

	private void JumpButtonFunc()
	{
		// Acts only when the road army for _mid exists and has an Army. The Touch check uses
		// Unity's bool conversion, so a destroyed component also counts as false.
		if (KindomSceneMgr.Instance.RoadArmyInfo_GO.ContainsKey(_mid) &&
			KindomSceneMgr.Instance.RoadArmyInfo_GO[_mid].Army != null)
		{
			if (KindomSceneMgr.Instance.RoadArmyInfo_GO[_mid].Army.Touch)
			{
				KindomSceneMgr.Instance.RoadArmyInfo_GO[_mid].Army.Touch.OnClickGameObject();
			}

			UIMgr.Instance.Close(EUIPage.UI_Recon_Pasiva_Info);
		}
	}
	#endregion
	#region private functions
	/// <summary>
	/// Attack types set state 1 and Conflict, Trade and Aid set state 2. Peace and unknown values
	/// return an empty string and leave _stateValue as it was.
	/// </summary>
	private string GetTypeStr(int type)
	{
		string str = string.Empty;
		MarchType marchType = (MarchType)type;
		switch (marchType)
		{
			case MarchType.Attack:
				str = I18N.T("march_type_4");
                _stateValue = 1;
             	break;
			case MarchType.Conflict:
				str = I18N.T("march_type_3");
				_stateValue = 2;
				break;
			case MarchType.Trade:
				str = I18N.T("march_type_1");
				_stateValue = 2;
				break;
			case MarchType.ManyAttack:
				str = I18N.T("march_type_5");
                _stateValue = 1;
                break;
			case MarchType.Aid:
				str = I18N.T("march_type_2");
                _stateValue = 2;
                break;
		}

		return str;
	}

	/// <summary>
	/// Only Attack and Aid get a hex colour; an empty result makes SetShowInfo set plain label
	/// text.
	/// </summary>
	private string GetTypeColor(int type)
	{
		string str = string.Empty;
		MarchType marchType = (MarchType)type;
		switch (marchType)
		{
			case MarchType.Attack:
                str = "6D0000";
				break;
			case MarchType.Aid:
                str = "003d11";
				break;
		}

		return str;
	}

	/// <summary>
	/// Hides the info button and moves the whole button group to x = -75, keeping its y.
	/// </summary>
	private void SetInfoButton()
	{
		if (_infoButton)
		{
			_infoButton.gameObject.SetActive(false);
		}

		if (_allButtonGroup)
		{
			_allButtonGroup.transform.localPosition = new Vector3(-75, _allButtonGroup.transform.localPosition.y, 0);
		}
	}

	/// <summary>
	/// The time bar shows only while time is left. The info button is hidden when no time is left,
	/// or for trade even while timing. The position label uses NGUI colour and underline markup
	/// built from the march data.
	/// </summary>
	private void SetShowInfo(bool showTime, string mType, string clr, string playerName, string stateSprite, bool istrade, string pos)
	{
		if (showTime)
		{
			_timeBar.gameObject.SetActive(true);
			if (istrade)
			{
				SetInfoButton();
			}
		}
		else
		{
			_timeBar.gameObject.SetActive(false);
			SetInfoButton();
		}

		if (string.IsNullOrEmpty(clr))
		{
			_marchType.text = mType;
		}
		else
		{
			_marchType.SetText(new UiLabelText(mType, clr));
		}
		
		_nameLable.text = playerName;
		_posLable.text = string.Format("[0A28B6][u]K:{0} X:{1} Y:{2}[/u][-]",
			_mOtherMarchInfo.kingID, _mOtherMarchInfo.x, _mOtherMarchInfo.y);
		_stateSp.spriteName = stateSprite;
	}

	/// <summary>
	/// Elapsed is the seconds since the castle recorded the attack, plus total minus left at that
	/// moment. E.g. recorded at 100, now 130, total 300, left 200: 30 + 100 = 130.
	/// </summary>
	private void ShowTime(OtherMarchInfo mOtherMarchInfo, UserCastleInfo castle)
	{
		float startTime = castle.GetBeAttackedTime((int)mOtherMarchInfo.march_id);
		float CurTime = Time.time - startTime;
		CurTime += mOtherMarchInfo.total_time - mOtherMarchInfo.left_time;

		_timeBar.CreatTimeInfo(CurTime, mOtherMarchInfo.total_time);
	}
	#endregion
	#region public functions
	public void Init(OtherMarchInfo data, int cityId)
	{
		_mOtherMarchInfo = data;
		
		int type = (int)data.relation_type;

		string str = GetTypeStr(type);
		
		string clr = GetTypeColor(type);
		
		string stateSprite = string.Empty;
		if (_stateValue == 1)
		{
			stateSprite = "Spr_Main_XinJun";
		}
		else if (_stateValue == 2)
		{
			stateSprite = "Btn_LianMengbangchu";
		}

		string otherPlayerName = string.Empty;

		string playerPos = UIUsefulTool.FormatKXYPos(data.kingID, new Vctor2(data.x, data.y));
		// March type 44 takes a barbarian camp name from the icon id. If that is empty, the name
		// falls back to the user name, prefixed with "(flag) " when the alliance flag is set.
		if (data.type_march == 44)
		{
			otherPlayerName = FGetTableValue.Get_Barbarian_camp_Name(data.icon_id.ToString());
		}
		if (string.IsNullOrEmpty(otherPlayerName))
		{
			if (string.IsNullOrEmpty(data.league_flag))
			{
				otherPlayerName = data.userName;
			}
			else
			{
				otherPlayerName = string.Format("({0}) {1}", data.league_flag, data.userName);
			}
		}

		// Relation 3 is Trade, which hides the info button even while the timer runs.
		if (data.relation_type == (uint)3)
		{
			SetShowInfo(data.left_time > 0, str, clr, otherPlayerName, stateSprite, true, playerPos);
		}
		else
		{
			SetShowInfo(data.left_time > 0, str, clr, otherPlayerName, stateSprite, false, playerPos);
		}

		_mCityId = cityId;
		_mid = (int)data.march_id;

		var userCastleInfo = DataMgr.Instance.GetCastleInfoByGuid(cityId);
		if (userCastleInfo != null)
		{
			ShowTime(data, userCastleInfo);
		}
		// The constructor's march-added handler calls this same lookup again when that event
		// fires.
		UpdateMarchId(_mid);
	}

	/// <summary>
	/// If the castle is missing, _marchId keeps its earlier value.
	/// </summary>
	private void UpdateMarchId(int mid)
	{
		var userCastleInfo = DataMgr.Instance.GetCastleInfoByGuid(_mCityId);
		if (userCastleInfo != null)
		{
			int marchid = userCastleInfo.GetBeAttackedMarchId(mid);
			_marchId = marchid;
		}
	}
	#endregion
}
