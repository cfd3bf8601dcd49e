/*
 * Builds and drives the research tree screen: tabs for six technology types, a scrolling grid of
 * three-column rows of tech cells, and a bar for the castle's current research. Every tab switch
 * goes through SwitchTags, whether it comes from a tab button, a horizontal swipe on the drag area
 * or a forced refresh. SwitchTags rebuilds the static PageItems table from the Research config,
 * recreates the grid cells, links prerequisite and dependent cells and asks the tech manager to
 * refresh. Event handlers then update single cells, the progress bar or the whole tab in place.
 * fillContent must run before afterFillContent, because SwitchTags relies on the fields and
 * toggles set up there.
 */
using UnityEngine;
using System.Collections;
using proto.new_message;
using System.Collections.Generic;
using DG.Tweening;

public class UITechnology : UIBase 
{
	#region 界面元素
	
	private UIButton _btnClose;
	private UIGrid _gGrid;
	private UIScrollView _mScrollView;
	private UIScrollView _mBtnScrollView;
	private Transform _tItem;
	private GameObject _isResearch;
	private mProgressBar _isReseBar;
	private Transform _topPanel;
	private UIScrollView _scrollView;
	private Transform _effectB;
	private Transform _effectG;
	private Transform _effectY;
	private GameObject _panelSlider;
	private UISprite _bg;
	/// <summary>
	/// Last vertical scroll offset of the tech grid, kept at zero or above by OnMomentumMove and
	/// reapplied after a forced rebuild. Being static, it carries over to later openings of the
	/// screen.
	/// </summary>
	private static float _curScroll;
	private Transform _anchor;
	private List<UIToggle> _toggles;
	private Transform _drag;
	private float _dragDistance;
	private Vector3 _dragOffset;
	/// <summary>
	/// Limits swipe switching to one tab change per press. It starts true, so drags with no press
	/// on the drag area before them do nothing.
	/// </summary>
	private bool _hasInvoke;

	#endregion

	/// <summary>
	/// Sets up the two-way mapping between tech type and tab position 1 to 6. This order must match
	/// the toggle buttons in the Grid, since InitFields labels button i+1 with the type mapped to
	/// i+1.
	/// </summary>
	public UITechnology()
	{
		_hasInvoke = true;
		UseSmooth = true;
		_listItems = new List<Transform>();
        SmoothZoomSpeed = 3f;
        _idealFov = 1.95f;
		var dic = new Dictionary<int, int>();
		dic.Add((int)TechType.TECH_TYPE_Naval, 1);
		dic.Add((int)TechType.TECH_TYPE_Infantry, 2);
		dic.Add((int)TechType.TECH_TYPE_Vehicle, 3);
		dic.Add((int)TechType.TECH_TYPE_Economic, 4);
		dic.Add((int)TechType.TECH_TYPE_Infrastructure, 5);
		dic.Add((int)TechType.TECH_TYPE_Militaryscience, 6);
		_type2IndexMap = dic;
		dic = new Dictionary<int, int>();
		dic.Add(1, (int)TechType.TECH_TYPE_Naval);
		dic.Add(2, (int)TechType.TECH_TYPE_Infantry);
		dic.Add(3, (int)TechType.TECH_TYPE_Vehicle);
		dic.Add(4, (int)TechType.TECH_TYPE_Economic);
		dic.Add(5, (int)TechType.TECH_TYPE_Infrastructure);
		dic.Add(6, (int)TechType.TECH_TYPE_Militaryscience);
		_index2TypeMap = dic;
	}

    /// <summary>
    /// Because this is static, a newly opened screen starts on the last shown tab unless the open
    /// argument or an active guide overrides it.
    /// </summary>
    private static int _curType = (int)TechType.TECH_TYPE_Naval;/*科技界面的疯狂跳转是的要打开的界面,使用静态变量修复问题*/
	/// <summary>
	/// Per tech type, the cells of that tab keyed by their position string. It is rebuilt on every
	/// SwitchTags, cleared in Dispose and shared by all instances.
	/// </summary>
	public static Dictionary<int, Dictionary<string,tItemInfo>> PageItems;
	private readonly List<Transform> _listItems;
	public float SmoothZoomSpeed;
	private float _idealFov;
	/// <summary>
	/// Clamped to 0.7 to 2, so setting 3 stores 2 and setting 0.5 stores 0.7.
	/// </summary>
	public float IdealFov
	{
		get {
			return _idealFov;
		}
		set {
			_idealFov = Mathf.Clamp(value, 0.7f, 2f);
		}
	}
	public bool UseSmooth;

	protected override bool UseSortOrder
	{
		get
		{
			return true;
		}
		set
		{
		}
	}

	public override void Open(UIData uidata, object data = null)
	{
		base.Open(uidata, data);
        // The screen's content is loaded asynchronously from the ui bundle, and onLoadRes receives
        // the loaded asset.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Technology_ResearchUI");
	}

    protected override void addEventListener()
    {
        // Each listener here has a matching removal with the same handler in removeEventListener,
        // so the two lists must be edited together.
        EventMgr.Instance.AddEventListener<int>(Events.DevelopUpgrade, OnSetAllItemView);
        EventMgr.Instance.AddEventListener<CityTechInfo>(Events.UpdateTechInfo, OnUpdateTechInfo);
        EventMgr.Instance.AddEventListener<int>(Events.RefreshProgressBar, OnRefreshProgressBar);
        EventMgr.Instance.AddEventListener<proto.new_message.s2c_buyitem_use_response>(Events.UpdatePlayerInfo, UpdateRes);
	}

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(Events.DevelopUpgrade, OnSetAllItemView);
        EventMgr.Instance.RemoveEventListener<CityTechInfo>(Events.UpdateTechInfo, OnUpdateTechInfo);
        EventMgr.Instance.RemoveEventListener<int>(Events.RefreshProgressBar, OnRefreshProgressBar);
        EventMgr.Instance.RemoveEventListener<proto.new_message.s2c_buyitem_use_response>(Events.UpdatePlayerInfo, UpdateRes);
	}

	protected override void fillContent()
	{
        // The open argument is a pair. The key is the tech type to show, and zero or less keeps
        // the previous tab. The value is a tech id for the guide hand, and zero means none.
        _techInfo = this.GetArgData<KeyValuePair<int, int>>();
		_mTaskTechId = _techInfo.Value;
		if (_techInfo.Key > 0)
		{
			_curType = _techInfo.Key;
		}

        // An active guide always lands on the economic tab, overriding the open argument.
        if (GuideMgr.Instance.IsGuideing)
		{
            _curType = (int)TechType.TECH_TYPE_Economic;
		}

        InitFields();
		SetTopInfo();

		// The anchor pins the tab strip to the left edge of its parent. Disabling and re-enabling
		// it restarts it. runOnlyOnce stays false until Wait sets it 0.05 seconds later, so the
		// anchor keeps repositioning while the layout settles.
		UIAnchor mAnchor = _anchor.gameObject.AddComponent<UIAnchor>();
		mAnchor.container = mAnchor.transform.parent.gameObject;
		mAnchor.side = UIAnchor.Side.Left;
		mAnchor.runOnlyOnce = false;
		mAnchor.enabled = false;
		mAnchor.enabled = true;
		StartCoroutine(Wait());
	}

	protected override void afterFillContent()
	{
		// forceUpdate makes SwitchTags rebuild even though _curType already equals the requested
		// type.
		SwitchTags(_curType,true);
		// The guide hand for a task tech appears half a second later, once the grid exists, and
		// never during the main guide.
		if(_mTaskTechId != 0 && GuideMgr.Instance.IsGuideing == false)
		{
			TimerMgr.Instance.AddTimer(Show_Guide_item,0.5f,0,0);
		}      
	}


	public override void ClickReturnBack()
	{
		// The back action closes the screen only when IsMax returns true.
		if (!IsMax())
			return;
		BtnEventClose();
	}

	IEnumerator Wait()
	{
		yield return new WaitForSeconds(0.05f);
		_anchor.GetComponent<UIAnchor>().runOnlyOnce = true;
	}

	protected override void handleLanguage()
	{
		UILabel mTitle = this.getElement<UILabel>("Top/lbl_Title");
		mTitle.text = I18N.T("research_19"); 
	}

    public override void Dispose()
    {
        // PageItems is cleared rather than set to null, so after disposal it is an empty, non-null
        // table.
        _isReseBar.StopMoveBar();
        if (PageItems != null)
        {
            PageItems.Clear();
        }

        base.Dispose();
    }
	/// <summary>
	/// Called while the grid scrolls with momentum. It records the panel's y position, clamped at
	/// zero, so a forced rebuild can restore it. Nothing is recorded while PageItems is empty.
	/// </summary>
	private void OnMomentumMove()
	{
		if (PageItems.Count > 0)
		{
			_curScroll = _mScrollView.panel.transform.localPosition.y;
			if (_curScroll <0)
			{
				_curScroll = 0;
			}
		}
	}
    private void InitFields()
    {
		_btnClose = this.getElement<UIButton>("Top/btn_Return");
		_mBtnScrollView = this.getElement<UIScrollView>("Upper/DragPanel_Button/Panel");
		_mScrollView = this.getElement<UIScrollView>("Mid/DragPanel/Panel");
		_mScrollView.onMomentumMove = OnMomentumMove;
		_gGrid = this.getElement<UIGrid>("Mid/DragPanel/Panel/Grid");
		_tItem = getChild("Item");
		_isResearch = getChild("Upper/BarUpper_BG").gameObject;
		_isReseBar = this.getElement<mProgressBar>(_isResearch.transform, "ProgressBar");
		_panelSlider = getChild("Upper/Panel_Slide").gameObject;
		_bg = this.getElement<UISprite>(_panelSlider.transform, "Slide_Trigger_R");
		_topPanel = getChild("Upper/DragPanel_Button");
		_scrollView = this.getElement<UIScrollView>(_topPanel, "Panel");
		_anchor = getChild("Upper/DragPanel_Button/Panel/Left");
		 _toggles = new List<UIToggle>();
		_drag = getChild("Mid/DragPanel/Drag");
		//btns
		var table = _anchor.transform.FindChild("Grid");
		int count = table.childCount;
		for (int i = 0; i < count; i++)
		{
            var btn = table.GetChild(i).FindChild("Btn_dark");
            btn.gameObject.name = (i + 1).ToString();
			var mlbl_Bright = this.getElement<UILabel>(btn, "Btn_bright/Label");
			var mlbl_Dark = this.getElement<UILabel>(btn, "Label");
			string idex =I18N.T("research_title_" + _index2TypeMap[i + 1]);
			mlbl_Dark.text = idex;
			mlbl_Bright.text = idex;
			_toggles.Add(btn.GetComponent<UIToggle>());
			// A copy of the loop counter is captured so each delegate keeps its own tab position
			// rather than the final value of i.
			int index = i + 1;
            SetButtonClickEvent(btn, delegate 
            { 
				SwitchTags(_index2TypeMap[index]);
            });
        }
		// This selects the first tab, and afterFillContent then selects the real starting tab
		// through SwitchTags.
		_toggles[0].value = true;
        //effects;
        _effectB = getChild("Technology_Effect_B");
        _effectG = getChild("Technology_Effect_G");
        _effectY = getChild("Technology_Effect_Y");
		
        SetButtonClickEvent(_btnClose, BtnEventClose);
		UIEventListener.Get(_drag).onPress += OnScrollPress;
		UIEventListener.Get(_drag).onDrag += OnScrollDrag;
		_panelSlider.SetActive(true);
		_scrollView.scrollWheelFactor = 0.2f;
		
    }
	/// <summary>
	/// On press, remembers where the pointer went down and allows one tab switch. On release, the
	/// start point is reset to the origin.
	/// </summary>
	void OnScrollPress(GameObject go, bool pressed)
	{
		if (pressed)
		{
			_hasInvoke = false;
			_dragOffset = Input.mousePosition;
		}
		else
		{
			_dragOffset = Vector3.zero;
		}
    }
	void OnScrollDrag(Transform go, Vector2 delta)
	{
		var pos = Input.mousePosition;
		// Distance is measured from the press point, not per frame. A swipe counts once it has
		// moved at least one pixel in total and more horizontally than vertically.
		_dragDistance = Vector3.Distance(pos,_dragOffset);
		if (_dragDistance >= 1)
		{
			var distance = pos - _dragOffset;
			if (Mathf.Abs(distance.x) > Mathf.Abs(distance.y) && !_hasInvoke)
			{
				var index = _type2IndexMap[_curType];
				// Dragging left moves to the next tab and dragging right to the previous one,
				// staying within positions 1 to 6. For example, on tab 3 a leftward swipe scrolls
				// the strip one step and switches to the type mapped to 4.
				if (distance.x < 0)
				{
					if (index < 6)
					{
						_scrollView.Scroll(1);
						SwitchTags(_index2TypeMap[index +1]);
					}
				}
				else
				{
					if (index > 1)
					{
						_scrollView.Scroll(-1);
						_scrollView.UpdatePosition();
						SwitchTags(_index2TypeMap[index - 1]);
					}
				}
				// Set even at the first or last tab, so further dragging in the same press does
				// nothing.
				_hasInvoke = true;
			}
		}
	}
	
	/// <summary>
	/// Links the cells of one tab in two passes. First each cell collects the positions of its
	/// prerequisites, then each cell collects the cells that list it as a prerequisite. It runs
	/// after the cells have their objects, because positions are compared with object names.
	/// </summary>
	private void InitDeps(int type)
	{
		var dataTbl = ConfigMgr.Instance.getTable("Research");
		var tmap = PageItems[type];
		//找子节点
		foreach (var item in tmap.Values)
		{
			if (item.tID != 0 && item.tObj)
			{
                item.parentItem = new List<string>();
                // Reads the prerequisite columns preb1 to preb4, where 0 means none. An id missing
                // from the table is logged and skipped. A prerequisite at the cell's own position,
                // or one already listed, is not added.
                for (int j = 1; j <= 4; j++)
                {
                    var parentItem = dataTbl[item.tID.ToString()][string.Format("preb{0}", j)];
                    if (parentItem != "0")
                    {
						if (dataTbl.ContainsKey(parentItem))
						{
							var itemName = dataTbl[parentItem]["position"];
							if (itemName != item.tObj.name && !item.parentItem.Contains(itemName))
							{
								item.parentItem.Add(itemName);
							}
						}
						else
						{
							Log.E("没有找到:" + parentItem);
						}
                    }
                }
            }
        }
		//查找是否为父节点
		foreach (var item in tmap.Values)
		{
			if(item.tID == 0)continue;
			item.childItem = new List<string>();
			// Every pair of cells is compared, so the cost grows with the square of the cell count
			// on the tab.
			foreach (var child in tmap.Values)
			{
				if(child.tID == 0 || child.tID == item.tID)continue;
				if(child.parentItem != null && child.parentItem.Contains(item.tObj.name)
					&& !item.childItem.Contains(child.tObj.name))
				{
					item.childItem.Add(child.tObj.name);
				}
			}
		}
    }

	private readonly Dictionary<int,int> _type2IndexMap;//toggles的value为类型：1,2,3,4,5,6
	private readonly Dictionary<int,int> _index2TypeMap;

	private KeyValuePair<int, int> _techInfo;
    private int _mTaskTechId;


    private void SwitchTags(int type,bool forceUpdate = false)
	{
		Log.I("technology", "SwitchTags type:{0},forceUpdate:{1}", type, forceUpdate);
		
		if(_curType == type && !forceUpdate)return;
		// Types whose enum value is at least the economic type scroll the tab strip to its right
		// end. The rest scroll it to the left end.
		if (type >= (int)TechType.TECH_TYPE_Economic)
		{
			_mBtnScrollView.SetDragAmount(1,0);
		}
		else
		{
			_mBtnScrollView.SetDragAmount(0,0);
		}
        // PageItems is rebuilt from config on every switch, so cell state from the previous build
        // is discarded.
        InitFillTable();
		if (!_type2IndexMap.ContainsKey(type))
		{
			GalveniaSDK.ReportException("technology", "typeMap does not contains " + type, "UITechnology.SwitchTags");
			return;
		}
		Log.DTag("technology", "SwitchTags typeMapIndex:{0}", _type2IndexMap[type]);
		// Each check reports the problem and returns before the grid is rebuilt. The toggle and
		// _curType change before the PageItems check, so they already show the new type if that
		// check returns.
		if (_toggles.Count <= _type2IndexMap[type]-1)
		{
			GalveniaSDK.ReportException("technology", "toggles less than " + (_type2IndexMap[type]-1), "UITechnology.SwitchTags");
            return;
		}
		_toggles[_type2IndexMap[type]-1].value = true;
		_curType = type;
		if (!PageItems.ContainsKey(type))
		{
			GalveniaSDK.ReportException("technology", "PageItems does not contains " + type, "UITechnology.SwitchTags");
            return; 
		}
		var tab = PageItems[type];
		// The grid height is the largest row number among the tab's positions. For example,
		// positions in rows 1, 2 and 5 give five rows of three, fifteen cells in all, with the
		// gaps left as empty cells.
		int Row = 0;
		foreach (var pos in tab.Keys)
		{
			int r = Utils.GetRow(pos);
			if (r > Row)
			{
				Row = r;
			}
		}
		int chidlCount = _gGrid.transform.childCount;
		// Old cells are destroyed immediately, last to first, so the grid holds only new cells
		// when it repositions.
		for (int i = chidlCount - 1; i >= 0; i--)
		{
			UnityEngine.UnityEngineExtends.DestroyImmediateObj(_gGrid.GetChild(i));
		}
		_listItems.Clear();
		_gGrid.Reposition();
		for (int row = 1; row < Row + 1; row++)
		{
			for (int col = 1; col < 4; col++)
			{
				Transform trans = UnityEngine.UnityEngineExtends.InstantiateObj(_tItem);
				if (trans)
				{
					// The cell is named with its position string. PageItems, InitDeps,
					// OnSetAllItemView and ItemButtonPressed all find the cell again by that name.
					trans.name = Utils.GetPos(type, row, col);
					if (tab.ContainsKey(trans.name))
					{
						tab[trans.name].Init(trans, tab[trans.name].tID);
						var btn = trans.transform.FindChild("main_bg").GetComponent<UIButton>();
						if (btn != null)
						{
							SetButtonClickEvent(btn, ItemButtonClick, tab[trans.name]);
							SetButtonPressEvent(btn.gameObject, ItemButtonPressed);
						}
					}
					else
					{
						// A position with no tech keeps its slot to preserve the three-column
						// layout, but shows no background and no connector line.
						trans.transform.FindChild("main_bg").gameObject.SetActive(false);
						UnityEngine.UnityEngineExtends.DestroyImmediateObj(trans.transform.FindChild("line"));
					}
					_listItems.Add(trans);
					UIUsefulTool.SetGridChild(trans, _gGrid.transform, true);
				}
			}
		}
		_gGrid.Reposition();
		// The scroll panel is reset to the top, and a forced update moves it back by _curScroll
		// after 0.05 seconds.
		var panel = _gGrid.transform.parent.GetComponent<UIPanel>();
		panel.transform.localPosition = Vector3.zero;
		panel.clipOffset = Vector2.zero;
		InitDeps(type);
		// Half a second after the rebuild, a request block opens if the castle message flag
		// showPop is set.
		TimerMgr.Instance.AddTimer(() => {
			//显示升级状态
            if (NetMgr.Instance.UINetCastleMsg.showPop)
            {
                UIMgr.Instance.OpenReqBlock();
            }
			return false;
		}, 0.5f, 0);
		DataMgr.Instance.TechMgr.RefreshCurTechInfo();
		if (forceUpdate)
		{
			//大气泡必须刷新列表才可用
      TimerMgr.Instance.AddTimer(()=> {
                // Restores the offset saved by OnMomentumMove, since the panel was just reset to
                // zero.
                _mScrollView.MoveRelative(new Vector3 (0, _curScroll));
                return false;
            }, 0.05f);
		}		
	}

    /// <summary>
    ///设置界面上方栏信息 
    /// </summary>
    private void SetTopInfo()
    {
        List<BaseBar> queue = DataMgr.Instance.AllBars;
        // Only develop-queue bars of the current castle count, and only the first of them is
        // shown.
        List<BaseBar> queueDevelop = queue.FindAll(bar => bar.CGuID == DataMgr.CCastleGuid && bar.Type == TimeQueueType.Develop);
        if (queueDevelop.Count <= 0)
        { 
            // With no research, the bar is hidden and the anchor sits at y 476. With research, the
            // anchor moves down to 388 to make room for the bar.
            getChild("Mid/AnchorTLeft").localPosition = new Vector3(-300, 476, 0);
            this._isResearch.SetActive(false);
        }
        else
        {
            int develop = 0;//（暂时只有一个队列）
            BaseBar bInfo = queueDevelop[develop];
            if (bInfo != null&&bInfo.TechInfo != null && bInfo.TechInfo.ID > 0)
            {
                this._isResearch.SetActive(true);
                this.getElement<UILabel>(_isResearch.transform, "ProgressBar/lbl_Name").text = I18N.T(ConfigMgr.Instance.getValue(bInfo.TechInfo.ID, "key_1", "Research"));
                getChild("Mid/AnchorTLeft").localPosition = new Vector3(-300, 388, 0);
                // The time bar is drawn 40 units narrower than its widget.
                _isReseBar.CreatTimeBar(_isReseBar.GetComponent<UIWidget>().width-40,bInfo);
            }
            else
            {
                getChild("Mid/AnchorTLeft").localPosition = new Vector3(-300, 476, 0);
                this._isResearch.SetActive(false);
            }
        }
        if (this._isResearch && _isResearch.activeSelf)
        {
            // The tab strip moves up by 40 when the research bar is hidden.
            _topPanel.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            _topPanel.localPosition = new Vector3(0, 40, 0);
        }
    }

    private void BtnEventClose()
    {
        Close();
	}
	/// <summary>
	/// 填充PageItems:
	/// postionID(如10100）
	/// </summary>
	private void InitFillTable()
    {
		// Walks the Research table in the order its keys come back, treating consecutive rows with
		// one position as levels of one tech. For example, three adjacent rows at one position
		// give one cell: its tID is the first row's key and its maxLv is 3. If that position
		// reappears after another one, the count restarts and overwrites maxLv, while tID stays
		// from the first run.
		var dataDic = ConfigMgr.Instance.getTable("Research");
		var dataKeys = new List<string>(dataDic.Keys);
		//容器中间量
		int cacheIndex = 0;
		string cachePos = string.Empty;
        PageItems = new Dictionary<int, Dictionary<string, tItemInfo>>();
        //按情况往tables插入数据
		for (int i = 0; i < dataKeys.Count; i++)
		{
			var dicItem = dataDic[dataKeys[i]];
			var pos = dicItem["position"];
			// The tab type comes from the position via Utils.GetTp. A tab's dictionary is created
			// the first time one of its positions appears.
			int tp = Utils.GetTp(pos);
			if(PageItems.ContainsKey(tp) == false)
				PageItems.Add(tp,new Dictionary<string, tItemInfo>());
			if (cachePos != pos)
			{
				var info = new tItemInfo();
				info.tID = int.Parse(dataKeys[i]);
				if(!(PageItems[tp].ContainsKey(pos)))
					PageItems[tp].Add(pos, info);
				cacheIndex = 0;
				cachePos = pos;
			}
			if (cachePos == pos)
			{
				cacheIndex++;
				if(PageItems[tp].ContainsKey(pos))
	                PageItems[tp][pos].maxLv = cacheIndex;
            }

		}
    }


	/// <summary>
	/// Refreshes every built cell of the current tab. Cells with city tech data at their position
	/// show that data, and the rest are checked for unlocking. Lines are drawn in a second pass, so
	/// every cell's state is final before connectors appear.
	/// </summary>
	private void OnSetAllItemView(CoreEvent<int> e)
	{
        if (PageItems == null)
            return;
		foreach (var item in PageItems[_curType].Values)
		{
			if (item.tID != 0 && item.tObj)
			{
				// The object name is the position string, parsed here as the city technology key.
				var key = int.Parse(item.tObj.name);
				if (DataMgr.Instance.TechMgr.CityTechnology.ContainsKey(key))
				{
					SetItemTechInfoView(item, DataMgr.Instance.TechMgr.CityTechnology[key]);
				}
				else
				{
					SetItemLockView(item);
				}
			}
		}
		foreach(var item in PageItems[_curType].Values)
		{
			if (item.tID != 0 && item.tObj)
			{
				item.ShowLines();
			}      
		}
	}

    /// <summary>
    /// Unlocks the cell only if every nonzero prerequisite in preb1 to preb3 is developed. The
    /// highest built level of the required building's type must also reach the level configured for
    /// that building. Otherwise the cell is left unchanged.
    /// </summary>
    void SetItemLockView(tItemInfo item)
	{
		bool unLock = true;
		int prePos;
		for (int i = 1; i <= 3; i++)
		{
			string key = string.Format("preb{0}", i);
            prePos = int.Parse(ConfigMgr.Instance.getValue(item.tID, key, "Research"));
			if (prePos != 0 && !DataMgr.Instance.TechMgr.IsDevelopedTech(prePos))
			{
				unLock = false;
				break;
			}
		}
		if (unLock)
		{
            int buildId = int.Parse(ConfigMgr.Instance.getValue(item.tID, "buildneed", "Research"));
            int level = int.Parse(ConfigMgr.Instance.getValue(buildId, "level", "city_building"));
			var player = DataMgr.CurCastleInfo;
            if (buildId != 0 && player.BuildData.GetHighestLvByBuildType(ConfigMgr.Instance.GetBuildType(buildId)) >= level)
            {
				item.UpdateInfos(false);
            }
		}
    }

    void SetItemTechInfoView(tItemInfo item, CityTechInfo tInfo)
    {
		// Copies id and level from the server data. A ReseState of 0 marks research in progress:
		// effect G is shown when another city is researching and effect B when it is the current
		// castle.
		item.tID = tInfo.ID;
		item.curLv = tInfo.Level;
		item.SetLevel();
		item.UpdateInfos(false);
        if (tInfo.ReseState == 0)
        {
			item.SetLoding(tInfo.ReseCity != DataMgr.CCastleGuid ? _effectG : _effectB, _bg);
        }
    }
    /// <summary>
    /// 点击技能格子触发
    /// </summary>
    /// <param name="item">格子数据</param>
    void ItemButtonClick(tItemInfo item)
    {
        // A click that ends a long press is ignored, so long presses only drive the selection
        // effect.
        var pressed = item.tObj.transform.Find("main_bg").gameObject.GetComponent<UIToggle>().LongPressed;
        if (pressed == false)
        {
            ShowTechPop(item);
        }
    }
	void ItemButtonPressed(GameObject go, bool pressed)
	{
		// The pressed object is main_bg, so its parent's name is the cell position used for the
		// lookup.
		string name = go.transform.parent.name;
		var item = PageItems[_curType][name];
		//selected effect
        item.SetSelected(_effectY, !pressed);
    }

    /// <summary>
    /// 弹出科技升级pop
    /// </summary>
    /// <param name="item">格子数据</param>
    private void ShowTechPop(tItemInfo item)
	{
        // Event input switches to the front camera and back to the main one, and the loading
        // effect is hidden. An open details page is closed first, so it reopens with this cell's
        // data.
        CloseTechPop();
		tItemInfo.HideLoading();
        if (UIMgr.Instance.GetPage(EUIPage.UI_Technology_Details) != null)
        {
            UIMgr.Instance.Close(EUIPage.UI_Technology_Details);
        }
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Technology_Details, item);
	}

    private void CloseTechPop()
    {
        GameMgr.Instance.SetUIEventSystem(EventCamera.MostFrontUICamera);
        GameMgr.Instance.SetUIEventSystem(EventCamera.MainUICamera);
	}
    /// <summary>
    /// Applies one server tech update to the cell at its position. In-progress research shows the
    /// loading effect. Otherwise the level is read from config, the loading effect closes, and each
    /// dependent cell unlocks once all its nonzero preb1 to preb3 prerequisites are developed. The
    /// top bar refreshes in both cases.
    /// </summary>
    private void OnUpdateTechInfo(CoreEvent<CityTechInfo> e)
	{
		CityTechInfo tInfo = e.Data;
        int type=Utils.GetTp(tInfo.PosNum.ToString());
		var item = PageItems[type][tInfo.PosNum.ToString()];
		item.tID = e.Data.ID;
        if (tInfo.ReseState == 0)
        {
            item.UpdateInfos(false);
            item.SetLoding(tInfo.ReseCity != DataMgr.CCastleGuid ? _effectG : _effectB,_bg);
        }
        else
        {
            item.curLv = int.Parse(ConfigMgr.Instance.getValue(tInfo.ID, "level", "Research"));
            item.UpdateInfos(false);
            item.SetLevel();
            tItemInfo.CloseLoding();
            //检查子节点是否可解锁
            for (int i = 0; i < item.childItem.Count; i++)
            {
                tItemInfo child = PageItems[type][item.childItem[i]];
                bool unLock = true;
                for (int j = 1; j <= 3; j++)
                {
                    int prePos = int.Parse(ConfigMgr.Instance.getValue(child.tID, string.Format("preb{0}", j), "Research"));
                    if (prePos != 0 && !DataMgr.Instance.TechMgr.IsDevelopedTech(prePos))
                    {
                        unLock = false;
                        break;
                    }
                }
                if (unLock)
                {
                    child.Unlock();
                }
            }
            // The cell is stored back under the key built from its own type, row and column.
            PageItems[type][Utils.GetPos(item.type, item.rowNum, item.colNum)] = item;  
        }
        SetTopInfo();       
	}
	
	private void OnRefreshProgressBar(CoreEvent<int> e)
	{
        // The bar refreshes only while the page object is active.
        if (m_PageUI.activeSelf)
        {
            _isReseBar.RefreshMove(true);
        }
    }
	
	private void UpdateRes(CoreEvent<proto.new_message.s2c_buyitem_use_response> arg)
	{
		// Any player info update rebuilds the current tab with forceUpdate, which restores the
		// scroll offset.
		SwitchTags(_curType,true);
	}

	/// <summary>
	/// Points the task guide at the cell of _mTaskTechId and scrolls it into view, and always
	/// returns false. The position modulo 10000 gives row and column: for 30402, 402 gives row 4,
	/// column 2 and cell index 3*3+1 = 10.
	/// </summary>
	private bool Show_Guide_item()
	{
		Transform tempGuideHandle = null;
		int index = 0;
		string techId = ConfigMgr.Instance.getValue(_mTaskTechId,"position", "Research");
		if(string.IsNullOrEmpty(techId))
		{
			return false;
		}
		int techIndex = int.Parse(techId);
		techIndex %= 10000;
		int row =  techIndex / 100;
		int column = techIndex % 100;
		int curItemIndex = (row -1)*3 + (column -1);

		for(int i = 0;i < _listItems.Count; i++)
        {
            if(_listItems[i].name == techId)
			{
              var tempGuide = _listItems[i].transform.FindChild("main_bg/techIcon");
			  tempGuideHandle = tempGuide;
			  // The guide handle is drawn one depth above the tech icon.
			  index = tempGuide.GetComponent<UISprite>().depth + 1;
			  break;
            }
        }
		if(tempGuideHandle != null)
        {
			// Indexes above 8 lie below the first three rows. The scroll amount is the cell's
			// distance below cell 6, the first cell of row 3, divided by the last cell's distance
			// below cell 6. Lower indexes are shown with the grid at the top.
			if(curItemIndex > 8)
			{
				float randY = _listItems[6].transform.localPosition.y;
				float targetY = _listItems[curItemIndex].transform.localPosition.y;			
				float tempY = targetY - randY;
				float maxY = _listItems[_listItems.Count-1].transform.localPosition.y;
				_mScrollView.SetDragAmount(0,tempY/(maxY - randY));
			}else
			{
				_mScrollView.SetDragAmount(0,0);
			}
		
            var obj = TaskGuideMgr.Instance.GetLargeHandle(LargeGuideHandler.HandleStyle.BuildingListAndTechnology, index, tempGuideHandle);
            if (obj)
            {	
				obj.transform.localPosition = new Vector3(0,-40);
            }
        }
		return false;
	}
}
