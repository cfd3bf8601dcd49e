/*
 * Runs the player rename panel around item 12001. Awake fills the texts, item details, owned count
 * and player info, subscribes to the rename and use-failure events, and shows either Use when the
 * item is owned or Buy-and-Use with its gold price when the shop lists it. Update reads the input
 * every frame and enables the buttons only for a non-empty name for which UIUsefulTool.mismatching
 * returns false. A use request sends the name as JSON and keeps Use locked until a type 5 rename
 * notice hides the panel or a failure frees the button. OnDestroy removes both subscriptions.
 */
using UnityEngine;
using LitJson;
using System.Collections;
using System.Text;

public class PalyerReNameUI : MonoBehaviour {
	
	
	public UISprite IconSp;
	public UILabel PlaylvLable;
	public UILabel PlayerName;
	public UIInput ReNameInput;
	public UISprite ItemIcon;
	public UILabel ItemName;
	public UILabel ItemInfo;
	public UILabel ItemNum;
	public UIButton UseButton;
	public UIButton BuyAndUseButton;
	public GameObject CloseButton;
	public UISprite SureSp;
	public UILabel lbl_GoldNum;
	public UIButton _diceUserName;
	
	public UILabel renameTitle;
	public UILabel nameBG;
	public UILabel InputLable;
	public UILabel haveCount_bg;
	
	
	public UILabel UseButton_Lable;
	public UILabel BuyAndUseButton_Lable;
	
	
	private string SureIsOk = "pro_gou";
	private string SureIsNo = "pro_cha";
	/// <summary>
	/// Refreshed from the input in Update and read by both use handlers.
	/// </summary>
	private string reName_str = string.Empty;
	private string _param = string.Empty;
	/// <summary>
	/// True from sending a use request until the rename notice or a failure; Update folds it into
	/// Use's enabled state.
	/// </summary>
	private bool _usePending = false;
	
	private void Awake()
	{
		#region label
		renameTitle.text = I18N.T("item_12001");
		nameBG.text = I18N.T("change_name_8");
		InputLable.text = I18N.T("change_name_10");
		haveCount_bg.text = I18N.T("army_details_9");
		
		UseButton_Lable.text = I18N.T("item_info_8");
		BuyAndUseButton_Lable.text = I18N.T("btn_buyandsue");
		#endregion
		
		EventSysteam.AttributeNotify_Rename += AttributeNotify_RenameFunc;
		EventSysteam.UsemFailure += UseItemFailureFunc;
	
	
		UIEventListener.Get(UseButton).onClick = UesButtonFunc;
		UIEventListener.Get(BuyAndUseButton).onClick = BuyAndUesButtonFunc;
		UIEventListener.Get(CloseButton.transform).onClick =CloseButtonFunc;
		UIEventListener.Get(_diceUserName).onClick = DiceNameButtonFunc;
		
		
		
		ItemIcon.spriteName = ConfigMgr.Instance.getTable("item_bag")["12001"]["icon"];
		var tempkey = ConfigMgr.Instance.getTable("item_bag")["12001"]["key_name"];
		ItemName.text = I18N.T(tempkey);
		tempkey  = ConfigMgr.Instance.getTable("item_bag")["12001"]["key_description"];
		ItemInfo.text = I18N.T(tempkey);
		ItemNum.text = ItemMgr.Instance.GetHaveCountByItemID_Bag(12001).ToString() ;
		PlayerName.text = DataMgr.Instance.UserData.UserName;
        IconSp.spriteName = FGetTableValue.Get_Player_Avatar_Info(DataMgr.Instance.UserData.HeadId, "icon");
		PlaylvLable.text =DataMgr.Instance.UserData.Level.ToString();

		// A missing player_box child or missing VIP config throws here and is only logged, so the
		// rest of Awake still runs.
		try 
		{
			UISprite sp = IconSp.transform.FindChild("player_box").GetComponent<UISprite>();
			if (sp)
			{
                sp.spriteName = ConfigMgr.Instance.getValue(DataMgr.Instance.UserData.VipLv, "box", "vip");
			}
		}
		catch (System.Exception e) 
		{
			Log.ETag("ui", "box {0}", e.Message);
		}
		
		
		BuyAndUseButton.gameObject.SetActive(false);
		UseButton.gameObject.SetActive(false);
		
		// At most one of the two buttons is turned on: Use when the bag holds the item, otherwise
		// Buy-and-Use if the shop table has it.
		if (ItemMgr.Instance.GetHaveCountByItemID_Bag(12001) > 0)
		{
			UseButton.gameObject.SetActive(true);
		}
		else
		{
			if (ConfigMgr.Instance.getTable("item_shop").ContainsKey("12001"))
			{
				BuyAndUseButton.gameObject.SetActive(true);
				// int.Parse throws on a non-numeric price. "N0" adds group separators, e.g. 1500
				// shows as 1,500 in cultures that use commas.
				var rr = int.Parse(ConfigMgr.Instance.getTable("item_shop")["12001"]["pricegold"]);
				lbl_GoldNum.text = rr.ToString("N0");
			}
		}
	}
	
	public void OnDestroy()
	{
		EventSysteam.AttributeNotify_Rename -= AttributeNotify_RenameFunc;
		EventSysteam.UsemFailure -= UseItemFailureFunc;
	}

	private void UseItemFailureFunc()
	{
		// A refused use sends no rename notice, so the Use button is freed here for another name.
		_usePending = false;
	}
	
	
	private void AttributeNotify_RenameFunc(int type, int cityId, string newName)
	{
		// Other attribute notices are ignored; only type 5 ends the pending use and hides the
		// panel.
		if (type != 5)
			return;

		_usePending = false;
		UseButton.isEnabled = true;
		CloseButtonFunc();
	}

	/// <summary>
	/// Random.Range with ints excludes its upper bound, so sex 1 draws rows 51 to 99 and all other
	/// values draw rows 1 to 49.
	/// </summary>
	void DiceNameButtonFunc()
	{
		var value = int.Parse(ConfigMgr.Instance.getValue(DataMgr.Instance.UserData.HeadId, "sex", "lord_head_icon"));
		string name, family;
		switch (value)
		{
			case 1:
				name = ConfigMgr.Instance.getValue(UnityEngine.Random.Range(51, 100), "name", "player_random_name");
				family = ConfigMgr.Instance.getValue(UnityEngine.Random.Range(51, 100), "family", "player_random_name");
				break;
			default:
				name = ConfigMgr.Instance.getValue(UnityEngine.Random.Range(1, 50), "name", "player_random_name");
				family = ConfigMgr.Instance.getValue(UnityEngine.Random.Range(1, 50), "family", "player_random_name");
				break;
		}
		name = I18N.T(name) + " " + I18N.T(family);
		//limit char
		int re_strbyte = Encoding.UTF8.GetBytes(name).Length;
		// Drops leading characters one at a time until the UTF-8 size fits the 42-byte limit that
		// the use handlers enforce.
		while (re_strbyte > 42)
		{
			name = name.Substring(1, name.Length - 1);
			re_strbyte = Encoding.UTF8.GetBytes(name).Length;
		}
		ReNameInput.value = name;
	}
	
	
	/// <summary>
	/// Requires AttainItemLv, then a name of 3 to 42 UTF-8 bytes. "ab" is 2 bytes and is rejected,
	/// and three-byte characters allow at most 14.
	/// </summary>
	private void UesButtonFunc()
	{
		if (ItemMgr.Instance.AttainItemLv(12001))
		{
			var re_strbyte = Encoding.UTF8.GetBytes(reName_str).Length;
			if (re_strbyte < 3 || re_strbyte > 42)
			{
				UIMgr.Instance.AddMainUINotify(I18N.T("change_name_11"), false);
				return ;
			}
			Hashtable has = new Hashtable();
			has.Add("name", reName_str);
			_param = JsonMapper.ToJson(has);
			ItemMgr.Instance.UseItem_Request(12001, 1, _param);// no callback, wait until change name wave post
			// Stays disabled until the rename notice or a refused use arrives, which guards against
			// sending the request twice.
			UseButton.isEnabled = false;
			_usePending = true;
		}
		else
		{
			UIMgr.Instance.PopupDialog(null,
                I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"), I18N.T("item_error_001")));
		}
		
	}
	
	private void BuyAndUesButtonFunc()
	{
		if (ItemMgr.Instance.AttainItemLv(12001))
		{
			var re_strbyte = Encoding.UTF8.GetBytes(reName_str).Length;
			if (re_strbyte  < 3 || re_strbyte > 42)
			{
				UIMgr.Instance.AddMainUINotify(I18N.T("change_name_11"), false);
				return ;
			}
			Hashtable has = new Hashtable();
			has.Add("name", reName_str);
			_param = JsonMapper.ToJson(has);
			ItemMgr.Instance.buyitem_use_Request(1, 12001, 1, _param);
			// It turns off the collider rather than isEnabled, because Update rewrites isEnabled
			// every frame and would allow clicks again.
			BuyAndUseButton.collider.enabled = false;
		}
		else
		{
			UIMgr.Instance.PopupDialog(null,
                I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"), I18N.T("item_error_001")));
		}
	}
	
	/// <summary>
	/// Only deactivates the object, so the event subscriptions stay until OnDestroy.
	/// </summary>
	private void CloseButtonFunc()
	{
		gameObject.SetActive(false);
	}
	
	
	protected void Update()
	{
		reName_str = ReNameInput.value;
		if (UIUsefulTool.mismatching(reName_str) || reName_str == string.Empty)
		{
			UseButton.isEnabled = false;
			BuyAndUseButton.isEnabled = false;
		}
		else
		{
			UseButton.isEnabled = !_usePending;
			BuyAndUseButton.isEnabled = true;
			// Runs every frame while the name is valid.
			UseButton.defaultColor = Color.white;
		}
	}
}
