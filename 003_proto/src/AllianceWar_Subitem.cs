/*
 * Turns alliance-war protobuf messages into client-side objects, and for two of them fills an NGUI
 * list row from those values. Enemy_LeagueInfo and History_WarInfo are built from data first, then
 * handed a row Transform in Init. Init finds the child widgets through a reused GameObjectFinder,
 * writes localized text and toggles the State0/State1 panels; for enemies it also wires the
 * buttons according to protocol_state. The MapCoord family copies a kingdom id and grid position
 * from each message and overrides ToString to emit a LitJson object, so each subclass prints its
 * own fields together with K, X and Y. League_FightInfo only groups one attacker and one defender
 * of these types.
 */
using System;
using UnityEngine;
using proto.new_message;
using Object = UnityEngine.Object;

/// <summary>
/// Holds one hostile alliance received from the server and drives its row in the hostile-alliance
/// list. All values are read-only after construction except league_flag. A caller assigns
/// league_flag separately and Init passes it to the flag widget, so it must be set before Init
/// runs.
/// </summary>
public class Enemy_LeagueInfo
{

	public int league_id { get; private set; }
	public string league_name { get; private set;}
	public string league_tag { get; private set; }
	public int league_lv { get; private set;}
	public Vctor2 LeaguecastlePos { get; private set; }
	public int kingdom_id { get; private set; }
	public int league_power { get; private set;}
	public int league_language { get; private set; }
	/// <summary>
	/// Selects both the row layout and the button wiring in Init. Handled values are 0 to 5; any
	/// other value matches neither switch, so labels and click bindings keep whatever they had
	/// before.
	/// </summary>
	public int protocol_state { get; private set; }
	public string protocol_content { get; private set;}
	public LeagueFlagInfo league_flag { get; set; }

	private LeagueFlag_Item _mFlagIcon;
	private UILabel _mLeagueName;
	private UILabel _mLeagueLevel;
	private UISprite _mCountryFlag;
	private UILabel _mLanguageName;
	private UILabel _mLeaguePower;
	private Transform _mState0;
	private UILabel _mLblSee;
	private Transform _mProposeBg;
	private UILabel _mLblPropose;
	private UILabel _mLblOtherParty ;
	private Transform _mState1;

	private GameObjectFinder _finder ;

	/// <summary>
	/// Callbacks for the see button in states 2 and 5 and for the peace button in state 0. Each
	/// receives league_id; if left null, the click only logs an error.
	/// </summary>
	public System.Action<int> DoCheck;
	public System.Action<int> DoPeace;

	GameObjectEvent _event = new GameObjectEvent();

	Enemy_LeagueInfo(int id ,string name ,string tag, int lv ,Vctor2 pos ,int kid, int power ,int language ,int state ,string content){
		this.league_id = id;
		this.league_name = name ;
		this.league_tag = tag ;
		this.league_lv = lv ;
		this.LeaguecastlePos = pos;
		this.kingdom_id = kid;
		this.league_power = power ;
		this.league_language = language ;
		this.protocol_state = state ;
		this.protocol_content = content ;
	}
	/// <summary>
	/// The public constructor maps an EnemyLeagueInfo message onto the private one, casting
	/// league_id to int and packing the castle x/y into a Vctor2.
	/// </summary>
	public Enemy_LeagueInfo(EnemyLeagueInfo info):this((int)info.league_id,info.league_name,info.league_tag,info.league_lv,new Vctor2(info.leaguecastle_x, info.leaguecastle_y),
		                                                   info.kingdom_id,info.league_power,info.league_language,info.protocol_state,info.protocol_content)
	{
		
	}

	/// <summary>
	/// Binds this object to a row Transform and refreshes every widget from the stored values.
	/// Returns false without touching anything when trans is null, otherwise true. The finder is
	/// created once and retargeted on later calls, so the same object can be re-bound to another
	/// row. Every path looked up below must exist under trans, because the results are used without
	/// null checks.
	/// </summary>
	public bool Init(Transform trans){
		bool ret = false;
		if (trans == null) {
			return ret;
		}
		if (_finder == null) {
			_finder = new GameObjectFinder (trans);
		} else {
			_finder.SetTrans (trans);
		}
		// A LeagueFlag_Item component is added here on every call and initialised before
		// Update_Flag_All further down uses it.
		_mFlagIcon = trans.FindChild("Flag/FlagItem").gameObject.AddComponent<LeagueFlag_Item>() ;
		_mFlagIcon.Init(3300) ;
		_mLeagueName = _finder.GetElement<UILabel>("bg/lbl_Name") ;
		_mLeagueLevel = _finder.GetElement<UILabel>("lbl_Level") ;
		_mCountryFlag = _finder.GetElement<UISprite>("Langue");
		_mLanguageName = _finder.GetElement<UILabel>("Langue/lbl_Language") ;
		_mLeaguePower = _finder.GetElement<UILabel>("Power/lbl_power") ;
		_mState0 = _finder.GetChild ("State0");
		_mLblSee = _finder.GetElement<UILabel>("State0/Btn_See/Label");
		_mProposeBg = _finder.GetChild ("State0/Propose_bg");
		_mLblPropose = _finder.GetElement<UILabel>("State0/Propose_bg/Label_Propose");
		_mLblOtherParty = _finder.GetElement<UILabel> ("State0/Propose_bg/Label_OtherParty");
		_mState1 = _finder.GetChild ("State1");

		_mLblPropose.text = I18N.T("union_battle_5");
		_finder.GetElement<UILabel> (_mState1, "Lable/Label_End").text = I18N.T("union_battle_10") ;


		// Shows the tag in brackets before the name, e.g. tag ABC and name Lions give (ABC)Lions.
		this._mLeagueName.text = string.Format("({0}){1}", league_tag, league_name);
		this._mLeagueLevel.text = string.Format(I18N.T("alliance_12"),this.league_lv) ;
		// The language id keys the language config table twice: icon_2 gives the sprite name, and
		// key_name gives an I18N key that is then translated for the label.
		this._mCountryFlag.spriteName = ConfigMgr.Instance.getValue(league_language, "icon_2", "language");
		this._mLanguageName.text =  I18N.T(ConfigMgr.Instance.getValue(league_language, "key_name", "language"));
		// N0 formats with digit grouping and no decimals under the current culture, e.g. 1234567
		// becomes 1,234,567 under en-US.
		this._mLeaguePower.text = string.Format(I18N.T("alliance_2_3"),league_power.ToString("N0")) ;
		
		// Enemy rows always show State0 and hide State1, the reverse of what History_WarInfo does.
		this._mState0.SetActive (true);
		this._mState1.SetActive (false);
		
		_mFlagIcon.Update_Flag_All (league_flag);
		// First pass sets texts and the proposal banner. States 0, 3 and 4 hide Propose_bg. State
		// 1 shows it at y -35 with Label_Propose. States 2 and 5 show it at y 35 with
		// Label_OtherParty, and state 5 uses the friendship texts.
		switch (protocol_state) {
		case 0:
		case 3:
		case 4:
			_mLblSee.text = I18N.T("union_battle_3") ;
			this._mProposeBg.SetActive (false);
			break;
		case 1:
			_mLblSee.text = I18N.T("union_battle_3") ;
			this._mProposeBg.SetActive (true);
			this._mProposeBg.transform.localPosition = new UnityEngine.Vector3 (this._mProposeBg.transform.localPosition.x, -35f, 0f);
			this._mLblPropose.gameObject.SetActive (true);
			this._mLblOtherParty.gameObject.SetActive (false);
			break;
		case 2:
			_mLblOtherParty.text = I18N.T("union_battle_6") ;
			_mLblSee.text = I18N.T("union_battle_7") ;
			this._mProposeBg.SetActive (true);
			this._mProposeBg.transform.localPosition = new UnityEngine.Vector3 (this._mProposeBg.transform.localPosition.x, 35f, 0f);
			this._mLblPropose.gameObject.SetActive (false);
			this._mLblOtherParty.gameObject.SetActive (true);
			break;
		case 5:
			_mLblOtherParty.text = I18N.T("union_friendship_10");
			_mLblSee.text = I18N.T("union_friendship_11");
			this._mProposeBg.SetActive(true);
			this._mProposeBg.transform.localPosition = new UnityEngine.Vector3(this._mProposeBg.transform.localPosition.x, 35f, 0f);
			this._mLblPropose.gameObject.SetActive(false);
			this._mLblOtherParty.gameObject.SetActive(true);
			break;
		}
		// The see button is enabled in every state; in states 2 and 5 it opens the offer check.
		UIButton btn_see = _finder.GetElement<UIButton> ("State0/Btn_See") ;
		btn_see.isEnabled = true;
		UIButton btn_peace =_finder.GetElement<UIButton> ("State0/Btn_Peace") ;
		// Second pass positions the see button and binds clicks. State 0 binds peace to
		// Btn_ForPeace; states 3 and 4 relabel the peace button and bind it to Btn_R_Friend;
		// states 1 and 5 hide the peace button. State 2 hides it through its Transform and moves
		// the see button to Propose_bg's x at y -35. See clicks go to Btn_CkeckPeace in states 2
		// and 5 and to Btn_GoTo_Targert otherwise.
		switch (protocol_state) {
		case 0:
			_finder.GetElement<UILabel>(btn_peace.transform,"Label").text =I18N.T("union_battle_4") ;
			btn_see.transform.localPosition = new UnityEngine.Vector3(223f, 37f, 0f);
			_event.SetButtonClickEvent(btn_see, Btn_GoTo_Targert);
			_event.SetButtonClickEvent(btn_peace, Btn_ForPeace);
			break;
		case 1:
			btn_see.transform.localPosition = new UnityEngine.Vector3(223f, 37f, 0f);
			_event.SetButtonClickEvent(btn_see, Btn_GoTo_Targert);
			btn_peace.gameObject.SetActive(false);
			break;
		case 2:
			Log.I("AllianceWar","对方已提出议和{0},但是查看合约没有做",league_name) ;
			// btn_rej and btn_acc are the same objects as btn_peace and btn_see, fetched as
			// Transforms to hide and move them.
			Transform btn_rej = _finder.GetElement<UnityEngine.Transform>("State0/Btn_Peace");
			Transform btn_acc = _finder.GetElement<Transform>("State0/Btn_See");
			btn_rej.SetActive (false);
			btn_acc.localPosition = new Vector3( _mProposeBg.localPosition.x,-35f,0);
			_event.SetButtonClickEvent(btn_see, Btn_CkeckPeace);
			btn_see.isEnabled = true ;
			break;
		case 5:
			btn_see.transform.localPosition = new UnityEngine.Vector3(223f, -38f, 0);
			_event.SetButtonClickEvent(btn_see,Btn_CkeckPeace);
			btn_peace.gameObject.SetActive(false);
			btn_see.isEnabled = true;
			break;
		case 3:
			_finder.GetElement<UILabel>(btn_peace.transform,"Label").text =I18N.T("union_friendship_8") ;
			btn_see.transform.localPosition = new UnityEngine.Vector3(223f, 37f, 0f);
			_event.SetButtonClickEvent(btn_see, Btn_GoTo_Targert);
			_event.SetButtonClickEvent(btn_peace, Btn_R_Friend);
			break;
		case 4:
			_finder.GetElement<UILabel>(btn_peace.transform,"Label").text =I18N.T("union_friendship_9") ;
			btn_see.transform.localPosition = new UnityEngine.Vector3(223f, 37f, 0f);
			_event.SetButtonClickEvent(btn_see, Btn_GoTo_Targert);
			_event.SetButtonClickEvent(btn_peace, Btn_R_Friend);
			break;
		}
		ret =  true;
		return ret;
	}

	/// <summary>
	/// Closes the hostile-alliance page before jumping the map to this alliance's castle position
	/// in kingdom_id.
	/// </summary>
	private void Btn_GoTo_Targert(){
		UIMgr.Instance.Close(EUIPage.UI_Alliance_Hostile) ;
		UnityEngineExtends.Click_Btn_GotoTar(kingdom_id, LeaguecastlePos, true);
	}

	private void Btn_R_Friend(){
		// Sends the request keyed by league_id straight away, with no confirmation step and no
		// local state change. It is bound only in states 3 and 4.
		NetMgr.Instance.NetMsgAllianceCastle.League_Relieve_Friendly_Request(league_id);
	}

	/// <summary>
	/// Hands the offer check to the owner through DoCheck, so this row needs no knowledge of the
	/// dialog. An unset callback is logged rather than thrown.
	/// </summary>
	private void Btn_CkeckPeace(){
		if (DoCheck != null) {
			DoCheck (league_id);
		} else {
			Log.ETag("alliance","please set DoCheck");
		}
	}

	/// <summary>
	/// Same pattern as Btn_CkeckPeace, for the state-0 peace button through DoPeace.
	/// </summary>
	private void Btn_ForPeace(){
		if (DoPeace != null) {
			DoPeace (league_id);
		} else {
			Log.ETag("alliance","please set DoPeace");
		}
	}
}

/// <summary>
/// Row data for a finished war against an alliance. The constructor does not set league_flag, so a
/// caller assigns it before Init if the flag should show.
/// </summary>
public class History_WarInfo {

	private UILabel _mLeagueName ;
	private UILabel _mLeagueLevel ;
	private UILabel _mLanguageName ;
	private UILabel _mLeaguePower ;
	private Transform _mState0;
	private Transform _mState1;
	private LeagueFlag_Item _mFlagIcon;
	private UILabel _mLblTime;
	private Transform _mProposeVictory;
	private Transform _mProposeDefeat;
	private Transform _mProposePeace;
	public string league_name ;
	public string league_tag ; 
	public int league_lv;
	public int league_power;
	public int league_language ;
	public LeagueFlagInfo league_flag ;
	/// <summary>
	/// Values 0, 1 and 2 activate only Propose_Peace, Propose_Victory or Propose_Defeat
	/// respectively in Init. Other values leave all three panels as they were.
	/// </summary>
	public int result ;
	/// <summary>
	/// Server timestamp in seconds, subtracted from DateTimeUtil.ServerTime in Init.
	/// </summary>
	public int end_time ;

	private GameObjectFinder _finder ;

	public History_WarInfo(string _name,string _tag, int _lv, int _power,int _language ,int _result ,int _endTime){
		this.league_name = _name ;
		this.league_tag = _tag ;
		this.league_lv = _lv ;
		this.league_power = _power ;
		this.league_language = _language ;
		this.result = _result ;
		this.end_time = _endTime;
	}

	/// <summary>
	/// Follows the same null and finder rules as Enemy_LeagueInfo.Init. It fixes the row to the
	/// State1 panel and fills the elapsed-time label and the result panel instead of wiring
	/// buttons.
	/// </summary>
	public bool Init(Transform trans){
		bool ret = false ;
		if (trans == null) {
			return ret;
		}

		if (_finder == null) {
			_finder = new GameObjectFinder (trans);
		} else {
			_finder.SetTrans (trans);
		}

		_mFlagIcon = trans.FindChild("Flag/FlagItem").AddComponentEx<LeagueFlag_Item>() ;
		_mFlagIcon.Init(3300) ;
		_mLeagueName = _finder.GetElement<UILabel> ("bg/lbl_Name") ;
		_mLeagueLevel = _finder.GetElement<UILabel> ("lbl_Level") ;
		_mLanguageName = _finder.GetElement<UILabel>("Langue/lbl_Language") ;
		_mLeaguePower = _finder.GetElement<UILabel> ("Power/lbl_power") ;
		_mState0 = _finder.GetChild ("State0");
		_mState1 = _finder.GetChild ("State1");
		_mLblTime = _finder.GetElement<UILabel> (_mState1, "Lable/Label_Time");
		_mProposeVictory = _finder.GetChild (_mState1, "Propose_Victory");
		_mProposeDefeat = _finder.GetChild (_mState1, "Propose_Defeat");
		_mProposePeace = _finder.GetChild (_mState1, "Propose_Peace");

		UILabel ull = _mProposePeace.FindChild ("Label_Result").GetComponent<UILabel> ();
		ull.text = I18N.T ("union_battle_4");
		ull = _finder.GetChild(_mState1,"Lable").FindChild("Label_End").GetComponent<UILabel>();
		ull.text = I18N.T ("union_battle_10");

		this._mLeagueName.text = string.Format("({0}){1}", league_tag, league_name);
		this._mLeagueLevel.text = string.Format(I18N.T("alliance_12"),this.league_lv) ;
		// The language is shown as its raw number here, not through the language config lookup the
		// enemy row uses.
		this._mLanguageName.text = league_language.ToString() ;
		this._mLeaguePower.text = string.Format(I18N.T("alliance_2_3"),league_power.ToString("N0")) ;
		this._mState0.SetActive (false);
		this._mState1.SetActive (true);
		
		_mFlagIcon.Update_Flag_All (league_flag);

		// Elapsed time is reduced by integer division. 90000 seconds gives 1500 minutes, 25 hours
		// and 1 day, so the label reads 1 followed by the union_battle_11 text. 7200 seconds gives
		// 0 days and shows 2 with union_battle_15. Anything under one hour shows 0, and 30 days or
		// more is capped at 30.
		int timeSpan = (int)((long)DateTimeUtil.ServerTime - end_time);
		int timeMint = timeSpan / 60;
		int timeHour = timeMint / 60;
		int timeDay = timeHour / 24;
		if (timeDay >= 30) {
			this._mLblTime.text = string.Format ("{0}{1}",30,I18N.T("union_battle_11"));
		} else if (timeDay > 0) {
			this._mLblTime.text = string.Format ("{0}{1}", timeDay,I18N.T("union_battle_11"));
		} else {
			this._mLblTime.text = string.Format ("{0}{1}", timeHour, I18N.T("union_battle_15"));
		}
		
		switch (result) {
		case 0:
			this._mProposeVictory.SetActive (false);
			this._mProposeDefeat.SetActive (false);
			this._mProposePeace.SetActive (true);
			break;
		case 1:
			this._mProposeVictory.SetActive (true);
			this._mProposeDefeat.SetActive (false);
			this._mProposePeace.SetActive (false);
			break;
		case 2:
			this._mProposeVictory.SetActive (false);
			this._mProposeDefeat.SetActive (true);
			this._mProposePeace.SetActive (false);
			break;
		}
		ret = true ;
		return ret;
	}
	
}


/// <summary>
/// 战斗详情和战役详情的基本信息
/// </summary>
public class League_FightInfo{
	/// <summary>
	/// Groups the two sides of one fight. An attacker comes as a single player or a mass; a
	/// defender comes as one of four types. Which fields are filled is left to the code that builds
	/// the object.
	/// </summary>
	public int fight_type ;
	public Player_FightInfo player_attacker ;
	public Mass_B_Info mass_attacker ;

	public Player_FightInfo player_defender ;
	public League_CastleFightInfo lcastle_defender ;
	public Tribe_GroundInfo tribe_defender ;
	public Magic_NetInfo Net_defender ;

	/// <summary>
	/// The initial 6 and 7 are always replaced, because the only constructor assigns both.
	/// </summary>
	public int left_time = 6;
	public int total_time = 7;

	public League_FightInfo(int _type , int ltime,int ttiem){
		this.fight_type = _type;
		this.left_time = ltime ;
		this.total_time = ttiem ;
	}

}

/// <summary>
/// Base for entities placed on the world map: K is the kingdom id and Vec the grid position.
/// ToString emits JSON such as {"K":1,"X":20,"Y":30} through LitJson, and each subclass overrides
/// it to add its own fields.
/// </summary>
public class MapCoord{
	public int K ;
	public Vctor2 Vec;
	public MapCoord(){}
	public override string ToString (){
		LitJson.JsonData idatt = new LitJson.JsonData() ;
		idatt ["K"] = K ;
		idatt["X"] = Vec.x ;
		idatt ["Y"] = Vec.y ;
		return idatt.ToJson ();
	}
}

public class Player_FightInfo : MapCoord {
	public string player_name ;
	public int icon_id ;
	public string league_tag ;
	Player_FightInfo(string pName , int icon ,string ltag, int k ,int x ,int y) {
		this.player_name = pName ;
		this.icon_id = icon ;
		this.league_tag = ltag ;
		this.K = k ;
		this.Vec.x = x ;
		this.Vec.y = y ;
	}
	/// <summary>
	/// Maps a PlayerFightInfo message's kingdom_id, posx and posy onto K and Vec through the
	/// private constructor.
	/// </summary>
	public Player_FightInfo(PlayerFightInfo fightInfo) : this(fightInfo.player_name,fightInfo.icon_id,fightInfo.league_tag,fightInfo.kingdom_id,fightInfo.posx,fightInfo.posy){

	}
	public override string ToString ()
	{
		LitJson.JsonData idatt = new LitJson.JsonData() ;
		idatt["player_name"] = this.player_name ;
		idatt["icon_id"] = icon_id ;
		idatt["league_tag"] = league_tag ;
		idatt ["K"] = K ;
		idatt["X"] = Vec.x ;
		idatt ["Y"] = Vec.y ;
		return idatt.ToJson ();
	}
}

/// <summary>
/// Snapshot of a mass attack. The owner's castle supplies user name, flag, kingdom and grid
/// position; the message supplies times and army counts. The field defaults 5 to 8 are always
/// overwritten by the constructor chain.
/// </summary>
public class Mass_B_Info : MapCoord{
	public int mass_id ;
	public uint mass_state ;
	public string user_name ;
	public string league_flag ;
	public int total_time = 5;
	public int left_time = 6;
	public uint allow_army = 7;
	public uint cur_army = 8;
	public Mass_B_Info(Mass_Base_Info info):this((int)info.mass_id,info.mass_state,info.castle.userName,
		info.castle.league_flag,info.castle.kingID,info.castle.gridX,info.castle.gridY,info.total_time,
		info.left_time,info.allow_army,info.cur_army){

	}
	Mass_B_Info(int id , uint state,string name ,string flag, uint k, int x ,int y,int tTime ,int ltime ,uint army, uint carmy){
		this.mass_id = id ;
		this.mass_state = state ;
		this.user_name = name ;
		this.league_flag = flag ;
		// kingID arrives as uint and is cast to fit MapCoord.K.
		this.K = (int)k ;
		this.Vec.x =  x ;
		this.Vec.y = y ;
		this.total_time = tTime ;
		this.left_time = ltime ;
		this.allow_army = army ;
		this.cur_army = carmy;
	}

	public override string ToString ()
	{
		LitJson.JsonData idatt = new LitJson.JsonData() ;
		idatt ["mass_id"] = this.mass_id;
		// The uint fields are widened to long because LitJson's JsonData converts implicitly from
		// int, long, double, bool and string but not from uint. A long also holds values above
		// int.MaxValue.
		idatt ["mass_state"] = (long)this.mass_state;
		idatt ["user_name"] = this.user_name ;
		idatt ["league_flag"] = this.league_flag ;
		idatt ["K"] = K ;
		idatt["X"] = Vec.x ;
		idatt ["Y"] = Vec.y ;
		idatt ["total_time"] = this.total_time;
		idatt ["left_time"] = this.left_time ;
		idatt ["allow_army"] = (long)this.allow_army ;
		idatt ["cur_army"] = (long)this.cur_army ;
		return idatt.ToJson ();
	}
}

public class League_CastleFightInfo : MapCoord{
	public string league_tag ;
	private League_CastleFightInfo(string _Ltag ,int k ,int x , int y){
		this.league_tag = _Ltag ;
		this.K = k ;
		this.Vec.x = x ;
		this.Vec.y = y ;
	}
	/// <summary>
	/// Copies the castle's tag, kingdom_id, posx and posy from the message.
	/// </summary>
	public League_CastleFightInfo(LeagueCastleFightInfo info) :this(info.league_tag,info.kingdom_id,info.posx,info.posy){

	}

	public override string ToString ()
	{
		LitJson.JsonData idatt = new LitJson.JsonData() ;
		idatt ["league_tag"] = this.league_tag;
		idatt ["K"] = K ;
		idatt["X"] = Vec.x ;
		idatt ["Y"] = Vec.y ;
		return idatt.ToJson ();
	}
}

public class Tribe_GroundInfo : MapCoord{
	public int id ;
	/// <summary>
	/// cfg_id and kingdom_id are cast to int on the way in.
	/// </summary>
	public Tribe_GroundInfo(TribeGroundInfo info):this((int)info.cfg_id,(int)info.kingdom_id,info.posx,info.posy){
	}

	Tribe_GroundInfo(int _id ,int k ,int x , int y){
		this.id = _id ;
		this.K = k;
		this.Vec.x = x ;
		this.Vec.y = y ;
	}

	public override string ToString ()
	{
		LitJson.JsonData idatt = new LitJson.JsonData() ;
		idatt ["id"] = this.id ;
		idatt["K"] =K ;
		idatt["X"] = Vec.x ;
		idatt ["Y"] = Vec.y ;
		return idatt.ToJson ();
	}
}

public class Magic_NetInfo : MapCoord{
	public int id ;
	public string _name ;
	public string league_tag ;
	/// <summary>
	/// Takes the config id, kingdom and alliance tag from a ZoneGroundInfo message.
	/// </summary>
	public Magic_NetInfo(ZoneGroundInfo info):this((int)info.cfg_id,(int)info.kingdom_id,info.league_tag){

	}
	Magic_NetInfo(int _id , int k ,string _tag){
		this.id = _id ;
		this.K = k;
		this.league_tag = _tag ;
	}
	public override string ToString ()
	{
		LitJson.JsonData idatt = new LitJson.JsonData() ;
		idatt ["id"] = this.id ;
		idatt["_name"] = this._name ;
		idatt ["league_tag"] = this.league_tag ;
		idatt ["K"] =K ;
		idatt["X"] = Vec.x ;
		idatt ["Y"] = Vec.y ;
		return idatt.ToJson ();
	}
}


/// <summary>
/// 战报
/// </summary>
public class War_Record_Info : MapCoord{

	/// <summary>
	/// Properties can only be set inside the class, so a record is fixed once built from a
	/// WarRecord. K and Vec hold where the fight took place.
	/// </summary>
	public int war_type{get; private set;}
	public string attacker{get; private set;}
	public string attack_tag{get; private set;}
	public string defender{get; private set;}
	public string defend_tag{get; private set;}
	public int war_result{get; private set;}
	public int war_time{get; private set;}

	/// <summary>
	/// kindom_id, fight_x and fight_y map onto MapCoord's K and Vec; war_type is cast to int.
	/// </summary>
	public War_Record_Info(WarRecord record):this((int)record.war_type,record.attacker,record.attack_tag,record.defender,
		record.defend_tag,record.war_result,record.war_time,record.kindom_id,record.fight_x,record.fight_y){

	}

	War_Record_Info(int _type ,string _aName ,string _aTag ,
		            string _DName ,string _Dtag ,int _result ,int _time, int KID ,int _x ,int _y){
		this.war_type = _type ;
		this.attacker = _aName ;
		this.attack_tag = _aTag ;
		this.defender = _DName;
		this.defend_tag = _Dtag;
		this.war_result = _result ;
		this.war_time = _time ;
		this.K = KID ;
		this.Vec.x = _x ;
		this.Vec.y = _y ;
	}

	/// <summary>
	/// Serialises all seven report fields plus the location.
	/// </summary>
	public override string ToString ()
	{
		LitJson.JsonData idatt = new LitJson.JsonData() ;
		idatt ["war_type"] = this.war_type ;
		idatt ["attacker"] = this.attacker ;
		idatt ["attack_tag"] = this.attack_tag ;
		idatt ["defender"] = this.defender ;
		idatt ["defend_tag"] = this.defend_tag ;
		idatt ["war_result"] = war_result ;
		idatt ["war_time"] = this.war_time ;
		idatt ["K"] = this.K ;
		idatt ["X"] = this.Vec.x ;
		idatt ["Y"] = this.Vec.y ;
		return idatt.ToJson ();
	}
}
