/*
 * Binds one city card to a castle's data. The constructor caches the card's widgets and starts a
 * timer that refreshes the race-change countdown. Init fills the texts, magic bar and button
 * handlers from a UserCastleInfo. Each button handler stores its action code in CurrentBtn and
 * then dispatches the same EID_UI_UiCityViewItem event carrying this card. Receivers read
 * CurrentBtn against the Btn* constants to tell the actions apart. ChangeSelectCity and
 * UpdateCityRace adjust the card after Init, and Dispose removes the timer.
 */
using System.Collections.Generic;
using UnityEngine;

public class CityItem
{
	public const int BtnCheckCity = 1;

	public const int BtnChangeCity = 2;

	public const int BtnCityTrans = 3;

	public const int BtnCitySend = 4;

	public const int BtnRebuild = 5;

	public const int BtnChangeRace = 6;

	public const int BtnGotoMap = 7;

	/// <summary>
	/// Holds the last action code, one of the Btn* constants. It is set just before the shared
	/// event is dispatched so receivers can tell which button fired.
	/// </summary>
	public int CurrentBtn;

	private readonly CityViewItem _item;

	private UIProgressBar _ibar;

	private UILabel _ibarLable;

	private readonly UIButton _btnChange;

	private readonly UIButton _btnTrans;

	private readonly UIButton _btnSend;

	private readonly UIButton _btnCheck;

	private readonly Transform _cItem;

	private readonly UILabel _lblRaceTime;

	private readonly UISprite _cItemPic;

	private readonly UILabel _cItemLv;

	private readonly UILabel _cItemName;

	private readonly UILabel _cItemPos;

	private readonly UILabel _cItemRace;

	private readonly UILabel _cItemTroops;

	private readonly UIButton _cItemChangeRace;

	private readonly UILabel _cItemCityId;

	private int _timerId;

	private readonly GameObjectEvent _event = new GameObjectEvent();

	/// <summary>
	/// Stays 0 until Init, so timer ticks before Init look up castle GUID 0.
	/// </summary>
	public int CityId { get; private set; }

	public CityItem(Transform trans)
	{
		this._cItem = trans;
		GameObjectFinder gameObjectFinder = new GameObjectFinder(trans);
		this._lblRaceTime = gameObjectFinder.GetElement<UILabel>("TopView/lbl_ChangeRace");
		this._item = trans.GetComponent<CityViewItem>();
		this._btnChange = trans.FindChild("TopView/selectBtn/Btn_Change").GetComponent<UIButton>();
		this._btnTrans = trans.FindChild("TopView/selectBtn/Btn_Trans").GetComponent<UIButton>();
		this._btnSend = trans.FindChild("TopView/selectBtn/Btn_Send").GetComponent<UIButton>();
		this._btnCheck = trans.FindChild("TopView/Btn_Detail").GetComponent<UIButton>();
		this._cItemPic = trans.FindChild("TopView/spr_City").GetComponent<UISprite>();
		this._cItemLv = trans.FindChild("TopView/Level/lbl_Lv").GetComponent<UILabel>();
		this._cItemName = trans.FindChild("TopView/lbl_Name").GetComponent<UILabel>();
		this._cItemPos = trans.FindChild("TopView/lbl_Pos").GetComponent<UILabel>();
		this._cItemRace = trans.FindChild("TopView/lbl_Race").GetComponent<UILabel>();
		this._cItemTroops = trans.FindChild("TopView/lbl_TNum").GetComponent<UILabel>();
		this._cItemChangeRace = trans.FindChild("TopView/btn_ChangeRace").GetComponent<UIButton>();
		this._cItemCityId = trans.FindChild("TopView/lbl_InnerID").GetComponent<UILabel>();
		// The callback returns true only while a countdown is running. In that case it shows the
		// race name with the remaining time and hides the change-race button. With no time left it
		// hides the countdown, shows the race text, and shows the change-race button only for a
		// nonzero race. It returns false when the castle is missing or a label is null.
		this._timerId = TimerMgr.Instance.AddTimer(delegate
		{
			UserCastleInfo castleInfoByGuid = DataMgr.Instance.GetCastleInfoByGuid(this.CityId);
			if (castleInfoByGuid == null)
			{
				return false;
			}
			if (this._lblRaceTime == null)
			{
				return false;
			}
			if (this._cItemChangeRace == null)
			{
				return false;
			}
			int changeRaceLeftTime = castleInfoByGuid.ChangeRaceLeftTime;
			if (changeRaceLeftTime <= 0)
			{
				this._lblRaceTime.transform.SetActive(active: false);
				if (castleInfoByGuid.Race != 0)
				{
					this._cItemChangeRace.transform.SetActive(active: true);
					this._cItemRace.text = $"{I18N.T("city_info_3")}{I18N.T($"race_name_{(int)castleInfoByGuid.Race}")}";
				}
				else
				{
					this._cItemChangeRace.transform.SetActive(active: false);
					this._cItemRace.text = $"{I18N.T("city_info_3")}{I18N.T("player_guide_10")}";
				}
				return false;
			}
			this._lblRaceTime.transform.SetActive(active: true);
			this._cItemChangeRace.transform.SetActive(active: false);
			this._lblRaceTime.text = $"{I18N.T($"race_name_{(int)castleInfoByGuid.Race}")}({UIUsefulTool.FormatTimeStr(changeRaceLeftTime)})";
			return true;
		}, 0f, 1f, 0f);
	}

	public void Dispose()
	{
		// Clears the id after removing the timer, so a second Dispose does nothing.
		if (this._timerId > 0)
		{
			TimerMgr.Instance.RemoveTimer(this._timerId);
			this._timerId = 0;
		}
	}

	/// <summary>
	/// Compares the card's object name, which Init sets to the castle GUID string, with id. Dead
	/// cards are skipped and return false. The selected card shows its highlight and detail button
	/// and hides its action buttons; other cards do the reverse.
	/// </summary>
	public bool ChangeSelectCity(string id)
	{
		bool result = false;
		if (this._cItem == null)
		{
			Log.ETag("build", "cItem is null");
		}
		else if (!this._cItem.FindChild("TopView/DeadBg").gameObject.activeSelf)
		{
			bool active = this._cItem.name == id;
			this._cItem.FindChild("Select").SetActive(active);
			this._cItem.FindChild("TopView/selectBtn").SetActive(!active);
			this._cItem.FindChild("TopView/Btn_Detail").SetActive(active);
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Race 0 shows the player_guide_10 text and hides the change-race button; any other race shows
	/// its localized name. The countdown label is always hidden. The method returns false only when
	/// that label is null.
	/// </summary>
	public bool UpdateCityRace(RaceType raceType)
	{
		bool result = false;
		if (this._lblRaceTime == null)
		{
			return false;
		}
		UILabel component = this._cItem.FindChild("TopView/lbl_Race").GetComponent<UILabel>();
		if (raceType != 0)
		{
			component.text = $"{I18N.T("city_info_3")}{I18N.T($"race_name_{(int)raceType}")}";
		}
		else
		{
			component.text = $"{I18N.T("city_info_3")}{I18N.T("player_guide_10")}";
		}
		this._cItem.FindChild("TopView/btn_ChangeRace").gameObject.SetActive(raceType != RaceType.none);
		this._lblRaceTime.gameObject.SetActive(value: false);
		result = true;
		return result;
	}

	/// <summary>
	/// Returns false with a log when the CityViewItem component or the transform is missing. It
	/// returns false silently when castle is null.
	/// </summary>
	public bool Init(UserCastleInfo castle)
	{
		bool result = false;
		if (this._item == null)
		{
			Log.ETag("build", "item is null");
		}
		else if (this._cItem == null)
		{
			Log.ETag("build", "trans is null");
		}
		else if (castle != null)
		{
			this.CityId = castle.GUID;
			this._cItemCityId.text = castle.GUID.ToString();
			castle.SetCastleFace(this._cItemPic);
			this._cItemLv.text = $"Level.{castle.Level}";
			this._cItemName.text = $"{I18N.T("city_info_1")}{castle.Name}";
			// Uses colour and underline markup so the coordinates look like a link. The label is
			// wired to BtnEventGotoMap below.
			this._cItemPos.text = $"[1C86EE][u]K:{castle.KingID} X:{castle.Pos.x} Y:{castle.Pos.y}[/u][-]";
			if (castle.Race != 0)
			{
				bool active;
				// During a race-change countdown, the race label shows race_info_19 and the
				// countdown label is shown in place of the change-race button.
				if (castle.ChangeRaceLeftTime > 0)
				{
					active = true;
					this._cItemRace.text = I18N.T("race_info_19");
				}
				else
				{
					active = false;
					this._cItemRace.text = $"{I18N.T("city_info_3")}{I18N.T($"race_name_{(int)castle.Race}")}";
				}
				this._lblRaceTime.gameObject.SetActive(active);
				this._cItemChangeRace.gameObject.SetActive(!active);
			}
			else
			{
				this._cItemRace.text = I18N.T("city_info_17");
				this._cItemChangeRace.gameObject.SetActive(value: false);
			}
			List<BaseBar> allMarchs = DataMgr.Instance.GetAllMarchs(castle.GUID);
			int marchQueueMaxNum = DataMgr.Instance.GetMarchQueueMaxNum(castle.GUID);
			// Shows free march queues over the maximum. For example, a maximum of 5 with 2 marches
			// shows "3/5".
			this._cItemTroops.text = $"{I18N.T("march_info_15")}{marchQueueMaxNum - allMarchs.Count}/{marchQueueMaxNum}";
			this.CityId = castle.GUID;
			this._item.SetInfo(castle.Name, castle.GUID);
			// Renames the card to the GUID string, which ChangeSelectCity matches against.
			this._cItem.name = castle.GUID.ToString();
			this._ibar = this._cItem.FindChild("TopView/MagicBar").gameObject.GetComponent<UIProgressBar>();
			this._ibarLable = this._cItem.FindChild("TopView/MagicBar/InfoNum").gameObject.GetComponent<UILabel>();
			this._ibarLable.text = $"{castle.Res_magic.CurrentNum}/{castle.Res_magic.StoreNum}";
			// Skips the bar update when storage is 0 to avoid dividing by zero. For example, 300
			// of 1200 gives 0.25.
			if (castle.Res_magic.StoreNum != 0)
			{
				this._ibar.value = (float)castle.Res_magic.CurrentNum / (float)castle.Res_magic.StoreNum;
			}
			this._event.SetButtonClickEvent(this._cItemChangeRace, BtnEventChangeRace);
			this._event.SetButtonClickEvent(this._cItemPos.GetComponent<UIButton>(), BtnEventGotoMap);
			// Normal castles get all four action buttons. Dead castles show DeadBg, keep only the
			// detail button, and relabel and rewire it to rebuild. Any other state wires none of
			// these buttons.
			if (castle.State == CastleState.Normal)
			{
				this._event.SetButtonClickEvent(this._btnCheck, BtnEventCheckCity);
				this._event.SetButtonEnable(this._btnCheck, I18N.T("btn_world_13"), "Label");
				this._event.SetButtonClickEvent(this._btnChange, BtnEventChangeCity);
				this._event.SetButtonEnable(this._btnChange, I18N.T("btn_city_management_1"), "Label");
				this._event.SetButtonClickEvent(this._btnTrans, BtnEventCityTrans);
				this._event.SetButtonEnable(this._btnTrans, I18N.T("btn_city_management_2"), "Label");
				this._event.SetButtonClickEvent(this._btnSend, BtnEventCitySend);
				this._event.SetButtonEnable(this._btnSend, I18N.T("btn_city_management_3"), "Label");
			}
			else if (castle.State == CastleState.Dead)
			{
				this._cItem.FindChild("Select").SetActive(false);
				this._cItem.FindChild("TopView/DeadBg").SetActive(true);
				this._cItem.FindChild("TopView/selectBtn").SetActive(false);
				this._cItem.FindChild("TopView/Btn_Detail").SetActive(true);
				this._cItem.FindChild("TopView/btn_ChangeRace").SetActive(false);
				this._event.SetButtonEnable(this._btnCheck, I18N.T("build_info_14"), "Label");
				this._event.SetButtonClickEvent(this._btnCheck, BtnEventRebuild);
			}
			result = true;
		}
		return result;
	}

	private void BtnEventCheckCity()
	{
		this.CurrentBtn = 1;
		EventMgr.Instance.DispatchEvent(new CoreEvent<CityItem>(ECoreEventType.EID_UI_UiCityViewItem, this));
	}

	private void BtnEventChangeCity()
	{
		this.CurrentBtn = 2;
		EventMgr.Instance.DispatchEvent(new CoreEvent<CityItem>(ECoreEventType.EID_UI_UiCityViewItem, this));
	}

	private void BtnEventCityTrans()
	{
		this.CurrentBtn = 3;
		EventMgr.Instance.DispatchEvent(new CoreEvent<CityItem>(ECoreEventType.EID_UI_UiCityViewItem, this));
	}

	private void BtnEventCitySend()
	{
		this.CurrentBtn = 4;
		EventMgr.Instance.DispatchEvent(new CoreEvent<CityItem>(ECoreEventType.EID_UI_UiCityViewItem, this));
	}

	private void BtnEventRebuild()
	{
		this.CurrentBtn = 5;
		EventMgr.Instance.DispatchEvent(new CoreEvent<CityItem>(ECoreEventType.EID_UI_UiCityViewItem, this));
	}

	private void BtnEventChangeRace()
	{
		this.CurrentBtn = 6;
		EventMgr.Instance.DispatchEvent(new CoreEvent<CityItem>(ECoreEventType.EID_UI_UiCityViewItem, this));
	}

	private void BtnEventGotoMap()
	{
		this.CurrentBtn = 7;
		EventMgr.Instance.DispatchEvent(new CoreEvent<CityItem>(ECoreEventType.EID_UI_UiCityViewItem, this));
	}
}
