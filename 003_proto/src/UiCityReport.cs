/*
 * Shows the offline report built from DataMgr.Instance.OfflineNtf. fillContent closes at once if
 * there is no notification. Otherwise it fills the header with the formatted offline time, adds
 * one CityReportItem per city to a scrolling table, and shows exactly two reserve armies at the
 * bottom. The scroll hint overlay appears only when the player has more than one castle. Closing
 * clears OfflineNtf through UpdateProperty, so the same report is not shown again.
 */
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

public class UiCityReport : UIBase
{
	private Transform _cityItem;
	private Transform _resItem;
	private Transform _upItem;
	private Transform _completeItem;
	private UITable _cityTable;
	private UIScrollView _scrollView;
	private Transform _zhezhao;
	
	/// <summary>
	/// Keeps each city block helper that is created, in display order.
	/// </summary>
	private readonly List<CityReportItem> _reportItems = new List<CityReportItem>();

	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "City_reportUI");
	}

	/// <summary>
	/// Hides the scroll hint, then scrolls the list. The wheel factor shrinks as castles are added:
	/// 3 castles give 1/(3-1) = 0.5, and 1 or 0 castles give 1.
	/// </summary>
	private void ClickZhezhao()
	{
		if (_zhezhao && _zhezhao.gameObject.activeSelf)
		{
			_zhezhao.gameObject.SetActive(false);
		}

		if (_scrollView != null)
		{
			var count = DataMgr.Instance.GetCastleCount(0);
			if (count > 1)
			{
				_scrollView.scrollWheelFactor = 1 / (float) (count - 1);
			}
			else
			{
				_scrollView.scrollWheelFactor = 1;
			}
			_scrollView.Scroll(-2);
		}
	}
	/// <summary>
	/// Always reports true; assigning to this property has no effect.
	/// </summary>
	protected override bool UseSortOrder { get { return true; } set { } }
	protected override void fillContent()
	{
		// With no pending notification there is nothing to show, so the window closes before any
		// element lookup.
		if (DataMgr.Instance.OfflineNtf == null)
		{
			Log.ETag("cityreport", "DataMgr.Instance.OfflineNtf is null");
			CloseWindow();
			return;
		}
		var closeTran = getChild("BG_mask");
		UIEventListener.Get(closeTran).onClick = CloseWindow;
		_cityItem = getChild("CityItem");
		_resItem = getChild("ItemRes");
		_upItem = getChild("ItemLevelUp");
		_completeItem = getChild("ItemComplete");
		_zhezhao = getChild("zhezhao");
		if (_zhezhao)
		{
			// The hint overlay's active state is changed only when it differs from the wanted
			// state.
			var isShow = DataMgr.Instance.GetCastleCount(0) > 1;
			if (_zhezhao.gameObject.activeSelf != isShow)
			{
				_zhezhao.gameObject.SetActive(isShow);
			}
			var arrowBtn = getElement<UIButton>(_zhezhao, "bg/Icon_jiantou");
			UIEventListener.Get(arrowBtn.gameObject).onClick = ClickZhezhao;
		}

		var title = getElement<UILabel>("bg_pop/Lbl_title");
		title.text = I18N.T("lixian_tips_01");
		
		var info = getElement<UILabel>("bg_pop/Lbl_info");
		info.color = Color.white;
		// Nests NGUI color tags so the formatted offline time gets its own color inside the
		// localized sentence, which is then wrapped in the outer text color.
		var offlineTimeStr = string.Format("[-][{0}]{1}[-][{2}]", "FFFFFF", string.Format("[{0}]{1}[-]", "008F01", UIUsefulTool.FormatTimeStr(DataMgr.Instance.OfflineNtf.offline_time)), "381600");
		var descInfoStr = string.Format(I18N.T("lixian_tips_02"), offlineTimeStr);
		descInfoStr= string.Format("[{0}]{1}[-]", "381600", descInfoStr);
		info.text = descInfoStr;

		var bottomTip = getElement<UILabel>("BottomInfo/Lbl");
		bottomTip.text = I18N.T("lixian_tips_03");
		var btnLb = getElement<UILabel>("BottomInfo/Btn/Lbl");
		btnLb.text = I18N.T("research_16");
		var btn = getElement<UIButton>("BottomInfo/Btn");
		if (btn)
		{
			UIEventListener.Get(btn.gameObject).onClick = CloseWindow;
		}

		_cityTable = getElement<UITable>("DargPanel/Panel/Grid");
		_scrollView = getElement<UIScrollView>("DargPanel/Panel");
		ShowCityOfflineList(DataMgr.Instance.OfflineNtf);
	}

	private void CloseWindow()
	{
		// Replaces the stored notification with null before closing.
		DataMgr.Instance.UpdateProperty<s2c_offline_info_ntf>(DataPropertyType.OfflineNtfType, DataMgr.Instance.OfflineNtf, null);
		Close();
	}

	private void ShowCityOfflineList(s2c_offline_info_ntf ntf)
	{
		if (ntf == null)
		{
			Log.ETag("cityreport", "s2c_offline_info_ntf is null");
			return;
		}
		// An empty city list logs an error and also skips the army section.
		if (ntf.offline_list.Count == 0)
		{
			Log.ETag("cityreport", "offline_list count is 0");
			return;
		}
		ShowList(ntf.offline_list);
		ShowArmy(ntf.reserve_list);
	}

	private void ShowList(List<CityOfflineInfo> list)
	{
		if (_cityItem == null)
		{
			Log.ETag("cityreport", "_cityItem is null");
			return;
		}
		// Clears earlier city blocks before rebuilding the list.
		_cityTable.transform.RemoveAllChildImmediate(0);

		for (int i = 0, len = list.Count; i < len; i++)
		{
			var city = list[i];
			var tran = _cityItem.InstantiateObj();
			// A city whose template fails to clone is skipped, and the rest of the list is still
			// built.
			if (tran == null)
			{
				Log.ETag("cityreport", "_cityItem ins fail");
				continue;
			}
			// The helper is created on the fresh clone and parented into the table before Init, so
			// each block's layout runs under its final parent. The table is repositioned once,
			// after every block exists.
			var item = new CityReportItem(tran.transform, _resItem, _upItem, _completeItem);
			tran.SetGridChild(_cityTable.transform, true);
			item.Init(city);
			_reportItems.Add(item);
		}
		_cityTable.Reposition();
	}

	private void ShowArmy(List<ArmyData> datas)
	{
		var army0 = getElement<UISprite>("BottomInfo/armyLeft");
		var army1 = getElement<UISprite>("BottomInfo/armyRight");
		// The bottom display expects exactly two reserve entries. Any other count, or null, hides
		// both slots and fills nothing.
		if (datas == null || datas.Count != 2)
		{
			if (army0 && army0.gameObject.activeSelf)
			{
				army0.gameObject.SetActive(false);
			}
			if (army1 && army1.gameObject.activeSelf)
			{
				army1.gameObject.SetActive(false);
			}
			Log.ETag("cityreport", "armyInfo is null or count not is 2");
			return;
		}
		
		army0.spriteName = ConfigMgr.Instance.getValue((int)datas[0].army_id, "icon", "fight_arms");
		var name = getElement<UILabel>(army0.transform, "armyName");
		name.text = I18N.T(ConfigMgr.Instance.getValue((int)datas[0].army_id, "key_name", "fight_arms"));
		var num = getElement<UILabel>(army0.transform, "armyNum");
		// Each slot's icon and localized name come from the fight_arms row for its army_id; the
		// count is formatted with ToPermil.
		num.text = datas[0].army_count.ToPermil();

		army1.spriteName = ConfigMgr.Instance.getValue((int)datas[1].army_id, "icon", "fight_arms");
		name = getElement<UILabel>(army1.transform, "armyName");
		name.text = I18N.T(ConfigMgr.Instance.getValue((int)datas[1].army_id, "key_name", "fight_arms"));
		num = getElement<UILabel>(army1.transform, "armyNum");
		num.text = datas[1].army_count.ToPermil();
	}
}
