/*
 * A Unity panel for casting magic cards at a target castle. Open requests the "MagicPlayUI" asset
 * with onLoadRes as callback. fillContent reads the passed Castle_Magic_info, then InitFields
 * finds the child nodes and calls Init, which builds the title, the target's buff grid, the
 * own-buff view and the hand of cards. Each card is cloned from a template, given a play type by
 * Judge_Skill_Play_Type and fanned into slots by the UpdateShow coroutine. Event handlers react to
 * cast success or failure, card selection and close requests, and Dispose restores the kingdom and
 * main-menu pages.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIMagicPlay : UIBase {
	/// <summary>
	/// Target castle data from the open arguments; its buff list, skill levels, keep entries and
	/// magic_strength are read throughout and it is cleared in Dispose.
	/// </summary>
	private Castle_Magic_info mDetail_info;
	/// <summary>
	/// Index into mKeepinfolist of the keep entry whose source is the current castle; set by
	/// Init_Address and read by GoToWildLand_Targert.
	/// </summary>
	private int m_num;
	private Transform mCardsItem;
	/// <summary>
	/// Card instances in hand order; a card's list index picks its x slot through (i-2), so index 2
	/// is the centre slot.
	/// </summary>
	private List<Transform> m_cards = new List<Transform> ();
	private Transform m_CardGrid;
	private GameObject m_myCard;
	private GameObject m_Keep_Buff;
	private UIButton m_Btn_Linkaddress;
	private GameObject m_card_info;
	private UILabel m_lbl_Tar;
	private UILabel m_lbl_My;
	private TweenPosition m_TP_Bottom;
	private Transform m_bar_item;
	private Transform m_Tar_BuffGrid;
	/// <summary>
	/// Only ever assigned true (when distance exceeds 10), so once set it stays set and every card
	/// classifies as outside_targert.
	/// </summary>
	private bool is_outoff_Tar;
	/// <summary>
	/// Copy of Res_magic, shown in the bottom counter and compared with each card's consumption
	/// cost.
	/// </summary>
	private int m_cur_Magic_count;
	/// <summary>
	/// Spacing between card slots; InitFields multiplies it by Screen_Scale, e.g. 127 at scale 1.5
	/// becomes 190.5, and a second InitFields call would scale it again.
	/// </summary>
	private float xOffset = 127f;

	private	readonly	string	UIAssetName  = "MagicPlayUI";

	private		UIButton _btnShowMagic;

	public UIMagicPlay() {
	}

	/// <summary>
	/// Ignores the back action unless IsMax() holds.
	/// </summary>
	public override void ClickReturnBack (){
		if (!IsMax ())
			return;
		OnClosePanel(null);
	}
	public override void Open (UIData uidata, object data = null)
	{
		base.Open (uidata, data);

		AssetsMgr.Instance.GetAsset (onLoadRes, "ui.ab", new string[] { UIAssetName });
	}

	protected override void addEventListener ()
	{
		// Every handler added here has a matching removal in removeEventListener; add and remove
		// them in pairs.
		EventMgr.Instance.AddEventListener<Buffinfo>(EventEnum.RealsesSkillSuccess, ReleaseSkill_Success);
		EventMgr.Instance.AddEventListener<bool>(EventEnum.ReisesSkill_Show, ReleaseSkill_fail);
		EventMgr.Instance.AddEventListener<int>(EventEnum.MagicPlay_ResetCards, ResetCardPosition);
		EventMgr.Instance.AddEventListener<MagicCard>(EventEnum.SetCard_CardInfo, Show_Card_info);
		EventMgr.Instance.AddEventListener<bool>(EventEnum.CloseUi, Event_CloseUI);
		EventMgr.Instance.AddEventListener<bool>(EventEnum.MagicPrepareFinidhed, OnMagicPrepareFinidhed);
	}

	/// <summary>
	/// Rebuilds the hand; InitReady clears the old cards first, so repeated signals do not
	/// duplicate cards.
	/// </summary>
	void OnMagicPrepareFinidhed(CoreEvent<bool> arg)
	{
		Log.ETag ("magic", "OnMagicPrepareFinidhed");

		InitReady ();
	}
	protected override void fillContent ()
	{
		// Res_magic is copied before InitFields because Init_Titel displays it and card
		// classification compares against it.
		mDetail_info = this.GetArgData<Castle_Magic_info> ();
		m_cur_Magic_count = mDetail_info.Res_magic;
		KindomSceneMgr.Instance.Show_Buff_line (mDetail_info.mKeepinfolist);
		InitFields ();
		NetMgr.Instance.UINetCastleMsg.ReqBuffInfo (DataMgr.CCastleGuid,0);                 //每次打开请求Buff列表
		// Resets both magic tip counters to 0 while this panel is open.
		DataMgr.Instance.TipsDataMgr.Set_magic_Power (0);
		DataMgr.Instance.TipsDataMgr.Set_magic_Ready (0);
	}

	protected override void removeEventListener ()
	{
		EventMgr.Instance.RemoveEventListener<Buffinfo>(EventEnum.RealsesSkillSuccess, ReleaseSkill_Success);
		EventMgr.Instance.RemoveEventListener<bool>(EventEnum.ReisesSkill_Show, ReleaseSkill_fail);
		EventMgr.Instance.RemoveEventListener<int>(EventEnum.MagicPlay_ResetCards, ResetCardPosition);
		EventMgr.Instance.RemoveEventListener<MagicCard>(EventEnum.SetCard_CardInfo, Show_Card_info);
		EventMgr.Instance.RemoveEventListener<bool>(EventEnum.CloseUi, Event_CloseUI);
		EventMgr.Instance.RemoveEventListener<bool>(EventEnum.MagicPrepareFinidhed, OnMagicPrepareFinidhed);
	}

	protected override void afterFillContent ()
	{	
		// Offsets the kingdom and main-menu pages; Dispose reverses this with
		// Show_Hide_Page(true).
		Show_Hide_Page(false);
	}

	public override void Dispose ()
	{
		// Must run before m_cards is set to null below, since ClearCards reads the list.
		ClearCards();
		Show_Hide_Page(true);
		EventMgr.Instance.DispatchEvent(EventEnum.Send_Castle_Data,true);
		// Resets the casting target castle ID held by the magic net handler.
		NetMgr.Instance.UINetMagicMsg.magic_targert_castleID = 0;
		mDetail_info = null;
		m_cards = null;
		m_CardGrid = null;
		m_myCard = null;
		m_Keep_Buff = null;
		m_Btn_Linkaddress = null;
		m_card_info = null;
		m_lbl_Tar = null;
		m_lbl_My = null;
		m_TP_Bottom = null;
		m_bar_item = null;
		m_Tar_BuffGrid = null;
		base.Dispose ();
	}

	void InitFields()
	{
		xOffset *= Constants.Screen_Scale;
		_btnShowMagic = getElement<UIButton> ("Icon");
		UILabel lbl = getElement<UILabel> ("Icon/Lbl");
		lbl.text = I18N.T ("magic_btn_6");
		m_Tar_BuffGrid = getChild ("BuffGrid/ExpPanel/Grid_All");
		m_bar_item = getChild ("BuffGrid/ExpPanel/BuffItem");
		mCardsItem = getChild ("CardsItem");
		m_CardGrid = getChild ("DesCard");
		m_myCard = getChild ("myCard").gameObject;

		// While a guide runs, the Icon button is disabled and no click handler is wired.
		if (GuideMgr.Instance.IsGuideing) {
			_btnShowMagic.isEnabled = false;
		} else {
			_btnShowMagic.isEnabled = true;
			SetButtonClickEvent (_btnShowMagic, BtnShowMagic);
		}

		Init ();
	}

	void BtnShowMagic()
	{
		// Sends the request tagged with the hash code of ReqMagicPlay_UI.
		NetMgr.Instance.UINetMagicMsg.Send_Card_stars_Time_Request (EventEnum.ReqMagicPlay_UI.GetHashCode());
	}

	void Init()
	{
		// Init_Titel fills m_Keep_Buff before its own Init_Address call; InitReady needs
		// mCardsItem and m_myCard found by InitFields.
		Init_Titel ();                      //初始化标题
		Init_Tar_Buff ();                //初始化目标Buff
		InitMyBuff ();                     //初始化我的Buff
		InitReady ();					//初始化准备机制
	}
	void Init_Titel()
	{
		// The league sprite changes when the target is in the player's league or has the player's
		// user name.
		if (DataMgr.Instance.Leagueid_Is_My (mDetail_info.league_id) || mDetail_info.user_name == DataMgr.Instance.UserData.UserName) { 
			getChild ("Title/spr_league").GetComponent <UISprite> ().spriteName = "Btn_LianMengbangchu";
		}
		getChild ("Title/lbl_userName").GetComponent <UILabel> ().text = mDetail_info.user_name;
		getChild ("Title/lbl_leagueName").GetComponent <UILabel> ().text = mDetail_info.league_name;
		getChild ("Title/lbl_level").GetComponent <UILabel> ().text = "LV." + mDetail_info.magic_strength.ToString ();
		m_TP_Bottom = getChild ("Buttom").GetComponent<TweenPosition> ();
		m_card_info = getChild ("Buttom/Magic_Info").gameObject;
		m_lbl_Tar = m_card_info.transform.FindChild ("lbl_Tar").GetComponent <UILabel> ();
		m_lbl_My = m_card_info.transform.FindChild ("lbl_My").GetComponent<UILabel> ();
		getChild ("Buttom/Magic_count/lbl_Num").GetComponent <UILabel> ().text = m_cur_Magic_count.ToString ();
		m_Keep_Buff = getChild ("Buttom/Buff_Keep").gameObject;
		Init_Address ();             //显示保持Buff的地址
		// Bottom tween target: scale 1 gives -475; scale 1.5 gives -475 + 188*0.5/2 = -428.
		float move_offSet = -475 +  188* (Constants.Screen_Scale - 1) / 2;
		m_TP_Bottom.to = new Vector3 (0, move_offSet, 0);
		m_TP_Bottom.enabled = true;	
	}

	void Init_Tar_Buff()
	{
		// Two passes add type-1 buffs first, then type-2 buffs, so each type is grouped in the
		// grid; the last Init argument is false for the first pass and true for the second.
		for(int i = 0 ; i < mDetail_info.bufflist.Count;i++)
		{
			if (Judge_Show_Buff (1, mDetail_info.bufflist [i], true)) {
				Transform go = UnityEngineExtends.InstantiateObj (m_bar_item);
				go.gameObject.AddComponent <UIBuffShowItem> ().Init (mDetail_info.bufflist [i].buff_id, mDetail_info.bufflist [i].left_time, mDetail_info.bufflist [i].total_time, mDetail_info.bufflist [i].gameRunTime, false);
				UIUsefulTool.SetGridChild (go, m_Tar_BuffGrid, true);
			}
		}
		for(int i = 0 ; i < mDetail_info.bufflist.Count;i++)
		{
			if (Judge_Show_Buff (2, mDetail_info.bufflist [i], true)) {
				Transform go = UnityEngineExtends.InstantiateObj (m_bar_item);
				go.gameObject.AddComponent <UIBuffShowItem> ().Init (mDetail_info.bufflist [i].buff_id, mDetail_info.bufflist [i].left_time, mDetail_info.bufflist [i].total_time, mDetail_info.bufflist [i].gameRunTime, true);
				UIUsefulTool.SetGridChild (go, m_Tar_BuffGrid, true);
			}
		}
		// The grid stays hidden until Update_Buff_Pos runs one second later; Invoke finds it by
		// name, so renaming that method breaks this.
		m_Tar_BuffGrid.gameObject.SetActive (false);
		Invoke ("Update_Buff_Pos", 1);
	}
	protected void Update_Buff_Pos()
	{
		m_Tar_BuffGrid.gameObject.SetActive (true);
		m_Tar_BuffGrid.GetComponent <UIGrid> ().Reposition ();
		m_Tar_BuffGrid.GetComponent <UIGrid> ().enabled = true;
	}

	void InitMyBuff()
	{
		// Clones the main menu's buff_view node and parents it under my_BuffItem.
		Transform BuffEffect_Prefab =UnityEngineExtends.InstantiateObj (GameMgr.Instance.Root.FindChild("UIMainMenu/Top/buff_View"));
		UIUsefulTool.SetGridChild (BuffEffect_Prefab, getChild ("my_BuffItem"),true);
	}

	void ClearCards()
	{
		// Releases every card that has a UICardsDragItem, skipping null entries and cards that
		// only carry UICardsItem, then empties the list.
		if(m_cards.Count > 0)
		{
			for(int i =0 ;i < m_cards.Count;i++)
			{
				if(m_cards[i] == null)
					continue;
				UICardsDragItem item =m_cards[i].GetComponent<UICardsDragItem>();
				if(item == null)
					continue;
				item.ReleaseCard();	
			}
			m_cards.Clear();
		}
	}

	void InitReady()
	{
		if(TargetInCasting() > 10)            //攻击距离超出数值的情况下弱化所有法术
		{
			is_outoff_Tar = true;
		}

		int needGuideCardId = -1;

		// Only during a guide outside guide drama: the text after the last '/' in click_region is
		// the card to guide, e.g. "a/b/10001" gives 10001; no slash or a non-number gives -1.
		if (!GuideDramaMgr.IsGuideDramaing && GuideMgr.Instance.IsGuideing) {
			var guideSetting = ConfigMgr.Instance.getLine (GuideMgr.Instance.CurrentGuideID, "player_guide");
			if (guideSetting != null && guideSetting.ContainsKey ("click_region")) {
				string str = guideSetting ["click_region"];

				int slashIndex = str.LastIndexOf ('/');
				if (slashIndex == -1) {
					needGuideCardId = -1;
				} else {
					if (!int.TryParse (str.Substring (slashIndex + 1), out needGuideCardId)) {
						needGuideCardId = -1;
					}
				}
			}
			Log.DTag ("guide", "释放法术界面，当前处于引导状态，需要引导的法术卡牌id:{0}", needGuideCardId);
		}

		Log.DTag ("magic", "remove childs");
		// Old card objects are removed and the list cleared before rebuilding, so InitReady can
		// run more than once.
		m_myCard.transform.RemoveAllChildImmediate();
		ClearCards();
		if(DataMgr.Instance.Dic_City_MagicInfo.ContainsKey(DataMgr.CCastleGuid))
		{
			Magicinfo city_magicInfo = DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid];
			foreach(var item in city_magicInfo.Dic_UnLock_cards)
			{
				int i = item.Key;
				// Key 0 is skipped, as is any card for which Judge_Card_State(..., 3) is false.
				if(i == 0)  continue;
				if(DataMgr.Instance.Judge_Card_State(DataMgr.CCastleGuid,i,3 ) == false)continue;
				// A missing template returns from the whole method, so UpdateShow is not started
				// either.
				if(mCardsItem == null)
				{
					Log.ETag("magic","函数名:InitReady,要克隆的法术卡牌为空");
					return;
				}
				MagicCard info = item.Value;
				info.magicplay_Type = Judge_Skill_Play_Type(i,info.level);
				Transform card_Object = mCardsItem.InstantiateObj(this.transform.position,this.transform.rotation);
				if (card_Object == null) {
					Log.ETag("magic","函数名:InitReady,法术卡牌克隆失败");
					continue;
				}
				// Outside a guide every card gets UICardsDragItem; during a guide only the guided
				// id does, and the rest get UICardsItem with HighBox hidden.
				if (i == needGuideCardId || !GuideMgr.Instance.IsGuideing) {
					Log.DTag ("guide", "开始引导卡牌{0}", info.id);
					card_Object.gameObject.AddComponent<UICardsDragItem>().Init(info,m_CardGrid);
				} else {
					Transform t = card_Object.transform.FindChild ("HighBox");
					if (t) {
						t.gameObject.SetActive (false);
					}
					card_Object.gameObject.AddComponent<UICardsItem> ().Init (info);
				}
				card_Object.GetComponent<UIScrollView>().DestroyComponent();
				// The name holds the card id; ResetCardPosition parses it back with int.Parse.
				card_Object.name = i.ToString() ;

				// Starting pose (scale 0.75*Screen_Scale, 600 to the right, tilted) from which
				// UpdateShow animates each card into its slot.
				UIUsefulTool.SetGridChild(card_Object,m_myCard.transform,0.75f * Constants.Screen_Scale,new Vector3(600,0.0f,0.0f),Quaternion.Euler(20, 0, 25),true);

				m_cards.Add(card_Object);
			}
		}else
		{
			Log.ETag("magic","当前没有城堡：{0}的法术卡牌信息",DataMgr.CCastleGuid );
		}

		if (m_cards.Count > 0) {
			// Blocks touch for the deal-in animation, e.g. 3 cards give 0.5 + 0.6 = 1.1 seconds.
			UIMgr.Instance.BlockingScreenTouch(0.5f + 0.2f * m_cards.Count);
		}

		StartCoroutine(UpdateShow(0.2f));
	}

	void ResetCardPosition(CoreEvent <int> id)
	{
		for(int i =0;i<m_cards.Count;i++)
		{
			// Matches the card by its numeric name; slot x is myCard x +
			// xOffset*(i-2)*0.001757469, e.g. xOffset 127 and i=0 give about -0.446.
			if(int.Parse(m_cards[i].name) == id.Data )
			{

				Vector3 To_Pos =  m_myCard.transform.position  +    new Vector3(xOffset *(i-2),0f,0f)*0.001757469f;
				iTween.MoveTo(m_cards[i].gameObject ,To_Pos ,0.5f );
			}
		}
	}
	                                                                  /// <summary>
	                                                                  /// 释放技能结果："成功"与"失败"
	                                                                  /// </summary>
	void ReleaseSkill_Success(CoreEvent <Buffinfo> info)
	{
		// Records the new buff, hides the cards now and closes the panel one second later through
		// Invoke by name.
		mDetail_info.bufflist.Add(info.Data);
		Invoke("CloseUI",1);
		Hide_Card();
	}
	void ReleaseSkill_fail(CoreEvent <bool> info)
	{
		ResetShow();
	}
	void Show_Card_info(CoreEvent <MagicCard> info)
	{
		// Card id 0 hides the info panel.
		if(info.Data.id == 0)
		{
			m_card_info.SetActive(false);
			return;
		}
		m_card_info.SetActive(true);
		if( mDetail_info.skill_list.ContainsKey(info.Data.id))
		{
			// The target line shows the target's level in this skill (0 if absent) and its
			// magic_strength.
			m_lbl_Tar.text = string.Format( I18N.T("magic_name_7"),mDetail_info.skill_list[info.Data.id],mDetail_info.magic_strength);
		}
		else
		{
			m_lbl_Tar.text =  string.Format( I18N.T("magic_name_7"),0,mDetail_info.magic_strength);
		}
		int magic_level = 0;
		if(DataMgr.Instance.Dic_MagicSkill_Info.ContainsKey(info.Data.id))
		{
			magic_level = DataMgr.Instance.Dic_MagicSkill_Info[info.Data.id];
		}else
		{
			Log.ETag("magic","DataMgr.Instance.Dic_MagicSkill_Info中不包含:{0}",info.Data.id);
		}
		Magicinfo myinfo = null;
		if(DataMgr.Instance.Dic_City_MagicInfo.ContainsKey(DataMgr.CCastleGuid))
		{
			myinfo =  DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid];
		}else
		{
			Log.ETag("magic","DataMgr.Instance.Dic_City_MagicInfo中不包含:{0}",DataMgr.CCastleGuid);
		}
		// The own line shows this skill's level (0 if absent) and the castle's magic level (0 if
		// the castle has no entry).
		string str_my = string.Format(I18N.T("magic_name_6"),magic_level,myinfo!=null?myinfo.magic_level:0);

		// Colours use [RRGGBB]text[-] tags; weak and no-effect cards get a coloured note appended
		// in brackets.
		if(info.Data.magicplay_Type == Magic_play_type.magic_Weak)
		{
			string str_color = string.Format("[66CBC8]{0}[-]",I18N.T("magic_name_8"));
			m_lbl_My.text = string.Format("[B39075]{0}[-] ({1})",str_my,str_color);
		}
		else if(info.Data.magicplay_Type == Magic_play_type.no_Effect)
		{
			string str_color = string.Format("[FF3A3A]{0}[-]",I18N.T("magic_name_9"));
			m_lbl_My.text = string.Format("[B39075]{0}[-] ({1})",str_my,str_color);
		}else
		{
			m_lbl_My.text = string.Format("[B39075]{0}[-]",str_my);
		}
	}
	void Init_Address()
	{
		// Finds the first keep entry cast from the current castle's coordinates, shows its target
		// coordinates as a link and stops.
		for(int i = 0 ; i < mDetail_info.mKeepinfolist.Count ;i ++)
		{
			if(mDetail_info.mKeepinfolist[i].magic_from_x == DataMgr.CurCastleInfo.Pos.x)
			{
				if(mDetail_info.mKeepinfolist[i].magic_from_y == DataMgr.CurCastleInfo.Pos.y)
				{
					m_num = i;
					m_Keep_Buff.SetActive(true);
					string str = string.Format("[0A28B6]{0}[-]","X:"+mDetail_info.mKeepinfolist[i].magic_targert_x.ToString()+
					                           " Y:"+mDetail_info.mKeepinfolist[i].magic_targert_y.ToString());
					m_Btn_Linkaddress = m_Keep_Buff.GetComponentInChildren<UIButton>();
					m_Btn_Linkaddress.transform.GetComponent<UILabel>().text = string.Format("[FFD695]{0}{1}[-]",I18N.T("magic_name_33"),str);				
					
					// The click reads m_num, so it jumps to the entry found here.
					UIEventListener.Get(m_Btn_Linkaddress).onClick = GoToWildLand_Targert ;
					break;
				}
			}
		}
	}

	IEnumerator UpdateShow(float time)
	{
		// With no cards this yields one frame and carries on; the loop below then does nothing.
		if(m_cards.Count == 0)
			yield return 0;
		// With time 0.2 the deal-in starts after 0.4 seconds.
		yield return new WaitForSeconds(time*2);
		float tween_time = 0.5f;
		Vector3 qua = new Vector3(0f,0f,0f);
		// Each card tweens to its slot and rotates flat over 0.5 seconds, staggered by time, and
		// its HighBox and Sprite2 are shown after its wait.
		for (int i = 0;i<m_cards.Count;i++)
		{
			Vector3 toPosition =  m_myCard.transform.position + new Vector3(xOffset *(i-2),0f,0f)*0.001757469f;
			iTween.MoveTo(m_cards[i].gameObject ,toPosition ,tween_time );

			iTween.RotateTo(m_cards[i].gameObject ,qua ,tween_time );
			yield return new WaitForSeconds(time);
			Transform highBox = m_cards[i].transform.FindChild("HighBox");
			if (highBox) {
				highBox.gameObject.SetActive(true);
				highBox.transform.FindChild("Sprite2").gameObject.SetActive(true);
			}
		}
	}

	void ResetShow()
	{
		if(m_cards.Count == 0)
			return;
		// Blocks touch for 0.8 seconds, covering the 0.5 second return tweens.
		UIMgr.Instance.BlockingScreenTouch(0.8f);
		for (int i = 0;i<m_cards.Count;i++)
		{
			Vector3 toPosition =  m_myCard.transform.position + new Vector3(xOffset*(i-2),0f,0f)*0.001757469f;
			m_cards[i].SetActive(true);
		
			// Only cards with a UICardsDragItem get the static effect. A guide-mode card may only
			// have a UICardsItem.
			UICardsDragItem dragItem = m_cards[i].GetComponent<UICardsDragItem>();
			if(dragItem != null)
				dragItem.Set_Show_Effect_Static();
			iTween.MoveTo(m_cards[i].gameObject ,toPosition ,0.5f );
		}
	}
	/// <summary>
	/// Hides expired buffs: with gameRunTime 100 and left_time 30, at Time.time 131 the 31 elapsed
	/// exceeds 30 and false is returned. Writes buff_Type into info as a side effect.
	/// Need_Judge_Type false lets other types through. seetype 1 always shows; 2 when cast from the
	/// current castle or the point is the player's; 3 for the player or a shared nonzero league; 4
	/// for the player only; any other value hides.
	/// </summary>
	bool Judge_Show_Buff(int buff_Debuff,Buffinfo info,bool Need_Judge_Type)
	{
		bool isShow = false;
		if(Time.time - info.gameRunTime > info.left_time)
		{
			return false;
		}
		
		// int.Parse throws if the table value is not numeric.
		info.buff_Type = int.Parse(FGetTableValue.Get_Buff_Effect_Str(info.buff_id,"type"));
		if(info.buff_Type !=  buff_Debuff) {
			if(Need_Judge_Type)		//判断是不是同一种类型的Buff，如果是，继续向下执行
			{
				return false;
			}
		}
		
		int main_line_value = int.Parse(FGetTableValue.Get_Buff_Effect_Str(info.buff_id,"seetype"));
		
		switch(main_line_value)
		{
		case 1: isShow = true;
			break;
		case 2:
			if(info.buff_from_id == DataMgr.CCastleGuid
			   || DataMgr.Instance.CSPointInfo.userID == DataMgr.Instance.UserData.UserId)
			{
				isShow = true;	
			}else
			{
				isShow = false;
			}
			break;
		case 3:
			if(DataMgr.Instance.CSPointInfo.userID == DataMgr.Instance.UserData.UserId
			   || (DataMgr.Instance.CSPointInfo.league_id!= 0 
			    && DataMgr.Instance.CSPointInfo.league_id == DataMgr.Instance.LeagueData.SelfLeagueID))
			{
				isShow = true;
			}else
			{
				
				isShow = false;
			}
			break;
		case 4:
			if(DataMgr.Instance.CSPointInfo.userID == DataMgr.Instance.UserData.UserId)
			{
				isShow = true;
			}else
			{
				isShow = false;
			}
			break;
		}
		return isShow;
	}
	/// <summary>
	/// Checks in order: out of range or one of two listed ids gives outside_targert, then the
	/// target rule, then the magic cost, then for type-2 buffs the level gap; anything passing all
	/// is normal.
	/// </summary>
	Magic_play_type Judge_Skill_Play_Type(int id, int skillLevel)
	{
		if(is_outoff_Tar || id == 10029 || id == 10059)
		{
			return Magic_play_type.outside_targert;
		}

		int data_label = int.Parse(FGetTableValue.Get_Buff_Effect_Str(id,"target"));
		int buff_magic = int.Parse(FGetTableValue.Get_Buff_Effect_Str(id,"type"));
		// Target rules: 1 needs the player's own point; 2 an ally that is not the player; 3
		// neither the player nor an ally; 4 the player or an ally.
		switch(data_label)
		{
		case 1:
			if(DataMgr.Instance.CSPointInfo.userID != DataMgr.Instance.UserData.UserId)
			{
				return Magic_play_type.error_Targert;	
			}
			break;
			
		case 2:
			if(!DataMgr.Instance.Leagueid_Is_My(DataMgr.Instance.CSPointInfo.league_id)
			   || DataMgr.Instance.CSPointInfo.userID == DataMgr.Instance.UserData.UserId)
			{
				return Magic_play_type.error_Targert;	
			}
			break;
		case 3:
			if(DataMgr.Instance.CSPointInfo.userID == DataMgr.Instance.UserData.UserId
			   || DataMgr.Instance.Leagueid_Is_My(DataMgr.Instance.CSPointInfo.league_id))
			{
				return Magic_play_type.error_Targert;	
			}

			break;
		case 4:
			if(DataMgr.Instance.CSPointInfo.userID != DataMgr.Instance.UserData.UserId
			   &&! DataMgr.Instance.Leagueid_Is_My(DataMgr.Instance.CSPointInfo.league_id))
			{
				return Magic_play_type.error_Targert;	
			}
			break;
		}
		
		// Cost row key is id*1000 + level, e.g. id 10001 at level 3 gives 10001003.
		int need_Magic_str = int.Parse(ConfigMgr.Instance.getValue( id * 1000 + skillLevel,"consumption","magic_exp"));
		if(m_cur_Magic_count < need_Magic_str)
		{
			return Magic_play_type.noEnough_Magic;
		}
		
		if(buff_magic == 2)            
		{
			int tem = 0;
			if(mDetail_info.skill_list.Count > 0 && mDetail_info.skill_list.ContainsKey(id))
			{
				tem = mDetail_info.skill_list[id];
			}
			// Gap = target strength + target skill level - (own magic level + skillLevel); e.g.
			// 20+2-(12+3) = 7 gives magic_Weak, 10 or more gives no_Effect, below 5 passes. The
			// castle entry must exist, which InitReady's ContainsKey check ensures.
			if( mDetail_info.magic_strength + tem - (DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].magic_level +skillLevel ) >= 5 && mDetail_info.magic_strength + tem- (DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].magic_level +skillLevel) <10 )
			{
				return Magic_play_type.magic_Weak;
			}
			if(mDetail_info.magic_strength + tem - (DataMgr.Instance.Dic_City_MagicInfo[DataMgr.CCastleGuid].magic_level +skillLevel) >= 10 )
			{
				return Magic_play_type.no_Effect;
			}
			
		}
		return Magic_play_type.normal;
		
	}

	/// <summary>
	/// Grid distance from the current castle to the target point on a grid whose alternate columns
	/// are offset: same cell gives 0, same column gives |dy|, otherwise the y range reachable in
	/// |dx| column steps is computed and any excess beyond it is added. E.g. castle (3,8), target
	/// (4,5): max 5, min 4, so 8-5+1 = 4.
	/// </summary>
	int  TargetInCasting()
	{
		if(DataMgr.Instance.CSPointInfo.GridPos == DataMgr.CurCastleInfo.Pos)
			return 0;
		int X_tar =DataMgr.Instance.CSPointInfo.GridPos.x;
		int y_tar = DataMgr.Instance.CSPointInfo.GridPos.y;
		int X = DataMgr.CurCastleInfo.Pos.x;
		int Y = DataMgr.CurCastleInfo.Pos.y;
		int max = 0;
		int min = 0;
		if(X_tar == X)
		{
			return  Mathf.Abs (y_tar-Y );
		}else
		{
			if( ( X_tar-X)%2==0)
			{
				max = y_tar + Mathf.Abs(X_tar-X)/2;
				min = y_tar - Mathf.Abs(X_tar-X)/2;		
			}
			else if(X_tar%2 == 0)
			{
				max = y_tar + (Mathf.Abs(X_tar-X)-1)/2;
				min = y_tar - (Mathf.Abs(X_tar-X)+1)/2;		
			}else
			{
				max = y_tar + (Mathf.Abs(X_tar-X)+1)/2;
				min = y_tar - (Mathf.Abs(X_tar-X)-1)/2;		
			}

			if(Y > max )
			{
				return Y-max+Mathf.Abs (X_tar-X)	;
			}else if (Y <min)
			{
				return min-Y+Mathf.Abs(X_tar-X);
			}
			else
			{
				return Mathf.Abs (X_tar-X) ;
			}
		}
	}
	
	void GoToWildLand_Targert()
	{	GoToWildLand(DataMgr.CKingID,new Vctor2(mDetail_info.mKeepinfolist[m_num].magic_targert_x ,mDetail_info.mKeepinfolist[m_num].magic_targert_y));
	}
	/// <summary>
	/// Passes the kingdom id and coordinates to Click_Btn_GotoTar, then closes the panel.
	/// </summary>
	void GoToWildLand(int kid , Vctor2 vec)
	{
		UnityEngineExtends.Click_Btn_GotoTar(kid , vec , true);
		OnClosePanel(this.gameObject);
	}

	protected void CloseUI()
	{
		OnClosePanel(this.gameObject);
	}
	void Event_CloseUI(CoreEvent<bool> e)
	{
		OnClosePanel(this.gameObject);
	}
	/// <summary>
	/// Removes the range effect and buff lines shown for this panel and hides the AssetName9 effect
	/// before Close.
	/// </summary>
	void OnClosePanel(GameObject go)
	{
		KindomSceneMgr.Instance.Remove_SkillCasting_distance_effect();
		KindomSceneMgr.Instance.Delete_Show_Buff_line();
		UnityEngineExtends.SetActive(KindomSceneMgr.Instance.mUI_effect[KindomSceneMgr.Instance.AssetName9],false);
		Close();
	}

	/// <summary>
	/// Hides the bottom bar, hand and title while the panel waits to close.
	/// </summary>
	void Hide_Card()
	{
		this.getChild("Buttom").gameObject.SetActive(false);
		m_myCard.SetActive(false);
		this.getChild("Title").gameObject.SetActive(false);
		
	}
	///<summary>
	///显示野地时关闭城堡相关UI。
	///</summary>
	void Show_Hide_Page(bool _isShow)
	{
		if(_isShow)
		{
			// Used by Dispose to bring the kingdom page back and reset the main-menu offset.
			UIMgr.Instance.Show(EUIPage.UI_Kingdom);
			EventMgr.Instance.DispatchEvent(EventEnum.BtnOff_OnOff,1);
			UIMgr.Instance.Offset(EUIPage.UI_MainMenu,false);
		}else
		{
			UIMgr.Instance.Offset(EUIPage.UI_Kingdom);
			UIMgr.Instance.Offset(EUIPage.UI_MainMenu,true);	
		}
	}
	
}
