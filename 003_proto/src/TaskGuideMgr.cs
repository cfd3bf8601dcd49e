/*
 * Shows task-guide pointers and routes task and chapter ids to the matching guide action. A small
 * and a large hand/circle pair are taken from this object's children. They are either positioned
 * directly or, for the large hand, cloned under a UI parent. Task ids are read from the
 * task_empire table and chapter ids from the chapter table. The result is a scene switch, a
 * coroutine that navigates and clicks a land, a UI page, or a target-point network request. The
 * visibility flags, the clone list, FindTaskBuildingRunning and TaskGuidWaited/TaskBtnName are
 * shared between these steps. Start must run before any Show or Goto call because it creates the
 * handlers and sets Instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TaskGuideMgr : MonoBehaviour
{
    /// <summary>
    /// Used for type 1 in Show_Hand and Show_Circle, and by the position-only Show_Hand overload.
    /// </summary>
    private GuideHandler _smallHandler;
    /// <summary>
    /// Used for type 2 and as the source object that GetLargeHandle clones.
    /// </summary>
    private LargeGuideHandler _largeHandler;
	/// <summary>
	/// Set true by Show_Hand, Show_Circle and GetLargeHandle; only Hide_Hand sets it back to false.
	/// </summary>
	public bool IsShowing;
    /// <summary>
    /// Set true only when a cloned UI hand is created by GetLargeHandle.
    /// </summary>
    public bool IsUiShowing;
	/// <summary>
	/// Set when a kingdom target was requested outside the kingdom scene; Task_Guide_Monster clears
	/// it before starting its coroutine.
	/// </summary>
	public bool TaskGuidWaited = false;
	/// <summary>
	/// Both navigation coroutines spin while this is true; nothing in this class sets it false, so
	/// another caller must clear it for them to continue.
	/// </summary>
	public bool FindTaskBuildingRunning = false;
	/// <summary>
	/// Read and consumed by Judge_IF_Targert_Btn_Clicked; GetLargeHandle resets it to false.
	/// </summary>
	public bool TargertBtnClicked = false;
	/// <summary>
	/// Row key into task_empire for Fun_Task_Guide_Traning and Get_Targert_Point; Task_Guid_ByID
	/// sets it before dispatching.
	/// </summary>
	public int CurTaskId = 0;
	/// <summary>
	/// Combined into the land child name "land{x}_{y}" by I_Task_Guide_Monster; it is not assigned
	/// in this class.
	/// </summary>
	public Vctor2 KingdomTargertPos;
    public string CurChapterTechId = string.Empty;
	/// <summary>
	/// Appended on every Show_Hand/Show_Circle call and never removed here, so repeated calls add
	/// duplicate names.
	/// </summary>
	public List<string> ListLandName = new List<string>();
	/// <summary>
	/// Button name sent with SETGUIDE once the kingdom land panel is open.
	/// </summary>
	public string TaskBtnName = string.Empty;
	/// <summary>
	/// Clones made by GetLargeHandle; those under the same parent are destroyed on the next call,
	/// and all are destroyed in Hide_Hand.
	/// </summary>
	private readonly List<Transform> _listUiPageCopy = new List<Transform>();
    /// <summary>
    /// Null until Start runs and reset to null in OnDestroy.
    /// </summary>
    public static TaskGuideMgr Instance { get; private set; }

    #region unity lifecycle
    /// <summary>
    /// Each handler gets its Handle and Circle assigned before Init is called, so Init can rely on
    /// both; a missing child leaves that field null.
    /// </summary>
    protected void Start()
    {
		Instance = this;
		_smallHandler = new GuideHandler ();
        _largeHandler = new LargeGuideHandler();

		_smallHandler.Handle = this.transform.FindChild ("Small_Hand");
		_smallHandler.Circle = this.transform.FindChild ("Small_Circle");
        _smallHandler.Init();

        _largeHandler.Handle = this.transform.FindChild("Large_Hand");
        _largeHandler.Circle = this.transform.FindChild("Large_Circle");
        _largeHandler.Init();
    }

    /// <summary>
    /// Null checks cover the case where the object is destroyed before Start created the handlers.
    /// </summary>
    protected void OnDestroy()
    {
        if (_largeHandler != null)
        {
            _largeHandler.Dispose();
        }

        if (_smallHandler != null)
        {
            _smallHandler.Dispose();
        }

        Instance = null;
    }
    #endregion

	/// <summary>
	/// The land name, IsShowing and the hidden empire button are applied before the type check, so
	/// an invalid type such as 3 still changes them and then only logs. Type 1 positions then
	/// activates the small hand; type 2 shows the large hand at depth 1 and then positions it. z is
	/// always forced to 0.
	/// </summary>
	public void Show_Hand(int type,string landName,Vector3 vec)
	{
        ListLandName.Add(landName);
		IsShowing = true;
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EEvent.SHOW_EMPIRE_BTN, false));
		if(type == 1)
		{
			_smallHandler.Handle.transform.localPosition = new Vector3 (vec.x,vec.y,0);
			_smallHandler.Handle.SetActive(true);
		}
		else if(type == 2)
		{
			_largeHandler.Show(LargeGuideHandler.HandleStyle.TaskGuideMgr, 1);
			_largeHandler.Handle.SetActive(true);
			_largeHandler.Handle.transform.localPosition = new Vector3 (vec.x,vec.y, 0);
		}
		else
		{
			Log.ETag("city", "手指的类型必须是1和2中的1种");
		}
	}

    /// <summary>
    /// Moves and activates only the small hand, without touching flags, ListLandName or the empire
    /// button.
    /// </summary>
    public void Show_Hand(Vector3 vec)
    {
        _smallHandler.Handle.transform.localPosition = new Vector3(vec.x, vec.y, 0);
        _smallHandler.Handle.SetActive(true);
    }

    /// <summary>
    /// Same bookkeeping as Show_Hand; the circle position, count and this transform are handed to
    /// the chosen handler.
    /// </summary>
    public void Show_Circle(int type,Vector3 vec,int num,string landName)
	{
        ListLandName.Add(landName);
        IsShowing = true;
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EEvent.SHOW_EMPIRE_BTN, false));
		if(type == 1)
		{
            _smallHandler.ShowCircle(vec, num, this.transform);
		}
		else if(type == 2)
		{
            _largeHandler.ShowCircle(vec, num, this.transform);
		}
		else
		{
            Log.ETag("city", "手指类型，必须是1或者2，当前的类型为:{0}", type);
		}
	}

    public Transform GetLargeHandle(LargeGuideHandler.HandleStyle style, int depth,Transform parent, Vector3? offset = null)
    {
        // Walks backwards so RemoveAt never shifts an entry not yet visited; this keeps at most
        // one clone per parent.
        for (var i = _listUiPageCopy.Count - 1; i >= 0; i--)
        {
            if (_listUiPageCopy[i].transform.parent == parent)
            {
                UnityEngineExtends.DestroyImmediateObj(_listUiPageCopy[i]);
                _listUiPageCopy.RemoveAt(i);
            }
        }
        TargertBtnClicked = false;
        IsShowing = true;
        IsUiShowing = true;
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EEvent.SHOW_EMPIRE_BTN, false));
        // Show configures the source hand before cloning, so the clone inherits that style and
        // depth.
        _largeHandler.Show(style, depth);
        var ret = UnityEngineExtends.InstantiateObj(_largeHandler.Handle);
        // On clone failure, null is returned and nothing is added to the list, but the flags and
        // event above have already been applied.
        if (ret == null)
        {
            Log.ETag(ETag.Assets, "GetLargeHandle 引导的手指克隆失败");
            return null;
        }

        UIUsefulTool.SetGridChild(ret, parent);
        // The offset is added after SetGridChild has placed the clone, e.g. (0,20,0) moves it 20
        // units up from that position.
        if (offset != null)
        {
            ret.transform.localPosition += (Vector3)offset;
        }
        _listUiPageCopy.Add(ret);
        return ret;
    }

	public void Hide_Hand()
	{
		// The empire button returns only at level 30 or above; at level 29 it stays hidden after
		// the guide ends.
		if (DataMgr.Instance.UserData.Level >= 30) {
						EventMgr.Instance.DispatchEvent (new CoreEvent<bool> (EEvent.SHOW_EMPIRE_BTN, true));
				}
        IsShowing = false;
        IsUiShowing = false;
        _smallHandler.Handle.SetActive(false);
        _largeHandler.Handle.SetActive(false);
        _smallHandler.HideCircle();
        _largeHandler.HideCircle();
        if (_listUiPageCopy.Count > 0)
        {
            for (var i = 0; i < _listUiPageCopy.Count; ++i)
            {
                if (_listUiPageCopy[i] != null)
                {
                    // Clones are destroyed here, since the list that GetLargeHandle searches for
                    // stale ones is cleared below.
                    UnityEngineExtends.DestroyObj(_listUiPageCopy[i]);
                }
            }
        }
		// Cleared even when entries were already null, so GetLargeHandle never finds stale clones
		// from before this hide.
		_listUiPageCopy.Clear ();
	}

	//隐藏领地界面指引
	public void Hide_Land_Hand()
	{
        _smallHandler.Handle.SetActive(false);
	}

	/// <summary>
	/// Requires condition0 (a building id, parsed with int.Parse, which throws on non-numeric text)
	/// and condition1 (a button name) in the CurTaskId row; any missing piece logs and stops.
	/// </summary>
	public void Fun_Task_Guide_Traning()
	{
		Dictionary<string,string>dict = ConfigMgr.Instance.getLine (CurTaskId, ConfigMgr.TASK_EMPIRE);

		if (dict == null) {
            Log.ETag(ETag.Config, "函数名:I_Task_Guide_Traning,task_empire表中找不到{0}" +
                "这条记录", CurTaskId);
			return;
		}
		
		if(!dict.ContainsKey("condition0"))
		{
            Log.ETag(ETag.Config, "函数名:I_Task_Guide_Traning,task_empire表中找不到condition0字段");
			return;
		}
		if(!dict.ContainsKey("condition1"))
		{
            Log.ETag(ETag.Config, "函数名:I_Task_Guide_Traning,task_empire表中找不到condition1字段");
			return;
        }

        StartCoroutine(I_Task_Guide_Traning(int.Parse(dict["condition0"]), dict["condition1"]));
	}

    public IEnumerator GotoLandByLandId(int landId, string btnName = "")
    {
        // Outside the city, a SCENE_TYPE event carrying the current scene value minus one is
        // dispatched, followed by a fixed 2.5 s wait for the switch.
        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City)
        {
            EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EEvent.SCENE_TYPE, (int)SceneMgr.Instance.Cur_Scene - 1));
            yield return new WaitForSeconds(2.5f);
        }

        // The flag is raised before GotoLand so the wait loop below sees it; with an empty btnName
        // the land is only navigated to, with no wait or click.
        if (!string.IsNullOrEmpty(btnName))
        {
            FindTaskBuildingRunning = true;
        }

        CitySceneMgr.Instance.GotoLand(landId);

        if (!string.IsNullOrEmpty(btnName))
        {
            while (FindTaskBuildingRunning)
            {
                yield return null;
            }
            CitySceneMgr.Instance.ClickLand(landId);
            // Single-frame yields separate the land click, hiding the hand, and checking whether
            // the touch panel opened.
            yield return null;
            Hide_Hand();
            yield return null;
            if (UIMgr.Instance.isTouchPanelOpen)
            {
                EventMgr.Instance.DispatchEvent<string>(new CoreEvent<string>(EEvent.SETGUIDE, btnName));
            }
        }
    }

    /// <summary>
    /// Unlike GotoLandByLandId, the flag is always raised here. "NA" skips the wait and click,
    /// leaving the flag true, and polling runs every 0.1 s rather than every frame.
    /// </summary>
    public IEnumerator I_Task_Guide_Traning(int buildId,string btnName)
	{
		if(SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_City)
		{
            EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EEvent.SCENE_TYPE, (int)SceneMgr.Instance.Cur_Scene - 1));
			yield return new WaitForSeconds(2.5f);
		}
		FindTaskBuildingRunning = true;
		
		CitySceneMgr.Instance.FuncTaskGuide(0, buildId );

        if (btnName != "NA")
        {
            while (FindTaskBuildingRunning)
            {
                yield return new WaitForSeconds(0.1f);
            }
            CitySceneMgr.Instance.Click_Land(buildId);
            yield return null;
            Hide_Hand();
            yield return null;
            if (UIMgr.Instance.isTouchPanelOpen)
            {
                EventMgr.Instance.DispatchEvent<string>(new CoreEvent<string>(EEvent.SETGUIDE, btnName));
            }
        }
	}

	/// <summary>
	/// Get_Targert_Point sends the request; outside the kingdom scene TaskGuidWaited records that
	/// Task_Guide_Monster is still due. In the kingdom scene nothing here starts it.
	/// </summary>
	public void Fun_Task_Guide_Monster(string btnName)
	{
		if(!Get_Targert_Point())
		{
			return;
		}
		
		TaskBtnName = btnName;
		
		if(SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_KingDom)
		{
			TaskGuidWaited = true;
		}
	}

	public void Task_Guide_Monster()
	{
		TaskGuidWaited = false;
		StartCoroutine (I_Task_Guide_Monster ());
	}

	/// <summary>
	/// With KingdomTargertPos (12,7) the child looked up is "land12_7". The component is checked
	/// after the 1 s wait, and Unity's == null also catches a component destroyed during that wait.
	/// The land info then opens, and SETGUIDE follows 0.2 s later if the touch panel is up.
	/// </summary>
	private IEnumerator I_Task_Guide_Monster()
	{
        string landName = string.Format("land{0}_{1}", KingdomTargertPos.x, KingdomTargertPos.y);
		
		Transform land = KindomSceneMgr.Instance.areaRoot.transform.FindChild (landName);
		
		if (land != null) {
			KLandMgr kLandMgr = land.GetComponent<KLandMgr>();

			yield return new WaitForSeconds(1);
			if(kLandMgr == null)
			{
                Log.ETag(ETag.Kingdom, "已经被销毁");
				yield break;
			}
				
            kLandMgr.OnGetLandInfo(string.Empty);

			yield return new WaitForSeconds(0.2f);
            if (UIMgr.Instance.isTouchPanelOpen)
            {
                EventMgr.Instance.DispatchEvent<string>(new CoreEvent<string>(EEvent.SETGUIDE, TaskBtnName));
            }
        }
        else
        {
            Log.ETag(ETag.Guide, "函数名:I_Task_Guide_Monster,未找到相对应的地格:{0}", landName);
        }
	}

	/// <summary>
	/// Needs the yindao, condition_type and completion_condition columns. An empty or non-numeric
	/// yindao counts as 0. A non-zero yindao sends a type_none request with CurTaskId and returns
	/// false so callers stop. Otherwise parentheses are stripped and the part before ':' is the
	/// level, e.g. "(5:3)" gives 5.
	/// </summary>
	public bool Get_Targert_Point()
	{
		//1读表
		Dictionary<string,string>dict = ConfigMgr.Instance.getLine (CurTaskId, ConfigMgr.TASK_EMPIRE);
		
		if (dict == null) {
			Log.ETag(ETag.Config, "函数名:Get_Targert_Point,task_empire表中找不到{0}这条记录",CurTaskId);
			return false;
		}
		
		if(!dict.ContainsKey("yindao"))
		{
			Log.ETag(ETag.Config, "函数名:Get_Targert_Point,task_empire表中找不到makething字段");
			return false;;
		}
		
		if(!dict.ContainsKey("condition_type"))
		{
			Log.ETag(ETag.Config, "函数名:Get_Targert_Point,task_empire表中找不到condition_type字段");
			return false;;
		}
		
		if(!dict.ContainsKey("completion_condition"))
		{
			Log.ETag(ETag.Config, "函数名:Get_Targert_Point,task_empire表中找不到completion_condition字段");
			return false;;
        }
		
		string yindao = dict ["yindao"];
		if (string.IsNullOrEmpty (yindao)) {
			yindao = "0";
		}
		
		int yindaochangkuopai;
		int.TryParse(yindao,out yindaochangkuopai);
		
		if(yindaochangkuopai != 0)
		{
			NetMgr.Instance.UINetMsgTask.Get_Targert_Point_Request(PointType.type_none,CurTaskId);
			return false;
		}
		//路线类型
		string roadType = dict ["condition_type"];
		
		string condition1 = dict ["completion_condition"];
		
		condition1 = condition1.Replace ("(", "");
		condition1 = condition1.Replace (")", "");
		
		string[] s = condition1.Split (':');
		
		int monsterLevel = int.Parse (s [0]);
		
		// Substrings are tested in order monster, barbarian, res_gather; if none matches, no
		// request is sent but true is still returned.
		if (roadType.Contains("monster")) {
			NetMgr.Instance.UINetMsgTask.Get_Targert_Point_Request(PointType.type_monster,monsterLevel);
		}
		
		else if (roadType.Contains("barbarian")) {
			NetMgr.Instance.UINetMsgTask.Get_Targert_Point_Request(PointType.type_tribecastle,monsterLevel);
		}
		else if (roadType.Contains ("res_gather")) {
            NetMgr.Instance.UINetMsgTask.Get_Targert_Point_Request(PointType.type_resourcepoint, monsterLevel);
		}
		
		return true;
	}

	public void Func_Judge_UI_Guide()
	{
		// Invoke finds the method by its string name, so renaming Judge_IF_Targert_Btn_Clicked
		// would stop this check without a compile error.
		Invoke ("Judge_IF_Targert_Btn_Clicked", 0.1f);
	}
	
	/// <summary>
	/// Hides the guide unless the flag was set, and consumes the flag so the following check hides.
	/// </summary>
	protected void Judge_IF_Targert_Btn_Clicked ()
	{
		if (!TargertBtnClicked) {
			Hide_Hand ();
		} else {

			TargertBtnClicked = false;
		}
	}

	public void Task_Guid_ByID(int id)
	{
        // Set before the lookup so the functions called from Task_Guid_ByType read the same row.
        CurTaskId = id;
        var type = ConfigMgr.Instance.getValue(id, "type", ConfigMgr.TASK_EMPIRE);
		if (string.IsNullOrEmpty(type))
		{
			Log.ETag(ETag.Config, "函数名:Task_Guid_ByID,task_empire表中找不到{0}这条记录的{1}", id, "type");
			return;
		}
		
		Log.I("guide","当前的推荐引导类型为:{0}",type);
		
        Task_Guid_ByType(int.Parse(type));
	}
    
	//通过类型来直接引导
	public void Task_Guid_ByType(int type)
	{
			switch (type) {
			// Types 1, 2 and 8 check the building, troop/trap and develop queues; a busy queue
			// opens the speed-up page instead of guiding. An unrecognised condition1 for type 2
			// leaves upgrading null and falls through to the building guide.
			case 1:
			case 2:
			case 8:
                BaseBar upgrading = null;
					if(type == 1)
					{
                        upgrading = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Building, 0);
					}
					else if(type == 2)
					{
                        var trainType = ConfigMgr.Instance.getValue(CurTaskId, "condition1", ConfigMgr.TASK_EMPIRE);
                        if ("train" == trainType)
                        {
                            upgrading = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Troop, 0);
                        }
                        else if ("trap" == trainType)
                        {
                            upgrading = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Trap, 0);
                        }
                        else
                        {
                            Log.ETag(ETag.Task, "unsupport type {0}", trainType);
                        }
					}
					else
					{
                         upgrading = DataMgr.Instance.GetCityTimeBarInfo(DataMgr.CCastleGuid, TimeQueueType.Develop, 0);
					}
                    //正在研究科技等队列不空闲,直接秒
                    if (upgrading != null && upgrading.IsBusy)
                    {
                        UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataWithBarInfo(upgrading));
                        break;
                    }

					Fun_Task_Guide_Traning ();
    
					break;
			// Types 3 and 14 follow the same flow and differ only in the button name later sent
			// with SETGUIDE.
			case 3:
					Fun_Task_Guide_Monster("attack");

					break;
			case 14:
					Fun_Task_Guide_Monster("occupation");
			
					break;
			case 15:
					DailyTaskMgr.Instance.Get_Daily_Task_Request(TaskType.DailyTask);
			
					break;
             case 20:
					UIMgr.Instance.OpenWithBool(EUIPage.UI_ChatSystem, true);

                    break;
           case 21:
                    UIMgr.Instance.Open(EUIPage.UI_Account_Bind);
                    break;
            default:
                    Log.ETag(ETag.Guide, "未知的推荐引导类型:{0},直接忽略", type);
                    break;
			}
	}



    public void GotoLand(int landid, string btn)
    {
        StartCoroutine(I_Task_Guide_Traning(landid, btn));
    }

    public void GotoLandById(int landid, string btnName = "")
    {
        StartCoroutine(GotoLandByLandId(landid, btnName));
    }

    /// <summary>
    /// Returns false for types 4 and 6, where a page or dialog was opened directly, and true for
    /// every other type, including unknown ones.
    /// </summary>
    public bool GotoChapterById(int id)
    {
        var type = ConfigMgr.Instance.getValue(id, "go_type", "chapter_condition");
        if (string.IsNullOrEmpty(type))
        {
            Log.ETag(ETag.Config, "函数名:Task_Guid_ByID,task_empire表中找不到{0}这条记录的{1}", id, "type");
            return false;
        }
        Log.I(ETag.Guide, "当前的推荐引导类型为:{0}", type);
        var dict = ConfigMgr.Instance.getLine(id, ConfigMgr.CHAPTER_CONDITION);
        switch (int.Parse(type))
        {
            case 1://"领地修建，训练，科技页面（根据参数跳转到领地建造页面，训练页面，科技页面）
                CurChapterTechId = dict["condition3"];
                
                StartCoroutine(I_Task_Guide_Traning(int.Parse(dict["condition0"]), dict["condition1"]));
                break;
            // condition0 is cast to PointType, condition1 is the level, condition2 the button name
            // and condition3 the task id.
            case 3://征伐 类型（参数内为征伐按钮跳入的筛选溜达里，类型为buff,土著，野怪）
                GotoChapterPointType((PointType)int.Parse(dict["condition0"]), int.Parse(dict["condition1"]), dict["condition2"], dict["condition3"]);
                break;
            // Several pages are reached through a scene switch or a network request rather than
            // opening them directly; UI_ItemMain needs condition1, condition2 and condition3 to be
            // non-empty.
            case 4://UI跳转
                var page = (EUIPage)int.Parse(dict["condition0"]);
                if (page == EUIPage.UI_ItemMain)
                {
                    var subTab = dict["condition1"];
                    var show = dict["condition2"];
                    if (string.IsNullOrEmpty(subTab) || string.IsNullOrEmpty(show))
                    {
                        Log.ETag(ETag.Cfg, "arg excption arg1 or arg2 is empty");
                        break;
                    }

                    var itemId = dict["condition3"];
                    if (string.IsNullOrEmpty(itemId))
                    {
                        Log.ETag(ETag.Cfg, "please set the item id to use");
                        break;
                    }

                    GameMgr.Instance.LiveNessController.SetItemMainArgs(int.Parse(subTab), int.Parse(show));
                    DataMgr.Instance.UiGuideArgs[page] = itemId;
                    EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EEvent.SCENE_TYPE, 5));
                }
                else if (page == EUIPage.UI_AllianceNew)
                {
                    EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EEvent.SCENE_TYPE, 2));
                }
                else if (page == EUIPage.UI_MagicCards_Treasure)
                {
                    NetMgr.Instance.UINetMagicMsg.Get_Magic_Box_Info_Request(0, true);
                }
                else if (page == EUIPage.UI_MagicCards)
                {
                    NetMgr.Instance.UINetMagicMsg.Send_Card_stars_Time_Request(302);
                }
                else if (page == EUIPage.UI_System_School)
                {
                    SystemDataMgr.Instance.System_Info_Request(OpenSystemType.System);
                }
                else if (page == EUIPage.UI_Alliance_Technology)
                {
                    // Without a league, or with a league castle state other than 1, the scene-2
                    // switch is used instead of opening the technology page.
                    if (DataMgr.Instance.UserData.LeagueId == 0)
                    {
                        EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EEvent.SCENE_TYPE, 2));
                    }
                    else if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State != 1)
                    {
                        EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EEvent.SCENE_TYPE, 2));
                    }
                    else
                    {
                        UIMgr.Instance.Open(page);
                    }
                }
                else
                {
                    UIMgr.Instance.Open(page);
                }
                return false;
            case 5://领地主城升级
                Nav2CastleLevelUp();
                break;
            case 6:
                UIMgr.Instance.PopupDialog(null, I18N.T("player_guide_tips_1"), I18N.T("research_16"), I18N.T(dict["condition0"]));
                return false;
            case 10://领地中资源点，世界资源点
                GotoResourcePoint(int.Parse(dict["condition0"]));
                break;
            case 7://特殊任务， 前往解锁新领地
                GotoUnLockLand();
                break;
            default:
                Log.ETag(ETag.Guide, "未知的推荐引导类型:{0},直接忽略", type);
                break;
        }
        return true;
    }

    /// <summary>
    /// Same deferral pattern as Fun_Task_Guide_Monster, with the point type and level taken from
    /// the chapter row.
    /// </summary>
    public void GotoChapterPointType(PointType pt, int level, string btnName, string taskId)
    {
        if (!Get_Targert_Point(pt, level, taskId))
        {
            return;
        }

        TaskBtnName = btnName;

        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_KingDom)
        {
            TaskGuidWaited = true;
        }
    }

    public void GotoResourcePoint(int resId)
    {
        if (!Get_Targert_Point(resId))
        {
            return;
        }

        TaskBtnName = "occupation";

        if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_KingDom)
        {
            TaskGuidWaited = true;
        }
    }

    /// <summary>
    /// Both overloads always return true, so their callers' early return is never taken.
    /// </summary>
    private bool Get_Targert_Point(PointType pt, int level, string taskId)
    {
        NetMgr.Instance.UINetMsgTask.Get_Targert_Point_Request(pt, level);
        return true;
    }

    private bool Get_Targert_Point(int resId)
    {
        NetMgr.Instance.UINetMsgTask.Get_Targert_Point_Request(PointType.type_resourcepoint, resId);
        return true;
    }

    /// <summary>
    /// After 0.1 s the level-up button is looked up, and the clone uses that button sprite's depth
    /// so it layers with the button.
    /// </summary>
    public void Nav2CastleLevelUp()
    {
        TimerMgr.Instance.AddTimer(() =>
        {
            var btn = UIMgr.Instance.GetPage(EUIPage.UI_MainMenu).UIGo.transform.FindChild("Top/HidePartail/LevelUpBtn");
            if (btn)
            {
                var sprite = btn.GetComponent<UISprite>();
                var depth = sprite.depth;
                GetLargeHandle(LargeGuideHandler.HandleStyle.LevelUpBtn, depth,btn.transform);
                // Set to true after GetLargeHandle, which clears it, so the next
                // Judge_IF_Targert_Btn_Clicked check keeps this hand instead of hiding it.
                TargertBtnClicked = true;
            }
            
            return false;
        }, 0.1f);
    }

    /// <summary>
    /// The coroutine runs on GameMgr, so its lifetime is tied to that object rather than this one;
    /// with no locked lands nothing happens.
    /// </summary>
    public void GotoUnLockLand()
    {
        var lockLands = DataMgr.Instance.GetAllLockedLand();
        if (lockLands.Count > 0)
        {
            GameMgr.Instance.StartCoroutine(CitySceneMgr.Instance.Task_Guide_Func_NEx(lockLands));
        }
    }

    void OnAfterOverViewToggleComplete(CoreEvent<bool> arg)
    {
        // The listener removes itself first, so it handles a single toggle; the hand goes on the
        // population button at depth 1000.
        EventMgr.Instance.RemoveEventListener<bool>(EEvent.AFTER_OVERVIEW_TOGGLE, OnAfterOverViewToggleComplete);
        var uiGo = UIMgr.Instance.GetPage(EUIPage.UI_Over_View).UIGo;
        if (uiGo != null)
        {
            var go = uiGo.transform.FindChild("bg/Panels/Panel/Table/CityGrowth/Grid/Population/root/Btn");
            if (go)
            {
                GetLargeHandle(LargeGuideHandler.HandleStyle.Trainning, 1000, go);
            }
            else
            {
                Log.ETag(ETag.Guide, "can not found bg/Panels/Panel/Table/CityGrowth/Grid/Population/root/Btn");
            }
            
        }
        else
        {
            Log.ETag(ETag.Guide, "can not found overview");
        }
    }

}
