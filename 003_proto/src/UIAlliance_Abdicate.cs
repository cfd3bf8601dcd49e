/*
 * Lists the alliance members of rank 4 and lets the player act on one through a popup of buttons
 * chosen by config. Open loads the layout; fillContent binds the widgets and asks for the player's
 * own member data, and event 303 then rebuilds the list. A member's Btn_Oper opens the operation
 * popup through BtnEventOperateMember. The two help buttons set curCityReqType and request the
 * member's castles, and event 826 hands them to the matching castle picker. The selected member,
 * the castle list and the picked castle are kept in fields that these steps share.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using proto.new_message;

public class UIAlliance_Abdicate : UIBase {


	/// <summary>
	/// Castle list from the last event 826. The pickers and SelectTickedCity index the CityPop
	/// slots City0, City1… by its positions.
	/// </summary>
	private List<UserCastleInfo> TempUserCasetle = null;
	private UserCastleInfo curSelCityInfo = null;
	/// <summary>
	/// Which castle picker event 826 feeds: 3 after OpenTransPopup, 2 after OpenAidPopup. Any other
	/// value ignores the event.
	/// </summary>
	private int curCityReqType = 0;
	/// <summary>
	/// Member whose Btn_Oper was clicked last. Every action of the operation popup reads it.
	/// </summary>
	private LeagueMemberData curSelMemberInfo = null;
	private Transform btnClose = null;
	//member panel
	
	private Transform MemTabGrid;
	private Transform MemberItem;
	private UIScrollView m_Mem_ScrollView;
	
	private GameObject MemOperPopup;
	private GameObject MemCityPopup;
	
	private UIButton MemBtn_Close;
	private UIButton MemBtn_Res_Help;
	private UIButton MemBtn_Army_Help;
	private UIButton MemBtn_Send_Email;
	private UIButton MemBtn_Look_Info;
	private UIButton MemBtn_Give_Gift;
	private UIButton MemBtn_Up_Rank;
	private UIButton MemBtn_Down_Rank;
	private UIButton MemBtn_Get_Out;

	public override void Open(UIData uidata, System.Object data = null)
	{
		base.Open (uidata, data);
		AssetsMgr.Instance.GetAsset(onLoadRes,"ui.ab",new string[]{"Alliance_AbdicateUI"});
	}

	/// <summary>
	/// Must mirror removeEventListener, which takes off the same three handlers.
	/// </summary>
	protected override void addEventListener()
	{
		EventMgr.Instance.AddEventListener<bool> (303, OnSetMemberPanel);
		
		EventMgr.Instance.AddEventListener<List<UserCastleInfo>>(826, OnGetPlayerCastleInfo);
		EventSysteam.OnCloseMemberPop += OnCloseMemberPop; 

	}
	
	/// <summary>
	/// Reversed by CloseWindow, which offsets the main menu again and shows the alliance manager
	/// page.
	/// </summary>
	protected override void afterFillContent()
	{
		base.afterFillContent ();
		UIMgr.Instance.Offset (EUIPage.UI_MainMenu,false);
		UIMgr.Instance.Hide (EUIPage.UI_AllianceManger);
	}
	
	/// <summary>
	/// Runs the Btn_Return handler, so a back action and the return button both go through
	/// CloseWindow.
	/// </summary>
	public override void ClickReturnBack()
	{
		UIEventListener.Get (btnClose).onClick ();
	}
	
	
	protected override void fillContent()
	{
		//Message Title and Tips
		MemOperPopup = getChild ("Popup/MemberPop").gameObject;
		MemCityPopup = getChild ("Popup/CityPop").gameObject;
		UILabel text = getElement<UILabel> ("Tips/Label");
		text.text = I18N.T ("alliance_administration_10_3");
		
		text = getElement<UILabel> ("Top/BuildFin/lbl_Title");
		text.text = I18N.T ("city_interior_19");
		
		
		
		
		MemBtn_Close = getElement<UIButton> (MemOperPopup.transform, "BlackBg");					
		MemBtn_Get_Out = getElement<UIButton> (MemOperPopup.transform, "Grid/Btn_Out");
		MemBtn_Up_Rank = getElement<UIButton> (MemOperPopup.transform, "Grid/Btn_Up");				
		MemBtn_Give_Gift = getElement<UIButton> (MemOperPopup.transform, "Grid/Btn_Gift");			
		MemBtn_Look_Info = getElement<UIButton> (MemOperPopup.transform, "Grid/Btn_Detail");		
		MemBtn_Send_Email = getElement<UIButton> (MemOperPopup.transform, "Grid/Btn_Mail");
		MemBtn_Army_Help = getElement<UIButton> (MemOperPopup.transform, "Grid/Btn_Enforce");		
		MemBtn_Res_Help = getElement<UIButton> (MemOperPopup.transform, "Grid/Btn_Help");			
		MemBtn_Down_Rank = getElement<UIButton> (MemOperPopup.transform, "Grid/Btn_Down");
		
		btnClose = getChild ("Top/BuildFin/Btn_Return");
		
		
		MemberItem = getChild ("AllMain/MemItem");
		MemTabGrid = getChild ("AllMain/Mid/Panels/MumberPanel/ScrollView/TabGrid");
		
		// Tab_4 is shown unfolded: its toggle is ticked and btn_fold is turned -90 degrees.
		// UpadateMemberPanel repeats this after each rebuild.
		Transform tr = getChild (MemTabGrid, "Tab_4/Btn_Bg");
		UIToggle btn = tr.GetComponent<UIToggle> ();
		btn.value = true;
		tr.parent.Find ("btn_fold").localRotation = Quaternion.Euler (0f, 0f, -90f);
		
		UIGrid grid = tr.parent.Find ("infoPanel/itemGrid").GetComponent<UIGrid> ();
		int n = grid.transform.childCount;
		if (n > 0) {
			// The panel is 60 units plus 100 per row, so 3 rows give 360, with 300 for the row
			// background.
			tr.parent.GetComponent<UIWidget> ().height = 60 + 100 * n;
			tr.parent.Find ("infoPanel/itembg").GetComponent<UIWidget> ().height = 100 * n;
			tr.parent.Find ("infoPanel").gameObject.SetActive (true);
			grid.Reposition ();
		}
		
		m_Mem_ScrollView = getChild ("AllMain/Mid/Panels/MumberPanel/ScrollView/TabGrid/Tab_4/infoPanel").GetComponent<UIScrollView> ();
		
		UIEventListener.Get (btnClose).onClick =CloseWindow;
		
		// The member list is built only later, when event 303 arrives and runs OnSetMemberPanel.
		NetMgr.Instance.UINetAlliaceMsg.GetMySelfLeagueMember ();

		SetButtonClickEvent (MemBtn_Close, closePopup);
	}
	
	
	protected override void removeEventListener()
	{
		EventMgr.Instance.RemoveEventListener<bool> (303, OnSetMemberPanel);
		
		EventMgr.Instance.RemoveEventListener<List<UserCastleInfo>>(826, OnGetPlayerCastleInfo);
		EventSysteam.OnCloseMemberPop -= OnCloseMemberPop; 

	}
	
	/// <summary>
	/// A null payload is ignored and the previous castle list is kept.
	/// </summary>
	void OnGetPlayerCastleInfo(CoreEvent<List<UserCastleInfo>> e)
	{
		if(e.Data!=null)
		{
			TempUserCasetle = e.Data;
			if (curCityReqType == 3)
				SetTransPopup ();
			// Only the picker matching the last castle request runs, filling CityPop and Btn_move;
			// with one castle it sends its request straight away.
			if (curCityReqType == 2)
				SetAidPopup ();
		}
	}

	/// <summary>
	/// Closes this page and the alliance manager page and then shows the alliance main page.
	/// </summary>
	void OnCloseMemberPop ()
	{
		Close ();
		UIMgr.Instance.Close (EUIPage.UI_AllianceManger);
		UIMgr.Instance.Show (EUIPage.UI_AllianceMain);
	}



	/// <summary>
	/// Castle picker for resource help. With one castle it sends the request at once, without
	/// showing CityPop.
	/// </summary>
	void SetTransPopup ()
	{
		Log.I ("player", "{0} SetTransPopup", GetType().Name);
		UserCastleInfo castleInfo = null;
		if (TempUserCasetle.Count == 1) {
			curSelCityInfo = TempUserCasetle[0];
			BtnEventOpenTransPanel ();
			return;
		}
		
		MemCityPopup.SetActive (true);
		// Starts one past the last index, so it still equals Count when no castle is alive.
		int nearTownIdx = TempUserCasetle.Count;
		for (int i=0; i<TempUserCasetle.Count; i++) {
			castleInfo = TempUserCasetle[i];
			getElement<UILabel> (MemCityPopup.transform, string.Format ("Citys/City{0}/lbl_CityLv", i)).text
				= string.Format ("Lv.{0}", castleInfo.Level);
	
			UISprite sprCityPic = getElement<UISprite> (MemCityPopup.transform, string.Format ("Citys/City{0}/spr_CityPic", i));
			TempUserCasetle[i].SetCastleFace(sprCityPic);
			
			getElement<UILabel> (MemCityPopup.transform, string.Format ("Citys/City{0}/lbl_CityName", i)).text = castleInfo.Name;
			
			UISprite sprite = getElement<UISprite> (MemCityPopup.transform, 
			                                  string.Format ("Citys/City{0}/spr_CityPic", i));
			castleInfo.SetCastleFace (sprite);
			// Only the first castle that isn't dead passes, since nearTownIdx is below every later
			// i. For [Dead, Alive, Alive] the result is 1, and that castle is ticked.
			if (castleInfo.State != CastleState.Dead && nearTownIdx >= i) {
				nearTownIdx = i;
			}
			// Dead castles are blacked out and get no collider, so they can't be ticked.
			sprite.transform.parent.GetComponent<BoxCollider> ().enabled = true;
			sprite.color = Color.white;
			if (castleInfo.State == CastleState.Dead) {
				sprite.transform.parent.GetComponent<BoxCollider> ().enabled = false; 
				sprite.color = Color.black;
			}
			
			getChild (MemCityPopup.transform, string.Format ("Citys/City{0}", i)).gameObject.SetActive (true);
		}
		HideSpareCitySlots ();
		// If every castle is dead, Btn_move stays disabled and no castle is picked.
		if (nearTownIdx < TempUserCasetle.Count ) {
			getElement<UIToggle> (MemCityPopup.transform, string.Format ("Citys/City{0}", nearTownIdx)).value = true;
			curSelCityInfo = TempUserCasetle[nearTownIdx];
			SetButtonClickEvent (getElement<UIButton> (MemCityPopup.transform, "Btn_move"), BtnEventMoveTrans);
			SetButtonEnable (getElement<UIButton> (MemCityPopup.transform, "Btn_move"));
		} else {
			SetButtonDisable (getElement<UIButton> (MemCityPopup.transform, "Btn_move"));
		}
		
	}
	private void BtnEventOpenTransPanel()
	{
		if(curSelCityInfo!=null)
		{
			MemCityPopup.SetActive(false);
			// Sends the resource trade pre-request for the selected member and castle, with
			// ResourceAlliance as the resource type.
			C2S.ProtoKingdomMgr.Send_Trade_Res_Pre_request(curSelMemberInfo.UserId, curSelCityInfo.GUID, curSelMemberInfo.Name, 0, ResourceType.ResourceAlliance);
		}
	}
	
	/// <summary>
	/// With more than one castle, the ticked castle decides the target before the request goes out.
	/// </summary>
	private void BtnEventMoveTrans()
	{
		SelectTickedCity ();
		BtnEventOpenTransPanel ();
	}
	
	private void BtnEventMoveAid()
	{
		SelectTickedCity ();
		BtnEventOpenAidPanel ();
	}
	
	// The ticked castle of the picker is the one the move button sends to.
	private void SelectTickedCity()
	{
		for (int i=0; i<TempUserCasetle.Count; i++) {
			if (getElement<UIToggle> (MemCityPopup.transform, string.Format ("Citys/City{0}", i)).value)
				curSelCityInfo = TempUserCasetle[i];
		}
	}
	
	// Slots past the member's castles stay hidden, so no earlier member's castle can be picked.
	private void HideSpareCitySlots()
	{
		Transform citys = getChild (MemCityPopup.transform, "Citys");
		for (int i=TempUserCasetle.Count; i<citys.childCount; i++) {
			Transform slot = citys.Find (string.Format ("City{0}", i));
			if (slot != null)
				slot.gameObject.SetActive (false);
		}
	}
	
	private void BtnEventOpenAidPanel()
	{
		if(curSelCityInfo!=null)
		{
			MemCityPopup.SetActive(false);
			
			NetMgr.Instance.UINetCastleMsg.Check_Aid_Army_Request(curSelCityInfo.GUID);
		}
	}
	
	/// <summary>
	/// Castle picker for army aid. A castle can be picked only if its embassy_State is 1 and it
	/// isn't dead. The first such castle is ticked and enables Btn_move.
	/// </summary>
	void SetAidPopup()
	{
		Log.I ("player", "{0} SetAidPopup", GetType().Name);
		UserCastleInfo castleInfo = null;
		if(TempUserCasetle.Count==1)
		{
			curSelCityInfo = TempUserCasetle[0];
			BtnEventOpenAidPanel();
			return;
		}
		
		MemCityPopup.SetActive(true);
		bool findEmbassy = false;
		for(int i=0;i<TempUserCasetle.Count;i++)
		{
			castleInfo = TempUserCasetle[i];
			getElement<UILabel> (MemCityPopup.transform, string.Format ("Citys/City{0}/lbl_CityLv", i)).text
				= string.Format ("Lv.{0}", castleInfo.Level);
			UISprite sprCityPic =  getElement<UISprite> (MemCityPopup.transform, string.Format ("Citys/City{0}/spr_CityPic", i));
			castleInfo.SetCastleFace(sprCityPic);
			getElement<UILabel> (MemCityPopup.transform, string.Format ("Citys/City{0}/lbl_CityName", i)).text = castleInfo.Name;
			getChild (MemCityPopup.transform, string.Format ("Citys/City{0}", i)).gameObject.SetActive (true);
			
			sprCityPic.transform.parent.transform.GetComponent<BoxCollider> ().enabled = true;
			sprCityPic.color = Color.white;
			// If no castle qualifies, Btn_move keeps the disabled state that OpenAidPopup gave it.
			if(!findEmbassy)
			{
				if(TempUserCasetle[i].embassy_State == 1 && TempUserCasetle[i].State !=CastleState.Dead)
				{
					findEmbassy = true;
					SetButtonClickEvent (getElement<UIButton> (MemCityPopup.transform, "Btn_move"), BtnEventMoveAid);
					getElement<UIToggle> (MemCityPopup.transform, string.Format ("Citys/City{0}", i)).value = true;
					SetButtonEnable (getElement<UIButton> (MemCityPopup.transform, "Btn_move"));
				}
				else
				{
					sprCityPic.transform.parent.transform.GetComponent<BoxCollider> ().enabled = false; 
					sprCityPic.color = Color.black;
				}
				
			}
			else
			{
				// The click handler is bound again for every castle after the first qualifying
				// castle has been found.
				SetButtonClickEvent (getElement<UIButton> (MemCityPopup.transform, "Btn_move"), BtnEventMoveAid);
				if(TempUserCasetle[i].embassy_State == 1 && TempUserCasetle[i].State !=CastleState.Dead)
				{
					SetButtonEnable (getElement<UIButton> (MemCityPopup.transform, "Btn_move"));
				}
				else
				{
					sprCityPic.transform.parent.transform.GetComponent<BoxCollider> ().enabled = false; 
					sprCityPic.color = Color.black;
				}
			}
		}
		HideSpareCitySlots ();
	}
	

	
	/// <summary>
	/// Undoes afterFillContent, then closes this page.
	/// </summary>
	void CloseWindow()
	{
		UIMgr.Instance.Offset(EUIPage.UI_MainMenu);
		UIMgr.Instance.Show (EUIPage.UI_AllianceManger);
		Close ();
		
	}

    /// <summary>
    /// Handler for event 303. The list is emptied before it is rebuilt, so no rows are left over
    /// from the last rebuild.
    /// </summary>
    void OnSetMemberPanel(CoreEvent<bool> e)
	{
		//Clear Member Panel
		ClearMemberPanel ();
		UpadateMemberPanel ();
	}
	/// <summary>
	/// Does nothing before fillContent has bound MemTabGrid. Otherwise it hides the info panel and
	/// removes all of its rows.
	/// </summary>
	private void ClearMemberPanel()
	{
		if( MemTabGrid == null )
		{
			return;
		}
		Transform MemberPanelGrid = getChild (MemTabGrid, "Tab_4/infoPanel/itemGrid");
		MemberPanelGrid.transform.parent.gameObject.SetActive (false);
		MemberPanelGrid.RemoveAllChildImmediate();
	}
	
	/// <summary>
	/// Builds one row per member of rank 4 from LeagueData.Temp_LeagueMemberData, sets the Tab_4
	/// header, then sizes and unfolds the panel.
	/// </summary>
	private void UpadateMemberPanel()
	{
		int[] rankNumAry = {0, 0, 0, 0, 0};
		List<LeagueMemberData> m_MemberList = DataMgr.Instance.LeagueData.Temp_LeagueMemberData;
		LeagueMemberData memInfo = null;
		for (int i = 0; i < m_MemberList.Count; i++) {
			memInfo = m_MemberList[i];
			// Members of any other rank are skipped, so only Tab_4 ever gets rows.
			if(memInfo.LeagueRank!=4)  continue;
			Transform tfItem = MemberItem.InstantiateObj();
			if(tfItem == null)continue;
			tfItem.name = memInfo.UserId.ToString();
			
			FGetTableValue.SetPlayerHeadIconGroup(getElement<Transform>(tfItem,"spr_Head"), "icon", memInfo.IconId,memInfo.VipLv);
			
			getElement<UILabel> (tfItem, "lbl_Name").text = memInfo.Name;
			getElement<UILabel> (tfItem, "lbl_StrNum").text = string.Format (I18N.T ("alliance_administration_1_1_3"), memInfo.Fighting);
			UIButton btn = getElement<UIButton> (tfItem, "Btn_Oper");
			string disReason = I18N.T ("alliance_administration_3_1");
			// Config lookup keyed on the player's own rank and "lv" plus the member's rank. The
			// value "0" means no operation is allowed on that member.
			string clickable =  ConfigMgr.Instance.getValue (DataMgr.Instance.UserData.LeagueRank, "lv" + memInfo.LeagueRank, "union_operation");
			// The player's own row is always disabled, whatever the config says.
			if (memInfo.UserId == DataMgr.Instance.UserData.UserId || clickable=="0") {
				SetButtonDisable(btn, disReason);
			} else {
				// The member travels as the delegate's parameter, so BtnEventOperateMember gets
				// the LeagueMemberData of the row that was clicked.
				EventDelegate dd = new EventDelegate (this, "BtnEventOperateMember");
				dd.parameters [0] = new EventDelegate.Parameter (memInfo);
				btn.onClick.Add (dd);
				SetButtonEnable(btn, disReason);
			}

			tfItem.GetComponent<UIDragScrollView>().scrollView = m_Mem_ScrollView;
			UIUsefulTool.SetGridChild (tfItem, getChild (MemTabGrid, string.Format("Tab_{0}/infoPanel/itemGrid", memInfo.LeagueRank)));
			
			// LeagueRank 4 counts at index 3, which is the count shown in lbl_num below.
			rankNumAry [memInfo.LeagueRank - 1]++;
		}
		string[] rankNameAry = DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueRackName;
		
		Transform tr = getChild (MemTabGrid, "Tab_4/Btn_Bg");
		getElement<UILabel> (tr.parent, "lbl_rank").text = rankNameAry [3];
		getElement<UILabel> (tr.parent, "lbl_num").text = I18N.T ("union_72") + rankNumAry [3];
		// The toggle is cleared and then set again, so it always ends up ticked.
		tr.GetComponent<UIToggle> ().value = false;
		
		tr = getChild (MemTabGrid, "Tab_4/Btn_Bg");
		UIToggle toggle = tr.GetComponent<UIToggle> ();
		toggle.value = true;
		tr.parent.Find ("btn_fold").localRotation = Quaternion.Euler (0f, 0f, -90f);
		
		UIGrid grid = tr.parent.Find ("infoPanel/itemGrid").GetComponent<UIGrid> ();
		int n = grid.transform.childCount;
		if (n > 0) {
			tr.parent.GetComponent<UIWidget> ().height = 60 + 100 * n;
			tr.parent.Find ("infoPanel/itembg").GetComponent<UIWidget> ().height = 100 * n;
			tr.parent.Find ("infoPanel").gameObject.SetActive (true);
			grid.Reposition ();
		}
		m_Mem_ScrollView.ResetPosition();

	}
	/// <summary>
	/// Disables each popup button, clears its click handlers and hides it, so only what the current
	/// member's config allows comes back.
	/// </summary>
	void ResetPopup()
	{
		SetButtonDisable (MemBtn_Get_Out);
		SetButtonDisable (MemBtn_Up_Rank);
		SetButtonDisable (MemBtn_Give_Gift);
		SetButtonDisable (MemBtn_Look_Info);
		SetButtonDisable (MemBtn_Send_Email);
		SetButtonDisable (MemBtn_Army_Help);
		SetButtonDisable (MemBtn_Res_Help);
		SetButtonDisable (MemBtn_Down_Rank);
		
		
		MemBtn_Get_Out.onClick.Clear ();
		MemBtn_Up_Rank.onClick.Clear ();
		MemBtn_Give_Gift.onClick.Clear ();
		MemBtn_Look_Info.onClick.Clear ();
		MemBtn_Send_Email.onClick.Clear ();
		MemBtn_Army_Help.onClick.Clear ();
		MemBtn_Res_Help.onClick.Clear ();
		MemBtn_Down_Rank.onClick.Clear ();
		
		MemBtn_Get_Out.gameObject.SetActive (false);
		MemBtn_Up_Rank.gameObject.SetActive (false);
		MemBtn_Give_Gift.gameObject.SetActive (false);
		MemBtn_Look_Info.gameObject.SetActive (false);
		MemBtn_Send_Email.gameObject.SetActive (false);
		MemBtn_Army_Help.gameObject.SetActive (false);
		MemBtn_Res_Help.gameObject.SetActive (false);
		MemBtn_Down_Rank.gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Fills the operation popup for one member. The first config list enables buttons and binds
	/// their handlers; the second shows buttons, sets their labels and orders them.
	/// </summary>
	void BtnEventOperateMember (LeagueMemberData memInfo)
	{
		ResetPopup ();
		
		curSelMemberInfo = memInfo;
		getElement<UILabel> (MemOperPopup.transform, "temp_BG/PosName").text = string.Format ("R{0}{1}", memInfo.LeagueRank, memInfo.Name);
		

		int myRank = DataMgr.Instance.UserData.LeagueRank;
		// Both lists are '|'-separated codes from "union_operation", keyed on the player's rank
		// and the member's rank. The "_show" key gives the display list.
		string[] strList = ConfigMgr.Instance.getValue (myRank, "lv" + memInfo.LeagueRank, "union_operation").Split ('|');
		string[] localList = ConfigMgr.Instance.getValue (myRank, "lv" + memInfo.LeagueRank + "_show", "union_operation").Split ('|');
		// Codes 8 and 9 both use Btn_Out, and 6 and 10 both use Btn_Up, each with a different
		// handler.
		foreach (string order in strList) {
			switch(order)
			{
			case "1":{
				SetButtonClickEvent(MemBtn_Res_Help, Resource_Help);
				SetButtonEnable(MemBtn_Res_Help);
				break;}
			case "2":{
				SetButtonClickEvent (MemBtn_Army_Help, Force_Help);
				SetButtonEnable(MemBtn_Army_Help);
				break;}
			case "3":{
				SetButtonClickEvent (MemBtn_Send_Email, Send_email);
				SetButtonEnable(MemBtn_Send_Email);
				break;}
			case "4":{
				SetButtonClickEvent (MemBtn_Look_Info, Look_info);
				SetButtonEnable(MemBtn_Look_Info);

				break;}
			// Code 5 enables nothing, though the show list can still show Give_Gift.
			case "5":{
				break;}
			case "6":{
				SetButtonClickEvent (MemBtn_Up_Rank, Rank_up);
				SetButtonEnable(MemBtn_Up_Rank);
				break;}
			case "7":{
				SetButtonClickEvent (MemBtn_Down_Rank, Rank_Down);
				SetButtonEnable(MemBtn_Down_Rank);
				
				break;}
			case "8":{
				SetButtonClickEvent (MemBtn_Get_Out, Get_Out);
				SetButtonEnable(MemBtn_Get_Out);
				break;}
			case "9":{
				SetButtonClickEvent (MemBtn_Get_Out, AccUse);
				SetButtonEnable(MemBtn_Get_Out);
				break;}
			case "10":{
				SetButtonClickEvent (MemBtn_Up_Rank, Transfer);
				SetButtonEnable(MemBtn_Up_Rank);
				break;}
			}
		}
		UIButton uitemp = null;
		string labelkey = string.Empty;
		// Each shown button takes its position in the list as its sibling index. For "4|3|8",
		// Detail, Mail and Out end up in that order once the grid is repositioned.
		for(int i=0;(i<localList.Length);i++)
		{
			if(localList[i]==null)
				continue;
			switch(localList[i])
			{
			case "1":{
				uitemp = MemBtn_Res_Help;
				labelkey = "union_139";
				break;}
			case "2":{
				uitemp = MemBtn_Army_Help;
				labelkey = "union_140";
				break;}
			case "3":{
				uitemp = MemBtn_Send_Email;
				labelkey = "player_info_21";
				break;}
			case "4":{
				uitemp = MemBtn_Look_Info;
				labelkey = "union_operation_1";
				break;}
			case "5":{
				uitemp = MemBtn_Give_Gift;
				labelkey = "union_140";
				break;}
			case "6":{
				uitemp = MemBtn_Up_Rank;
				labelkey = "union_operation_2";
				break;}
			case "7":{
				uitemp = MemBtn_Down_Rank;
				labelkey = "union_operation_3";
				break;}
			case "8":{
				uitemp = MemBtn_Get_Out;
				labelkey = "union_operation_4";
				break;}
			case "9":{
				uitemp = MemBtn_Get_Out;
				labelkey = "alliance_19";
				break;}
			case "10":{
				uitemp = MemBtn_Up_Rank;
				labelkey = "alliance_administration_10_2";
				break;}
			}
			
			if(uitemp!=null){
				getElement<UILabel>(uitemp.transform,"Label").text = I18N.T(labelkey);
				uitemp.gameObject.SetActive(true);
				uitemp.transform.SetSiblingIndex(i);
			}
			
			
		}
		
		
		// The grid is repositioned only after the popup is active and the buttons are shown and
		// ordered.
		MemOperPopup.gameObject.SetActive (true);
		getElement<UIGrid> (MemOperPopup.transform, "Grid").GetComponent<UIGrid> ().Reposition();
		
	}
	
    void Get_Out()
	{
		NetMgr.Instance.UINetAlliaceMsg.Remove_Leaguer_Request(curSelMemberInfo.UserId);
	}
	void AccUse()
	{
		NetMgr.Instance.UINetAlliaceMsg.GetAccInfo(curSelMemberInfo.UserId);		
	}
	void Transfer()
	{
		UIMgr.Instance.OpenWithObj(EUIPage.UI_Alliance_TransferPOP,curSelMemberInfo);
	}
	
	void Rank_up()
	{
		if(curSelMemberInfo!=null)
		{
			// Differs from Rank_Down only in the third argument: 0 here and 1 there. The member's
			// current rank is sent as well.
			NetMgr.Instance.UINetAlliaceMsg.Change_MemberRank_Request(curSelMemberInfo.LeagueId,curSelMemberInfo.UserId,0,curSelMemberInfo.LeagueRank);
			closePopup();
		}
	}
	
	void Rank_Down()
	{
		if(curSelMemberInfo!=null)
		{
			NetMgr.Instance.UINetAlliaceMsg.Change_MemberRank_Request(curSelMemberInfo.LeagueId,curSelMemberInfo.UserId,1,curSelMemberInfo.LeagueRank);
			closePopup();
		}
	}
	
	void Give_gift()
	{
		
	}
	void Look_info()
	{
		if(curSelMemberInfo!=null)
		{
			UIMgr.Instance.OpenWithInt(EUIPage.UI_PlayerInfo,curSelMemberInfo.UserId);
		}
	}
	void Send_email()
	{
		// Opens the mail editor with this member as the recipient.
		Email_User_info data = new Email_User_info (curSelMemberInfo.UserId, curSelMemberInfo.Name, string.Empty, 2, string.Empty);
		UIMgr.Instance.OpenWithObj (EUIPage.UI_Email_Write, data);
	}
	void Force_Help()
	{
		OpenAidPopup (curSelMemberInfo);
	}
	void Resource_Help()
	{
		OpenTransPopup (curSelMemberInfo);
	}
	void closePopup()
	{
		MemOperPopup.gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Sets the CityPop texts and disables Btn_move until a castle can be picked. It then requests
	/// the castles with type 2, and the reply comes as event 826.
	/// </summary>
	void OpenAidPopup (LeagueMemberData mInfo)
	{
		getElement<UILabel> (MemCityPopup.transform, "temp_BG/PosName").text = string.Format ("{0}{1}", I18N.T ("union_126"), mInfo.Name);
		getElement<UILabel> (MemCityPopup.transform, "lbl_Content").text = I18N.T ("union_127");
		SetButtonDisable (getElement<UIButton> (MemCityPopup.transform, "Btn_move"), I18N.T("btn_world_7"));
		
		// Must be set before the request, so the event 826 reply is sent to SetAidPopup.
		curCityReqType = 2;
		NetMgr.Instance.UINetCastleMsg.ReqCastleInfo(mInfo.UserId,2);
	}
	
	void OpenTransPopup (LeagueMemberData mInfo)
	{
		getElement<UILabel> (MemCityPopup.transform, "temp_BG/PosName").text = string.Format ("{0}{1}", I18N.T ("union_124"), mInfo.Name);
		getElement<UILabel> (MemCityPopup.transform, "lbl_Content").text = I18N.T ("union_125");
		SetButtonDisable (getElement<UIButton> (MemCityPopup.transform, "Btn_move"), I18N.T("btn_world_8"));
		
		// Sends the event 826 reply to SetTransPopup.
		curCityReqType = 3;
		NetMgr.Instance.UINetCastleMsg.ReqCastleInfo(mInfo.UserId,3);
	}
	
	private void RespTransfer(byte[] msg)
	{
		s2c_league_transfer_response packet = Serialize.Gamelogic_Deserialize<s2c_league_transfer_response>(msg);
		// An error_code of 0 shows a notice and closes the page. Any other code opens the server
		// error dialog for that code.
		if(packet.error_code == 0)
		{
			UIMgr.Instance.AddMainUINotify(I18N.T("alliance_administration_14"));
			Close();
		}else{
			UIMgr.Instance.PopupServerErrorDialog(null,packet.error_code);
		}
	}

}
