/*
 * Holds one alliance help request from the server and fills a UI row with it. Parse copies a
 * league_help_info message into the properties. InitMagic or InitItem then binds those values to a
 * row transform and returns a HelpItemInfo handle for that row. The two Init methods share one
 * GameObjectFinder, which is pointed at each new row in turn. For someone else's request, the
 * row's help button dispatches Alliance_Send_Single_Help carrying HelpId.
 */
using UnityEngine;

using proto.new_message;

public class AllianceHelpInfo {
	private GameObjectFinder _finder;
	/// <summary>
	/// Used only to put the help button into its disabled look when the player holds none of the
	/// requested card.
	/// </summary>
	private readonly GameObjectEvent	_event = new GameObjectEvent();

	public ulong HelpId{ get; private set; }
	public uint CityId{ get; private set; }
	public TimeQueueType BOperType{ get; private set; }
	public int LandId{ get; private set; }
	public int ConfigId{ get; private set; }
	public int MemberId{ get; private set; }
	public string MemberName{ get; private set; }
	public int Rank{ get; private set; }
	public int HelpContCur{ get; private set; }
	public int HelpContMax{ get; private set;  }
	public int HeroLevel{ get; private set;  }
	public string HeroName{ get; private set; }
	public int HeroFace{ get; private set; }

	/// <summary>
	/// Copies every field from the message with no checks. It returns false only for a null
	/// message, and in that case leaves all properties unchanged. Call it before either Init
	/// method, because both read these properties.
	/// </summary>
	public bool Parse(league_help_info info) {
		bool rtn = false;
		if (info == null) {
			return rtn;
		}

		HelpId 		= info.help_id;
		CityId 		= info.city_id;
		// Maps the message's operate type to the TimeQueueType values that SetHelpContent switches
		// on.
		BOperType 	= NetUsefulTool.ConvertProtoOperateType (info.operate_type);
		LandId 		= info.pox_index;
		ConfigId 	= info.config_id;
		MemberId 	= (int)info.applicant_id;
		MemberName 	= info.applicant_name;
		Rank 		= info.rank_level;
		HelpContCur = info.cur_help_count;
		HelpContMax = info.max_help_count;
		HeroLevel	= info.hero_level;
		HeroName	= info.hero_name;
		HeroFace	= info.hero_face;

		rtn = true;
		return rtn;
	}

	/// <summary>
	/// Fills a row for a magic card request: frame and card icon, level text, requester rank and
	/// name, the player's own count against the count needed, help progress and the help button.
	/// The handle it returns also records ConfigId, which InitItem's handle does not.
	/// </summary>
	public HelpItemInfo InitMagic(Transform trans) {
		HelpItemInfo rtn = null;
		if (trans == null) {
			return rtn;
		}

		// A single finder is created once and then retargeted, so it always points at the row from
		// the latest Init call.
		if (_finder == null) {
			_finder = new GameObjectFinder (trans);
		} else {
			_finder.SetTrans (trans);
		}
		_finder.GetElement<UISprite> ("mbroder").spriteName = UnityEngine.FGetTableValue.Get_magic_skill_Str (ConfigId, "frame");
		UIUsefulTool.Set_Magic_Card_Icon (trans.FindChild ("mbroder"), ConfigId);
		// The level text comes from the magic_exp table at row ConfigId * 1000; for example,
		// ConfigId 12 reads row 12000.
		_finder.GetElement<UILabel>("mbroder/lbl_lv").text = ConfigMgr.Instance.getValue(ConfigId *1000, "consumption", "magic_exp");

		_finder.GetElement<UISprite> ("spr_rank").spriteName = string.Format ("Spr_LianMeng_{0}", Rank);
		_finder.GetElement<UILabel>("lbl_PName").text = MemberName;

		int have_num = ItemMgr.Instance.GetHaveCountByItemID_CardItem (ConfigId);
		int need_num = DataMgr.Instance.Get_Need_Count_to_Update_By_Id (ConfigId);
		// Shows a localized prefix followed by "have/need", for example "…3/10" when the player
		// holds 3 cards and 10 are needed.
		_finder.GetElement<UILabel> ("lbl_MyNum").text = string.Format ("{0}{1}/{2}", I18N.T ("union_50"), have_num, need_num);

		mProgressBar pb = trans.FindChild("TotalBar").gameObject.AddComponent<mProgressBar>();
		pb.Bar_Block    = trans.FindChild("TotalBar/spr_BarColor").GetComponent<UISprite>();
		pb.Bar_MainText = trans.FindChild("TotalBar/lbl_Num").GetComponent<UILabel>();
		pb.SetBarMainText(string.Format("{0}/{1}", HelpContCur, HelpContMax));
		// The slider shows the fraction of help received; for example, 3 of 5 helps gives 0.6.
		trans.FindChild("TotalBar").GetComponent<UISlider>().value = (float)HelpContCur / HelpContMax;

		UIButton btn = trans.FindChild ("Btn_Help").GetComponent<UIButton> ();
		// The player cannot help their own request, so the button is hidden and the text uses a
		// different key.
		if (MemberId != DataMgr.Instance.UserData.UserId) {
			_finder.GetElement<UILabel> ("lbl_HelpInfo").text = string.Format (I18N.T ("magic_name_42"), I18N.T (UnityEngine.FGetTableValue.Get_magic_skill_Str (ConfigId, "key_name")));
			// Clearing onClick first stops handlers from piling up when the same button is rebound
			// to another request.
			if (have_num > 0) {
				btn.onClick.Clear ();
				btn.onClick.Add (new EventDelegate (this.BtnEventSendSingleHelp));
			} else {
				_event.SetButtonDisable(btn);
			}
			btn.gameObject.SetActive (true);
		} else {
			_finder.GetElement<UILabel> ("lbl_HelpInfo").text = string.Format("{0}{1}", I18N.T ("magic_name_56"),I18N.T (UnityEngine.FGetTableValue.Get_magic_skill_Str (ConfigId, "key_name")));
			btn.gameObject.SetActive (false);
		}

		rtn 				= new HelpItemInfo ();
		rtn.ItemHelpId 		= HelpId;
		rtn.MemberId 		= MemberId;
		rtn.ConfigId 		= ConfigId;
		rtn.ItemObj 		= trans;
		rtn.ItemBar 		= pb;

		return rtn;
	}

	/// <summary>
	/// Row setup for general help requests. The help text depends on opType (1 for build help, 2
	/// for magic help), and the button is bound whenever the request belongs to another member,
	/// with no card-count check.
	/// </summary>
	public HelpItemInfo InitItem(Transform trans, int opType) {
		HelpItemInfo rtn = null;
		if (trans == null) {
			return rtn;
		}

		if (_finder == null) {
			_finder = new GameObjectFinder (trans);
		} else {
			_finder.SetTrans (trans);
		}
		_finder.GetElement<UISprite> ("spr_rank").spriteName = string.Format ("Spr_LianMeng_{0}", Rank);
		_finder.GetElement<UILabel>("lbl_PName").text = MemberName;

		// Any opType other than 1 or 2 leaves the label empty.
		_finder.GetElement<UILabel> ("lbl_HelpInfo").text = SetHelpContent(opType);

		mProgressBar pb = _finder.GetChild("TotalBar").gameObject.AddComponent<mProgressBar>();
		pb.Bar_Block    = _finder.GetChild("TotalBar/spr_BarColor").GetComponent<UISprite>();
		pb.Bar_MainText = _finder.GetElement<UILabel>("TotalBar/lbl_Num");
		pb.SetBarMainText(string.Format("{0}/{1}", HelpContCur, HelpContMax));

		_finder.GetElement<UISlider> ("TotalBar").value = (float)HelpContCur / HelpContMax;

		UIButton btn = _finder.GetElement<UIButton>("Btn_Help");
		if (MemberId != DataMgr.Instance.UserData.UserId) {
			btn.onClick.Clear ();
			btn.onClick.Add (new EventDelegate (this.BtnEventSendSingleHelp));
			btn.gameObject.SetActive (true);
		} else {
			btn.gameObject.SetActive (false);
		}

		rtn = new HelpItemInfo();
		rtn.ItemHelpId = HelpId;
		rtn.MemberId   = MemberId;
		rtn.ItemBar    = pb;
		rtn.ItemObj    = trans;

		return rtn;
	}

	/// <summary>
	/// Sends only HelpId; whoever listens for the event performs the actual help.
	/// </summary>
	private void BtnEventSendSingleHelp() {
		EventMgr.Instance.DispatchEvent(new CoreEvent<ulong>(EventType.Alliance_Send_Single_Help, HelpId));
	}

	/// <summary>
	/// For build help, fills a "type" and a "state" argument according to the queue type and
	/// formats them into one localized template. Troop and trap recovery leave the type argument
	/// empty.
	/// </summary>
	private string SetHelpContent(int opType) {
		string rtn = string.Empty;
		if (opType == 1)  // build help
		{
			string typeStr = string.Empty;
			string stateStr = string.Empty;
			string formatKey = string.Empty;
			Log.I("help", "hInfo.ConfigID:{0}", ConfigId);
			switch (BOperType) {
			case TimeQueueType.Building:
				{
					string bdlv = ConfigMgr.Instance.getValue(ConfigId, "level", "city_building");
					string bdName = I18N.T(ConfigMgr.Instance.getValue(ConfigId, "key_name", "city_building"));
					typeStr = string.Format(I18N.T("union_help_1"), bdlv, bdName);
					stateStr = I18N.T("union_help_3");
					formatKey = "union_help_2";
				}
				break;
			case TimeQueueType.Develop:
				{
					string blv = ConfigMgr.Instance.getValue(ConfigId, "level", "Research");
					string bname = I18N.T(ConfigMgr.Instance.getValue(ConfigId, "key_1", "Research"));
					typeStr = string.Format(I18N.T("union_help_1"), blv, bname);
					stateStr = I18N.T("union_help_4");
					formatKey = "union_help_2";
				}
				break;
			case TimeQueueType.Recover_Troop:
				{
					stateStr = I18N.T ("union_help_5");
					formatKey = "union_help_2";
				}
				break;
			case TimeQueueType.Recover_Trap:
				{
					stateStr = I18N.T ("union_help_6");
					formatKey = "union_help_2";
				}
				break;
			// Hero help uses its own template, with the hero name as the first argument and the
			// hero level as a string.
			case TimeQueueType.AllianceHeroHelp:
				{
					formatKey = "union_help_18";
					typeStr = HeroName;
					stateStr = HeroLevel + string.Empty;
				}
				break;
			}

			// Both arguments are always passed, even when a template uses only some of them.
			rtn = string.Format(I18N.T(formatKey), typeStr, stateStr);
		}
		else if (opType == 2)  // magic help
		{
			rtn = string.Format(I18N.T("magic_name_42"), I18N.T(UnityEngine.FGetTableValue.Get_magic_skill_Str(ConfigId, "key_name")));
		}

		return rtn;
	}
}
