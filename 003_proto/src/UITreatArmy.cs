/*
 * Shows the current castle's wounded troops or damaged traps and sends the heal or repair request.
 * Open loads the window asset. fillContent then picks Army or Trap mode from the argument,
 * snapshots the five resources, shows any running recovery bar and asks the server for army info.
 * The EID_SetTreatArmyPan reply goes through OnSetTreatPanel into SetTreatPanel, which sorts the
 * troops, presets each slider from the resource budget, builds the rows and selects them all.
 * EID_Treat_HurtInfo_Changed refreshes the cost labels, the selected count and the total time.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class UITreatArmy : UIBase
{
	private UIButton _btnReturn;

	private UILabel _lblMainTitle;

	private Transform _isTreating;

	private mProgressBar _isTreatingBar;

	private Transform _treatPanel;

	private UILabel _lblTreatNum;

	private UIGrid _tPanGrid;

	private Transform _treatItem;

	private Transform _resGrid;

	private UIButton _btnSelectAll;

	private UIButton _btnTreat;

	private int _needSeconds;

	private TreatType _treatType;

	/// <summary>
	/// Total wounded over every troop in the castle reply, not just the shown rows; set in
	/// SetTreatPanel and compared in BtnEvent_TreatArmy.
	/// </summary>
	private int _needTreat;

	private TreatArmyList _list;

	/// <summary>
	/// Keys in the same order as NeedRes, the Res_0 to Res_4 labels and the budget array in
	/// FilterTreatArmy, so the indexes of all these five-slot arrays must stay aligned.
	/// </summary>
	private readonly string[] _resString = new string[5] { "food", "wood", "stone", "iron", "sliver" };

	/// <summary>
	/// Resources held when the window filled; read once in fillContent and never refreshed by later
	/// events, so the red warning compares against this snapshot.
	/// </summary>
	private readonly long[] _resNum = new long[5];

	private readonly long[] _needResNum = new long[5];

	private readonly List<TreatArmyList.Item> _treatArmys = new List<TreatArmyList.Item>();

	public override void ClickReturnBack()
	{
		BtnEvent_Return();
	}

	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "TreatArmyUI");
	}

	protected override void addEventListener()
	{
		EventMgr.Instance.AddEventListener<bool>(ECoreEventType.EID_Treat_HurtInfo_Changed, OnTreatHurtInfoChanged);
		EventMgr.Instance.AddEventListener<AddSpeedData>(ECoreEventType.EID_SetTreatArmyPan, OnSetTreatPanel);
		EventMgr.Instance.AddEventListener<BaseBar>(ECoreEventType.EID_TreatArmyBarFin, OnTimeBarFinish);
	}

	protected override void removeEventListener()
	{
		EventMgr.Instance.RemoveEventListener<bool>(ECoreEventType.EID_Treat_HurtInfo_Changed, OnTreatHurtInfoChanged);
		EventMgr.Instance.RemoveEventListener<AddSpeedData>(ECoreEventType.EID_SetTreatArmyPan, OnSetTreatPanel);
		EventMgr.Instance.RemoveEventListener<BaseBar>(ECoreEventType.EID_TreatArmyBarFin, OnTimeBarFinish);
	}

	protected override void afterFillContent()
	{
		if (_treatType == TreatType.Army)
		{
			GuideConstants.Start("2201", 92201);
		}
	}

	public override void Dispose()
	{
		if (_treatArmys != null)
		{
			_treatArmys.Clear();
		}
		base.Dispose();
	}

	private void BtnEvent_Return()
	{
		// Pairs with whetherOpenSpacePage in SetTreatPanel, so an empty-state page does not
		// outlive the window.
		DataMgr.Instance.CloseSpacePage();
		Close();
	}

	protected override void fillContent()
	{
		_treatType = GetArgData<TreatType>();
		_btnReturn = getElement<UIButton>("Top/Btn_Return");
		_lblMainTitle = getElement<UILabel>("Top/lbl_Title");
		if ((bool)(UnityEngine.Object)_lblMainTitle)
		{
			_lblMainTitle.text = ((_treatType != TreatType.Trap) ? I18N.T("army_info_12") : I18N.T("btn_city_15"));
		}
		_isTreating = getChild("Mid/IsTreating");
		if ((bool)(UnityEngine.Object)_isTreating)
		{
			_isTreatingBar = getElement<mProgressBar>(_isTreating, "ProgressBar");
		}
		_treatPanel = getChild("Mid/InfoPanel");
		if ((bool)(UnityEngine.Object)_treatPanel)
		{
			_lblTreatNum = getElement<UILabel>(_treatPanel, "lbl_MaxNum");
			_tPanGrid = getElement<UIGrid>(_treatPanel, "View/Grid");
		}
		_treatItem = getChild("Mid/TreatItem");
		_resGrid = getChild("Mid/ResList/ResGrid");
		// Rows are spawned under the grid from the TreatItem template; _tPanGrid is used here
		// without a check, so the InfoPanel/View/Grid path must exist.
		_list = new TreatArmyList(_tPanGrid.transform, _treatItem);
		_btnSelectAll = getElement<UIButton>("Mid/Btn_All");
		_btnTreat = getElement<UIButton>("Mid/Btn_Treat");
		UILabel element = getElement<UILabel>("Mid/IsTreating/Btn_Speed/Label");
		element.text = I18N.T("25");
		UILabel element2 = getElement<UILabel>("Mid/Btn_All/Label");
		if ((bool)(UnityEngine.Object)element2)
		{
			element2.text = I18N.T("army_info_13");
			element2 = getElement<UILabel>("Mid/Btn_Treat/Label");
			element2.text = ((_treatType != TreatType.Trap) ? I18N.T("union_help_5") : I18N.T("union_help_6"));
		}
		SetButtonClickEvent(_btnReturn, BtnEvent_Return);
		SetButtonClickEvent(_btnTreat, BtnEvent_TreatArmy);
		SetButtonClickEvent(_btnSelectAll, BtnEvent_SelAll);
		UserCastleInfo curCastleInfo = DataMgr.CurCastleInfo;
		for (int i = 0; i < _resString.Length; i++)
		{
			_resNum[i] = curCastleInfo.GetResNum(_resString[i]);
		}
		UpdateResNum();
		TimeQueueType queueType = ((_treatType == TreatType.Trap) ? TimeQueueType.Recover_Trap : TimeQueueType.Recover_Troop);
		// Looks for a running recovery queue of this castle and this mode; when one is found the
		// info panel moves down to y=-34 to make room for its bar, otherwise it sits at y=20.
		BaseBar baseBar = DataMgr.Instance.AllBars.Find((BaseBar b) => b.CGuID == DataMgr.CCastleGuid && b.Type == queueType);
		if (baseBar != null)
		{
			_treatPanel.localPosition = new Vector3(0f, -34f, 0f);
			_isTreating.SetActive(true);
			getElement<UILabel>(_isTreatingBar.transform, "lbl_info").text = baseBar.TipContent;
			_isTreatingBar.CreatTimeBar(356f, baseBar);
			// The closure keeps the found bar, so the speed-up page opens for that queue.
			getElement<UIButton>(_isTreating, "Btn_Speed").onClick.Add(new EventDelegate(delegate
			{
				UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataWithBarInfo(baseBar));
			}));
		}
		else
		{
			_isTreating.SetActive(false);
			_treatPanel.localPosition = new Vector3(0f, 20f, 0f);
		}
		// The reply comes back as EID_SetTreatArmyPan and fills the rows through OnSetTreatPanel.
		NetMgr.Instance.UINetCastleMsg.Send_ArmyInfo_Request(DataMgr.CCastleGuid, queueType);
	}

	private void UpdateResNum()
	{
		// Zeroed first because the loop below only adds to the totals.
		UIUsefulTool.InitLongArray(_needResNum, 0);
		foreach (TreatArmyList.Item treatArmy in _treatArmys)
		{
			UserTroopInfo troopInfo = treatArmy.TroopInfo;
			for (int i = 0; i < _resString.Length; i++)
			{
				_needResNum[i] += troopInfo.HurtInfo.NeedRes[i];
			}
		}
		for (int j = 0; j < _resString.Length; j++)
		{
			UILabel element = getElement<UILabel>(_resGrid, string.Format("Res_{0}/lbl_Num", j));
			element.text = string.Format("{0}/{1}", UIUsefulTool.NumberFormat(_needResNum[j]), UIUsefulTool.NumberFormat(_resNum[j]));
			// A need above the snapshot paints the "need/have" text red; e.g. needing 1,500 food
			// while holding 1,200 turns that label red.
			if (_needResNum[j] > _resNum[j])
			{
				UiLabelText text = new UiLabelText(element.text, Color.red);
				element.SetText(text);
			}
			else
			{
				UiLabelText text = new UiLabelText(element.text, Color.white);
				element.SetText(text);
			}
		}
	}

	private void UpdataBtnTimeNum()
	{
		// With no rows both buttons are disabled, and the count and time labels keep their old
		// text.
		if (_treatArmys.Count > 0)
		{
			SetButtonEnable(_btnSelectAll);
			int num = 0;
			_needSeconds = 0;
			foreach (TreatArmyList.Item treatArmy in _treatArmys)
			{
				UserTroopInfo troopInfo = treatArmy.TroopInfo;
				num += troopInfo.HurtInfo.SelCount;
				_needSeconds += troopInfo.HurtInfo.NeedTime;
			}
			if (num > 0)
			{
				SetButtonEnable(_btnTreat);
			}
			else
			{
				SetButtonDisable(_btnTreat);
			}
			long num2 = ((_treatType == TreatType.Trap) ? DataMgr.CurCastleInfo.HurtTrapMaxNum : DataMgr.CurCastleInfo.HurtMaxNum);
			// The mode title comes first: 5 selected with a cap of 100 in Army mode shows the
			// army_info_18 text, then 5/100.
			_lblTreatNum.text = string.Format("{2} {0}/{1}", num, num2, (_treatType == TreatType.Army) ? I18N.T("army_info_18") : I18N.T("army_info_18_1"));
			getElement<UILabel>(_btnTreat.transform, "lbl_time").text = UIUsefulTool.FormatTimeStr(_needSeconds);
		}
		else
		{
			SetButtonDisable(_btnSelectAll);
			SetButtonDisable(_btnTreat);
		}
	}

	private void OnTreatHurtInfoChanged(CoreEvent<bool> e)
	{
		UpdateResNum();
		UpdataBtnTimeNum();
	}

	private void OnSetTreatPanel(CoreEvent<AddSpeedData> e)
	{
		DataMgr.CurCastleInfo.TreatSpeed = e.Data.TreatTimeSpeed;
		DataMgr.CurCastleInfo.ExpendSpeed = e.Data.ResExpendSpeed;
		// The panel is rebuilt from the castle's full troop table, not from the event, so
		// UserTroopFilter decides which troops show.
		List<UserTroopInfo> trains = new List<UserTroopInfo>(DataMgr.CurCastleInfo.Troops.Values);
		SetTreatPanel(trains);
	}

	private bool UserTroopFilter(UserTroopInfo troop)
	{
		bool result = false;
		// Troops with no wounded are never listed.
		if (troop.HurtNum == 0)
		{
			return result;
		}
		string value = ConfigMgr.Instance.getValue(troop.ID, "building", "fight_arms");
		// Army mode keeps troops whose fight_arms value is not "2", and Trap mode keeps only those
		// equal to "2". An empty or missing value hides the troop in both modes.
		if (!string.IsNullOrEmpty(value) && ((_treatType != TreatType.Army || !(value == "2")) && (_treatType != TreatType.Trap || !(value != "2"))))
		{
			result = true;
		}
		return result;
	}

	private void SetTreatPanel(List<UserTroopInfo> trains)
	{
		Log.I("build", "begin SetTreatPanel");
		if (trains == null)
		{
			Log.ETag("build", "trains is null");
		}
		else if (trains.Count == 0)
		{
			Log.ETag("build", "trains count is 0");
		}
		else if (_list == null)
		{
			Log.ETag("build", "list is null");
		}
		else
		{
			// Order matters: sorting first makes FilterTreatArmy hand resources to the highest IDs
			// before the lower ones.
			SortTreatArmy(trains);
			FilterTreatArmy(trains);
			_list.Init(trains, UserTroopFilter);
			// Rows of an earlier reply are dropped, so a second reply does not add them again.
			_treatArmys.Clear();
			int i = 0;
			for (int count = _list.Items.Count; i < count; i++)
			{
				_treatArmys.Add(_list.Items[i] as TreatArmyList.Item);
			}
			_needTreat = 0;
			// Counts every troop in the list, including those the filter hid.
			for (int j = 0; j < trains.Count; j++)
			{
				if (trains[j].HurtNum != 0)
				{
					_needTreat += trains[j].HurtNum;
				}
			}
			UpdataBtnTimeNum();
			// When nothing at all is wounded, the empty-state page opens with the mode's text.
			if (_needTreat == 0)
			{
				if (_treatType == TreatType.Trap)
				{
					DataMgr.Instance.whetherOpenSpacePage(0, "city_info_21", isBlack: true, -80f);
				}
				else
				{
					DataMgr.Instance.whetherOpenSpacePage(0, "city_info_20", isBlack: true, -80f);
				}
			}
			// Runs last so every row starts selected, through ToggleSelectAll on each item.
			BtnEvent_SelAll();
		}
		Log.I("build", "end SetTreatPanel");
	}

	private void BtnEvent_TreatArmy()
	{
		int num = 0;
		foreach (TreatArmyList.Item treatArmy in _treatArmys)
		{
			UserTroopInfo troopInfo = treatArmy.TroopInfo;
			num += troopInfo.AllNum;
		}
		// When the shown rows' AllNum total reaches the castle-wide wounded count, the hospital
		// effect (Army) or the wall effect (Trap) is removed before the request is sent.
		if (num >= _needTreat)
		{
			if (_treatType == TreatType.Army)
			{
				CitySceneMgr.Instance.HideBuildingEffect(BuildingType.btype_hospital);
			}
			else
			{
				UIMgr.Instance.Remove_Build_FX(30, "Wall_Fx");
			}
		}
		NetMgr.Instance.UINetCastleMsg.Send_Treat_Army_Resquest(DataMgr.CCastleGuid, DataMgr.Instance.CSGridInfo.CityLandID, _treatArmys, _treatType);
	}

	private void BtnEvent_SelAll()
	{
		foreach (TreatArmyList.Item treatArmy in _treatArmys)
		{
			treatArmy.ToggleSelectAll();
		}
	}

	private void OnTimeBarFinish(CoreEvent<BaseBar> e)
	{
		// Only the bar this window shows hides the progress part; other recovery bars that finish
		// are ignored.
		if (_isTreatingBar.Bar_Value == e.Data)
		{
			_isTreating.SetActive(false);
			_treatPanel.localPosition = new Vector3(0f, 20f, 0f);
		}
	}

	private void SortTreatArmy(List<UserTroopInfo> trains)
	{
		// Bubble sort by descending ID, in place; e.g. IDs 3, 7, 5 end as 7, 5, 3.
		for (int i = 0; i < trains.Count - 1; i++)
		{
			for (int j = 0; j < trains.Count - 1 - i; j++)
			{
				if (trains[j].ID < trains[j + 1].ID)
				{
					UserTroopInfo value = trains[j + 1];
					trains[j + 1] = trains[j];
					trains[j] = value;
				}
			}
		}
	}

	private void FilterTreatArmy(List<UserTroopInfo> troops)
	{
		UserCastleInfo curCastleInfo = DataMgr.CurCastleInfo;
		// Budget read fresh from the castle in the same order as _resString, then spent down troop
		// by troop.
		long[] array = new long[5]
		{
			curCastleInfo.Res_food.CurrentNum,
			curCastleInfo.Res_wood.CurrentNum,
			curCastleInfo.Res_stone.CurrentNum,
			curCastleInfo.Res_iron.CurrentNum,
			curCastleInfo.Res_sliver.CurrentNum
		};
		for (int i = 0; i < troops.Count; i++)
		{
			UserTroopInfo userTroopInfo = troops[i];
			if (userTroopInfo.HurtNum == 0)
			{
				userTroopInfo.SliderValue = 0f;
				continue;
			}
			// The slider starts full at 1, and each resource can only lower it.
			userTroopInfo.SliderValue = ((array.Length > 0) ? 1 : 0);
			int j = 0;
			int num = array.Length;
			while (j < num)
			{
				float preNeedRes = userTroopInfo.HurtInfo.GetPreNeedRes(j);
				// Worked case: 10 wounded at 3.0 food each need 30 food. With 20 left,
				// floor(20/3)=6 are affordable, the slider drops to 0.6 and 18 food is taken,
				// leaving 2 for later troops.
				int num2 = Mathf.CeilToInt(preNeedRes * (float)userTroopInfo.HurtNum);
				if (num2 > array[j])
				{
					int num3 = Mathf.FloorToInt((float)array[j] / preNeedRes);
					userTroopInfo.SliderValue = Mathf.Min(userTroopInfo.SliderValue, (float)num3 * 1f / (float)userTroopInfo.HurtNum);
					array[j] -= Mathf.CeilToInt((float)num3 * preNeedRes);
				}
				else
				{
					array[j] -= num2;
				}
				j++;
			}
		}
	}
}
