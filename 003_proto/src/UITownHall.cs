/*
 * Shows the town hall screen with a city info tab, a building info tab and a pop-up detail panel.
 * After the asset loads, fillContent wires labels and tabs in InitPage and then calls
 * TownHallMgr's c2s_self_release_magic_Info_request. Each tab's content is built only on its first
 * selection, tracked by CityInfoIsCreat and BuildInfoIsCreat, while its scroll panel is reset on
 * every selection. Clicking a city info row fills the pop-up with the group matching the row's
 * type string. Back closes the rename dialog first, then the pop-up, then the screen.
 */
using System;
using proto;
using UnityEngine;
using Object = UnityEngine.Object;

public class UITownHall : UIBase
{
	private UIButton Btn_return;

	private UIToggle Top_CityInfoTab;

	private UIToggle Top_BuildInfoTab;

	private TownCityViewItem m_TownCityViewItem;

	private GameObject CityInfoView;

	private GameObject BuildInfoView;

	private BuildInfoView m_BuildInfoView;

	/// <summary>
	/// Pop-up detail panel reused for every row type; its rows are destroyed before each refill.
	/// </summary>
	private CommonAnomalyheightWidget SecondUI_property;

	private UIButton SecondUICloseButton;

	private UIPanel cityScre;

	private UIPanel buildScre;

	private UILabel Title;

	private UILabel leftTabLable;

	private UILabel rightTabLable;

	private UILabel leftTabLable_e;

	private UILabel rightTabLable_e;

	private UILabel neiCheng;

	private UILabel waiCheng;

	private UILabel SecUITitle;

	private UILabel goldLabel;

	/// <summary>
	/// Set on the first selection of tab 1, so rows are built and click handlers bound once.
	/// </summary>
	private bool CityInfoIsCreat;

	/// <summary>
	/// Set on the first selection of tab 2, so the building view content is created once.
	/// </summary>
	private bool BuildInfoIsCreat;

	private readonly string UIAssetName = "TownHallUI";

	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
	}

	protected override void addEventListener()
	{
		// The gold label follows UpdateUserGold while the screen is open; removeEventListener
		// unhooks it.
		EventSysteam.UpdateUserGold += ShowGold;
	}

	protected override void fillContent()
	{
		InitPage();
		TownHallMgr.Instance.c2s_self_release_magic_Info_request();
	}

	protected override void removeEventListener()
	{
		EventSysteam.UpdateUserGold -= ShowGold;
	}

	private void Close(GameObject ob)
	{
		// Only hides the pop-up; its rows stay until the next refill destroys them.
		SecondUI_property.gameObject.SetActive(false);
	}

	protected void BtnGold_View()
	{
		UIMgr.Instance.Open_UI_Charge_Gift_List();
	}

	private void InitPage()
	{
		SecondUI_property = getElement<CommonAnomalyheightWidget>("SecondUI_property");
		SecondUICloseButton = getElement<UIButton>("SecondUI_property/Top/Btn_Return");
		BtnCharge = getElement<UIButton>("Top/Btn_Charge");
		// The pop-up starts hidden; m_ElemeButtonFunc shows it.
		SecondUI_property.gameObject.SetActive(false);
		Btn_return = getElement<UIButton>("Top/Btn_Return");
		SetButtonClickEvent(Btn_return, Btn_CloseUIPanel);
		Top_CityInfoTab = getElement<UIToggle>("TabGroup/Top/Btn_a");
		Top_BuildInfoTab = getElement<UIToggle>("TabGroup/Top/Btn_b");
		m_TownCityViewItem = getElement<TownCityViewItem>("CityInfoView/CityViewItem");
		m_TownCityViewItem.SetInfo(TownHallMgr.Instance.Castle);
		CityInfoView = getChild("CityInfoView").gameObject;
		BuildInfoView = getChild("BuildScrollView/BuildInfoView").gameObject;
		cityScre = getElement<UIPanel>("CityInfoView");
		buildScre = getElement<UIPanel>("BuildScrollView");
		neiCheng = getElement<UILabel>("BuildScrollView/BuildInfoView/TopPart/Label");
		waiCheng = getElement<UILabel>("BuildScrollView/BuildInfoView/ButtonPart/top_bg/Label");
		neiCheng.text = I18N.T("city_info_12");
		waiCheng.text = I18N.T("city_info_13");
		SecUITitle = getElement<UILabel>("SecondUI_property/Top/Bg/TitleName");
		Title = getElement<UILabel>("Top/Bg/lbl_Title");
		leftTabLable = getElement<UILabel>("TabGroup/Top/Btn_a/Label");
		rightTabLable = getElement<UILabel>("TabGroup/Top/Btn_b/Label");
		leftTabLable_e = getElement<UILabel>("TabGroup/Top/Btn_a/Btn_All_enable/Label");
		rightTabLable_e = getElement<UILabel>("TabGroup/Top/Btn_b/Btn_All_enable/Label");
		SecUITitle.text = I18N.T("61");
		Title.text = I18N.T("61");
		leftTabLable.text = I18N.T("btn_city_management_9");
		leftTabLable_e.text = I18N.T("btn_city_management_9");
		rightTabLable.text = I18N.T("btn_city_management_10");
		rightTabLable_e.text = I18N.T("btn_city_management_10");
		goldLabel = getElement<UILabel>("Top/Btn_Charge/Label");
		// Tags 1 and 2 identify the tabs in Tabs_OnTabPanelClicked; any other tag is logged and
		// ignored.
		UiTabControls uiTabControls = new UiTabControls();
		uiTabControls.OnTabPanelClicked += Tabs_OnTabPanelClicked;
		uiTabControls.AddTab(Top_CityInfoTab).SetTag(1);
		uiTabControls.AddTab(Top_BuildInfoTab).SetTag(2);
		UIEventListener.Get(SecondUICloseButton.gameObject).onClick = Close;
		// The argument is ignored: ShowGold reads the current gold from user data.
		ShowGold(0);
	}

	private void Tabs_OnTabPanelClicked(object sender, TabPanelClickEventArgs args)
	{
		// Returns unless the toggle is now on, so a deselected tab does nothing.
		if (!args.Toggle.value)
		{
			return;
		}
		int tag = args.Panel.GetTag<int>();
		CommonAnomalyheightWidget component;
		switch (tag)
		{
		case 1:
		{
			CityInfoView.SetActive(true);
			BuildInfoView.SetActive(false);
			if (!CityInfoIsCreat)
			{
				CityInfoIsCreat = true;
				// Rows come from TownHallMgr.InfoGroup; each row's button and background both send
				// clicks to m_ElemeButtonFunc, and Self_TabID gets the row index, e.g. the third
				// row gets 2.
				component = SelfTrans.GetComponent<CommonAnomalyheightWidget>();
				component.StartCreatItem(TownHallMgr.Instance.InfoGroup);
				for (int i = 0; i < component.Elemegroup.Count; i++)
				{
					component.Elemegroup[i].Self_TabID = i;
					UIEventListener.Get(component.Elemegroup[i].Button.transform).onClickTransform = m_ElemeButtonFunc;
					UIEventListener.Get(component.Elemegroup[i].ElemeBG.gameObject).onClickTransform = m_ElemeButtonFunc;
				}
			}
			// The scroll panel is reset on every selection, not only the first.
			UpdateScrViwfunc(cityScre);
			break;
		}
		case 2:
			CityInfoView.SetActive(false);
			BuildInfoView.SetActive(true);
			if (!BuildInfoIsCreat)
			{
				BuildInfoIsCreat = true;
				m_BuildInfoView = BuildInfoView.GetComponent<BuildInfoView>();
				m_BuildInfoView.InstContent();
			}
			UpdateScrViwfunc(buildScre);
			break;
		default:
			Log.ETag("hall", "unkown tag {0}", tag);
			break;
		}
	}

	public override void ClickReturnBack()
	{
		// Back closes the innermost open layer: the rename dialog through its close button's
		// handler, else the pop-up through its close handler, else the whole screen.
		CityReNameUI renameUI = m_TownCityViewItem.GetComponent<TownCityViewItem>().RenameUI;
		if (renameUI.gameObject.activeSelf)
		{
			GameObject closeButton = renameUI.GetComponent<CityReNameUI>().CloseButton;
			UIEventListener.Get(closeButton.transform).onClick();
		}
		else if (SecondUI_property.gameObject.activeSelf)
		{
			UIEventListener.Get(SecondUICloseButton.gameObject).onClick();
		}
		else
		{
			Btn_CloseUIPanel();
		}
	}

	private void ShowGold(int gold)
	{
		// N0 formats with group separators and no decimals, e.g. 1234567 becomes 1,234,567 under
		// an English culture.
		goldLabel.text = $"{DataMgr.Instance.UserData.Gold:N0}";
	}

	/// <summary>
	/// Both are zeroed together because an NGUI clipped panel scrolls by moving its transform and
	/// its clip offset in opposite directions.
	/// </summary>
	private void UpdateScrViwfunc(UIPanel Scre)
	{
		Scre.transform.localPosition = Vector3.zero;
		Scre.clipOffset = Vector2.zero;
	}

	/// <summary>
	/// The clicked transform is a row's button or background, so the row component sits on its
	/// parent. Each known type string shows the pop-up, destroys its old rows and builds that
	/// type's group, e.g. res_food loads Second_foodInfoGroup; an unknown type does nothing.
	/// </summary>
	private void m_ElemeButtonFunc(Transform ob)
	{
		CommonAnomalyheightEleme component = ob.parent.gameObject.GetComponent<CommonAnomalyheightEleme>();
		if (component.TypeStr == "armyType")
		{
			SecondUI_property.gameObject.SetActive(true);
			SecondUI_property.destroyEleme();
			SecondUI_property.StartCreatItem(TownHallMgr.Instance.Second_armyInfoGroup);
		}
		if (component.TypeStr == "res_food")
		{
			SecondUI_property.gameObject.SetActive(true);
			SecondUI_property.destroyEleme();
			SecondUI_property.StartCreatItem(TownHallMgr.Instance.Second_foodInfoGroup);
		}
		if (component.TypeStr == "res_wood")
		{
			SecondUI_property.gameObject.SetActive(true);
			SecondUI_property.destroyEleme();
			SecondUI_property.StartCreatItem(TownHallMgr.Instance.Second_woodInfoGroup);
		}
		if (component.TypeStr == "res_stone")
		{
			SecondUI_property.gameObject.SetActive(true);
			SecondUI_property.destroyEleme();
			SecondUI_property.StartCreatItem(TownHallMgr.Instance.Second_stoneInfoGroup);
		}
		if (component.TypeStr == "res_iron")
		{
			SecondUI_property.gameObject.SetActive(true);
			SecondUI_property.destroyEleme();
			SecondUI_property.StartCreatItem(TownHallMgr.Instance.Second_ironInfoGroup);
		}
		if (component.TypeStr == "res_silver")
		{
			SecondUI_property.gameObject.SetActive(true);
			SecondUI_property.destroyEleme();
			SecondUI_property.StartCreatItem(TownHallMgr.Instance.Second_silverInfoGroup);
		}
		if (component.TypeStr == "res_culture")
		{
			SecondUI_property.gameObject.SetActive(true);
			SecondUI_property.destroyEleme();
			SecondUI_property.StartCreatItem(TownHallMgr.Instance.Second_cultureInfoGroup);
		}
	}

	public void Btn_CloseUIPanel()
	{
		Close();
	}

	/// <summary>
	/// Drops the references to scene elements, then disposes the base.
	/// </summary>
	public override void Dispose()
	{
		Title = null;
		SecUITitle = null;
		leftTabLable = null;
		rightTabLable = null;
		leftTabLable_e = null;
		rightTabLable_e = null;
		Btn_return = null;
		Top_CityInfoTab = null;
		Top_BuildInfoTab = null;
		m_TownCityViewItem = null;
		CityInfoView = null;
		BuildInfoView = null;
		m_BuildInfoView = null;
		SecondUI_property = null;
		SecondUICloseButton = null;
		cityScre = null;
		buildScre = null;
		neiCheng = null;
		waiCheng = null;
		base.Dispose();
	}
}
