/*
 * Runs the forging screen. Once the layout asset loads, fillContent wires the title buttons, finds
 * the list grid and the progress bar, and builds a tab control. Top_ToggleChange is the hub: for
 * each selected tab it refreshes the equip time-queue bar, then fills the grid. On the first tab
 * it builds suit rows from the suit_bonus and item_equipment tables; on the other two it uses an
 * EquipFiller. The event handlers keep the bar tween, the per-suit owned counts in _suiteNum and
 * the render queue of "Upper" in step with forging progress. _currToggle holds the last selected
 * tab and is read by the refresh and item-click handlers, so those need a tab to have been
 * selected first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;

public class UIEquipForge : UIBase
{
	#region property

	/// <summary>
	/// Every listener added here has a matching removal in removeEventListener. Adding one without
	/// the other leaves a handler bound after the page is gone.
	/// </summary>
	protected override void addEventListener()
	{
		EventMgr.Instance.AddEventListener<BaseBar>(ECoreEventType.EID_OnBarFinished, BarFinishedClose);
		EventMgr.Instance.AddEventListener<EquipOperationType>(ECoreEventType.EID_Operation_Equip, FinishBar);
		EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_RefreshSpeedUIBar, OnRefreshProgressBar);
		EventMgr.Instance.AddEventListener<EUIPage>(ECoreEventType.EID_Refresh_UI, OnRefreshEffect);
		EventMgr.Instance.AddEventListener<BaseBar>(ECoreEventType.EID_UpdateProgressBar, UpDateItem);
		EventMgr.Instance.AddEventListener<EquipFillItem>(ECoreEventType.EID_EquipFillItemClicked, OnEquipFillItemClicked);
	}

	protected override void removeEventListener()
	{
		EventMgr.Instance.RemoveEventListener<BaseBar>(ECoreEventType.EID_OnBarFinished, BarFinishedClose);
		EventMgr.Instance.RemoveEventListener<EquipOperationType>(ECoreEventType.EID_Operation_Equip, FinishBar);
		EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_RefreshSpeedUIBar, OnRefreshProgressBar);
		EventMgr.Instance.RemoveEventListener<EUIPage>(ECoreEventType.EID_Refresh_UI, OnRefreshEffect);
		EventMgr.Instance.RemoveEventListener<BaseBar>(ECoreEventType.EID_UpdateProgressBar, UpDateItem);
		EventMgr.Instance.RemoveEventListener<EquipFillItem>(ECoreEventType.EID_EquipFillItemClicked, OnEquipFillItemClicked);
	}

	/// <summary>
	/// Each tab caption is written to two labels, the button's own and the one under its Sprite
	/// child, so both states of the tab read the same.
	/// </summary>
	private void ShowKeys()
	{
		var lable = getElement<UILabel>("Top_Group/Btn_all/Btn_1/Lbl_1");
		lable.text = I18N.T("city_interior_fun_forging");
		lable = getElement<UILabel>("Top_Group/Btn_all/Btn_1/Sprite/Lbl_1");
		lable.text = I18N.T("city_interior_fun_forging");

		lable = getElement<UILabel>("Top_Group/Btn_all/Btn_2/Lbl_2");
		lable.text = I18N.T("forge_strengthen_1");

		lable = getElement<UILabel>("Top_Group/Btn_all/Btn_2/Sprite/Lbl_2");
		lable.text = I18N.T("forge_strengthen_1");

		lable = getElement<UILabel>("Top_Group/Btn_all/Btn_3/Lbl_3");
		lable.text = I18N.T("forge_24");
		lable = getElement<UILabel>("Top_Group/Btn_all/Btn_3/Sprite/Lbl_3");
		lable.text = I18N.T("forge_24");
	}

	private void Tabs_OnTabPanelClicked(object sender, TabPanelClickEventArgs args)
	{
		// Switching tabs also fires for the toggle being turned off, and that call is ignored
		// here.
		if (args.Toggle.value)
		{
			Top_ToggleChange(args.Toggle);
		}
	}

	#endregion

	#region field

	private Transform suitItem;
	private UITable grid;
	private UIScrollView view;

	private Transform bar;
	private Transform mask;
	private BaseBar progressBar;
	private UISlider slider;
	private UIButton addSpeed;
	private UILabel timer;
	private Tween barTween;
	/// <summary>
	/// Stays null until the first tab is selected, yet UpDateItem and OnEquipFillItemClicked
	/// dereference it.
	/// </summary>
	private UIToggle _currToggle;
	/// <summary>
	/// Maps suit id to the label showing how many owned pieces belong to that suit. CreateSuitItem
	/// fills it and FinishBar updates the labels in place.
	/// </summary>
	private Dictionary<int, UILabel> _suiteNum;

	private Transform _topTitle;
	private Transform _equipItem;
	private EquipFiller _equipFiller;

    public int equipId = 10201;

	#endregion

	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Forging_EquippedUI");
	}

	private void CloseWindow()
	{
		Close();
        DataMgr.Instance.CloseSpacePage();
	}

	protected override void fillContent()
	{
		ShowKeys();
		var switchButton = getElement<UIButton>("Title/btn_Switch");
		SetButtonClickEvent(switchButton, ClickSwitch);
		var closeButton = getElement<UIButton>("Title/btn_Close");
		SetButtonClickEvent(closeButton, CloseWindow);
		_topTitle = getElement<Transform>("Item_Top");
		_equipItem = getElement<Transform>("EquipItem");
		getElement<UILabel>("Title/lbl_Title").text = I18N.T("forge_7");
		_suiteNum = new Dictionary<int, UILabel>();
		suitItem = getElement<Transform>("Item");
		grid = getElement<UITable>("DragPanel/Panel/Grid");
		view = getElement<UIScrollView>("DragPanel/Panel");

		bar = getElement<Transform>("Upper/bar");
		var itemtop = getElement<Transform>("Item_Top");
		mask = getElement<Transform>("Upper/Forging");
		slider = getElement<UISlider>(bar, "ProgressBar");
		addSpeed = getElement<UIButton>(bar, "Btn_speed");
		timer = getElement<UILabel>(bar, "ProgressBar/lbl_Time");

		getElement<UILabel>(bar, "ProgressBar/lbl_Name").text = I18N.T("forge_43");
		getElement<UILabel>(addSpeed.transform, "Label").text = I18N.T("btn_world_22");

		// "Upper" is held at render queue 4500. The speed-up button drops it to 3000 before
		// opening UI_SpeedUp, and OnRefreshEffect restores 4500 when a refresh names that page.
		UnityEngine.UnityEngineExtends.SetMaterialRenderQueue(getChild("Upper"), 4500);

		// Both stay hidden until SetBar finds a busy equip bar.
		bar.gameObject.SetActive(false);
		mask.gameObject.SetActive(false);

		// Passing true includes inactive toggles, so tabs hidden at load still join the tab
		// control.
		var toggles = this.getElement<Transform>("Top_Group/Btn_all").GetComponentsInChildren<UIToggle>(true);
		var tabControl = new UiTabControls(toggles);
		tabControl.OnTabPanelClicked += Tabs_OnTabPanelClicked;

		var particle = getChild("Upper/Forging_2/FX_Close");
		SetParicleSystemSortOrder(particle, 99);
	}

	void ClickSwitch()
	{
		UIMgr.Instance.Open(EUIPage.UI_Forge_Warehouse);
	}

	protected override void afterFillContent()
	{
		GuideConstants.Start("2301", 92301);
	}

	public override void ClickReturnBack()
	{
		Close();
	}

	protected override void LateUpdate()
	{
		base.LateUpdate();
		// Runs every frame, putting the close effect at sort order 99 while IsMax holds and at 0
		// otherwise.
		if (IsMax())
		{
			var particle = getChild("Upper/Forging_2/FX_Close");
			SetParicleSystemSortOrder(particle, 99);
		}
		else
		{
			var particle = getChild("Upper/Forging_2/FX_Close");
			SetParicleSystemSortOrder(particle, 0);
		}
	}

	public override void Dispose()
	{
		// The tween is killed before disposal so it stops writing to the slider once the page is
		// torn down.
		if (barTween != null)
		{
			barTween.Kill(false);
		}
		DisposeFiller();
		base.Dispose();
	}

	private void OnEquipFillItemClicked(CoreEvent<EquipFillItem> arg)
	{
		var name = _currToggle.name;
		UIData data = UIMgr.Instance.GetPage(EUIPage.UI_Forge_Warehouse);
		// Clicks are ignored while the warehouse page is open. Btn_1 has no case below, so on that
		// tab a click opens nothing.
		if (null != data)
		{
			return;
		}

		switch (name)
		{
			case "Btn_2":

				UIMgr.Instance.OpenWithObj(EUIPage.UI_Forging_Refining, arg.Data.EquipmentInfo);
				break;

			case "Btn_3":
				ForgeDataMgr.Instance.OperationType = EquipOperationType.EquipUpgrade;
				UIMgr.Instance.OpenWithObj(EUIPage.UI_Equip_Upgrade, arg.Data.EquipmentInfo);
				break;
		}
	}

	private void DisposeFiller()
	{
		if (_equipFiller != null)
		{
			_equipFiller.Dispose();
		}
	}

	/// <summary>
	/// Adds one row per suit_bonus key whose show level is at or below the player's level. For
	/// example, show 10 against level 8 is skipped. It does not clear the grid; RealCreateEquips
	/// does that first.
	/// </summary>
	private void CreateSuitItem()
	{
		var suitIds = ConfigMgr.Instance.get_All_key("suit_bonus");
		for (int i = 0, max = suitIds.Count; i < max; i++)
		{
			var suitId = suitIds[i];
			var suitInfo = ConfigMgr.Instance.getLine(suitId, "suit_bonus");
			if (suitInfo == null)
			{
				continue;
			}

			if (int.Parse(suitInfo["show"]) > DataMgr.Instance.UserData.Level)
			{
				continue;
			}

			var item = UnityEngineExtends.InstantiateObj(suitItem);

			var lable = getElement<UILabel>(item, "lbl_PName");
			lable.text = I18N.T(suitInfo["name"]);

			var jobNeedLabel = getElement<UILabel>(item, "lbl_Job");
			var jobId = int.Parse(suitInfo["zhiwei"]);
			var ss = string.Empty;
			if (jobId == 0)
			{
				ss = string.Format("({0})", I18N.T("suit_jobneed_02"));
			}
			else
			{
				// The localized text is first wrapped in parentheses and then used as a format
				// string for the job name. It therefore has to carry its own {0} placeholder.
				ss = string.Format("({0})", I18N.T("suit_jobneed_01"));
				ss = string.Format(ss, I18N.T(ConfigMgr.Instance.getValue(jobId, "job", "hero_job")));
			}

			// Wraps the text in NGUI colour markup, closed by [-].
			ss = string.Format("[{0}]{1}[-]", "00BDFF", ss);

			jobNeedLabel.text = ss;

			lable = getElement<UILabel>(item, "lbl_HelpInfo");
			lable.text = string.Format(I18N.T("suit_main_0"), I18N.T(suitInfo["key"]));

			var qualitySprite = getElement<UISprite>(item, "spr_icon2/Sprite");
			qualitySprite.spriteName = suitInfo["icon"];

			var num = getElement<UILabel>(item, "Tips2/Label");
			num.text = GetSuiteNum(suitId).ToString();
			// The label is kept so FinishBar can refresh the count without rebuilding rows.
			_suiteNum[suitId] = num;

			var number = getElement<UILabel>(item, "Tips/Label");
			var dictionary = ConfigMgr.Instance.getTable("item_equipment");
			var ids = dictionary.Keys.ToList();
			var suitTab = new Dictionary<string, Dictionary<string, string>>();
			// Sums the makeable count over this suit's pieces with equip_level "1" and rare "1",
			// matching the suit by string. The badge's parent is hidden when the sum is 0.
			long count = 0;
			for (int j = 0, max2 = ids.Count; j < max2; j++)
			{
				if (dictionary[ids[j]]["suit"].Equals(suitId + string.Empty) && dictionary[ids[j]]["equip_level"] == "1" && dictionary[ids[j]]["rare"] == "1")
				{
					count += ForgeDataMgr.GetCanMakeCount(int.Parse(ids[j]));
				}
			}

			number.text = count + string.Empty;
			number.transform.parent.gameObject.SetActive(count > 0);
			item.SetParent(grid.transform, false);
			// suitId is declared inside the loop body, so each row's closure captures its own
			// suit.
			UIEventListener.Get(item).onClick = () => UIMgr.Instance.OpenWithInt(EUIPage.UI_Equip_Make, suitId);
		}
	}

	/// <summary>
	/// Walks every owned equipment and looks up each item's suit column, counting string matches
	/// against suiteId. Cost grows with the size of the inventory.
	/// </summary>
	uint GetSuiteNum(int suiteId)
	{
		var ids = ForgeDataMgr.Instance.GetEquipKeys();
		uint count = 0;
		for (int i = 0; i < ids.Count; i++)
		{
			var id = ids[i];
			var data = ForgeDataMgr.Instance.GetEquip(id);
			var itemId = (int)data.item_id;
			string suit = ConfigMgr.Instance.getValue(itemId, "suit", "item_equipment");
			if (suiteId + string.Empty == suit)
			{
				count++;
			}
		}

		return count;
	}

	void SetBar()
	{
		// Clearing first stops repeated SetBar calls from stacking speed-up handlers.
		addSpeed.onClick.Clear();
		progressBar = DataMgr.Instance.AllBars.Find(
			b => b.CGuID == DataMgr.CCastleGuid && b.Type == TimeQueueType.Equip);
		if (progressBar != null && progressBar.IsBusy)
		{
			bar.gameObject.SetActive(true);
			mask.gameObject.SetActive(true);
			// Ticks every second to show remaining time. It returns false, ending itself, once the
			// bar is gone, elapsed exceeds the total, or the label is destroyed.
			TimerMgr.Instance.AddTimer(() =>
			{
				if (null == progressBar || progressBar.Seconds < progressBar.PassSeds || !timer)
				{
					return false;
				}

				timer.text = UIUsefulTool.FormatTimeStr(progressBar.Seconds - progressBar.PassSeds);
				return true;
			}, 0f, 1f, 0f);
			var seds = progressBar.Seconds - progressBar.PassSeds;
			// The slider starts at the elapsed fraction and tweens linearly to 1 over the
			// remaining seconds. For example, Seconds 100 and PassSeds 40 give 0.4, then 60 s to
			// full.
			slider.value = (float)progressBar.PassSeds / progressBar.Seconds;

			if (barTween != null)
			{
				barTween.Kill(false);
			}
			barTween = DOTween.To(() => slider.value, x => slider.value = x, 1, seds).SetEase(Ease.Linear);
			addSpeed.onClick.Add(
				new EventDelegate(() =>
				{
					UnityEngineExtends.SetMaterialRenderQueue(getElement<Transform>("Upper"), 3000);
					UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataWithBarInfo(progressBar));
				})
			);
		}
	}

	void UpDateItem(CoreEvent<BaseBar> e)
	{
		// Forces the last tab back on and rebuilds its list whenever a progress bar update is
		// broadcast.
		_currToggle.value = true;
		Top_ToggleChange(_currToggle);
	}

	
	void BarFinishedClose(CoreEvent<BaseBar> e)
	{
		if (null == progressBar || null == e.Data)
		{
			return;
		}

		// Only the bar SetBar found is acted on; completion of other bars is ignored.
		if (progressBar.BarId == e.Data.BarId)
		{
			mask.gameObject.SetActive(false);
			bar.gameObject.SetActive(false);
			if (barTween != null)
			{
				barTween.Kill(false);
			}
			grid.Reposition();
			view.ResetPosition();
		}
	}

	void OnRefreshProgressBar(CoreEvent<int> e)
	{
		if (null == progressBar)
		{
			return;
		}

		// e.Data carries a queue type as an int. On a match the tween restarts from the current
		// progress with the same arithmetic as SetBar.
		if ((int)progressBar.Type == e.Data)
		{
			if (barTween != null)
			{
				barTween.Kill(false);
			}

			var seds = progressBar.Seconds - progressBar.PassSeds;

			slider.value = (float)progressBar.PassSeds / progressBar.Seconds;

			barTween = DOTween.To(() => slider.value, x => slider.value = x, 1, seds).SetEase(Ease.Linear);
		}
	}

	private void FinishBar(CoreEvent<EquipOperationType> e)
	{
		var type = e.Data;
		switch (type)
		{
			// Only equip creation is handled. It reloads the bar and rewrites each cached suit
			// count. Suits not in _suiteNum, because of the level filter or because the first tab
			// was never built, are just logged.
			case EquipOperationType.CreateEquip:
				SetBar();
				var suitIds = ConfigMgr.Instance.get_All_key("suit_bonus");
				for (int i = 0, max = suitIds.Count; i < max; i++)
				{
					var suitId = suitIds[i];
					if (_suiteNum.ContainsKey(suitId))
					{
						var num = _suiteNum[suitId];
						num.text = GetSuiteNum(suitId).ToString();
					}
					else
					{
						Log.ETag("equip", "SuiteNum不包含:{0}", suitId);
					}
				}

				grid.Reposition();
				view.ResetPosition();
				break;
		}
	}

	void OnRefreshEffect(CoreEvent<EUIPage> e)
	{
		if (e.Data == EUIPage.UI_SpeedUp)
		{
			UnityEngineExtends.SetMaterialRenderQueue(getElement<Transform>("Upper"), 4500);
		}
	}

	#region toggleChange

	private void Top_ToggleChange(UIToggle go)
	{
		if (go.value)
		{
			// SetBar runs on every tab switch. CloseSpacePage clears any empty-list notice before
			// the new content is filled.
			SetBar();
			DataMgr.Instance.CloseSpacePage();
            var name = go.name;
            switch (name)
            {
                case "Btn_1"://制造
                    RealCreateEquips();
                    break;
                case "Btn_2"://精炼
                    RealCreateEquipsRefineItem();
                    break;
                case "Btn_3":
                    RealEquipsUpGrade();
                    break;
            }

            // Recorded only after filling, so handlers see the tab whose content is shown.
            _currToggle = go;
            grid.Reposition();
            view.ResetPosition();
        }
	}

    void RealCreateEquips()
    {
        // Old rows are removed first or suit rows would pile up on each switch.
        grid.transform.RemoveAllChildImmediate(0);
        CreateSuitItem();
    }

    void RealCreateEquipsRefineItem()
    {
        // The previous filler is disposed before a new one is built from the _topTitle and
        // _equipItem templates.
        DisposeFiller();
        if (_equipItem && _topTitle)
            _equipFiller = new EquipFiller(_topTitle, _equipItem)
            {
                OnNoEquip = OnNoEquip,
            };

        if(_equipFiller == null)
            Log.ETag("gem", "_equipFiller is null");
        else
            _equipFiller.Fill(grid);
    }

    /// <summary>
    /// Builds the same filler as the refine tab. The two differ only in the page
    /// OnEquipFillItemClicked opens, chosen by _currToggle.name.
    /// </summary>
    void RealEquipsUpGrade()
    {
        DisposeFiller();
        if (_equipItem && _topTitle)
            _equipFiller = new EquipFiller(_topTitle, _equipItem)
            {
                OnNoEquip = OnNoEquip,
            };
        if (_equipFiller == null)
            Log.ETag("gem", "_equipFiller is null");
        else
            _equipFiller.Fill(grid);
    }

    private void OnNoEquip()
    {
        // Shows the forge_31 notice at a vertical offset of -310. The next tab switch removes it
        // via CloseSpacePage.
        DataMgr.Instance.whetherOpenSpacePage(0, "forge_31", false, -310f);
    }

	#endregion
}
