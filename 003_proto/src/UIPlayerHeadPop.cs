/*
 * A popup for picking a player head icon from the "lord_head_icon" config table and paying to
 * switch to it. Init looks up the panel elements, rebuilds the icon grid and starts the countdown,
 * and it reruns whenever a PlayerHeadIcoMsg event fires. Selecting a grid item sets _mItemId,
 * _mPropId and _mPropNum, which the confirm panel and the use or buy callbacks then read. The grid
 * panel and the confirm panel swap visibility, and the back key maps to tapping whichever
 * background is showing.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class UIPlayerHeadPop : UIBase
{
	private Transform _replaceAvatarGrid;

	private Transform _replaceAvatarConfirm;

	private Transform _iconItem;

	/// <summary>
	/// Item id that must be spent to switch to the selected head, read from the "change_item"
	/// column.
	/// </summary>
	private int _mPropId;

	private int _mPropNum;

	/// <summary>
	/// Id of the currently selected head, which is the row key used for every config lookup and for
	/// the icon request payload.
	/// </summary>
	private int _mItemId;

	private UIButton _btnEmploying;

	private UILabel _infoTime;

	private bool _isShowLableInfoTime;

	private UISprite _bgBlack;

	private UISprite _secondBgBlack;

	/// <summary>
	/// Seconds left on the equipped timed head, clamped so it never goes below zero.
	/// </summary>
	private int _tmepEndTime;

	/// <summary>
	/// Grid item currently highlighted; used to hide its Icon_box on a new selection and to ignore
	/// repeat clicks on the same item.
	/// </summary>
	private Transform _pre;

	private int _countDownTimeId = -1;

	public UIPlayerHeadPop()
	{
	}

	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
		AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(this.onLoadRes), "ui.ab", new string[]
		{
			"ReplaceAvatarPop"
		});
	}

	protected override void addEventListener()
	{
		EventSysteam.PlayerHeadIcoMsg += this.UpPlayerHeadIco;
	}

	protected override void fillContent()
	{
		this.Init();
	}

	protected override void removeEventListener()
	{
		TimerUtil.ClearTimer(this._countDownTimeId);
		EventSysteam.PlayerHeadIcoMsg -= this.UpPlayerHeadIco;
	}

	public override void ClickReturnBack()
	{
		// With the grid showing, the back key acts like a background tap, which closes the popup;
		// with the confirm panel showing, it returns to the grid instead.
		if (this._replaceAvatarGrid && this._replaceAvatarGrid.active)
		{
			UIEventListener.Get(this._bgBlack).onClick();
		}
		else if (this._replaceAvatarConfirm && this._replaceAvatarConfirm.active)
		{
			UIEventListener.Get(this._secondBgBlack).onClick();
		}
	}

	private void Init()
	{
		this._replaceAvatarGrid = base.getElement<Transform>("ReplaceAvatarGrid");
		this._replaceAvatarConfirm = base.getElement<Transform>("ReplaceAvatarConfirm");
		UISprite element = base.getElement<UISprite>(this._replaceAvatarGrid, "Top_info/Icon/player_box");
		if (element)
		{
			element.spriteName = ConfigMgr.Instance.getValue(DataMgr.Instance.UserData.VipLv, "box", "vip");
		}
		UILabel element2 = base.getElement<UILabel>(this._replaceAvatarGrid, "Top_Title");
		element2.text = I18N.T("lord_name_change2");
		this._iconItem = base.getElement<Transform>(this._replaceAvatarGrid, "DragPanel/Panel/IconItem");
		// The item acts only as a hidden template; CreateItem clones it for each head.
		this._iconItem.gameObject.SetActive(false);
		this._btnEmploying = base.getElement<UIButton>(this._replaceAvatarGrid, "Btn_Employing");
		base.SetButtonClickEvent(this._btnEmploying, new EventDelegate.Callback(this.EmployingButtonCallback));
		base.getElement<UILabel>(this._btnEmploying.transform, "Lbl").text = I18N.T("lord_name_change2");
		this._bgBlack = base.getElement<UISprite>(this._replaceAvatarGrid, "Bg-black");
		UIEventListener.Get(this._bgBlack.transform).onClick = new UIEventListener.VoidDelegate(this.CloseButtonFunc);
		this._infoTime = base.getElement<UILabel>(this._replaceAvatarGrid, "upper/lbl_Time");
		// The order matters: building the grid selects the equipped head, which sets _mItemId
		// before StartCountDownTime checks that head's "time" column.
		this.CreatHeadIcoItem();
		this.StartCountDownTime();
	}

	private void UpPlayerHeadIco()
	{
		this.Init();
	}

	private void StartCountDownTime()
	{
		// Clearing first keeps a rerun of Init from leaving an old timer still ticking alongside
		// the new one.
		TimerUtil.ClearTimer(this._countDownTimeId);
		this._isShowLableInfoTime = (ConfigMgr.Instance.getValue(this._mItemId.ToString(), "time", "lord_head_icon", true) != string.Empty);
		if (this._isShowLableInfoTime)
		{
			// Runs every 0.1 seconds until cleared, by the check below or by removeEventListener.
			this._countDownTimeId = TimerUtil.SetTimeoutRepeat(-1, 0.1f, delegate
			{
				// Only the equipped head has a live remaining time; after another head is picked,
				// the label keeps the static duration written by RefreshSelectIcoInfo.
				if (DataMgr.Instance.UserData.HeadId == this._mItemId)
				{
					// Example: end time 1000 and server time 940 give 60, and Clamp(60, 0, 60)
					// stays 60; server time 1010 gives -10, and Clamp(-10, 0, -10) returns the
					// minimum, 0.
					int num = DataMgr.Instance.UserData.HeadIcoEndTime - (int)DateTimeUtil.ServerTime;
					this._tmepEndTime = Mathf.Clamp(num, 0, num);
					// At zero the timer stops, but the final "0" label is still written below.
					if (this._tmepEndTime <= 0)
					{
						TimerUtil.ClearTimer(this._countDownTimeId);
					}
					UILabel label = this._infoTime;
					string text = string.Format("{0}：{1}", I18N.T("lord_name_change3"), UIUsefulTool.FormatTimeStr(this._tmepEndTime));
					this._infoTime.text = text;
					label.text = text;
				}
			});
		}
	}

	public void CreatHeadIcoItem()
	{
		// Builds the equipped head first so it sits at the front, then every other table row in
		// dictionary order. Keys are compared as strings and parsed as int, so a non-numeric key
		// throws.
		UIScrollView element = base.getElement<UIScrollView>(this._replaceAvatarGrid, "DragPanel/Panel");
		UIGrid element2 = base.getElement<UIGrid>(element.transform, "Grid");
		element2.transform.RemoveAllChild();
		this.CreateItem(element2.transform, DataMgr.Instance.UserData.HeadId);
		using (Dictionary<string, Dictionary<string, string>>.Enumerator enumerator = ConfigMgr.Instance.getTable("lord_head_icon").GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<string, Dictionary<string, string>> current = enumerator.Current;
				if (current.Key != DataMgr.Instance.UserData.HeadId.ToString())
				{
					this.CreateItem(element2.transform, int.Parse(current.Key));
				}
			}
		}
		// Forces an immediate layout of the new children and scrolls the panel back to its start.
		element2.repositionNow = true;
		element2.Reposition();
		element.ResetPosition();
	}

	private void CloseButtonFunc()
	{
		this.Close();
	}

	private void EmployingButtonCallback()
	{
		// The confirm panel is built from the _mPropId of the last selection, so it always
		// reflects the highlighted head.
		this._replaceAvatarGrid.gameObject.SetActive(false);
		this._replaceAvatarConfirm.gameObject.SetActive(true);
		this.InitConfirmPop();
	}

	private void CreateItem(Transform grid, int id)
	{
		Transform transform = this._iconItem.InstantiateObj();
		UIUsefulTool.SetGridChild(transform, grid.transform, true);
		UISprite element = base.getElement<UISprite>(transform, "Icon");
		UISprite element2 = base.getElement<UISprite>(transform, "Icon_box");
		UISprite element3 = base.getElement<UISprite>(transform, "Bg_Box");
		UISprite element4 = base.getElement<UISprite>(transform, "Grade");
		UILabel element5 = base.getElement<UILabel>(transform, "Grade/Label");
		// The head id is stored in the object name; SelectedItemFunc parses it back out.
		transform.name = id.ToString();
		element.spriteName = UIPlayerHeadPop.ShowPlayerHeadIco(id, HeadShape.square);
		// Only the equipped head shows the level, grade, background box and selection frame, and
		// it becomes the initial selection.
		if (DataMgr.Instance.UserData.HeadId == id)
		{
			element5.text = DataMgr.Instance.UserData.Level.ToString();
			this.SelectedItemFunc(transform);
		}
		element3.gameObject.SetActive(DataMgr.Instance.UserData.HeadId == id);
		element4.gameObject.SetActive(DataMgr.Instance.UserData.HeadId == id);
		element2.gameObject.SetActive(DataMgr.Instance.UserData.HeadId == id);
		UIEventListener.Get(transform).onClickTransform = new UIEventListener.TransformDelegate(this.SelectedItemFunc);
	}

	private void SelectedItemFunc(Transform tra)
	{
		// Clicking the already-selected item does nothing, which avoids redundant refreshes.
		if (this._pre != tra)
		{
			int num = int.Parse(tra.name.ToString());
			this._mItemId = num;
			if (this._pre != null)
			{
				this._pre.Find("Icon_box").gameObject.SetActive(false);
			}
			tra.Find("Icon_box").gameObject.SetActive(true);
			// The change button is disabled while the selected head is already equipped.
			this._btnEmploying.isEnabled = (DataMgr.Instance.UserData.HeadId != num);
			this.RefreshSelectIcoInfo();
			this._pre = tra;
		}
	}

	private void RefreshSelectIcoInfo()
	{
		// int.Parse on "change_item", "change_item_num" and "privilege" throws if the row lacks
		// these values or holds empty ones.
		Dictionary<string, string> line = ConfigMgr.Instance.getLine(this._mItemId.ToString(), "lord_head_icon", true);
		this._mPropId = int.Parse(line["change_item"]);
		this._mPropNum = int.Parse(line["change_item_num"]);
		Transform element = base.getElement<Transform>(this._replaceAvatarGrid, "upper");
		string text = line["time"];
		if (text != string.Empty)
		{
			element.gameObject.SetActive(true);
			// This shows the head's full configured duration, not the remaining time.
			this._infoTime.text = string.Format("{0}：{1}", I18N.T("lord_name_change3"), UIUsefulTool.FormatTimeStr(long.Parse(line["time"])));
		}
		else
		{
			element.gameObject.SetActive(false);
		}
		UILabel element2 = base.getElement<UILabel>(this._replaceAvatarGrid, "Top_info/Lbl_name");
		element2.text = I18N.T(line["name_key"]);
		UILabel element3 = base.getElement<UILabel>(this._replaceAvatarGrid, "Top_info/Lbl_Vip");
		element3.text = I18N.T(line["name_key"]);
		// A privilege of 0 hides the requirement line. Otherwise the line shows in green with an
		// extra suffix when the player's Privilege meets it, and in red when it does not.
		int num = int.Parse(line["privilege"]);
		if (num == 0)
		{
			UnityEngineExtends.SetActive(element3.transform, false);
		}
		else
		{
			UnityEngineExtends.SetActive(element3.transform, true);
			string text2 = string.Format(I18N.T("lord_name_change4"), num);
			if (DataMgr.Instance.UserData.Privilege >= num)
			{
				element3.text = string.Format("[{0}]{1}[-]", "004400", string.Format("{0}{1}", text2, I18N.T("lord_name_change5")));
			}
			else
			{
				element3.text = string.Format("[{0}]{1}[-]", "781000", text2);
			}
		}
		UILabel element4 = base.getElement<UILabel>(this._replaceAvatarGrid, "Top_info/Lbl_Thenumberof");
		element4.text = I18N.T(line["describe_key"]);
		UISprite element5 = base.getElement<UISprite>(this._replaceAvatarGrid, "Top_info/Icon");
		element5.spriteName = UIPlayerHeadPop.ShowPlayerHeadIco(this._mItemId, HeadShape.square);
	}

	private void InitConfirmPop()
	{
		// This reruns on every open, so the background handler is simply reassigned; tapping it
		// returns to the grid.
		this._secondBgBlack = base.getElement<UISprite>(this._replaceAvatarConfirm, "Bg-black");
		UIEventListener.Get(this._secondBgBlack).onClick = new UIEventListener.VoidDelegate(this.CancleButtonFunc);
		Dictionary<string, string> line = ConfigMgr.Instance.getLine(this._mPropId, "item_bag");
		UILabel element = base.getElement<UILabel>(this._replaceAvatarConfirm, "Top_Title");
		element.text = I18N.T("lord_name_change1");
		UISprite element2 = base.getElement<UISprite>(this._replaceAvatarConfirm, "Top_info/Icon");
		element2.spriteName = line["icon"];
		UILabel element3 = base.getElement<UILabel>(this._replaceAvatarConfirm, "Top_info/Lbl_name");
		element3.text = string.Format("{0}{1}", I18N.T("army_details_9"), ItemMgr.Instance.GetHaveCountByItemID_Bag(this._mPropId));
		UILabel element4 = base.getElement<UILabel>(this._replaceAvatarConfirm, "Top_info/Lbl_zuoyong");
		element4.text = I18N.T(line["key_description"]);
		UIButton element5 = base.getElement<UIButton>(this._replaceAvatarConfirm, "Btn_Employing");
		UILabel component = base.getElement<UILabel>(element5.transform, "Label");
		UILabel component2 = base.getElement<UILabel>(element5.transform, "lbl_count");
		int haveCountByItemID_Bag = ItemMgr.Instance.GetHaveCountByItemID_Bag(this._mPropId);
		// Owning the item leads to a plain use request. Otherwise a buy-and-use button shows the
		// "pricegold" shop price, and without enough gold it shows the price in red and links to
		// the charge popup.
		if (haveCountByItemID_Bag > 0)
		{
			component.transform.localPosition = Vector3.zero;
			component.text = I18N.T("item_info_8");
			component2.gameObject.SetActive(false);
			base.SetButtonClickEvent(element5, new EventDelegate.Callback(this.UseButtonCallback));
		}
		else
		{
			element5.transform.GetComponent<UISprite>().spriteName = "Btn_Yellow_3";
			component.transform.localPosition = new Vector3(0f, 9.7f, 0f);
			component.text = I18N.T("btn_buyandsue");
			component2.gameObject.SetActive(true);
			int num = int.Parse(FGetTableValue.Get_item_shop_Str(this._mPropId, "pricegold"));
			if (DataMgr.Instance.UserData.Gold >= num)
			{
				component2.text = string.Format("{0:N0}", num);
				base.SetButtonClickEvent(element5, new EventDelegate.Callback(this.BuyUseButtonOnCallback));
			}
			else
			{
				component2.text = string.Format("[FF6640]{0:N0}[-]", num);
				base.SetButtonClickEvent(element5, new EventDelegate.Callback(this.NotEnoughGold));
			}
		}
	}

	private void CancleButtonFunc()
	{
		this._replaceAvatarConfirm.gameObject.SetActive(false);
		this._replaceAvatarGrid.gameObject.SetActive(true);
	}

	/// <summary>
	/// Returns the AttainItemLv result, and shows an error dialog when it is false.
	/// </summary>
	private bool CheckLvTips()
	{
		if (ItemMgr.Instance.AttainItemLv(this._mPropId))
		{
			return true;
		}
		UIMgr.Instance.PopupDialog(null, I18N.T("alliance_administration_11_1"), I18N.T("research_16"), string.Format(I18N.T("prompt_info_48"), I18N.T("item_error_001")));
		return false;
	}

	private void UseButtonCallback()
	{
		// The popup closes whether or not the level check passes.
		bool flag = this.CheckLvTips();
		if (flag)
		{
			string json = string.Empty;
			// The server payload carries only the target head, for example {"icon_id":1002}.
			Hashtable hashtable = new Hashtable();
			hashtable.Add("icon_id", this._mItemId);
			json = JsonMapper.ToJson(hashtable);
			ItemMgr.Instance.UseItem_Request(this._mPropId, this._mPropNum, json);
		}
		this.Close();
	}

	private void BuyUseButtonOnCallback()
	{
		bool flag = this.CheckLvTips();
		if (flag)
		{
			string json = string.Empty;
			Hashtable hashtable = new Hashtable();
			hashtable.Add("icon_id", this._mItemId);
			json = JsonMapper.ToJson(hashtable);
			ItemMgr.Instance.buyitem_use_Request(1, this._mPropId, this._mPropNum, json);
		}
		this.Close();
	}

	private void NotEnoughGold()
	{
		// Opens the charge pack popup first, then closes this one.
		UIMgr.Instance.Open_UI_first_chargepacks_pop();
		this.Close();
	}

	/// <summary>
	/// The square shape reads the "icon" column and any other shape reads "icon_2" from the head's
	/// row in "lord_head_icon", returning the sprite name stored there.
	/// </summary>
	public static string ShowPlayerHeadIco(int headId, HeadShape shape = HeadShape.square)
	{
		string value = string.Empty;
		if (shape == HeadShape.square)
		{
			value = "icon";
		}
		else
		{
			value = "icon_2";
		}
		string value2 = ConfigMgr.Instance.getValue(headId.ToString(), value, "lord_head_icon", true);
		return value2;
	}
}
