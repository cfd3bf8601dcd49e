/*
 * Shows the alliance technology list as a grid of rows and sends a row click either to the upgrade
 * popup or to a donation request. Opening sets a shared opened flag, hides the main technology
 * page and asks the server for the list. When the list-refresh event is raised, placeholders are
 * added for every configured technology type the server did not send, the list is sorted and the
 * rows are rebuilt. A level-up event patches the matching entry in the shared list by type,
 * re-sorts it and rebinds the existing rows in place by index. The close button shows the main
 * technology page again, and Dispose clears the opened flag and the chosen technology.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIAlliance_TechnologyCalendar : UIBase
{
	#region 成员变量
	private int m_Technology_build_Level = 0;
	private UIGrid m_Grid;
	private Transform m_item;
	
	/// <summary>
	/// Star markers on the row template. Init_Item toggles them on the template just before each
	/// row is made from it, and that sets the tier shown on the row.
	/// </summary>
	private GameObject m_Star1,m_Star2,m_Star3;

	private UIButton btn_close;
	private readonly string UIAssetName = "Alliance_TechnologyCalendarUI";
	/// <summary>
	/// Holds one entry per built row, in the same order as the shared technology list, so
	/// Update_Research_Info can rebind row i to entry i.
	/// </summary>
	List<AllianceResearchA_Info> Lis_All_Item_Show = new List<AllianceResearchA_Info>();
	#endregion

	#region 继承

	public UIAlliance_TechnologyCalendar()
	{

	}

	public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<bool>(ConstGUIEvent.UI_LEAGUE_TECHNOLOGY_LIST_REFRESH, OnRefresh_Alliance_Technology_List);
		EventMgr.Instance.AddEventListener<AllianceTechnologyItemInfo>(ConstGUIEvent.UI_LEAGUE_TECHNOLOGY_LEVEL_UP, OnUpdate_Alliance_Technology_LevelUp);
    }

    protected override void fillContent() {
		
		// Set here and cleared only in Dispose, this marks the page as open in the shared alliance
		// data.
		DataMgr.Instance.AlliaCasDataMgr.UIAlliance_TechnologyCalendar_Opened = true;

		getElement<UILabel>("Top/BuildFin/lbl_Title").text = I18N.T("union_85");
		m_Grid = getElement<UIGrid>("DragPanel/Grid");
		m_item = getChild("item");
		
		m_Star1 = m_item.FindChild("Star1").gameObject;
		m_Star2 = m_item.FindChild("Star2").gameObject;
		m_Star3 = m_item.FindChild("Star3").gameObject;

		// Cell sizes are scaled by the same Screen_Scale that SetGridChild applies to each row in
		// Init_Item.
		m_Grid.cellWidth *= Constants.Screen_Scale;
		m_Grid.cellHeight *= Constants.Screen_Scale;
		btn_close = getElement<UIButton>("Top/BuildFin/Btn_Return");
		SetButtonClickEvent(btn_close, Btn_ClosePanel);
		 
		 // No rows are built here. They are built in OnRefresh_Alliance_Technology_List when the
		 // list-refresh event is raised.
		 NetMgr.Instance.NetMsgAllianceCastle.ReqAllianceTechnology();
    }

    protected override void handleLanguage()
    {

    }

    protected override void removeEventListener()
    {
       EventMgr.Instance.RemoveEventListener<bool>(ConstGUIEvent.UI_LEAGUE_TECHNOLOGY_LIST_REFRESH, OnRefresh_Alliance_Technology_List);
		EventMgr.Instance.RemoveEventListener<AllianceTechnologyItemInfo>(ConstGUIEvent.UI_LEAGUE_TECHNOLOGY_LEVEL_UP, OnUpdate_Alliance_Technology_LevelUp);
    }

	protected override void afterFillContent() {
		// Hides the main technology page while this one is open; Btn_ClosePanel shows it again.
		Show_Hide_Page(false);
	}
    public override void Dispose()
    {
		DataMgr.Instance.AlliaCasDataMgr.UIAlliance_TechnologyCalendar_Opened = false;
		DataMgr.Instance.AlliaCasDataMgr.chose_tech_info = null;
		m_Grid = null;
		m_item = null;

		m_Star1 = null;
		m_Star2 = null;
		m_Star3 = null;

		Lis_All_Item_Show = null;
        base.Dispose();
    }

    public override void ClickReturnBack()
    {
        // Back runs the close button's own handlers, so it also shows the main technology page
        // again.
        EventDelegate.Execute(btn_close.onClick);
    }

	private void Init_Item() {

		// Rows are rebuilt from scratch. Old rows and their cached widgets are dropped first, so a
		// repeated refresh does not stack duplicates.
		m_Grid.transform.RemoveAllChildImmediate();
		Lis_All_Item_Show.Clear();
		List<AllianceTechnologyItemInfo> InfoList = NetMgr.Instance.NetMsgAllianceCastle.AllianceTechnologyItems;
		
		for (int i = 0; i < InfoList.Count; i++) {

			// The tier depends on position in the sorted list: indices 0–2 show Star3, 3–7 show
			// Star2, and 8 and later show Star1. For example, the sixth entry (i = 5) gets Star2.
			if (i < 3) {
				m_Star3.SetActive(true);
				m_Star1.SetActive(false);
				m_Star2.SetActive(false);

			}
			else if (i >= 3 && i < 8) {
				m_Star3.SetActive(false);
				m_Star1.SetActive(false);
				m_Star2.SetActive(true);
			}
			else {
				m_Star3.SetActive(false);
				m_Star1.SetActive(true);
				m_Star2.SetActive(false);
			}

			Transform item = m_item.InstantiateObj();
			UILabel name = getElement<UILabel>(item, "lbl_name");
			UISprite icon = getElement<UISprite>(item, "spr_icon");
			UISlider slid = getElement<UISlider>(item, "GothBar");
			UILabel des = getElement<UILabel>(item, "lbl_Des");
			UILabel num = getElement<UILabel>(item, "GothBar/lbl_Num");

			UIButton btn = item.gameObject.GetComponent<UIButton>();

			UILabel lv = getElement<UILabel>(item, "Grade/level");
			AllianceResearchA_Info Item_click_info = new AllianceResearchA_Info(item, icon, name, slid, des, num, btn,lv);

			Init_item_info(Item_click_info, InfoList[i]);
			UIUsefulTool.SetGridChild(item, m_Grid.transform, Constants.Screen_Scale, true);
			Lis_All_Item_Show.Add(Item_click_info);
		}
		// All added rows are laid out once, after the loop, rather than once per row.
		m_Grid.Reposition();
		m_Grid.enabled = true;
	}
	//设置信息
	private void Init_item_info(AllianceResearchA_Info item, AllianceTechnologyItemInfo info)
	{
		item._Go.name = info.id.ToString();
		item._Name.text = info._name;
		item._Icon.spriteName = info.icon_Name;
		item._Num.text = string.Format("{0}/{1}", info.cur_Point, info.pointneeds);

		// Displays the level minus one, floored at zero. Level 3 shows 2, and level 1 or 0 shows
		// 0.
		item._lv.text = Mathf.Clamp((info.level - 1), 0, (info.level - 1)).ToString();
		
		// The badge on the icon follows CanLevelUp. It is set on every bind, so a refresh can also
		// hide it again.
		getChild(item._Go.transform, "spr_icon/sprNum").gameObject.SetActive(info.CanLevelUp);

		// Statuses 0 and 3 replace the progress bar with coloured text, red for 0 and green for 3.
		// Statuses 1 and 2 show the bar at cur_Point / pointneeds; for example, 300 of 1200 gives
		// 0.25. Each handled status binds the same click handler. Any other status leaves the
		// row's previous bar, text and handler as they were.
		switch (info.tech_status)
		{
			case 0:
				item._Sld.gameObject.SetActive(false);
				item._Des.gameObject.SetActive(true);
				item._Des.text = string.Format("[{0}]{1}[-]", "FF2200", I18N.T("error_2404"));
				SetButtonClickEvent(item._Btn, Open_Donate_Item, info);
				break;
			case 1:
			case 2:
				item._Sld.gameObject.SetActive(true);
				item._Des.gameObject.SetActive(false);
				item._Sld.value = (float)info.cur_Point / (float)info.pointneeds;
				SetButtonClickEvent(item._Btn, Open_Donate_Item, info);
				break;
			case 3:
				item._Sld.gameObject.SetActive(false);
				item._Des.gameObject.SetActive(true);
				item._Des.text = string.Format("[{0}]{1}[-]", "00F600", I18N.T("magic_name_1"));
				SetButtonClickEvent(item._Btn, Open_Donate_Item, info);
				break;
		}
	}
	//刷新
	private void Update_Research_Info()
	{
		for (int i = 0; i < NetMgr.Instance.NetMsgAllianceCastle.AllianceTechnologyItems.Count; i++)
		{
			// Relies on the rows matching the list's count and order. After a sort, a row is
			// rebound to whatever entry now sits at its index, including its object name.
			Init_item_info(Lis_All_Item_Show[i], NetMgr.Instance.NetMsgAllianceCastle.AllianceTechnologyItems[i]);
		}
	}
	//捐献
	private void Open_Donate_Item(AllianceTechnologyItemInfo _info)
	{
		// Once the points reach the requirement, a click opens the upgrade popup with this entry.
		// Below the requirement, the entry is stored as the chosen technology and donation info is
		// requested with 0 and the technology donate page.
		if (_info.cur_Point >= _info.pointneeds)
		{//点击升级科技
			UIMgr.Instance.OpenWithObj(EUIPage.UI_UIAlliance_TechnologyUpgrade,_info);
		}
		else
		{//点击捐献科技
			DataMgr.Instance.AlliaCasDataMgr.chose_tech_info = _info;	
			NetMgr.Instance.NetMsgAllianceCastle.League_Donate_Info_Request(0, EUIPage.UI_Alliance_DonateTechnology);
		}
	}
	//对所有类型科技做科技判断，有就放，没有就补充
	private void Add_All_Item_info()
	{
		// Config keys of every technology. Keys whose type the server already sent are removed
		// from this list, and the keys left over become placeholders.
		List<int> AllTechList = ConfigMgr.Instance.get_All_key("union_research_all");
		Dictionary<string,Dictionary<string,string>> table = new Dictionary<string, Dictionary<string, string>>();
		table = ConfigMgr.Instance.getTable("union_research_all");


		Dictionary<int,int> AllTechList_ = new Dictionary<int, int>();
		foreach (int i in AllTechList)
		{
			// Maps each type to its config key. If a type appears under two keys, Dictionary.Add
			// throws, so each type must be unique in the table.
			int _type = int.Parse(table[i.ToString()]["type"]);
			AllTechList_.Add(_type, i);
		}


		//容错性判断
		if( NetMgr.Instance.NetMsgAllianceCastle.AllianceTechnologyItems == null)
		{
			NetMgr.Instance.NetMsgAllianceCastle.AllianceTechnologyItems = new List<AllianceTechnologyItemInfo>();
		}

		List<AllianceTechnologyItemInfo> listInfo = NetMgr.Instance.NetMsgAllianceCastle.AllianceTechnologyItems;
		// Example: config keys 101, 201 and 301 have types 1, 2 and 3, and the server sent type 2.
		// Key 201 is removed, and placeholders are made for 101 and 301.
		for (int i = 0, max = listInfo.Count; i < max; i++)
		{
			if (AllTechList_.ContainsKey(listInfo[i]._type))
			{
				AllTechList.Remove(AllTechList_[listInfo[i]._type]);
			}
		}
		for (int j = 0, NewTypeCount = AllTechList.Count; j < NewTypeCount; j++)
		{
			int _newInfo = AllTechList[j];

			AllianceTechnologyItemInfo Add_info = new AllianceTechnologyItemInfo();
			Add_info.id = _newInfo;
			// Placeholders start at status 0, and UpdateField runs only after id and type are set.
			Add_info.tech_status = 0;
			Add_info._type = int.Parse(ConfigMgr.Instance.getValue(_newInfo, "type", "union_research_all"));
			Add_info.UpdateField();
			listInfo.Add(Add_info);
		}
		// The sort order also decides which star tier each index gets in Init_Item.
		listInfo.Sort();
	}

	private void OnRefresh_Alliance_Technology_List(CoreEvent<bool> evt)
	{
		// Placeholders must be added before Init_Item so that the rows cover every configured
		// type.
		Add_All_Item_info();
		Init_Item();
	}
	private void OnUpdate_Alliance_Technology_LevelUp(CoreEvent<AllianceTechnologyItemInfo> evt)
	{
		AllianceTechnologyItemInfo info = evt.Data;

		List<AllianceTechnologyItemInfo> listInfo = NetMgr.Instance.NetMsgAllianceCastle.AllianceTechnologyItems;
		for (int i = 0; i < listInfo.Count; i++)
		{
			// Entries are matched by type, and the stored id is then replaced with the event's id.
			if (listInfo[i]._type == info._type)
			{
				listInfo[i].id = info.id;
				listInfo[i].level = info.level;
				listInfo[i].cur_Point = info.cur_Point;
				listInfo[i].tech_status = info.tech_status;
				listInfo[i].recommend = int.Parse(FGetTableValue.Get_Union_Research_string(listInfo[i].id, "recommend"));
				if(listInfo[i].tech_status == 3){
					// recommend_type = recommend * 100 + type, plus 100000 when the status is 3.
					// For example, recommend 2 and type 7 give 207, or 100207 at status 3.
					listInfo[i].recommend_type = 100000 + listInfo[i].recommend * 100 + listInfo[i]._type ;
				}
				else{
					listInfo[i].recommend_type = listInfo[i].recommend * 100 + listInfo[i]._type;
				}

				// pointneeds is reloaded for the new id only while the status is not 3; at status
				// 3 the previous value stays.
				if(listInfo[i].tech_status != 3){
					listInfo[i].pointneeds = System.Int64.Parse(FGetTableValue.Get_Union_Research_string(listInfo[i].id, "pointneeds"));
				}
			}
		}
		listInfo.Sort();
		// The existing rows are rebound in place rather than rebuilt, so a level-up creates no new
		// row objects.
		Update_Research_Info();
	}

	

	#endregion


	#region 界面事件
		void Btn_ClosePanel() {
			Close();
			Show_Hide_Page(true);
		}
		void Show_Hide_Page(bool isShow)
		{
			if (isShow)
				UIMgr.Instance.Show(EUIPage.UI_Alliance_Technology,null); 
			else
				UIMgr.Instance.Hide(EUIPage.UI_Alliance_Technology);
		}
		#endregion
}

/// <summary>
/// Caches the widgets of one technology row. They are collected once in Init_Item so later
/// refreshes can rebind the text, icon, bar and click handler without looking the children up
/// again.
/// </summary>
public class AllianceResearchA_Info
{
	public Transform _Go;
	public UISprite _Icon;
	public UILabel _Name;
	public UISlider _Sld;
	public UILabel _Des;
	public UILabel _Num;
	public UIButton _Btn;
    public UILabel _lv;
	public AllianceResearchA_Info(Transform g, UISprite icon, UILabel name, UISlider slid, UILabel des, UILabel num, UIButton btn, UILabel lv)
	{
		this._Go = g;
		this._Icon = icon;
		this._Name = name;
		this._Sld = slid;
		this._Des = des;
		this._Num = num;
		this._Btn = btn;
		this._lv = lv;
	}
}
