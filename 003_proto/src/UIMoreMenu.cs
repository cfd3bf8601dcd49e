/*
 * Builds the extra-functions menu page. Opening loads the MorePanelUI asset, and fillContent then
 * builds two parts: a city switcher, shown only when there is more than one castle, and a table of
 * button groups keyed by the "type" column of the city_interior config. Each group returns badge
 * transforms that are kept in _sprDictionary and later picked by parent name: "9" for the task
 * count and "20" for the magic count. Listeners added and removed through the base hooks recompute
 * those counts while the page is open. Closing the page, or picking another normal city,
 * dispatches MoreMenuClosed with 3, and picking a city also sends a switch-city request.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIMoreMenu : UIBase
{
    private UITable _funBtnTable;
    private GameObject _comPanel;
    private GameObject _cityPanel;
    private UIGrid _cityGrid;

    private Transform _funBtnItem;
    private Transform _typeItem;
    private Transform _cityFunItem;
    /// <summary>
    /// Badge transforms gathered from every button group. Despite the name this is a list, filtered
    /// by the parent's name on each update. It is null until InitFields runs, which both count
    /// methods check before touching it.
    /// </summary>
    private List<Transform> _sprDictionary;

    /// <summary>
    /// Last VIP time seen by OnVipTimeChanged: -1 means not read yet, 0 means expired, and a
    /// positive value means active.
    /// </summary>
    private long _time = -1;
    private UILabel _lblTime;

    public UIMoreMenu()
    {
    }

    public override void ClickReturnBack()
    {
        CloseMoreMenu();
    }

    private void CloseMoreMenu()
    {
        UIMgr.Instance.Close(EUIPage.UI_MoreMenu);
        //触发一个更多面板关闭事件，为了刷新任务和魔力的数量
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventId.MoreMenuClosed, 3));
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { "MorePanelUI" });
    }

    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventId.SetMainUI, true));
    }

    protected override void addEventListener()
    {
        AddRedPotListener();
    }

    protected override void fillContent()
    {
        // InitFields must run first, because it creates _sprDictionary and the templates that
        // UpdatePanel clones. The two count updates then fill the badges that UpdateBtnPanel has
        // just added.
        InitFields();
        UpdatePanel();
        Upadte_Task_Count();
        Upadte_Magic_Count();
    }

    protected override void removeEventListener()
    {
        RemoveRedPotListener();
    }

    public override void Dispose()
    {
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventId.SetMainUI, true));
        base.Dispose();
    }

    private void InitFields()
    {
        _sprDictionary = new List<Transform>();

        _funBtnTable = getElement<UITable>("ToolsPanel/ScrollView/ToolsGrid");

        _comPanel = getChild("ComPanel").gameObject;
        UIScrollView usedView = getElement<UIScrollView>(_comPanel.transform, "UsedView");
        UIGrid grid = getElement<UIGrid>(_comPanel.transform, "UsedView/ToolsGrid");
        UILabel label = getElement<UILabel>(_comPanel.transform, "Slider/Label");
        label.text = I18N.T("city_interior_info_1");

        _cityPanel = getChild("CityPanel").gameObject;
        label = getElement<UILabel>(_cityPanel.transform, "Slider/Label");
        label.text = I18N.T("choose_city");
        _cityGrid = getElement<UIGrid>(_cityPanel.transform, "CityGrid");

        _funBtnItem = getChild("ToolItem");
        _typeItem = getChild("btnTypeItem");
        _cityFunItem = getChild("CityItem");

        _lblTime = getElement<UILabel>("Lab_Time");

        // Writes the server UTC time into the label and returns false once the label reference is
        // null.
        TimerMgr.Instance.AddTimer(() =>
        {
            if (_lblTime == null)
            {
                return false;
            }
            _lblTime.text = string.Format("UTC:{0}", DateTimeUtil.GetCurrentServerUTCTime().ToString("yyyy-MM-dd HH:mm:ss"));
            return true;
        }, 0, 1);
    }

    private void Upadte_Item_Count(CoreEvent<EButton> e)
    {
        EButton btn = e.Data;
        // RedPotNumChanged carries a button id; only BtnMore is handled here, and it refreshes
        // just the magic count.
        if (btn != EButton.BtnMore)
        {
            return;
        }
        Upadte_Magic_Count();
    }

    private void AddRedPotListener()
    {
        EventSysteam.OnBriefDataChanged += OnBriefDataChanged;
        EventSysteam.OnVipTimeChanged += OnVipTimeChanged;
        EventSysteam.OnLeaveOrJoinAlliance += OnLeaveOrJoinAlliance;
        
        EventMgr.Instance.AddEventListener<EButton>(EventId.RedPotNumChanged, Upadte_Item_Count);
    }

    private void RemoveRedPotListener()
    {
        EventSysteam.OnBriefDataChanged -= OnBriefDataChanged;
        EventSysteam.OnVipTimeChanged -= OnVipTimeChanged;
        EventSysteam.OnLeaveOrJoinAlliance -= OnLeaveOrJoinAlliance;
        
         EventMgr.Instance.RemoveEventListener<EButton>(EventId.RedPotNumChanged, Upadte_Item_Count);
    }

    private void OnBriefDataChanged()
    {
        Upadte_Task_Count();
    }

    private void OnVipTimeChanged()
    {
        // Transitions: the first call (-1) always refreshes and records the time, even if it is 0.
        // Active to active is ignored. Active to expired refreshes once and stores 0. Expired to
        // expired is ignored. Any other case, such as 0 to a positive time, refreshes and records
        // the new value.
        if (_time == -1)
        {
            Upadte_Task_Count();
            _time = DataMgr.Instance.UserData.VipTime;
            return;
        }
        if (_time > 0 && DataMgr.Instance.UserData.VipTime > 0)
        {
            return;
        }
        if (_time > 0 && DataMgr.Instance.UserData.VipTime <= 0)
        {
            _time = 0;
            Upadte_Task_Count();
            return;
        }
        if (_time == 0 && DataMgr.Instance.UserData.VipTime <= 0)
        {
            return;
        }
        Upadte_Task_Count();
        _time = DataMgr.Instance.UserData.VipTime;
    }

    private void OnLeaveOrJoinAlliance()
    {
        Upadte_Task_Count();
    }

    private void Upadte_Task_Count()
    {
        if (_sprDictionary == null)
        {
            return;
        }
        // Task badges are the collected transforms whose parent object is named "9".
        List<Transform> list = _sprDictionary.FindAll(x => x.parent.name == "9");

        // Alliance tasks count only with a positive league id, and VIP tasks only while VIP time
        // remains. Example: a non-zero FirstFinishedTask gives 1; add daily 2, no alliance 0 and
        // VIP 1, and num is 4.
        int first = DataMgr.Instance.TaskMgr.FirstFinishedTask == 0 ? 0 : 1;
        int daily = GetTaskCount(TaskType.DailyTask);
        int ally = DataMgr.Instance.LeagueData.SelfLeagueID > 0 ? GetTaskCount(TaskType.AllianceTask) : 0;
        int vip = DataMgr.Instance.UserData.VipTime > 0 ? GetTaskCount(TaskType.VipTask) : 0;
        int num = first + daily + ally + vip;
        for (int i = 0, max = list.Count; i < max; i++)
        {
            Transform sprt = list[i];
            if (!sprt) continue;
            // A total of zero hides every task badge, but the label text is still rewritten.
            sprt.gameObject.SetActive(num > 0);
            // Each badge must have a child named lbl_Num carrying a UILabel.
            var lblNum = sprt.Find("lbl_Num").GetComponent<UILabel>();
            lblNum.text = UnityEngineExtends.Format_Num(num, 99, "...");
        }
    }

    /// <summary>
    /// 获取那些需要显示的任务计数
    /// </summary>
    public static int GetTaskCount(TaskType taskType)
    {
        int num = 0;
        TaskBriefData taskBriefData = DailyTaskMgr.Instance.GetBriefData(taskType);
        if (taskBriefData == null)
        {
            return num;
        }

        // Any pending reward counts as exactly 1, whatever the other fields hold. A null brief
        // data gives 0.
        if (taskBriefData.reward > 0)
        {
            num = 1;
            return num;
        }
        uint surplus = taskBriefData.surplus;
        uint doing = taskBriefData.doing;
        // The remaining count shows only while nothing is in progress: surplus 3 with doing 0
        // gives 3, and surplus 3 with doing 1 gives 0.
        if (doing == 0)
        {
            num = (int)surplus;
        }
        else
        {
            num = 0;
        }
        return num;
    }

    private void Upadte_Magic_Count()
    {
        if (_sprDictionary == null)
        {
            return;
        }
        // Magic badges are those under a parent named "20". Their number is the sum of the magic
        // power and magic ready tip counts.
        List<Transform> list = _sprDictionary.FindAll(x => x.parent.name == "20");
        int num = DataMgr.Instance.TipsDataMgr.MagicPowerTipsNum + DataMgr.Instance.TipsDataMgr.MagicReadyTipsNum;
        for (int i = 0, max = list.Count; i < max; i++)
        {
            Transform sprt = list[i];
            if (!sprt) continue;
            sprt.gameObject.SetActive(num > 0);
            var lblNum = sprt.Find("lbl_Num").GetComponent<UILabel>();
            lblNum.text = UnityEngineExtends.Format_Num(num, 99, "...");
        }
    }

    private void UpdatePanel()
    {
        UpdateCityPanel();
        UpdateBtnPanel();
        
    }

    private void UpdateBtnPanel()
    {
        // Groups config ids by their numeric type. Rows with an empty type are skipped, and a
        // non-numeric type makes int.Parse throw.
        List<int> allFunIds = ConfigMgr.Instance.get_All_key("city_interior");
        var dic = new Dictionary<int, List<int>>();
        for (int i = 0, max = allFunIds.Count; i < max; i++)
        {
            string typeStr = ConfigMgr.Instance.getValue(allFunIds[i], "type", "city_interior");
            if (string.IsNullOrEmpty(typeStr))
            {
                continue;
            }
            int type = int.Parse(typeStr);
            if (!dic.ContainsKey(type))
            {
                dic[type] = new List<int>();
            }
            dic[type].Add(allFunIds[i]);
        }

        List<int> keysList = dic.Keys.ToList();
        // Groups are created in ascending type order, so the lowest type comes first in the table
        // and is the only one whose slider is hidden.
        keysList.Sort();
        for (int i = 0, max = keysList.Count; i < max; i++)
        {
            int key = keysList[i];
            List<int> funIDs = dic[key];
            Transform typeGrid = UnityEngineExtends.InstantiateObj(_typeItem);
            if (typeGrid == null)
            {
                // A failed clone skips that whole type group, so its buttons and badges are
                // absent.
                Log.ETag("more","_typeItem ins fail" );
                continue;
            }
            UIUsefulTool.SetGridChild(typeGrid, _funBtnTable.transform);
            UiMoreBtnGroup uiBtns = new UiMoreBtnGroup(typeGrid, _funBtnItem);
            // Keeps the group's badge transforms for the later count updates.
            _sprDictionary.AddRange(uiBtns.Init(funIDs));
            if (i == 0)
            {
                uiBtns.HideSlider();
            }
        }
    }

    private void UpdateCityPanel()
    {
        int cityCount = DataMgr.Instance.GetCastleCount(0);
        // With two or more castles the city panel shows and the common panel sits at y -94.
        // Otherwise the city panel is hidden and the common panel moves to y -379.
        if (cityCount > 1)
        {
            _comPanel.transform.localPosition = new Vector3(0, -94);
            _cityPanel.SetActive(true);

            List<UserCastleInfo> castles = DataMgr.Instance.CastlesInfo;
            for (int i = 0; i < castles.Count; i++)
            {
                Transform obj = UnityEngineExtends.InstantiateObj(_cityFunItem);
                if (obj == null)
                {
                    Log.ETag("more", "CityFunItem ins fail");
                    continue;
                }
                getElement<UILabel>(obj.transform, "lbl_Name").text = castles[i].Name;
                getElement<UILabel>(obj.transform, "Level/Label").text = castles[i].Level.ToString();
                var lblPos = getElement<UILabel>(obj.transform, "lbl_Pos");
                UISprite spr_city = getElement<UISprite>(obj.transform, "spr_Pic");
                castles[i].SetCastleFace(spr_city);
                // Normal castles show a white picture and their formatted position. Dead and
                // moving castles get a black picture and a red localized message in place of the
                // position. Any other state keeps the template's look.
                switch (castles[i].State)
                {
                    case CastleState.Normal:
                        spr_city.color = Color.white;
                        lblPos.text = UIUsefulTool.FormatKXYPos(castles[i].KingID, castles[i].Pos);
                        break;
                    case CastleState.Dead:
                        spr_city.color = Color.black;

                        lblPos.SetText(new UiLabelText(I18N.T("player_info_23"), Color.red));
                        break;
                    case CastleState.Move:
                        spr_city.color = Color.black;

                        lblPos.SetText(new UiLabelText(I18N.T("player_info_24"), Color.red));
                        break;
                }
                // Marks the castle whose GUID matches the current castle GUID as selected.
                bool isSelect = castles[i].GUID == DataMgr.CCastleGuid;
                getChild(obj.transform, "select").gameObject.SetActive(isSelect);
                // NGUI EventDelegate binds ChangeCity by name, so renaming that method breaks the
                // click. The castle is passed as its single parameter.
                var dela = new EventDelegate(this, "ChangeCity");
                dela.parameters[0] = new EventDelegate.Parameter(castles[i]);
                getElement<UIButton>(obj.transform, "cityBg").onClick.Add(dela);
                UIUsefulTool.SetGridChild(obj, _cityGrid.transform);
            }
            // Pads the grid with empty placeholder slots up to three; with three or more castles
            // this loop does not run.
            for (int i = 0; i < 3 - castles.Count; i++)
            {
                Transform obj = UnityEngineExtends.InstantiateObj(_cityFunItem);
                if (obj == null)
                {
                    Log.ETag("more", "CityFunItem ins fail");
                    continue;
                }
                getChild(obj.transform, "lbl_Name").gameObject.SetActive(false);
                getChild(obj.transform, "Level").gameObject.SetActive(false);
                getChild(obj.transform, "lbl_Pos").gameObject.SetActive(false);
                getChild(obj.transform, "spr_Pic").gameObject.SetActive(false);
                getChild(obj.transform, "none_Pic").gameObject.SetActive(true);
                UIUsefulTool.SetGridChild(obj, _cityGrid.transform);
            }
        }
        else
        {
            _cityPanel.SetActive(false);
            _comPanel.transform.localPosition = new Vector3(0, -379);
        }
    }

    private void ChangeCity(UserCastleInfo city)
    {
        // Clicking the current city or one that is not normal does nothing, except that a dead
        // city shows a notice with its name formatted in.
        if (city.GUID == DataMgr.CCastleGuid || city.State != CastleState.Normal)
        {
            if (city.State == CastleState.Dead)
            {
                UIMgr.Instance.AddMainUINotify(string.Format(I18N.T("prompt_info_58"), city.Name), false);
            }
            return;
        }
        UIMgr.Instance.ClearLockTag();
        // The same MoreMenuClosed event as a normal close is sent before the switch request.
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventId.MoreMenuClosed, 3)); 
        NetMgr.Instance.UINetCastleMsg.Send_Switch_City_Request(city.GUID, true);
    }
}
