/*
 * Seven-day goal panel. The constructor binds widgets, localizes labels, subscribes to the
 * goal-status and goal-data events and requests goal data. The first data event wires the day
 * buttons, lights each day's red tip through the status event and shows the tasks of the current
 * login day; later data events are ignored. Picking a day disposes the previous UiSevenDayTask
 * rows and builds one row per goal of that day.
 */
using System.Linq;
using UnityEngine;

public class UISevenDayEx : UiComponent
{
    private readonly string UIAssetName = "SevenDayUI";

    private int _curDay = -1;
    private Transform _item;
    private UIGrid _itemGrid;
    private UILabel _titleTips;

    private Transform _btnGrid;
    private System.Collections.Generic.List<UiSevenDayTask> _tasks;
    private bool _init;

    public UISevenDayEx(Transform trans) : base(trans)
    {
        // bind all the elements.
        _item = GetElement<Transform>("mid/item");
        _itemGrid = GetElement<UIGrid>("mid/sevenView/bg/view/grid");
        _titleTips = GetElement<UILabel>("mid/top_Bg/title");

        _btnGrid = GetElement<Transform>("mid/grid");

        EventMgr.Instance.AddEventListener<int>(EVENT_TYPE.SEVENDAY_GOAL_STATUS, UpdateDayStatus);
        EventMgr.Instance.AddEventListener<bool>(EVENT_TYPE.SEVENDAY_DATA, OnGetSevenDayData);
        ShowKey();
        SevenDayData.Instance.SevenDayGoalInfoRequest(false);
    }

    private void ShowKey()
    {
        GetElement<UILabel>("Top/Titile_Thesoldiers").text = I18N.T("sevenday_target_3");
        GetElement<UILabel>("mid/Panel/BG_b/tips/title").text = I18N.T("sevenday_target_7");
        GetElement<UILabel>("mid/Panel/BG_b/tips/info").text = I18N.T("sevenday_target_8");
        GetElement<UILabel>(_item, "award/Lbl_donation").text = I18N.T("union_gift_UI_5");
        //For 7 day 
        for (int i = 0; i < _btnGrid.childCount; i++)
        {
            UILabel tipLbl = GetElement<UILabel>(_btnGrid.GetChild(i), "Lbl_donation");
            // Buttons are labelled with one-based day numbers, and the seventh and later buttons
            // get an extra suffix.
            string key = string.Format(I18N.T("sevenday_target_4"), i + 1);
            if(i < 6)
            {
                tipLbl.text = key;
            }
            else
            {
                tipLbl.text = string.Format("{0}({1})", key, I18N.T("sevenday_target_5"));
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
        EventMgr.Instance.RemoveEventListener<int>(EVENT_TYPE.SEVENDAY_GOAL_STATUS, UpdateDayStatus);
        EventMgr.Instance.RemoveEventListener<bool>(EVENT_TYPE.SEVENDAY_DATA, OnGetSevenDayData);
        DestroyAllTasks();
    }


    private void BindEvent()
    {
        _item = GetElement<Transform>("mid/item");
        _itemGrid = GetElement<UIGrid>("mid/sevenView/bg/view/grid");
        _titleTips = GetElement<UILabel>("mid/top_Bg/title");

        _btnGrid = GetElement<Transform>("mid/grid");
        for (var i = 0; i < _btnGrid.childCount; i++)
        {
            UIButton daybtn = _btnGrid.GetChild(i).GetComponent<UIButton>();

            // Each button's name is its day number, which selects the day to show.
            int selectDay = int.Parse(daybtn.name);
            daybtn.onClick.Add(new EventDelegate(() => { ShowDayTask(selectDay); }));
            // if successed.show the state
            if (i >= SevenDayData.Instance.SevenDayGoalList.Count)
            {
                Log.ETag("sevenday", "SevenDayData.Instance.SevenDayGoalList out of index {0}/{1}", SevenDayData.Instance.SevenDayGoalList.Count, i);
                break;
            }
            // Dispatching the status event with the zero-based index makes UpdateDayStatus refresh
            // that day's red tip.
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EVENT_TYPE.SEVENDAY_GOAL_STATUS, i));
        }

        var SevenDayKnapsack = GetElement<Transform>(_btnGrid, "7/tips");
        UIEventListener.Get(SevenDayKnapsack).onClick = () =>
        {
            SevenDayData.Instance.UserItemTitle = I18N.T("sevenday_target_11");
            UIMgr.Instance.OpenWithList(EUIPage.UI_Use_Item_Response, SevenDayData.Instance.GetDayAward(7));
        };
    }

    private void ShowCurDayTask()
    {
        // Clamps the login day to 1..7: 0 shows day 1 and 10 shows day 7.
        int curDay = Mathf.Min(7, DataMgr.Instance.UserData.LoginDay);
        curDay = Mathf.Max(curDay, 1);
        ShowDayTask(curDay);
    }

    private void DestroyAllTasks()
    {
        if (_tasks != null)
        {
            // destory all tasks.
            for (int i = 0, count = _tasks.Count; i < count; i++)
            {
                _tasks[i].Dispose();
            }
            _tasks.Clear();
        }
    }

    private void ShowDayTask(int curDay)
    {
        // Reselecting the day already shown does nothing, so its rows and scroll position stay as
        // they are.
        if (_curDay == curDay)
        {
            return;
        }
       
      
        // Every button is reset to the unselected sprite before the chosen one is set, so only one
        // looks selected.
        UpBtnState();
        UIButton daybtn = _btnGrid.Find(curDay.ToString()).GetComponent<UIButton>();
        daybtn.normalSprite = "Btn_7day_1";
               
        _itemGrid.transform.RemoveAllChildImmediate();

        if (_tasks == null)
        {
            _tasks = new System.Collections.Generic.List<UiSevenDayTask>();
        }
        else
        {
            // Disposing unregisters each old row from the goal-received event before the new rows
            // are made.
            DestroyAllTasks();
        }

        _titleTips.text = string.Format(I18N.T("sevenday_target_6"), curDay);
        // begin to show the tasks
        if (SevenDayData.Instance.SevenDayGoalList.Count > curDay - 1)
        {
            var dayTasks = SevenDayData.Instance.SevenDayGoalList[curDay-1];
	        foreach (var taskId in dayTasks.Keys)
            {
                // new item.
                Transform item = GameObject.Instantiate(_item) as Transform;

                if (item != null)
                {
                    // set the New task to the grid
                    UIUsefulTool.SetGridChild(item, _itemGrid.transform);

                    // set the task item
                    UiSevenDayTask task = new UiSevenDayTask(item);
                    // The row gets the zero-based day index and sends it back one-based when
                    // claiming.
                    task.Init(dayTasks[taskId], curDay - 1);
                    _tasks.Add(task);
                }
                else
                {
                    Log.ETag("sevenday", "item ins fail");
                }
            }
           
        }
        // reset scroll view.
        _itemGrid.Reposition();
        GetElement<UIScrollView>("mid/sevenView/bg/view").ResetPosition();

        // store the current day.
        _curDay = curDay;
    }

    private void UpBtnState()
    {
        for (int i = 0; i < _btnGrid.childCount; i++)
        {
            UIButton daybtn = _btnGrid.GetChild(i).GetComponent<UIButton>();
            daybtn.normalSprite = "Btn_7day_2";
        }
    }

    private void OnGetSevenDayData(CoreEvent<bool> e)
    {
        // Only the first data event builds the panel; without this guard, the button click
        // handlers would be added again.
        if (_init)
        {
            return;
        }
        BindEvent();
        // be sure that goal data is right,then show the task.
        ShowCurDayTask();

        _init = true;
    }

    private void UpdateDayStatus(CoreEvent<int> e)
    {
        int day = e.Data;
        // The event data is a zero-based index while button names are one-based, so 0 targets
        // mid/grid/1/redTips.
        string path = string.Format("mid/grid/{0}/redTips", day + 1);
        
        Transform redTips = GetChild(path);
        if (redTips && SevenDayData.Instance.SevenDayGoalList.Count > day)
        {
           
            // set whether show the red tips
            redTips.gameObject.SetActive(
                SevenDayData.Instance.SevenDayGoalList[day].Values
                .FirstOrDefault(x => x.State == (uint)GOAL_STATE.READY).TaskId > 0);
        }
    }
}
