/*
 * Runs an alliance shop panel with three tabs: a shop list, a group-purchase view and a
 * contribution exchange list. Open requests the UI asset. fillContent looks up nodes, wires
 * buttons and popups, and records which items unlock at the shop building's next level.
 * afterFillContent then picks a tab from the int argument it was opened with. Refresh events
 * rebuild the item lists in a fixed order: destroy the old ones, create the groups, then append
 * the locked items. The shared _curType (0, 1 or 2) picks the currency shown, whether a finished
 * timer triggers a reload, and which log page opens.
 */
using System.Collections.Generic;

using proto.new_message;

using UnityEngine;

public class UIAllianceShop : UIBase
{
	/// <summary>
	/// Name of the asset loaded from the "ui.ab" bundle in Open.
	/// </summary>
	private readonly string UIAssetName = "Alliance_ShopUI";

	private const uint MaxTime = 7200;

	//联盟商店面板脚本
	//任意类型模板： 矩形图片(任意大小) + 十字形物品图标和辅助文本（不一定都有）
	/// <summary>
	/// 顶部动态显示界面标题
	/// </summary>
	private UILabel _topTitle;
	/// <summary>
	/// 返回区域三个位置节点是否显示由4种情况组合控制
	/// </summary>
	private Transform _returnBtn;
	/// <summary>
	/// 时间进度条
	/// </summary>
	private GameObject _timeBar;
	/// <summary>
	/// Added at runtime to the Top/Bar node in fillContent. When its OnEvtOver fires on the
	/// group-purchase tab, the lists are reloaded.
	/// </summary>
	private AntiClockWiseTimeBar _mTimeBar;
	/// <summary>
	/// tab按钮开关
	/// </summary>
	private UIToggle _tabL;
	private UIToggle _tabR;
	private UIToggle _tabG;
	/// <summary>
	/// tab按钮对应的容器
	/// </summary>
	/// <value>The shop contents.</value>
	private Transform _shopContent;
	private Transform _shopGxContent;
	/// <summary>
	/// Stays null when the Group_purchase node is missing. Every use checks for null, and
	/// Tab_RBtnFunc falls back to the shop tab in that case.
	/// </summary>
	private AllianceShopGroupPurchase _allianceShopGroupPurchase;
	private AllianceShopPop _mAllianceShopPop;
	private AllianceShopRule _allianceShopRule;

	private Transform _groupGrid;
	private Transform _groupGXGrid;
	private Transform _itemGroup;
	private Transform _item;
	private Transform _btnRule;
	private Transform _btnLog;


	private Transform _item2;

	//最高等级建筑解锁信息
	private readonly Dictionary<int, List<int>> _nextLvItemGroup = new Dictionary<int, List<int>>();
	//key类型-
	private readonly Dictionary<int, Transform> _itemGroupobjByType = new Dictionary<int, Transform>();
	/// <summary>
	/// Filled from AllianceShopMgr.ItemGroupByGX and keyed by group type, like _itemGroupobjByType.
	/// DestroyItem empties both before each rebuild.
	/// </summary>
	private readonly Dictionary<int, Transform> _itemGroupobjByGX = new Dictionary<int, Transform>();

	/// <summary>
	/// Locked next-level items that CreatNextLvItem adds to the shop grids. They are kept here so
	/// DestroyItem can remove them along with the groups.
	/// </summary>
	private readonly List<Transform> _nextItemGameobjectGroup = new List<Transform>();
	//最顶上提示文本改变
	private UILabel _topInfo;

	//打开时设置值读取Data
	private int _curType;
	/// <summary>
	/// Shows AllianceExplotit when _curType is 2 and AllianceConri otherwise, formatted with "N0":
	/// for example, 12345 appears as "12,345" in a culture whose group separator is a comma.
	/// </summary>
	private UILabel _allianceGlod;
	private UISprite _allianceGlodType;

	/// <summary>
	/// The last tab argument applied in afterFillContent. It starts at 0, so an argument of 0, or a
	/// repeat of the current one, switches nothing.
	/// </summary>
	int index;

	private UILabel _tobTabL;
	private UILabel _tobTabLEn;
	private UILabel _tobTabR;
	private UILabel _tobTabREn;

	private UILabel _bottomL;
	private UILabel _bottomR;

	/// <summary>
	/// Added to the AsUIWidget node in fillContent. Its Elemegroup holds one AsUIEleme per item
	/// group, and Updata_ElemePos recomputes their positions.
	/// </summary>
	private AsUIWidget _mAsUiWidget;
	private AsUIEleme _mAsUiEleme;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // onLoadRes receives the loaded asset. The node lookups in fillContent depend on this
        // asset's hierarchy.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

	/// <summary>
	/// Each subscription here has a matching removal in removeEventListener. A handler added here
	/// without a removal there would stay attached to the static EventSysteam events.
	/// </summary>
	protected override void addEventListener()
	{
		EventSysteam.TouchItem += TouchItemFunc;
		EventSysteam.UptateAShopUI += UptateAShopUIFunc;
		EventSysteam.ABuyReturn += ABuyReturnFunc;

		EventMgr.Instance.AddEventListener<int>(ECoreEventType.EID_Update_Allince_City_Info, Update_Allince_City_Info);
	}

	/// <summary>
	/// Updates only the amount. The currency icon stays as Type_Change last set it.
	/// </summary>
	void Update_Allince_City_Info(CoreEvent<int> e)
	{
		if (_curType == 2)
		{
			_allianceGlod.text = DataMgr.Instance.UserData.AllianceExplotit.ToString("N0");
		}
		else
		{
			_allianceGlod.text = DataMgr.Instance.UserData.AllianceConri.ToString("N0");
		}
	}
	/// <summary>
	/// 退回到该界面时调用
	/// 顺序是先==》clear==》init
	/// </summary>
	private void ABuyReturnFunc()
	{
		// Destroying first is needed because CreatShopItem calls Dictionary.Add, which throws on a
		// key that is already present. Locked items come last because they are appended into grids
		// that the group step creates.
		DestroyItem();
		//(View)createItemGroup
		CreatItemGroup();
		//(View)更新新解锁物品
		CreatNextLvItem();
	}
	/// <summary>
	/// Same rebuild as ABuyReturnFunc, but it also restarts the time bar with the manager's current
	/// times.
	/// </summary>
	private void UptateAShopUIFunc()
	{
		Start_TimeBar();
		DestroyItem();
		CreatItemGroup();
		CreatNextLvItem();
	}

	public override void Dispose()
	{
		// Each sub-panel is disposed and then nulled, so the null checks elsewhere skip it
		// afterwards.
		base.Dispose();
		//关闭List
		if (_allianceShopGroupPurchase != null)
		{
			_allianceShopGroupPurchase.Dispose();
			_allianceShopGroupPurchase = null;
		}
		if (_mAllianceShopPop != null)
		{
			_mAllianceShopPop.Dispose();
			_mAllianceShopPop = null;
		}
		if (_allianceShopRule != null)
		{
			_allianceShopRule.Dispose();
			_allianceShopRule = null;
		}

	}

	/// <summary>
	/// 配置界面内元素初始化
	/// </summary>
    protected override void fillContent()
    {
		_topInfo = getElement<UILabel>("Top_Info/Lbl_info");
		_topInfo.text = I18N.T("union_shop_comment");

		_topTitle = getElement<UILabel>("Top/TopBg/Label");
		_topTitle.text = I18N.T("union_building_5");

		_timeBar = getChild("Top/Bar").gameObject;
		// A new component is added on every fillContent call, and OnEvtOver is hooked to it so a
		// finished countdown reaches this panel.
		_mTimeBar = _timeBar.AddComponent<AntiClockWiseTimeBar>();
		_mTimeBar.OnEvtOver += OnEvtOver;

		_tabL = getElement<UIToggle>("Tab_button/Btn_1");
		_tabR = getElement<UIToggle>("Tab_button/Btn_2");
		_tabG = getElement<UIToggle>("Tab_button/Btn_City_02");

		_returnBtn = getChild("Top/Btn_Return");

		_shopContent = getChild("ShopContent");
		_shopGxContent = getChild("GXShopContent");

		var groupPurchase = getChild("Group_purchase");
		// Without this node, the group-purchase tab cannot open and falls back to the shop tab.
		if (groupPurchase != null)
			_allianceShopGroupPurchase = new AllianceShopGroupPurchase(groupPurchase);
		else
			Log.ETag("assets", "找不到团购界面的根节点");
		_groupGrid = getChild("ShopContent/Darg_panel/ScrollView/GroupGrid");
		_groupGXGrid = getChild("GXShopContent/Darg_panel/ScrollView/GroupGrid");

		_itemGroup = getChild("ItemGroup");
		_item = getChild("Item");
		_item2 = getChild("Item_2");

		_btnRule = getChild("ruleInfo_Btn");
		_btnLog = getChild("shopLog_Btn");

		_mAsUiWidget = getChild("AsUIWidget").gameObject.AddComponent<AsUIWidget>();

		//购买弹窗
		var pop = getChild("Buy_POP");
		// Uses Unity's implicit bool test on the Transform, which is false for a missing or
		// destroyed object.
		if (pop)
			_mAllianceShopPop = new AllianceShopPop(pop);
		else
			Log.ETag("assets", "找不到联盟商店购买弹窗界面的根节点");
		//规则弹窗
		var rule = getChild("Rule_descriptionPOP");
		if (rule)
			_allianceShopRule = new AllianceShopRule(rule);
		else
			Log.ETag("assets", "找不到联盟商店描述界面的根节点");
		//子窗口关闭界面设置
		UIEventListener.Get(_returnBtn).onClick = ReturnBtnFunc;

		//分支按钮设置
		UIEventListener.Get(_tabL).onClick = Tab_LBtnFunc;
		UIEventListener.Get(_tabR).onClick = Tab_RBtnFunc;
		UIEventListener.Get(_tabG).onClick = Tab_GBtnFunc;

		//hint按钮设置
		UIEventListener.Get(_btnRule).onClick = ruleInfo_BtnFunc;
		UIEventListener.Get(_btnLog).onClick = shopLog_BtnFunc;


		_tobTabL = getChild("Tab_button/Btn_1/Lbl_Shop").GetComponent<UILabel>();
		_tobTabR = getChild("Tab_button/Btn_2/Lbl_purchase").GetComponent<UILabel>();
		_tobTabLEn = getChild("Tab_button/Btn_1/Sprite/Lbl_Shop").GetComponent<UILabel>();
		_tobTabREn = getChild("Tab_button/Btn_2/Sprite2/Lbl_purchase").GetComponent<UILabel>();

		getElement<UILabel>("Tab_button/Btn_City_02/Label").text = I18N.T("union_shop_tab3");
		getElement<UILabel>("Tab_button/Btn_City_02/Btn_All_enable/Label").text = I18N.T("union_shop_tab3");
		//tab按钮设置名称
		_tobTabL.text = I18N.T("union_shop_tab1");
		_tobTabLEn.text = I18N.T("union_shop_tab1");
		_tobTabR.text = I18N.T("union_shop_tab2");
		_tobTabREn.text = I18N.T("union_shop_tab2");


		_bottomL = getChild("ruleInfo_Btn/Lbl_rule").GetComponent<UILabel>();
		_bottomR = getChild("shopLog_Btn/Lbl_Journal").GetComponent<UILabel>();
		_bottomL.text = I18N.T("union_116");
		_bottomR.text = I18N.T("union_shop_1");

		_allianceGlod = getElement<UILabel>("contribution_num/Lbl_num");

		_allianceGlodType = getElement<UISprite>("contribution_num/Icon");

		// Matches _curType's default of 0. CreatSecItem must run before any CreatShopItem call
		// because group sizes count the locked items it records.
		_allianceGlod.text = DataMgr.Instance.UserData.AllianceConri.ToString("N0");

		//创建最高等级解锁物品
		CreatSecItem();
    }

	/// <summary>
	/// 在该函数中控制界面的打开
	/// </summary>
	protected override void afterFillContent()
	{
		// With no argument, the tab selected in the prefab stays in place.
		if (!HasArg())
			return;

		var param = GetArgData<int>();
		if (param != index)
		{
			index = param;
			// Arguments 1, 2 and 3 map to the shop, group-purchase and contribution tabs; any
			// other value only updates index. Setting the toggle's value keeps the tab highlight
			// in sync with the content shown.
			switch (index)
			{
				case 1:
					{
						Tab_LBtnFunc();
						_tabL.value = true;
					}
					break;
				case 2:
					{
						Tab_RBtnFunc();
						_tabR.value = true;
					}
					break;
				case 3:
					{
						Tab_GBtnFunc();
						_tabG.value = true;
					}
					break;
			}
		}
	}

	/// <summary>
	/// 切换界面时移除监听
	/// </summary>
	protected override void removeEventListener()
	{
		EventSysteam.TouchItem -= TouchItemFunc;
		EventSysteam.UptateAShopUI -= UptateAShopUIFunc;
		EventSysteam.ABuyReturn -= ABuyReturnFunc;

		EventMgr.Instance.RemoveEventListener<int>(ECoreEventType.EID_Update_Allince_City_Info, Update_Allince_City_Info);
	}


	/// <summary>
	/// 每一帧更新只需要更新时间进度条
	/// </summary>
	void Update()
	{
		// Runs every frame and only forwards the tick to the group-purchase view.
		if (_allianceShopGroupPurchase != null)
			_allianceShopGroupPurchase.Update();
	}

	//点击购买
	private void TouchItemFunc(int id, int count)
	{
		// id and count come from the TouchItem event. The popup is skipped if its node was
		// missing.
		if (_mAllianceShopPop != null)
			_mAllianceShopPop.Show(id, count);
	}
	public override void ClickReturnBack()
	{
		ReturnBtnFunc();
	}

	//提示界面现实
	private void ruleInfo_BtnFunc()
	{
		if (_allianceShopRule != null) _allianceShopRule.Show();
    }

	private void shopLog_BtnFunc()
	{
		// Passes _curType so the log page matches the active tab.
		UIMgr.Instance.OpenWithInt(EUIPage.UI_Alliance_Shop_Log, _curType);
	}
	//界面关闭
	private void ReturnBtnFunc()
	{
		// Closes this panel and brings the alliance main page back.
		Close();
		UIMgr.Instance.Show(EUIPage.UI_AllianceMain);
	}

    private void OnEvtOver()
    {
        //时间到
        //重做lists
        if (_curType == 1)
        {
			// Invoke looks up "Delay" by its string name, so renaming Delay stops the refresh
			// without a compile error. The reload runs only on the group-purchase tab (type 1).
			Invoke("Delay", 1f);
        }
    }

	void Delay()
	{
		Log.I("timer", "时间到，刷新列表");
		// Asks the manager for a fresh shop list. The resulting update is expected to arrive
		// through the UptateAShopUI event.
		AllianceShopMgr.Instance.c2s_league_build_shop_list_request();

		if (_allianceShopGroupPurchase != null)
		{
			_allianceShopGroupPurchase.Show();
		}
	}

	//市政厅商店tab
	private void Tab_LBtnFunc()
	{
		//current type=0
		_curType = 0;
		_topInfo.text = I18N.T("union_shop_comment");

		// Shows the shop grid and hides the other two views. Type_Change and Start_TimeBar then
		// refresh the currency and timer.
		if (_shopContent)
			_shopContent.gameObject.SetActive(true);
		if (_allianceShopGroupPurchase != null)
			_allianceShopGroupPurchase.Hide();
		if (_shopGxContent)
			_shopGxContent.gameObject.SetActive(false);

		Type_Change();
		Start_TimeBar();
	}

	//团购tab
	private void Tab_RBtnFunc()
	{
        // Without the group-purchase view, the code resets to the shop tab's state and toggle
        // instead of opening an empty view.
        if (_allianceShopGroupPurchase == null)
        {
            // The error notice is skipped when VersionMgr.IsVerifyVersion is set.
            if (!VersionMgr.IsVerifyVersion)
                UIMgr.Instance.AddMainUINotify(I18N.T("city_interior_error"), false);
            //current type=0
            _curType = 0;
            _tabL.value = true;
			_topInfo.text = I18N.T("union_shop_comment");
        }
		else
		{
			//current type=1
			_curType = 1;
			_topInfo.text = I18N.T("union_shop_comment_2");

			if (_shopContent)
				_shopContent.gameObject.SetActive(false);
			if (_shopGxContent)
				_shopGxContent.gameObject.SetActive(false);
			_allianceShopGroupPurchase.Show();
		}
		Type_Change();
		Start_TimeBar();
	}

	//贡献兑换tab
	private void Tab_GBtnFunc()
	{
		// Shows only the contribution grid. Type 2 also makes the currency label show
		// AllianceExplotit.
		if(_allianceShopGroupPurchase != null)
			_allianceShopGroupPurchase.Hide();
		if (_shopContent)
		{
			_shopContent.gameObject.SetActive(false);
		}
		if (_shopGxContent)
			_shopGxContent.gameObject.SetActive(true);

		//current type=2
		_curType = 2;
		_topInfo.text = I18N.T("union_shop_comment_3");

		Type_Change();
		Start_TimeBar();
	}

	/// <summary>
	/// 改变根据类型显示联盟货币
	/// </summary>
	private void Type_Change()
	{
		// Type 2 uses AllianceExplotit and the GongXun icon; types 0 and 1 share AllianceConri and
		// the JuanXian icon.
		if (_curType == 2)
		{
			_allianceGlod.text = DataMgr.Instance.UserData.AllianceExplotit.ToString("N0");
			_allianceGlodType.spriteName = "Spr_LianMeng_GongXun";
		}
		else
		{
			_allianceGlod.text = DataMgr.Instance.UserData.AllianceConri.ToString("N0");
			_allianceGlodType.spriteName = "Spr_LianMeng_JuanXian";
		}
	}

	//删除有NGUI绘制的Item
	private void DestroyItem()
	{
		// Removes the group objects from both dictionaries and the locked items before clearing
		// the collections, so no destroyed Transform stays referenced.
		foreach (var kvp in _itemGroupobjByType)
		{
			kvp.Value.DestroyObj();
		}

		foreach (var kvp in _itemGroupobjByGX)
		{
			kvp.Value.DestroyObj();
		}

		_itemGroupobjByGX.Clear();
		_itemGroupobjByType.Clear();

		for (var i = 0; i < _nextItemGameobjectGroup.Count; i++)
		{
			_nextItemGameobjectGroup[i].DestroyObj();
		}
		_nextItemGameobjectGroup.Clear();
	}

	/// <summary>
	/// 绘制itemGroup
	/// </summary>
	private void CreatItemGroup()
	{
		// The shop grid uses the _item prefab and the contribution grid uses _item2. Both take
		// their group data from AllianceShopMgr.
		CreatShopItem(AllianceShopMgr.Instance.ItemGroupByType, _groupGrid, _itemGroupobjByType);
		CreatShopGXItem(AllianceShopMgr.Instance.ItemGroupByGX, _groupGXGrid, _itemGroupobjByGX);
	}


	/// <summary>
	/// (itemGroup)
	/// </summary>
	private void CreatShopItem(Dictionary<int, List<shop_item>> dic, Transform groupGrid, Dictionary<int, Transform> itemGroupobjByType)
	{
		// Cleared at the start of every call. Because CreatShopGXItem runs next and clears it too,
		// after CreatItemGroup the widget holds only the contribution groups' elements.
		_mAsUiWidget.Elemegroup.Clear();
		//创建尺寸大小不同的白板 (矩形块组内群)
		foreach (var kvp in dic)
		{
			//克隆prefab,加入NGUI的threadone节点下

			var itemGroup = _itemGroup.InstantiateObj();
			if (itemGroup == null)
			{
				Log.ETag("assets", "预制克隆失败");
			}
			else
			{
				// Each group clone is parented under the grid with its position and scale reset,
				// so it inherits the grid's layout space.
				itemGroup.parent = groupGrid;
				itemGroup.localPosition = Vector3.zero;
				itemGroup.localScale = Vector3.one;
				//add to ItemGroupobjByType
				itemGroupobjByType.Add(kvp.Key, itemGroup);
				//获取子节点
				var itemGrid = itemGroup.Find("ItemGrid").GetComponent<UIGrid>();
				//显示标题名称
				var lblTitle = itemGroup.Find("Top_type/Lbl_title").GetComponent<UILabel>();
				// The group's title comes from its type key, through ShowTitle.
				ShowTitle(lblTitle, kvp.Key);
				//创建group中的白板物品
				CreatItem(kvp.Value, itemGrid, _item);

				_mAsUiEleme = itemGroup.gameObject.AddComponent<AsUIEleme>();
				// Counts the group's offered items plus any locked next-level items of the same
				// type, because CreatNextLvItem appends those into this group's grid.
				int itemNum = kvp.Value.Count;
				if (_nextLvItemGroup.ContainsKey(kvp.Key))
				{
					itemNum = itemNum + _nextLvItemGroup[kvp.Key].Count;
				}

				// The last argument is the row count at four items per row. For example, 6 items
				// plus 3 locked gives 9 × 0.25 = 2.25, which rounds up to 3.
				_mAsUiEleme.Inst(158, 44, Mathf.CeilToInt(itemNum * 0.25f));
				_mAsUiEleme.SetElemeBGWidth();
				_mAsUiWidget.Elemegroup.Add(_mAsUiEleme);
			}
		}
		// Resets the starting offset before recomputing element positions.
		_mAsUiWidget.FristTab_Y = 0;
		_mAsUiWidget.Updata_ElemePos();
	}

	/// <summary>
	/// (itemGroup)
	/// </summary>
	private void CreatShopGXItem(Dictionary<int, List<shop_item>> dic, Transform _groupGrid, Dictionary<int, Transform> itemGroupobjByType)
	{
		//创建尺寸大小不同的白板 (矩形块组内群)
		_mAsUiWidget.Elemegroup.Clear();
		foreach (var kvp in dic)
		{
			//克隆prefab,加入NGUI的threadone节点下

			var itemGroup = _itemGroup.InstantiateObj();
			if (itemGroup == null)
			{
				Log.ETag("assets", "预制克隆失败");
			}
			else
			{
				itemGroup.transform.parent = _groupGrid;
				itemGroup.transform.localPosition = Vector3.zero;
				itemGroup.transform.localScale = Vector3.one;

				//add to ItemGroupobjByType
				itemGroupobjByType.Add(kvp.Key, itemGroup);
				//获取子节点
				var itemGrid = itemGroup.transform.Find("ItemGrid").GetComponent<UIGrid>();
				//显示标题名称
				var lblTitle = itemGroup.transform.Find("Top_type/Lbl_title").GetComponent<UILabel>();
				ShowTitle(lblTitle, kvp.Key);

				//创建group中的白板物品
				CreatItem(kvp.Value, itemGrid, _item2);

				_mAsUiEleme = itemGroup.gameObject.AddComponent<AsUIEleme>();
				int itemNum = kvp.Value.Count;
				if (_nextLvItemGroup.ContainsKey(kvp.Key))
				{
					itemNum = itemNum + _nextLvItemGroup[kvp.Key].Count;
				}

				_mAsUiEleme.Inst(158, 44, Mathf.CeilToInt(itemNum * 0.25f));
				_mAsUiEleme.SetElemeBGWidth();
				_mAsUiWidget.Elemegroup.Add(_mAsUiEleme);
			}
		}
		_mAsUiWidget.FristTab_Y = 0;
		_mAsUiWidget.Updata_ElemePos();
	}

	//show title
	private void ShowTitle(UILabel lblTitle,int type)
	{
        // Types 1 to 5 map to their localized titles. Any other type logs an error and leaves the
        // label empty.
        var title = string.Empty;
        if (type == 1)
        {
            title = I18N.T("union_shop_type1");
        }
        else if (type == 2)
        {
            title = I18N.T("union_shop_type2");
        }
        else if (type == 3)
        {
            title = I18N.T("union_shop_type3");
        }
        else if (type == 4)
        {
            title = I18N.T("union_shop_type4");
        }
        else if (type == 5)
        {
			title = I18N.T("union_shop_type5");
		}
        else
        {
			Debug.LogError("添加新类型：" + type);
        }

	  lblTitle.text = title ;
	}
	/// <summary>
	/// (使用u型)克隆出itemCount与Grid，ItemType个白板Item
	/// </summary>
	private void CreatItem(List<shop_item> itemGroup, UIGrid itemGrid, Transform prefab)
	{
		//remove all childs
		Transform trans = itemGrid.transform;
		// Clears items left over from an earlier build before cloning new ones.
		trans.RemoveAllChildImmediate();
		//克隆prefab,加入itemgroup节点下

		//根据当前types克隆相应的item
		for (var i = 0; i < itemGroup.Count; i++)
		{
			//克隆item预制
			var bagItem1 = prefab.InstantiateObj();
			if (bagItem1 == null)
			{
				Log.ETag("assets", "预制克隆失败");
			}
			else
			{
				//克隆的item挂上itemGrid下,并重新设置状态
				bagItem1.parent = trans;
				bagItem1.localPosition = Vector3.zero;
				bagItem1.localScale = Vector3.one;

				// Each clone is named after its item id.
				bagItem1.name = itemGroup[i].item_id.ToString();

				// AlliItem fills the clone from the shop_item record.
				var item = new AlliItem(bagItem1);
				item.Init(itemGroup[i]);
			}
		}

		// Asks the UIGrid to lay out the new children.
		itemGrid.repositionNow = true;
	}

	/// <summary>
	/// (itemGroup)初始化：保存商城约有下一等级而未解锁的物品
	/// </summary>
	private void CreatSecItem()
	{
		// The map is rebuilt on every call. If the castle or shop-building data is missing, it
		// stays empty, and groups are sized by their own items only.
		_nextLvItemGroup.Clear();
		if (DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle == null ||
			DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic == null ||
			!DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic.ContainsKey((int)ALLIANCE_CITY_BUILD_INDEX.UNION_SHOP))
		{
			Log.ETag("allianceshop", "DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle is null or not contains {0}",
				(int)ALLIANCE_CITY_BUILD_INDEX.UNION_SHOP);
			return;
		}
		//get Level
		var buildLv = DataMgr.Instance.AlliaCasDataMgr.m_My_League_Castle.Build_Dic[(int)ALLIANCE_CITY_BUILD_INDEX.UNION_SHOP];
		// Each row of the union_shop config table is keyed by item id and has "level" and "type"
		// columns. int.Parse throws if either is not a number.
		var unionShopTables = ConfigMgr.Instance.getTable("union_shop");

		foreach (var pair in unionShopTables)
		{
			// Keeps only rows one level above the building. For example, at building level 3, only
			// level-4 rows are recorded, grouped by type.
			if (int.Parse(pair.Value["level"]) == buildLv + 1)
			{
				var type = int.Parse(pair.Value["type"]);
				var itemId = int.Parse(pair.Key);
				if (!_nextLvItemGroup.ContainsKey(type))
				{
					_nextLvItemGroup[type] = new List<int>();
				}
				_nextLvItemGroup[type].Add(itemId);
			}
		}

	}
	/// <summary>
	/// (itemGroup)创建item从一级到末级的，未解锁的列表
	/// </summary>
	private void CreatNextLvItem()
	{
		// Locked items go only into groups of _itemGroupobjByType, the shop grids. A type with no
		// such group is logged and skipped.
		UIGrid temp = null;
		foreach (var pair in _nextLvItemGroup)
		{
			if (_itemGroupobjByType.ContainsKey(pair.Key))
			{
				temp =
					(_itemGroupobjByType[pair.Key].Find("ItemGrid").GetComponent<UIGrid>());
				for (int i = 0; i < pair.Value.Count; i++)
				{
					//克隆prefab
					var bagItem1 = _item.InstantiateObj();
					if (bagItem1 == null)
					{
						Log.ETag("assets", "预制克隆失败");
					}
					else
					{
						//克隆的prefab挂上itemGrid下
						bagItem1.parent = temp.transform;
						bagItem1.localPosition = Vector3.zero;
						bagItem1.localScale = Vector3.one;
						// Clicking a locked item shows a notice instead of opening the buy popup.
						UIEventListener.Get(bagItem1).onClick = () =>
						{
							UIMgr.Instance.AddMainUINotify(I18N.T("union_shop_3"), false);
						};

						
						//名称查询
						//表中名称替换key
						var iconSprite = bagItem1.Find("Icon").GetComponent<UISprite>();
						var lblName = bagItem1.Find("name").GetComponent<UILabel>();
						var numObj = bagItem1.Find("num").gameObject;
						var lblPrice = bagItem1.Find("price/num").GetComponent<UILabel>();
						// The price is read from union_shop by item id. The rest of the display
						// comes from the item_bag table.
						lblPrice.text = ConfigMgr.Instance.getValue(pair.Value[i], "price", "union_shop");
						var disableSprite = bagItem1.Find("Disable").GetComponent<UISprite>();
						// The Disable overlay marks the item as locked, and the count node is
						// hidden.
						disableSprite.gameObject.SetActive(true);
						numObj.gameObject.SetActive(false);
						var nameKey = ConfigMgr.Instance.getTable("item_bag")[pair.Value[i].ToString()]["key_name"];
						// The localized name is a format string filled with the item's rare value
						// from item_bag.
						lblName.text = string.Format(I18N.T(nameKey), ConfigMgr.Instance.getValue(pair.Value[i], "rare", "item_bag"));
						iconSprite.spriteName = ConfigMgr.Instance.getTable("item_bag")[pair.Value[i].ToString()]["icon"];
						var iconQ = bagItem1.Find("Icon/Box").GetComponent<UISprite>();
						// The frame sprite for the icon comes from Utils.GetQ applied to the
						// item's rare value.
						iconQ.spriteName = Utils.GetQ(ConfigMgr.Instance.getTable("item_bag")[pair.Value[i].ToString()]["rare"]);
						//创建TreasureBoxItemCount
						Utils.CreateItemCount(iconQ, ConfigMgr.Instance.getTable("item_bag")[pair.Value[i].ToString()], false);

						//把这些后续item加入objList中，方便销毁
						_nextItemGameobjectGroup.Add(bagItem1);
					}
				}
			}
			else
			{
				Debug.LogError("NO FIND " + pair.Key);
			}
		}
		if (temp != null)
			temp.repositionNow = true;
	}

	void Start_TimeBar()
	{
		// LeftTime and GroupPurchaseMaxTime are read from AllianceShopMgr each time, so a restart
		// reflects the manager's current values.
		Log.I("timer", "开启进度条，剩余时间:{0},总时间:{1}", AllianceShopMgr.Instance.LeftTime,
			AllianceShopMgr.Instance.GroupPurchaseMaxTime);
		_mTimeBar.CreatTimeInfo(AllianceShopMgr.Instance.LeftTime, AllianceShopMgr.Instance.GroupPurchaseMaxTime);
	}
}
