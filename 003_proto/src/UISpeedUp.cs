/*
 * Drives the speed-up window, which either shows a running timed queue with its progress bar or
 * lists consumable items of one category for direct use. fillContent reads the opening argument
 * and picks the bar path (SetTitleWithBar, then PrepareItemPanelWithBar) or the use-only path
 * (SetTitleOnlyUse, then PrepareItemPanelOnlyUse). Both paths fill ItemGrid through ItemMgr and
 * pass the resulting item lists to ShowCommendPanel. That method chooses one recommended item,
 * sizes the background and sets up the quantity slider and input that ClickUse sends. Event
 * subscriptions made in addEventListener re-run the recommendation when items change and close the
 * window when the bar finishes or the connection is restored; removeEventListener undoes each of
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using proto.new_message;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Window controller built on UIBase. Opening loads the prefab, fillContent wires the elements and
/// fills the lists, and OnClosePanel is the single exit path.
/// </summary>
public class UISpeedUp : UIBase
{
	private UILabel lbl_Title;
	private Transform Btn_Return;
	private Transform bar1;
	private Transform bar2;
	private Transform tProgressBar;
	private UILabel GoldNum;
	private mProgressBar ProgressBar;
	private UILabel barText;
	private UILabel barTextLeft;
	private UILabel barTextRight;
	private UIGrid ItemGrid;
	private UIScrollView itemView;
	/// <summary>
	/// Length handed to the progress bar for both time bars and number bars.
	/// </summary>
	private float MaxLength = 540f;
	private FreetoFinashItem m_tofinashItem;
	/// <summary>
	/// Seconds in a day; the free-finish row uses it to separate remaining times under and over a
	/// day.
	/// </summary>
	private int daySec = 86400;
	private SpeedUIData uiData;
	private UIWidget _bgWidget;
	private Transform _commendPanel;
	private UIInput _input;
	private UISlider _slider;
	private UIButton _btnAdd;
	private UIButton _btnSubstract;
	private UIButton _btnUse;
	private UISprite _itemBox;
	private UISprite _itemIcon;
	private UILabel _itemName;
	private UILabel _itemDesc;
	private UILabel _itemCount;
	private UIWidget Bg_Upper;
	private UIWidget Bg_Upper2;
	/// <summary>
	/// Item currently shown in the recommendation panel; ClickUse sends it and NotifyItemUpdataFunc
	/// compares against it.
	/// </summary>
	private int _itemId;
	/// <summary>
	/// The item lists and flags from the last ShowCommendPanel call, kept so update events can
	/// rebuild the recommendation with the same inputs.
	/// </summary>
	private List<UIItem> _listbefore;
	private List<UIItem> _listafter;
	private bool _showBar;
	private bool _showCd;
	private string _param;
	/// <summary>
	/// Bag count of the recommended item; it is the denominator that maps slider position to item
	/// count.
	/// </summary>
	private int _hasCount;
	/// <summary>
	/// Queue type and target id written into the JSON built by InputOnChange.
	/// </summary>
	private int _type;
	private int _buyOrUseId;

	/// <summary>
	/// Loading is asynchronous; onLoadRes runs once the prefab arrives.
	/// </summary>
	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(this.onLoadRes), "ui.ab", new string[]
		{
			"SpeedUpUI"
		});
	}

	/// <summary>
	/// Every subscription here has a matching removal in removeEventListener, so a reopened window
	/// never receives events twice.
	/// </summary>
	protected override void addEventListener()
	{
		EventMgr.Instance.AddEventListener(ECoreEventType.EID_OnBarFinished, new EventMgr.CoreEventDelegate<BaseBar>(this.BarFinishedClose));
		EventMgr.Instance.AddEventListener(ECoreEventType.EID_CloseSpeedUp, new EventMgr.CoreEventDelegate<BaseBar>(this.BarFinishedClose));
		EventMgr.Instance.AddEventListener(ECoreEventType.EID_RefreshSpeedUIBar, new EventMgr.CoreEventDelegate<int>(this.OnRefreshProgressBar));
		EventMgr.Instance.AddEventListener(ECoreEventType.EID_Update_InfoSpeedUIBar, new EventMgr.CoreEventDelegate<int>(this.Update_Info));
		EventMgr.Instance.AddEventListener(ECoreEventType.EID_ReConnectSucceed, new EventMgr.CoreEventDelegate<int>(this.ConnectLogic));
		EventSysteam.NotifyItem += CheckIsHaveItem;
		EventSysteam.UpdateUserGold += ShowGold;
		EventSysteam.NotifySpeed += AdvanceSpeedExpression;
		EventSysteam.NotifyItemUpdata += NotifyItemUpdataFunc;
		EventMgr.Instance.AddEventListener<s2c_buyitem_use_response>(ECoreEventType.EID_UpdateRes, UpdateRes);
	}

	/// <summary>
	/// A buy-and-use reply changes bag counts, so the recommendation is rebuilt from the cached
	/// lists. The scroll reset is queued rather than run at once.
	/// </summary>
	private void UpdateRes(CoreEvent<s2c_buyitem_use_response> arg)
	{
		ShowCommendPanel(_listbefore, _listafter, _showBar, _showCd);

		GameMgr.Instance.Enqueue(() =>
		{
			if (itemView)
			{
				itemView.ResetPosition();
			}
		});
	}

	/// <summary>
	/// Only a change to the item on display triggers a rebuild; updates to other items are ignored.
	/// </summary>
	private void NotifyItemUpdataFunc(int itemId, int addCount)
	{
		if (_itemId == itemId)
		{
			ShowCommendPanel(_listbefore, _listafter, _showBar, _showCd);

			GameMgr.Instance.Enqueue(() =>
			{
				if (itemView)
				{
					itemView.ResetPosition();
				}
			});
		}
	}

	/// <summary>
	/// lbl_Title is the first element InitFields looks up, so a null title means the prefab lacked
	/// its structure and the window closes at once.
	/// </summary>
	protected override void fillContent()
	{
		this.InitFields();
		if (lbl_Title == null)
		{
			this.Close_Page_Event();
		}
		else
		{
			uiData = this.GetArgData() as SpeedUIData;
			if (uiData != null)
			{
				switch (uiData.Type)
				{
					case SpeedUIDataType.WithBarInfo:
					{
						SpeedUIDataWithBarInfo speedUIDataWithBarInfo = uiData as SpeedUIDataWithBarInfo;
						// A Vip_Exp bar never times out, so it skips the elapsed check. Any other
						// bar, or an argument of the wrong class, closes the window when PassSeds
						// has reached Seconds.
						if (speedUIDataWithBarInfo != null && speedUIDataWithBarInfo.barDataEx.Type == TimeQueueType.Vip_Exp)
						{
						}
						else if (speedUIDataWithBarInfo == null || speedUIDataWithBarInfo.barDataEx.PassSeds >= speedUIDataWithBarInfo.barDataEx.Seconds)
						{
							Log.ETag("progressbar", "progressbar has timeout");
							this.Close_Page_Event();
							return;
						}
						this.SetTitleWithBar(speedUIDataWithBarInfo);
						this.PrepareItemPanelWithBar(speedUIDataWithBarInfo);
						break;
					}
					case SpeedUIDataType.OnlyUse:
					{
						SpeedUIDataOnlyUse speedUIDataOnlyUse = uiData as SpeedUIDataOnlyUse;
						this.SetTitleOnlyUse(speedUIDataOnlyUse);
						this.PrepareItemPanelOnlyUse(speedUIDataOnlyUse);
						break;
					}
				}
			}
		}
	}

	protected override void removeEventListener()
	{
		EventMgr.Instance.RemoveEventListener(ECoreEventType.EID_OnBarFinished, new EventMgr.CoreEventDelegate<BaseBar>(this.BarFinishedClose));
		EventMgr.Instance.RemoveEventListener(ECoreEventType.EID_CloseSpeedUp, new EventMgr.CoreEventDelegate<BaseBar>(this.BarFinishedClose));
		EventMgr.Instance.RemoveEventListener(ECoreEventType.EID_RefreshSpeedUIBar, new EventMgr.CoreEventDelegate<int>(this.OnRefreshProgressBar));
		EventMgr.Instance.RemoveEventListener(ECoreEventType.EID_Update_InfoSpeedUIBar, new EventMgr.CoreEventDelegate<int>(this.Update_Info));
		EventMgr.Instance.RemoveEventListener(ECoreEventType.EID_ReConnectSucceed, new EventMgr.CoreEventDelegate<int>(this.ConnectLogic));
		EventMgr.Instance.RemoveEventListener<s2c_buyitem_use_response>(ECoreEventType.EID_UpdateRes, UpdateRes);
		EventSysteam.NotifyItem -= CheckIsHaveItem;
		EventSysteam.UpdateUserGold -= ShowGold;
		EventSysteam.NotifySpeed -= AdvanceSpeedExpression;
		EventSysteam.NotifyItemUpdata -= NotifyItemUpdataFunc;
	}

	/// <summary>
	/// VIP level or point changes refresh the VIP bar; OnVipInfoChanged does nothing for other bar
	/// types.
	/// </summary>
	protected override void UserGameDataChanged(UserGameContext context)
	{
		base.UserGameDataChanged(context);
		switch (context.Att)
		{
			case UserGameDataAtt.VipLv:
			case UserGameDataAtt.VipPoint:
				OnVipInfoChanged();
				break;
		}
	}

	public override void Dispose()
	{
		base.Dispose();
		this.lbl_Title = null;
		this.Btn_Return = null;
		this.tProgressBar = null;
		this.GoldNum = null;
		this.ProgressBar = null;
		this.ItemGrid = null;
		this.m_tofinashItem = null;
	}

	/// <summary>
	/// Looks up every element by its path in the prefab and adds an mProgressBar component at run
	/// time. If the quantity panel exists, it also hooks the input, slider and buttons to their
	/// handlers.
	/// </summary>
	private void InitFields()
	{
		this.BtnCharge = this.getElement<UIButton>("Top/BtnRechargeGold");
		this.lbl_Title = this.getElement<UILabel>("Top/TopBg/Label");
		this.Btn_Return = getChild("Top/Btn_Return");
		this.GoldNum = this.getElement<UILabel>("Top/BtnRechargeGold/Label");
		this.tProgressBar = this.getChild("ListBg/bar/ProgressBar");
		this.bar1 = this.getChild("ListBg/bar");
		this.bar2 = this.getChild("ListBg/bar2");
		this.barText = this.getElement<UILabel>("ListBg/bar/Bg_Upper/Lbl_title");
		this.Bg_Upper = this.getElement<UIWidget>("ListBg/bar/Bg_Upper");
		this.barTextLeft = this.getElement<UILabel>("ListBg/bar2/Bg_Upper/Lbl_left");
		this.barTextRight = this.getElement<UILabel>("ListBg/bar2/Bg_Upper/Lbl_right");
		this.Bg_Upper2 = this.getElement<UIWidget>("ListBg/bar2/Bg_Upper");
		this.ProgressBar = this.tProgressBar.gameObject.AddComponent<mProgressBar>();
		this.ProgressBar.Bar_Block = this.getElement<UISprite>(this.tProgressBar, "pic_ProgressBar");
		this.ProgressBar.Bar_MainText = this.getElement<UILabel>(this.tProgressBar, "InfoTime");
		this.ItemGrid = this.getElement<UIGrid>("ListBg/ItemPanel/Grid");
		this.itemView = this.getElement<UIScrollView>("ListBg/ItemPanel");
		_bgWidget = getElement<UIWidget>("ListBg/Bg");
		_commendPanel = this.getChild("freeItemOnspeed2UI");
		if (_commendPanel)
		{
			_input = getElement<UIInput>(_commendPanel, "SliderGroup/InputPart/Input");
			_slider = getElement<UISlider>(_commendPanel, "SliderGroup/SliderPart/Slider");
			_btnAdd = getElement<UIButton>(_commendPanel, "SliderGroup/SliderPart/add_sp_b");
			_btnSubstract = getElement<UIButton>(_commendPanel, "SliderGroup/SliderPart/add_sp_a");
			_btnUse = getElement<UIButton>(_commendPanel, "BTN");
			_itemBox = getElement<UISprite>(_commendPanel, "Icon_box");
			_itemIcon = getElement<UISprite>(_commendPanel, "Icon_box/Icon");
			_itemName = getElement<UILabel>(_commendPanel, "ItemName");
			_itemDesc = getElement<UILabel>(_commendPanel, "ItemDesc");
			_itemCount = getElement<UILabel>(_commendPanel, "ItemCount");
			// Clearing before adding keeps exactly one handler on each control.
			_input.onChange.Clear();
			_input.onChange.Add(new EventDelegate(InputOnChange));
			_slider.onChange.Clear();
			_slider.onChange.Add(new EventDelegate(SliderOnChange));
			SetButtonClickEvent(_btnUse, ClickUse);
			SetButtonClickEvent(_btnAdd, ClickAdd);
			SetButtonClickEvent(_btnSubstract, ClickSubstract);

			getElement<UILabel>(_btnUse.transform, "Lbl").text = I18N.T("item_info_8");
		}
		this.m_tofinashItem = this.getElement<FreetoFinashItem>("freeItem");
		this.SetButtonClickEvent(this.Btn_Return, new UIEventListener.VoidDelegate(this.OnClosePanel));
		this.GoldNum.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
		this.ShowGold(0);
	}

	public override void ClickReturnBack()
	{
		OnClosePanel();
	}

	/// <summary>
	/// The argument is ignored; the label always shows the current UserData.Gold with thousands
	/// separators, for example 1234567 becomes 1,234,567 under an English culture.
	/// </summary>
	private void ShowGold(int gold)
	{
		if (this.GoldNum)
		{
			this.GoldNum.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
		}
		else
		{
			Log.ETag("ui", "GoldNum is null");
		}
	}

	/// <summary>
	/// Starts the time bar and sets the tip and title for the queue type. A null argument returns
	/// quietly, but a null bar closes the window.
	/// </summary>
	private void SetTitleWithBar(SpeedUIDataWithBarInfo info)
	{
		if (info == null)
		{
			return;
		}
		BaseBar barDataEx = info.barDataEx;
		if (null == barDataEx)
		{
			Close_Page_Event();
			return;
		}
		if (ProgressBar)
		{
			ProgressBar.CreatTimeBar(this.MaxLength, barDataEx);
		}
		// The tip label stays hidden unless the city's copy of this bar has non-empty TipContent.
		barText.gameObject.SetActive(false);
		BaseBar cityTimeBarInfo = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, barDataEx.Type, barDataEx.Extend);
		if (cityTimeBarInfo != null)
		{
			if (!string.IsNullOrEmpty(cityTimeBarInfo.TipContent))
			{
				barText.gameObject.SetActive(true);
				barText.text = cityTimeBarInfo.TipContent;
			}
			else
			{
				Log.ETag("progressbar", "TipContent is null");
			}
		}
		else
		{
			Log.ETag("progressbar", "cannot found bar,type:{0},cityid:{1}", barDataEx.Type, DataMgr.CCastleGuid);
		}
		// Destroying a building shares the Building type, so BuildInfo.State picks the title. A
		// resource_stay march gets its own title, and any other march, including one with no
		// MarchBarInfo, gets the general march title.
		switch (barDataEx.Type)
		{
			case TimeQueueType.Building:
				if (info.barDataEx.BuildInfo.State == buildState.destroy)
				{
					this.lbl_Title.text = I18N.T("btn_build_7");
				}
				else
				{
					this.lbl_Title.text = I18N.T("speed_up_1");
				}
				break;
			case TimeQueueType.Troop:
			case TimeQueueType.Trap:
				this.lbl_Title.text = I18N.T("building_info_train");
				break;
			case TimeQueueType.March:
				if (barDataEx.MarchBarInfo == null)
				{
					this.lbl_Title.text = I18N.T("speed_up_2");
				}
				else if (barDataEx.MarchBarInfo.MType == march_Type.resource_stay)
				{
					this.lbl_Title.text = I18N.T("buff_category_name_8");
				}
				else
				{
					this.lbl_Title.text = I18N.T("speed_up_2");
				}
				break;
			case TimeQueueType.Develop:
				this.lbl_Title.text = I18N.T("speed_up_3");
				break;
			case TimeQueueType.Recover_Troop:
			case TimeQueueType.Recover_Trap:
				this.lbl_Title.text = I18N.T("speed_up_4");
				break;
			case TimeQueueType.Recruit_Army:
				this.lbl_Title.text = I18N.T("Recruit_Army_train");
				break;
			default:
				if (barDataEx.Type == TimeQueueType.Daily_Task_Speed_Up || barDataEx.Type == TimeQueueType.League_Task_Speed_Up || barDataEx.Type == TimeQueueType.Vip_Task_Speed_Up)
				{
					this.lbl_Title.text = I18N.T("task_daily_14");
				}
				else if (barDataEx.Type == TimeQueueType.Equip)
				{
					this.lbl_Title.text = I18N.T("b_craft_speedup");
				}
				else if (barDataEx.Type == TimeQueueType.Vip_Exp)
				{
					// For Vip_Exp the title and the second bar are both set by UpdateVipInfo.
					this.UpdateVipInfo();
				}
				break;
		}
	}

	/// <summary>
	/// Sets the title and layout for the use-only path. Item types not listed here leave the title
	/// unchanged.
	/// </summary>
	private void SetTitleOnlyUse(SpeedUIDataOnlyUse info)
	{
		if (info == null)
		{
			return;
		}
		string itemType = info.itemType;
		switch (itemType)
		{
			// res_7 turns the progress bar into a number bar of HeroPoint current against store.
			// It also moves the bar up 15 units and sets the grid height to match.
			case "res_7":
			{
				this.lbl_Title.text = I18N.T("energy_up_1");
				this.barText.gameObject.SetActive(false);
				Vector3 localPosition = this.ProgressBar.transform.localPosition;
				localPosition.y += 15f;
				this.ProgressBar.transform.localPosition = localPosition;
				this.ProgressBar.CreatNumBar(this.MaxLength, (int)DataMgr.Instance.UserData.HeroPoint.StoreNum, (int)DataMgr.Instance.UserData.HeroPoint.CurrentNum);
				this.Bg_Upper.height = 100;
				Vector3 localPosition2 = this.ItemGrid.transform.localPosition;
				this.ItemGrid.transform.localPosition = new Vector3(localPosition2.x, 350f, localPosition2.z);
				this.ItemGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
				return;
			}
			case "march_back":
				this.lbl_Title.text = I18N.T("item_43201");
				// This subscription closes the window after an item action. OnClosePanel removes
				// it, so it lasts only while the window is open.
				ItemMgr.op_Item_Handle += this.Close_Page_Event;
				this.SetPos();
				return;
			case "vip_point":
				this.lbl_Title.text = I18N.T("vip_use_point");
				this.SetPos();
				return;
			case "vip_time":
				this.lbl_Title.text = I18N.T("vip_use_time");
				this.SetPos();
				return;
		}
	}

	/// <summary>
	/// Hides the bar section and widens the scroll clip region so the item list fills the freed
	/// space.
	/// </summary>
	private void SetPos()
	{
		this.ProgressBar.transform.parent.gameObject.SetActive(false);
		Vector4 baseClipRegion = this.itemView.panel.baseClipRegion;
		this.itemView.panel.baseClipRegion = new Vector4(0f, 0f, baseClipRegion.w, 1026f);
		this.ItemGrid.transform.localPosition = new Vector3(0f, 448f, 0f);
	}

	/// <summary>
	/// Only event data 0 refreshes the HeroPoint number bar; other values are ignored.
	/// </summary>
	private void Update_Info(CoreEvent<int> e)
	{
		int data = e.Data;
		if (data != 0)
		{
			return;
		}
		this.ProgressBar.CreatNumBar(this.MaxLength, (int)DataMgr.Instance.UserData.HeroPoint.StoreNum, (int)DataMgr.Instance.UserData.HeroPoint.CurrentNum);
	}

	/// <summary>
	/// Caches its inputs, hides the quantity panel and then decides whether to show it again. With
	/// no items at all, or with no bar, only the background changes. Otherwise it prefers the best
	/// item from listbefore, falls back to listafter, and with neither it sizes the background by
	/// whether the free-finish row is visible.
	/// </summary>
	private void ShowCommendPanel(List<UIItem> listbefore, List<UIItem> listafter, bool showBar, bool showCd)
	{
		_listbefore = listbefore;
		_listafter = listafter;
		_showBar = showBar;
		_showCd = showCd;

		if (_commendPanel && _commendPanel.gameObject.activeSelf)
		{
			_commendPanel.gameObject.SetActive(false);
		}

		var itemCount = 0;

		if (listbefore != null)
		{
			itemCount += listbefore.Count;
		}

		if (listafter != null)
		{
			itemCount += listafter.Count;
		}

		if (itemCount == 0)
		{
			Log.DTag("speedup", "no speedup item");

			StopGuide();

			return;
		}

		Log.DTag("speedup", "has speedup item {0}", itemCount);
		if (!showBar)
		{
			_bgWidget.height = 950+95;
			StopGuide();
			return;
		}
		var leftTime = LeftTime;

		var item = GetCommendItem(listbefore, leftTime);
		if (item.Key > 0)
		{
			// The cast applies to leftTime before the division, so this is integer division that
			// rounds down: 3700 seconds left with a 900-second item gives 4.
			var needCount = (int) leftTime/item.Value;
			ShowCommendPanel(item.Key, needCount);
			return;
		}

		item = GetCommendItem(listafter, leftTime);
		if (item.Key == 0)
		{
			Log.DTag("speedup", "itemBag does not contains speed up item");

			if (showCd)
			{
				Log.DTag("speedup", "showFreeCd");
				_bgWidget.height = 857;
			}
			else
			{
				Log.DTag("speedup", "hideFreeCd");
				_bgWidget.height = 950;
			}

			StopGuide();
			return;
		}

		var amount = (int)leftTime/item.Value;
		ShowCommendPanel(item.Key, amount);
	}

	/// <summary>
	/// Returns the owned item with the largest effect_value strictly below leftTime, or a default
	/// pair with key 0 when none qualifies. For example, with 3600 seconds left and items worth
	/// 300, 900 and 3600, the 900 item wins because 3600 is not below 3600. The scan runs from the
	/// end of the list and needs a strictly larger value to replace the current pick, so on a tie
	/// the later item in the list wins.
	/// </summary>
	private KeyValuePair<int, int> GetCommendItem(List<UIItem> list, long leftTime)
	{
		var after = list.FindAll((item) => item.HaveItem);
		var itemid = new KeyValuePair<int, int>();
		for (var i = after.Count - 1; i >= 0; --i)
		{
			var value = ConfigMgr.Instance.getValue(after[i].ItemID, "effect_value", "item_bag");
			if (!string.IsNullOrEmpty(value))
			{
				var timeInt = int.Parse(value);
				if (timeInt < leftTime && itemid.Value < timeInt)
				{
					itemid = new KeyValuePair<int, int>(after[i].ItemID, timeInt);
				}
			}
		}

		return itemid;
	}

	/// <summary>
	/// Ends guide 2804 only while it is running; every path that ends without showing the quantity
	/// panel calls this.
	/// </summary>
	private void StopGuide()
	{
		if (GuideMgr.Instance.CurrentGuideID == 2804 && GuideMgr.Instance.IsGuideing)
		{
			GuideMgr.Instance.StopGuilde(false);
		}
	}

	/// <summary>
	/// The panel position and background height depend on whether the free-finish row (_showCd)
	/// takes space above it.
	/// </summary>
	private void ShowCommendPanel(int itemid, int needCount)
	{
		Log.DTag("speedup", "ShowCommendPanel");
		if (_showCd)
		{
			_bgWidget.height = 663;
			_commendPanel.localPosition = new Vector3(0f, 227f, 0f);
		}
		else
		{
			_bgWidget.height = 758;
			_commendPanel.localPosition = new Vector3(0f, 319f, 0f);
		}

		if (_commendPanel && !_commendPanel.gameObject.activeSelf)
		{
			_commendPanel.gameObject.SetActive(true);
		}

		InitItem(itemid);
		InitSlider(ItemMgr.Instance.GetHaveCountByItemID_Bag(itemid), needCount);
	}

	/// <summary>
	/// _itemId is set before the config lookup, so it stays updated even when the record is missing
	/// and the labels keep their old values.
	/// </summary>
	private void InitItem(int itemid)
	{
		_itemId = itemid;
		var line = ConfigMgr.Instance.getLine(itemid + string.Empty, "item_bag", true);
		if (line == null)
		{
			Log.ETag("speedup", "can not found the record {0} in item_bag", itemid);
			return;
		}

		if (_itemBox)
		{
			_itemBox.spriteName = Utils.GetQ(line["rare"]);	
		}
		
		if (_itemIcon)
		{
			_itemIcon.spriteName = line["icon"];
		}

		if (_itemName) 
		{
			_itemName.text = I18N.T(line["key_name"]);
		}

		if (_itemDesc)
		{
			_itemDesc.text = I18N.T(line["key_description"]);
		}

		if (_itemCount)
		{
			_itemCount.text = ItemMgr.Instance.GetHaveCountByItemID_Bag(itemid).ToPermil();
		}
	}

	/// <summary>
	/// Clamps the suggested count to what is owned and sets the slider to that fraction. For
	/// example, owning 3 with 4 suggested gives an input of 3 and a slider at 1.0. InputOnChange is
	/// then called directly so _param and the slider match the new count.
	/// </summary>
	private void InitSlider(int hasCount, int needCount)
	{
		_hasCount = hasCount;

		if (needCount > hasCount)
		{
			needCount = hasCount;
		}

		(_input).value = needCount.ToString();

		(_slider).value = needCount*1f/hasCount;
		InputOnChange();
	}

	/// <summary>
	/// A slider at its maximum means the input already equals the owned count, so adding stops
	/// there.
	/// </summary>
	private void ClickAdd()
	{
		if (_slider == null || Mathf.Approximately(_slider.value, 1f))
		{
			return;
		}

		if (_input)
		{
			// Text that is not a whole number counts as zero.
			int itemcount;
			int.TryParse(_input.value, out itemcount);
			_input.value = (itemcount + 1).ToString();
		}
	}

	/// <summary>
	/// Mirrors ClickAdd and stops when the slider is already at zero.
	/// </summary>
	private void ClickSubstract()
	{
		if (_slider == null || Mathf.Approximately(_slider.value, 0f))
		{
			return;
		}

		if (_input)
		{
			var itemcount = int.Parse(_input.value);
			_input.value = (itemcount - 1).ToString();
		}
	}

	/// <summary>
	/// Sends the recommended item with the typed count and the JSON last built by InputOnChange.
	/// Unparsable text sends a count of zero.
	/// </summary>
	private void ClickUse()
	{
		if (_itemId > 0)
		{
			Log.I("speedup", "_itemid:{0} _count:{1} _param:{2}", _itemId, _input.value, _param);
			int count;
			int.TryParse(_input.value, out count);
			ItemMgr.Instance.UseItem_Request(_itemId, count, _param);
		}
		else
		{
			Log.ETag("speedup", "itemid is 0");
		}
	}

	private void InputOnChange()
	{
		// The request payload carries the queue type, the target id and the count, so every input
		// change must rebuild _param before ClickUse sends it. Text that is not a whole number
		// (a cleared field) counts as zero.
		int num;
		int.TryParse(_input.value, out num);
		var table = new Hashtable
		{
			{"type", _type},
			{"id", _buyOrUseId},
			{"num", num}
		};

		_param = JsonMapper.ToJson(table);

		(_slider).value = num/(_hasCount*1f);
	}

	/// <summary>
	/// Converts the slider fraction back to a whole count. Mathf.RoundToInt rounds halves to even,
	/// so 0.5 of 5 owned gives 2.
	/// </summary>
	private void SliderOnChange()
	{
		_input.value = Mathf.RoundToInt((_slider).value*_hasCount).ToString();
	}

	/// <summary>
	/// Remaining seconds of the bar, or 0 when the opening argument has no bar. For a building that
	/// is not being destroyed, or a Develop bar, the free-finish allowance is subtracted: 600
	/// total, 100 passed and 300 allowance gives 200.
	/// </summary>
	private long LeftTime
	{
		get
		{
			var data = this.GetArgData<SpeedUIDataWithBarInfo>();
			if (data != null)
			{
				var barDataEx = data.barDataEx;
				if ((barDataEx.Type == TimeQueueType.Building && barDataEx.BuildInfo != null && barDataEx.BuildInfo.State != buildState.destroy) ||
				barDataEx.Type == TimeQueueType.Develop)
					return barDataEx.Seconds - barDataEx.PassSeds - DataMgr.Instance.AdvanceFinishTime;
				else
					return barDataEx.Seconds - barDataEx.PassSeds;
			}

			return 0;
		}
	}
	
	/// <summary>
	/// Bar shown by the window; DefaultClickBuyFunc passes it to the buy popup.
	/// </summary>
	private BaseBar _bar;

	/// <summary>
	/// Builds the JSON for the queue and fills ItemGrid from up to two item categories. useMethod
	/// feeds the before list of queue-specific items, and afterMethod feeds the after list of
	/// general speedup items. When returnPos stays true, the click handlers are routed through this
	/// class and the recommendation is computed. Otherwise the quantity panel is hidden and the
	/// background is set to a fixed height.
	/// </summary>
	private void PrepareItemPanelWithBar(SpeedUIDataWithBarInfo info)
	{
		var bar = info.barDataEx;
		_bar = bar;
		_type = NetUsefulTool.ConvertTimeQueueType(bar.Type);
		_buyOrUseId = bar.BuyOrUseId;
		bool showFreeItem;

		// Only a building under construction or upgrade, or a research bar, shows the free-finish
		// row. This is the same condition LeftTime uses to subtract AdvanceFinishTime.
		if ((bar.Type == TimeQueueType.Building && bar.BuildInfo != null && bar.BuildInfo.State != buildState.destroy) ||
			bar.Type == TimeQueueType.Develop)
		{
			CreatFreeCDItemOnThisUI(bar);
			showFreeItem = true;
		}
		else
		{
			HideFreeCDItemOnThisUI();
			showFreeItem = false;
		}


		var before = new List<UIItem>();
		var after = new List<UIItem>();
		Hashtable param = null;
		var useMethod = string.Empty;
		var afterMethod = string.Empty;
		var beforeMethod = string.Empty;
		var returnPos = true;
		switch (bar.Type)
		{
			case TimeQueueType.Building:
				if (info.barDataEx.BuildInfo.State != buildState.destroy)
				{
					param = new Hashtable
					{
						{
							"type", NetUsefulTool.ConvertTimeQueueType(bar.Type)
						},
						{
							"id", bar.BuyOrUseId
						},
						{
							"num", 1
						}
					};
					useMethod = "build_speedup";
					afterMethod = "speedup";
				}
				else
				{
					// Demolition sends the Delete_Build queue type and gets no queue-specific
					// list, only the general speedup items.
					param = new Hashtable
					{
						{
							"type", NetUsefulTool.ConvertTimeQueueType(TimeQueueType.Delete_Build)
						},
						{
							"id", bar.BuyOrUseId
						},
						{
							"num", 1
						}
					};
					afterMethod = "speedup";
				}
				break;

			case TimeQueueType.Troop:
				param = new Hashtable
				{
					{
						"type", NetUsefulTool.ConvertTimeQueueType(bar.Type)
					},
					{
						"id", bar.BuyOrUseId
					},
					{
						"num", 1
					}
				};
				useMethod = "troop_speedup";
				afterMethod = "speedup";
				break;

			case TimeQueueType.Trap:
				param = new Hashtable
				{
					{
						"type", NetUsefulTool.ConvertTimeQueueType(bar.Type)
					},
					{
						"id", bar.BuyOrUseId
					},
					{
						"num", 1
					}
				};
				useMethod = "trap_speedup";
				afterMethod = "speedup";
				break;
			
			case TimeQueueType.Equip:
				param = new Hashtable
				{
					{
						"type", NetUsefulTool.ConvertTimeQueueType(bar.Type)
					},
					{
						"id", bar.BuyOrUseId
					},
					{
						"num", 1
					}
				};
				useMethod = "equip_speedup";
				afterMethod = "speedup";
				break;

			case TimeQueueType.Develop:
				param = new Hashtable
				{
					{
						"type", NetUsefulTool.ConvertTimeQueueType(bar.Type)
					},
					{
						"id", bar.BuyOrUseId
					},
					{
						"num", 1
					}
				};
				useMethod = "reasearch_speedup";
				afterMethod = "speedup";
				break;

			case TimeQueueType.Recover_Troop:
				param = new Hashtable
				{
					{
						"type", NetUsefulTool.ConvertTimeQueueType(bar.Type)
					},
					{
						"id", bar.BuyOrUseId
					},
					{
						"num", 1
					}
				};
				useMethod = "recover_troop_speedup";
				afterMethod = "speedup";
				break;

			case TimeQueueType.Recover_Trap:
				param = new Hashtable
				{
					{
						"type", NetUsefulTool.ConvertTimeQueueType(bar.Type)
					},
					{
						"id", bar.BuyOrUseId
					},
					{
						"num", 1
					}
				};
				afterMethod = "speedup";
				break;

			case TimeQueueType.Daily_Task_Speed_Up:
			case TimeQueueType.League_Task_Speed_Up:
			case TimeQueueType.Vip_Task_Speed_Up:
				param = new Hashtable
				{
					{
						"type", NetUsefulTool.ConvertTimeQueueType(bar.Type)
					},
					{
						"id", bar.BuyOrUseId
					},
					{
						"num", 1
					}
				};
				useMethod = "task_speedup";
				afterMethod = "speedup";
				break;

			// Vip_Exp fills the grid with vip_point items directly. It leaves param null, so the
			// shared list-building step below adds nothing. With no such items, the empty-state
			// page opens.
			case TimeQueueType.Vip_Exp:
				returnPos = false;
				if (ItemMgr.Instance.GetItemObjList("vip_point", ItemGrid, "{}").Count <= 0)
				{
					DataMgr.Instance.whetherOpenSpacePage(0, "no_item_tips_3", true, -80f);
				}
				break;

			// Recruit_Army has only a queue-specific list and turns off the recommendation panel.
			case TimeQueueType.Recruit_Army:
				param = new Hashtable
				{
					{
						"type", NetUsefulTool.ConvertTimeQueueType(bar.Type)
					},
					{
						"id", bar.BuyOrUseId
					},
					{
						"num", 1
					}
				};
				useMethod = "reserve_speed";
				returnPos = false;
				break;
			default:
				// Marches send the march id and type instead of the queue triple, and the list
				// category depends on whether the march is a resource stay.
				if (bar.Type == TimeQueueType.March)
				{
					returnPos = false;
					param = new Hashtable
					{
						{
							"march_id", bar.MarchBarInfo.marchID
						},
						{
							"march_type", (int) bar.MarchBarInfo.MType
						}
					};
					if (bar.MarchBarInfo.MType == march_Type.resource_stay)
					{
						useMethod = "collection_speed";
					}
					else
					{
						useMethod = "march_time";
					}
				}
				break;
		}
		// With no param, neither list is requested even when a category was chosen.
		var paramText = param == null ? string.Empty : JsonMapper.ToJson(param);
		if (!string.IsNullOrEmpty(paramText))
		{
			if (!string.IsNullOrEmpty(useMethod))
			{
				before.AddRange(ItemMgr.Instance.GetItemObjList(useMethod, ItemGrid, paramText));
			}
			if (!string.IsNullOrEmpty(afterMethod))
			{
				after.AddRange(ItemMgr.Instance.GetItemObjList(afterMethod, ItemGrid, paramText));
			}
		}
		if (returnPos)
		{
			foreach (var mItem in before)
			{
				mItem.ClickUseFunc = ClickUseFunc;
				mItem.ClickBuyFunc = ClickBuyFunc;
				mItem.ClickInfoFunc = ClickInfoFunc;
			}

			foreach (var mItem in after)
			{
				mItem.ClickUseFunc = ClickUseFunc;
				mItem.ClickBuyFunc = ClickBuyFunc;
				mItem.ClickInfoFunc = ClickInfoFunc;
			}

			ShowCommendPanel(before, after, true, showFreeItem);
		}
		else
		{
			_bgWidget.height = 950;
			_commendPanel.gameObject.SetActive(false);
		}
		CheckIsHaveItem();

		GameMgr.Instance.Enqueue(() =>
		{
			if (itemView)
			{
				itemView.ResetPosition();
			}
		});
	}

	/// <summary>
	/// If the item's effect exceeds the remaining time, the player must confirm in a dialog before
	/// the item's own use action runs. For example, a 3600-second item with 600 seconds left asks
	/// first. When the item has no effect_value, it logs and uses it without asking.
	/// </summary>
	private void ClickUseFunc(UIItem item)
	{
		if (item == null)
		{
			Log.ETag("speedup", "item is null");
			return;
		}

		var value = ConfigMgr.Instance.getValue(item.ItemID, "effect_value", "item_bag");
		if (!string.IsNullOrEmpty(value))
		{
			var timeInt = int.Parse(value);
			if (timeInt > LeftTime)
			{
				var textToShow = I18N.T("speed_up_8");
				PopDialogArg arg = new PopDialogArg(I18N.T("world_info_9"), I18N.T("research_16"), I18N.T("research_17"), textToShow,
					() =>
					{
						Log.I("speedup", "ClickUseFunc {0}", item.ItemID);
						if (item.DefaultClickUseFunc != null)
						{
							item.DefaultClickUseFunc();
						}
					});

				arg.IsClosable = true;

				UIMgr.Instance.PopupDialog(arg);
				return;
			}
		}
		else
		{
			Log.ETag("speedup", "can not found the data id:{0} field:effect_value table:item_bag", item.ItemID);
		}

		Log.I("speedup", "ClickUseFunc {0}", item.ItemID);
		if (item.DefaultClickUseFunc != null)
		{
			item.DefaultClickUseFunc();
		}
	}

	/// <summary>
	/// Same confirmation rule as ClickUseFunc. The confirmed path calls the item's own buy action,
	/// while the unconfirmed path opens this window's buy popup.
	/// </summary>
	private void ClickBuyFunc(UIItem item)
	{
		if (item == null)
		{
			Log.ETag("speedup", "item is null");
			return;
		}

		var value = ConfigMgr.Instance.getValue(item.ItemID, "effect_value", "item_bag");
		if (!string.IsNullOrEmpty(value))
		{
			var timeInt = int.Parse(value);
			if (timeInt > LeftTime)
			{
				var arg = new PopDialogArg(
					I18N.T("world_info_9"),
					I18N.T("research_16"), I18N.T("research_17"), I18N.T("speed_up_8"),
					() =>
					{
						Log.I("speedup", "ClickBuyFunc {0}", item.ItemID);
						if (item.DefaultClickBuyFunc != null)
						{
							item.DefaultClickBuyFunc();
						}
					});
				arg.IsClosable = true;
				UIMgr.Instance.PopupDialog(arg);
				return;
			}
		}
		else
		{
			Log.ETag("speedup", "can not found the data id:{0} field:effect_value table:item_bag", item.ItemID);
		}

		DefaultClickBuyFunc(item);
	}

	/// <summary>
	/// Opens the buy popup at the item's screen position and passes the current bar so the purchase
	/// targets it.
	/// </summary>
	private void DefaultClickBuyFunc(UIItem item)
	{
		Log.I("speedup", "ClickBuyFunc {0}", item.ItemID);

		var pos = new ItemPos
		{
			ItemId = item.ItemID,
			Pos = UIUsefulTool.GetScreenPos(UICamera.currentCamera, item.transform.position),
			BuyType = BuyType.SpeedUp,
			Item = item,
			Bar = _bar,
			ItemType = ItemMgr.ItemType.backpack
		};

		UIMgr.Instance.OpenWithObj(EUIPage.UI_Buy_Item_Pop, pos);
	}

	private void ClickInfoFunc(UIItem item)
	{
		if (item == null)
		{
			Log.ETag("speedup", "item is null");
			return;
		}

		Log.I("speedup", "ClickInfoFunc {0}", item.ItemID);
		if (item.DefaultClickInfoFunc != null)
		{
			item.DefaultClickInfoFunc();
		}
	}

	/// <summary>
	/// Fills the grid with items of the requested type, using an empty JSON object when no
	/// parameter is given. It shows no bar, so ShowCommendPanel only sets the background height.
	/// </summary>
	private void PrepareItemPanelOnlyUse(SpeedUIDataOnlyUse info)
	{
		m_tofinashItem.gameObject.SetActive(false);
		var param = (info.itemParm == string.Empty) ? "{}" : info.itemParm;
		var itemList = ItemMgr.Instance.GetItemObjList(info.itemType, ItemGrid, param);

		ShowCommendPanel(itemList, new List<UIItem>(), false, false);
		if (itemList.Count <= 0)
		{
			DataMgr.Instance.whetherOpenSpacePage(0, "no_item_tips_3", true, -80f);
		}
		CheckIsHaveItem();
	}

	/// <summary>
	/// Closes only when the finished bar is the one on display and its time has fully elapsed.
	/// Before closing, it also closes any open technology detail page.
	/// </summary>
	private void BarFinishedClose(CoreEvent<BaseBar> e)
	{
		Log.I("uispeedup", "BarFinishedClose");
		if (!this.ProgressBar)
		{
			Log.ETag("progressbar", "BarFinishedClose ProgressBar is null");
			return;
		}
		if (this.ProgressBar.Bar_Value != e.Data)
		{
			return;
		}
		if (e.Data.PassSeds < e.Data.Seconds)
		{
			return;
		}
		if (UIMgr.Instance.GetPage(EUIPage.UI_Technology_Details) != null)
		{
			UIMgr.Instance.Close(EUIPage.UI_Technology_Details);
		}

		UiCloser.CloseTechnology();

		this.Close_Page_Event();
	}

	/// <summary>
	/// Single exit path, reached from the close button, the back action and all event-driven
	/// closes. Removing the op_Item_Handle handler is harmless when it was never added. The refresh
	/// event tells other pages that this window is closing.
	/// </summary>
	private void OnClosePanel()
	{
		ItemMgr.op_Item_Handle -= this.Close_Page_Event;
		if (null != this.ProgressBar)
		{
			this.ProgressBar.StopMoveBar();
		}
		// The empty-state page stays open while the treat-army page is open.
		if (UIMgr.Instance.GetPage(EUIPage.UI_TreatArmy) == null)
		{
			DataMgr.Instance.CloseSpacePage();
		}
		if (UIMgr.Instance.GetPage(EUIPage.UI_Technology_Details) != null)
		{
			UIMgr.Instance.Show(EUIPage.UI_Technology_Details, null);
		}

		EventMgr.Instance.DispatchEvent(new CoreEvent<EUIPage>(ECoreEventType.EID_Refresh_UI, EUIPage.UI_SpeedUp));
		this.Close();
	}

	private void Close_Page_Event()
	{
		this.OnClosePanel();
	}

	/// <summary>
	/// A missing bar closes the window. A matching queue type refreshes the bar, and the window
	/// closes when RefreshMove returns true. A different type is only logged.
	/// </summary>
	private void OnRefreshProgressBar(CoreEvent<int> e)
	{
		Log.DTag("progressbar", "OnRefreshProgressBar {0}", (TimeQueueType)e.Data);
		if (!this.ProgressBar || this.ProgressBar.Bar_Value == null)
		{
			Log.ETag("progressbar", "progressbar is null or bar_value is null {0}", !this.ProgressBar);
			this.Close_Page_Event();
		}
		else if ((int)this.ProgressBar.Bar_Value.Type == e.Data)
		{
			if (this.ProgressBar.RefreshMove(false))
			{
				OnClosePanel();
			}
		}
		else
		{
			Log.ETag("progressbar", "the type is not equal one is {0} other is {1}", this.ProgressBar.Bar_Value.Type, (TimeQueueType)e.Data);
		}
	}

	/// <summary>
	/// Waits on a 0.01-second timer so the grid has time to fill. If the grid still has no
	/// children, it opens the empty-state page with a tip that depends on the category or queue
	/// type. march_back and vip_point show nothing here.
	/// </summary>
	private void CheckIsHaveItem()
	{
		TimerMgr.Instance.AddTimer(() =>
		{
			if (!ItemGrid)
			{
				return false;
			}

			if (ItemGrid.transform.childCount > 0)
			{
				return false;
			}

			if (uiData == null)
			{
				return false;
			}
			switch (uiData.Type)
			{
				case SpeedUIDataType.OnlyUse:
				{
					var tmp = uiData as SpeedUIDataOnlyUse;
					if (string.IsNullOrEmpty(tmp.itemType))
					{
						return false;
					}
					switch (tmp.itemType)
					{
						case "res_7":
							DataMgr.Instance.whetherOpenSpacePage(0, "no_item_tips_3", true, -150f);
							break;
						case "march_back":
							break;
						case "vip_point":
							break;
					}
					break;
				}
				case SpeedUIDataType.WithBarInfo:
				{
					var tmp = uiData as SpeedUIDataWithBarInfo;
					if (tmp.barDataEx == null)
					{
						return false;
					}
					var bar = tmp.barDataEx;
					switch (bar.Type)
					{
						case TimeQueueType.Building:
						case TimeQueueType.Troop:
						case TimeQueueType.Trap:
						case TimeQueueType.Develop:
						case TimeQueueType.Recover_Troop:
						case TimeQueueType.Recover_Trap:
						case TimeQueueType.Equip:
						case TimeQueueType.March:
						case TimeQueueType.Daily_Task_Speed_Up:
						case TimeQueueType.League_Task_Speed_Up:
						case TimeQueueType.Vip_Task_Speed_Up:
							DataMgr.Instance.whetherOpenSpacePage(0, "no_item_tips_1", true, -150f);
							break;

						case TimeQueueType.Recruit_Army:
							DataMgr.Instance.whetherOpenSpacePage(0, "no_item_tips_2", true, -150f);
							break;
					}
					break;
				}
			}

			return false;
		}, 0.01f, 0, 0);
		
	}

	/// <summary>
	/// Switches from the time bar to the VIP bar and shows current and next level. The target is
	/// that level's threshold from the vip table. At level 18 the next-level label hides, the level
	/// 17 threshold is used, and the text shows points alone. For example, 300 points against a
	/// threshold of 1000 shows 300/1000 and fills the bar to 0.3.
	/// </summary>
	private void UpdateVipInfo()
	{
		this.bar1.gameObject.SetActive(false);
		this.bar2.gameObject.SetActive(true);
		this.lbl_Title.text = I18N.T("vip_use_point");
		var pro = this.getElement<UISlider>(this.bar2, "ProgressBar");
		barTextLeft.text = string.Format("VIP{0}",DataMgr.Instance.UserData.VipLv);
		if (DataMgr.Instance.UserData.VipLv < 18)
		{
			barTextRight.text = string.Format("VIP{0}",DataMgr.Instance.UserData.VipLv+1);
		}
		else
		{
			barTextRight.gameObject.SetActive(false);
		}
		var currentLv = DataMgr.Instance.UserData.VipLv;
		var maxPt = int.Parse(ConfigMgr.Instance.getValue(currentLv==18?currentLv-1:currentLv, "vip_level", "vip"));
		Log.D("UseVipPoint:{0}",DataMgr.Instance.UserData.VipPoint);
		var text = this.getElement<UILabel>(this.bar2, "ProgressBar/InfoTime");
		text.text = string.Format("{0}{1}",DataMgr.Instance.UserData.VipPoint,DataMgr.Instance.UserData.VipLv<18?"/"+maxPt:string.Empty);
		pro.value = (float)DataMgr.Instance.UserData.VipPoint/maxPt;
	}

	private void OnVipInfoChanged()
	{
		var isWithBarInfo = uiData is SpeedUIDataWithBarInfo;

		if (isWithBarInfo)
		{
			var data = (SpeedUIDataWithBarInfo)uiData;
			if (data.barDataEx.Type == TimeQueueType.Vip_Exp)
			{
				UpdateVipInfo();
			}
		}
	}

	/// <summary>
	/// Applies an item's effect to the local bar when NotifySpeed reports one, but only for
	/// non-march bars whose remaining time exceeds the effect. For example, 3600 total, 600 passed
	/// and a 900-second item set the remaining time to 2100. A useType of 2 first charges the shop
	/// gold price and does nothing if gold is short. A useType of 1 afterwards raises the item
	/// count update, which rebuilds the recommendation.
	/// </summary>
	private void AdvanceSpeedExpression(int itemId, int useType)
	{
		var isWithBarInfo = uiData is SpeedUIDataWithBarInfo;

		if (!isWithBarInfo)
		{
			return;
		}

		var data = (SpeedUIDataWithBarInfo)uiData;
		var bar = data.barDataEx;

		if (bar == null)
		{
			return;
		}

		if (bar.Type == TimeQueueType.March)
		{
			return;
		}

		var value = ConfigMgr.Instance.getValue(itemId, "effect_value", "item_bag");

		if (string.IsNullOrEmpty(value))
		{
			return;
		}

		var timeInt = int.Parse(value);

		if (bar.Seconds - bar.PassSeds <= timeInt)
		{
			return;
		}


		if (useType == 2)
		{
			var goldText = ConfigMgr.Instance.getValue(itemId, "pricegold", "item_shop");

			if (string.IsNullOrEmpty(goldText))
			{
				return;
			}

			var needGold = long.Parse(goldText);

			if (DataMgr.Instance.UserData.Gold < needGold)
			{
				return;
			}

			DataMgr.Instance.UserData.UpdateUserGold((int)(DataMgr.Instance.UserData.Gold - needGold));
			UIMgr.Instance.BroadcastGoldToUI();
		}

		DataMgr.Instance.InternalChangeTimeEffectByType(bar.Type, bar.Seconds - bar.PassSeds - timeInt);

		if (useType == 1)
		{
			EventSysteam.RaiseNotifyItemUpdata(itemId, ItemMgr.Instance.GetHaveCountByItemID_Bag(itemId));
		}
	}

	/// <summary>
	/// Without the free-finish row, the upper background shrinks and the grid moves to match. The
	/// scroll view is reset for the new position.
	/// </summary>
	private void HideFreeCDItemOnThisUI()
	{
		m_tofinashItem.gameObject.SetActive(false);
		Bg_Upper.height = 100;
		Vector3 localPosition2 = ItemGrid.transform.localPosition;
		ItemGrid.transform.localPosition = new Vector3(localPosition2.x, 350f, localPosition2.z);
		ItemGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
	}

	/// <summary>
	/// Picks the free-finish row mode. A player in a league who has not applied for help gets mode
	/// 0. Otherwise remaining time within AdvanceFinishTime gives 1, within a day gives 2 and
	/// anything longer gives 3. For example, 4000 seconds left with a 300-second allowance gives
	/// mode 2.
	/// </summary>
	private void CreatFreeCDItemOnThisUI(BaseBar bar)
	{
		m_tofinashItem.gameObject.SetActive(true);
		Bg_Upper.height = 190;
		this.bar1.gameObject.SetActive(true);
		FreetoFinashItem component = this.m_tofinashItem.GetComponent<FreetoFinashItem>();
		BaseBar data2 = bar;
		if (DataMgr.Instance.LeagueData.SelfLeagueID != 0)
		{
			if (data2.isHelpApplyed)
			{
				if (data2.Seconds - data2.PassSeds <= DataMgr.Instance.AdvanceFinishTime)
				{
					component.InstItemInfo(1, data2);
				}
				else if (data2.Seconds - data2.PassSeds <= this.daySec)
				{
					component.InstItemInfo(2, data2);
				}
				else
				{
					component.InstItemInfo(3, data2);
				}
			}
			else
			{
				component.InstItemInfo(0, data2);
			}
		}
		else if (data2.Seconds - data2.PassSeds <= DataMgr.Instance.AdvanceFinishTime)
		{
			component.InstItemInfo(1, data2);
		}
		else if (data2.Seconds - data2.PassSeds <= this.daySec)
		{
			component.InstItemInfo(2, data2);
		}
		else
		{
			component.InstItemInfo(3, data2);
		}
	}

	private void BtnGold_View()
	{
		UIMgr.Instance.Open_UI_Charge_Gift_List();
	}

	/// <summary>
	/// Any successful reconnect closes the window, whatever the event data.
	/// </summary>
	private void ConnectLogic(CoreEvent<int> e)
	{
		this.Close_Page_Event();
	}
}
