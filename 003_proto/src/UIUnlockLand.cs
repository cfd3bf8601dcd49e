/*
 * Pops up the unlock dialog for the selected city land tile. fillContent branches on the tile's
 * LockLv. An empty value builds the unlock panel and asks the server for the real cost. Any other
 * value shows a second panel with the tile's minimum level. The cost reply arrives as
 * EID_ImmediateUnlock and fills the gold button and the time label, and an EID_UnlockLandFinished
 * event closes the window.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class UIUnlockLand : UIBase
{
	private const int BarMaxLength = 338;

	private Transform _unlockPop;

	private Transform _upUnlocking;

	private UIButton _upukBtnImmed;

	private UIButton _upukBtnClear;

	private mProgressBar _upTimebar;

	/// <summary>
	/// Count of unlocked lands, read in InitUnlockFields and sent with both the cost request and
	/// the instant-finish request; it stays 0 if there is no castle info.
	/// </summary>
	private int _lockedIndex;

	private CityLandInfo _landInfo;

	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "UnlockLandUI");
	}

	public override void ClickReturnBack()
	{
		CloseWindow();
	}

	protected override void fillContent()
	{
		_landInfo = GetArgData<CityLandInfo>();
		Transform child = getChild("BlackBg");
		// Clicking the dark backdrop closes the dialog.
		UIEventListener.Get(child).onClick = CloseWindow;
		if (string.IsNullOrEmpty(_landInfo.LockLv))
		{
			InitUnlockFields();
			NetMgr.Instance.UINetCastleMsg.Send_GetactualNeed_Request(DataMgr.CCastleGuid, TimeQueueType.UnlockLand, _lockedIndex, DataMgr.Instance.CSGridInfo.CityLandID);
		}
		else
		{
			InitFinishFields();
		}
	}

	protected override void addEventListener()
	{
		EventMgr.Instance.AddEventListener<BaseBar>(ECoreEventType.EID_UnlockLandFinished, TimeBarFinish);
		EventMgr.Instance.AddEventListener<ImmediateData>(ECoreEventType.EID_ImmediateUnlock, SetImmediateData);
	}

	protected override void removeEventListener()
	{
		EventMgr.Instance.RemoveEventListener<BaseBar>(ECoreEventType.EID_UnlockLandFinished, TimeBarFinish);
		EventMgr.Instance.RemoveEventListener<ImmediateData>(ECoreEventType.EID_ImmediateUnlock, SetImmediateData);
	}

	public override void Dispose()
	{
		// Stops the bar's motion before the window is torn down.
		if (_upTimebar != null)
		{
			_upTimebar.StopMoveBar();
		}
		base.Dispose();
	}

	private void InitUnlockFields()
	{
		_unlockPop = getChild("UnlockPop");
		UILabel element = getElement<UILabel>(_unlockPop, "lbl_title");
		_upUnlocking = _unlockPop.transform.FindChild("UnLocking");
		_upukBtnImmed = getElement<UIButton>(_unlockPop, "btn_Immed");
		_upukBtnClear = getElement<UIButton>(_unlockPop, "btn_clear");
		UILabel element2 = getElement<UILabel>(_upukBtnImmed.transform, "Label");
		element2.text = I18N.T("land_info_2");
		UserCastleInfo curCastleInfo = DataMgr.CurCastleInfo;
		if (curCastleInfo == null)
		{
			return;
		}
		_lockedIndex = curCastleInfo.BuildData.GetUnlockedLandNum();
		// The titles show the unlocked count minus 22; e.g. 25 unlocked lands show 3.
		element.text = string.Format(I18N.T("tile_info_1"), _lockedIndex - 22);
		getElement<UILabel>(_upUnlocking.transform, "lbl_Title").text = string.Format(I18N.T("tile_info_2"), _lockedIndex - 22);
		_unlockPop.SetActive(true);
		// A busy unlock queue, looked up with id 0, means some tile is already unlocking. In that
		// case the time label is hidden and the bar of that tile, found by its own land id, is
		// shown instead.
		BaseBar cityTimeBarInfo = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.UnlockLand, 0);
		if (cityTimeBarInfo != null && cityTimeBarInfo.IsBusy)
		{
			getChild(_unlockPop.transform, "lbl_UnlockTime").gameObject.SetActive(false);
			int cityUnlockingLandId = DataMgr.Instance.GetCityUnlockingLandId(DataMgr.CCastleGuid);
			BaseBar cityTimeBarInfo2 = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.UnlockLand, cityUnlockingLandId);
			if (cityTimeBarInfo2 != null)
			{
				_upUnlocking.SetActive(true);
				if (cityTimeBarInfo2.LandInfo != null)
				{
					// The progress component is added at runtime and wired to the Bar sprite and
					// the lbl_Time label before the bar starts. It is created only when the bar
					// carries LandInfo.
					_upTimebar = getChild(_upUnlocking.transform, "TimeBar").gameObject.AddComponent<mProgressBar>();
					_upTimebar.Bar_Block = getElement<UISprite>(_upTimebar.transform, "Bar");
					_upTimebar.Bar_MainText = getElement<UILabel>(_upTimebar.transform, "lbl_Time");
					_upTimebar.CreatTimeBar(338f, cityTimeBarInfo2);
				}
				getElement<UILabel>(_upukBtnClear.transform, "Label").text = I18N.T("research_16");
				SetButtonClickEvent(_upukBtnClear, BtnEventClose);
			}
		}
		else
		{
			Log.I("progressbar", "no progressbar is busy");
			_upUnlocking.SetActive(false);
			getElement<UILabel>(_upukBtnClear.transform, "Label").text = I18N.T("tile_info_3");
			// When the queue is idle, the second button starts the unlock instead of closing.
			SetButtonClickEvent(_upukBtnClear, BtnEventStartUnLock);
		}
	}

	private void InitFinishFields()
	{
		Transform child = getChild("UnlockPop2");
		UILabel element = getElement<UILabel>(child, "lbl_title");
		UILabel element2 = getElement<UILabel>(child, "lblDesc");
		UILabel element3 = getElement<UILabel>(child, "btnOk/Label");
		UIButton element4 = getElement<UIButton>(child, "btnOk");
		SetButtonClickEvent(element4, CloseWindow);
		child.SetActive(true);
		element.text = I18N.T("tile_info_9");
		element2.text = string.Format(I18N.T("tile_info_10"), _landInfo.MinLevel);
		element3.text = I18N.T("research_16");
	}

	private void BtnEventClose()
	{
		CloseWindow();
	}

	private void BtnEventStartUnLock()
	{
		NetMgr.Instance.UINetCastleMsg.Send_UnlockLand_Request(DataMgr.CCastleGuid, DataMgr.Instance.CSGridInfo.CityLandID);
	}

	private void CloseWindow()
	{
		Close();
	}

	private void TimeBarFinish(CoreEvent<BaseBar> e)
	{
		CloseWindow();
	}

	private void SetImmediateData(CoreEvent<ImmediateData> e)
	{
		// A gold value of -1 means the reply carries no instant price, so the button is left as it
		// is.
		if (e.Data.NeedGold != -1)
		{
			getElement<UILabel>(_upukBtnImmed.transform, "Lbl_goldNum").text = e.Data.NeedGold.ToString("N0");
			// Old handlers are cleared so a repeated reply does not stack clicks. A price such as
			// 1200 shows grouped (N0); if it is above the player's gold it turns red and the click
			// opens the charge pack instead of finishing.
			_upukBtnImmed.onClick.Clear();
			if (e.Data.NeedGold > DataMgr.Instance.UserData.Gold)
			{
				getElement<UILabel>(_upukBtnImmed.transform, "Lbl_goldNum").color = Color.red;
				SetButtonClickEvent(_upukBtnImmed, NotEnoughGold);
			}
			else
			{
				SetButtonClickEvent(_upukBtnImmed, BtnEventImmedFinish);
			}
		}
		// On the finish panel _unlockPop is never set, so this part is skipped.
		if ((bool)_unlockPop)
		{
			UILabel element = getElement<UILabel>(_unlockPop, "lbl_UnlockTime");
			if ((bool)(UnityEngine.Object)element)
			{
				// The time label comes back only if no progress bar was created, because a running
				// bar already shows the time.
				if (_upTimebar == null)
				{
					element.gameObject.SetActive(true);
				}
				element.text = string.Format(I18N.T("tile_info_8"), UIUsefulTool.FormatTimeStr(e.Data.NeedTime));
			}
			else
			{
				Log.ETag("ui", "lblTime is null");
			}
		}
	}

	private void BtnEventImmedFinish()
	{
		int num = DataMgr.Instance.GetCityUnlockingLandId(DataMgr.CCastleGuid);
		// A value of 0 means no tile is unlocking, so the selected grid tile is finished;
		// otherwise the camera first moves to the tile that is unlocking.
		if (num == 0)
		{
			num = DataMgr.Instance.CSGridInfo.CityLandID;
		}
		else
		{
			CitySceneMgr.Instance.MainCamMoveToLand(num, 3f);
		}
		NetMgr.Instance.UINetCastleMsg.Send_Immediately_Finish_Request(DataMgr.CCastleGuid, TimeQueueType.UnlockLand, _lockedIndex, num);
	}

	private void NotEnoughGold()
	{
		UIMgr.Instance.Open_UI_first_chargepacks_pop();
	}
}
