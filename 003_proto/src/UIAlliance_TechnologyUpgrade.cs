/*
 * Shows the upgrade popup for one alliance technology, passed in as the open argument. It compares
 * the effect at the technology's current id with the effect at the next id and checks the required
 * item count. Init_Tech reads both effects from the research and attribute tables and fills the
 * progress bar. Init_Prop either hides the item section or disables upgrading when the league's
 * stock is short. The upgrade button sends the upgrade request and closes; the donate button
 * requests item-donation info and closes.
 */
using UnityEngine;

public class UIAlliance_TechnologyUpgrade : UIBase
{
	private readonly string UIAssetName = "Alliance_TechnologyUpgradePOP";
	#region 成员变量
	AllianceTechnologyItemInfo m_info;
	UISprite m_BG;
	UIButton m_Btn_Upgrade;
	UIButton btn_close;
	
	bool can_Upgrade = true;
	#endregion
	#region 继承

	public UIAlliance_TechnologyUpgrade()
	{

	}

	public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void addEventListener()
    {

    }

    protected override void fillContent() {
		// The argument is the entry the calendar passes through OpenWithObj, and every field read
		// below comes from it.
		m_info = this.GetArgData<AllianceTechnologyItemInfo>();
		InitFields();
    }

    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {

    }

	protected override void afterFillContent() {
		
	}
    public override void Dispose()
    {
		m_info = null;
		m_Btn_Upgrade = null;
        base.Dispose();
    }

    public override void ClickReturnBack()
    {
        EventDelegate.Execute(btn_close.onClick);
    }

	private void InitFields()
	{
		getElement<UILabel>("Bg/lbl_Title").text = I18N.T("union_100");
		m_Btn_Upgrade = getElement<UIButton>("Btn_Upgrade");
		getElement<UILabel>("Btn_Upgrade/Lbl_Des").text = I18N.T("btn_city_1");
		m_BG = getChild("Bg").GetComponent<UISprite>();

		SetButtonClickEvent(m_Btn_Upgrade, Btn_Upgrade);

		btn_close = getElement<UIButton>("Bg_black");
		SetButtonClickEvent(btn_close, Btn_Return);

		Init_Tech();
		Init_Prop();
	}

	//科技相位
	private void Init_Tech()
	{
		// The current effect is read from id - 1 and the next effect from id, so the table is
		// treated as one level per consecutive id.
		string _base_tech_id = FGetTableValue.Get_Union_Research_string(m_info.id - 1, "effectID");
		string _up_tech_id = FGetTableValue.Get_Union_Research_string(m_info.id, "effectID");
		string _base_value = FGetTableValue.Get_Attribute_Id_string(_base_tech_id, "value");
		string _up_value = FGetTableValue.Get_Attribute_Id_string(_up_tech_id, "value");
		string _base_type = FGetTableValue.Get_Attribute_Id_string(_base_tech_id, "efffect_type");
		string _up_type = FGetTableValue.Get_Attribute_Id_string(_up_tech_id, "efffect_type");

		// Values of effect type "2" get a percent sign, so 5 shows as 5%.
		if (_base_type == "2"){
			_base_value = string.Format("{0}%", _base_value);
		}
		if (_up_type == "2"){
			_up_value = string.Format("{0}%", _up_value);
		}

		Transform trans_Tech = getChild("Upper");
		// The level is shown as level - 1, the same offset the calendar rows use, but without
		// clamping.
		getElement<UILabel>(trans_Tech, "Lbl_Level").text = (m_info.level -1).ToString();
		getElement<UILabel>(trans_Tech, "Lbl_Name").text = m_info._name;
		getElement<UISprite>(trans_Tech, "Icon_technology").spriteName = m_info.icon_Name;

		getElement<UILabel>(trans_Tech, "Lbl_Now").text = I18N.T("union_83");
		// Shows -- when no effect id was found for the previous id.
		getElement<UILabel>(trans_Tech, "Lbl_Now1").text = (_base_tech_id == string.Empty) ? "--" : _base_value;
		getElement<UILabel>(trans_Tech, "Lbl_Next").text = I18N.T("union_84");
		getElement<UILabel>(trans_Tech, "Lbl_Next1").text = _up_value;
		getElement<UILabel>(trans_Tech, "Lbl_Describe").text = I18N.T(FGetTableValue.Get_Union_Research_string(m_info.id, "key_description"));
		
		UISlider _tech_sli = getElement<UISlider>(trans_Tech, "tech_sli");
		_tech_sli.value = (float)m_info.cur_Point/(float)m_info.pointneeds;
		getElement<UILabel>(trans_Tech, "tech_sli/Lbl_des").text = string.Format("{0}/{1}", m_info.cur_Point, m_info.pointneeds);
	}
	//道具相位
	private void Init_Prop()
	{
		Transform trans_Prop = getChild("PropInfo");
		long _needPot = System.Int64.Parse(FGetTableValue.Get_Union_Research_string(m_info.id, "itemneeds"));
		// An item need of zero or less hides the item section and compacts the popup: the
		// background height becomes 420 and the button moves to y = -42.
		if (_needPot <= 0)
		{
			//隐藏道具需求
			m_BG.height = 420;
			m_Btn_Upgrade.transform.localPosition = new Vector3(0, -42, 0);
			trans_Prop.gameObject.SetActive(false);
			return;
		}
		long _havePot = DataMgr.Instance.LeagueData.UserLeagueInfo.leagueDraft;
		// N0 adds group separators, so 1500 of 2000 shows as 1,500/2,000.
		getElement<UILabel>(trans_Prop, "Lbl_number").text = string.Format("{0:N0}/{1:N0}", _havePot, _needPot);
		UIButton _btn_Donate = getElement<UIButton>(trans_Prop, "Btn_Donate");
		SetButtonClickEvent(_btn_Donate, Btn_Doante);
		getElement<UILabel>(trans_Prop, "Btn_Donate/Lbl_Des").text = I18N.T("btn_world_19");
		// Upgrading is blocked only while the need exceeds the stock; an equal amount still allows
		// it.
		if (_needPot > _havePot)
		{
			can_Upgrade = false;
			m_Btn_Upgrade.isEnabled = false;
			m_Btn_Upgrade.defaultColor = Color.black;
		}
	}
	//捐赠
	private void Btn_Doante()
	{
    NetMgr.Instance.NetMsgAllianceCastle.League_Donate_Info_Request(1, EUIPage.UI_Alliance_Donate_Item);
    Close();
	}
	//判断升级
	private void Btn_Upgrade()
	{
		// Sends the user's league id from UserData and this entry's id. The popup closes at once,
		// without waiting for a reply.
		NetMgr.Instance.NetMsgAllianceCastle.Upgrade_League_Tech_Request(DataMgr.Instance.UserData.LeagueId, m_info.id);
		Close();
	}

	private void Btn_Return()
	{
		Close();
	}
    #endregion
}
