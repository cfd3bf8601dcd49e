/*
 * Drives a task window with two layouts: a plain list under Mid1, and a Mid2 layout that adds a
 * tarot card and cipher icons. Which layout is used depends on whether the task data has a tarot.
 * Open loads the window asset, and fillContent takes the TaskTypeDate argument, binds the widgets
 * and calls CreaterTaskData. That call starts the refresh countdown and fills the chosen layout by
 * reusing grid children or cloning a template row. The running task (curTask) gets a tweened
 * progress bar with its own countdown. Events then swap in new data, update remaining time, light
 * up cipher icons, show rewards and restore the cipher list's render queue after pop-ups.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using LitJson;
using UnityEngine;
using Random = UnityEngine.Random;

public class UIDailyTask : UIBase
{
    private UILabel _goldLabel;
    private UILabel _title;
    private UIButton _refresh;
    private UILabel _refreshTimer;
    private Transform _taskItem;
    private UITable _taskGrid;

    private Transform _barParent;
    private UISlider _addSpeedBar;
    private UIButton _addSpeed;
    private UIButton _close;
    public Transform MaskItem;
    private Transform _cipherItem;
    private UITable _cipherTaskGrid;
    private UITable _taskSpeedGrid;
    private UISlider _cipherAddSpeedBar;
    private UIButton _cipherAddSpeed;
    private Transform _cipherBarParent;
    private UIWidget _cipherMaskItem;
    private Transform _barMaskItem;
    private Transform _midItem;
    private Transform _cipherMidItem;


    /// <summary>
    /// Id of the refresh-countdown timer; -1 means none has been added, and CreaterTaskData removes
    /// the old one before adding another.
    /// </summary>
    private int _timerId = -1;
    /// <summary>
    /// Id of the running-task countdown timer, replaced the same way by ShowTaskBar.
    /// </summary>
    private int _barTimerId = -1;
    private TaskTypeDate _taskData;
    /// <summary>
    /// Refresh countdown value, decremented on each timer tick; kept across data updates by
    /// CreaterTaskData unless DailyTaskMgr.upTaskLeft is set.
    /// </summary>
    private int _flush; //刷新时间
    private Transform _cipherList;
    /// <summary>
    /// The latest progress-bar tween; its id is set to the bar so the next ShowTaskBar can pause it
    /// by that id.
    /// </summary>
    private Tween _barTween;
    private Transform _reloadTask;
    private UIScrollView _taskView;
    private UISprite _tipsIcon;
    private UILabel _tipsState;
    private Transform _tipsPop;
    /// <summary>
    /// Cipher icon sprites keyed by cipherId, filled by UpCipherState and read by
    /// Show_Get_Task_Cipher; a repeated cipherId keeps the last sprite written.
    /// </summary>
    private Dictionary<int, UISprite> _cipherDictionary; 

    public UIDailyTask()
    {
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The window content comes from the "TaskEverydayUI" asset in "ui.ab", delivered to
        // onLoadRes.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "TaskEverydayUI");
    }

    protected override void addEventListener()
    {
        // Each registration here has a matching removal in removeEventListener with the same event
        // id and handler, so the two lists must be edited together.
        EventMgr.Instance.AddEventListener(EventDefine.RefreshEverydayTask, new EventMgr.CoreEventDelegate<TaskTypeDate>(UpTaskData));
        EventMgr.Instance.AddEventListener(EventDefine.OpenUserTaskWindow, new EventMgr.CoreEventDelegate<EUIPage>(OnUiClosed));
        EventMgr.Instance.AddEventListener(EventDefine.UpdateFulfullTime, new EventMgr.CoreEventDelegate<int>(UpTaskFulillTime));
        EventMgr.Instance.AddEventListener(EventDefine.Show_Reward_Items, new EventMgr.CoreEventDelegate<List<TaskItemData>>(Show_Reward_Items));
        EventMgr.Instance.AddEventListener(EventDefine.OnCipherState, new EventMgr.CoreEventDelegate<int>(Show_Get_Task_Cipher));
        EventMgr.Instance.AddEventListener(EventDefine.CloseTaskPop, new EventMgr.CoreEventDelegate<EUIPage>(OnRefreshEffect));
        EventSysteam.UpdateUserGold += ShowGold;
    }

    protected override void fillContent()
    {
        // The argument must be read before OnInit, because BindTask builds the title from
        // _taskData.taskType and CreaterTaskData fills the rows from it.
        _taskData = GetArgData<TaskTypeDate>();
        // Created before OnInit because UpCipherState writes into it during the first fill.
        _cipherDictionary = new Dictionary<int, UISprite>();
        OnInit();
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener(EventDefine.RefreshEverydayTask, new EventMgr.CoreEventDelegate<TaskTypeDate>(UpTaskData));
        EventMgr.Instance.RemoveEventListener(EventDefine.OpenUserTaskWindow, new EventMgr.CoreEventDelegate<EUIPage>(OnUiClosed));
        EventMgr.Instance.RemoveEventListener(EventDefine.UpdateFulfullTime, new EventMgr.CoreEventDelegate<int>(UpTaskFulillTime));
        EventMgr.Instance.RemoveEventListener(EventDefine.Show_Reward_Items, new EventMgr.CoreEventDelegate<List<TaskItemData>>(Show_Reward_Items));
        EventMgr.Instance.RemoveEventListener(EventDefine.OnCipherState, new EventMgr.CoreEventDelegate<int>(Show_Get_Task_Cipher));
        EventMgr.Instance.RemoveEventListener(EventDefine.CloseTaskPop, new EventMgr.CoreEventDelegate<EUIPage>(OnRefreshEffect));
        EventSysteam.UpdateUserGold -= ShowGold;
    }


    public override void ClickReturnBack()
    {
        UIMgr.Instance.Close(EUIPage.UI_Empty);
        Close();
    }

    /// <summary>
    /// On OpenUserTaskWindow with page Ui_TaskPop, puts the cipher list back to render queue 4500
    /// after it was lowered to 3000 when the pop-up opened.
    /// </summary>
    private void OnUiClosed(CoreEvent<EUIPage> arg)
    {
        var page = arg.Data;
        if (page != EUIPage.Ui_TaskPop)
        {
            return;
        }
        if(_cipherList)
            _cipherList.SetMaterialRenderQueue(4500);
    }

    /// <summary>
    /// Order matters: the gold label is found before ShowGold writes it, and both Bind methods must
    /// run before CreaterTaskData touches the bound widgets.
    /// </summary>
    private void OnInit()
    {
        BtnCharge = getElement<UIButton>("Title/Btn_Charge");
        _goldLabel = getElement<UILabel>(BtnCharge.transform, "Label");
        ShowGold(0);
        BindTask();
        BindReloadTask();
        CreaterTaskData();
    }

    /// <summary>
    /// Fills the Mid1 list from _taskData, skipping tasks whose taskState is 3.
    /// </summary>
    private void UpdateTask()
    {
        // Every existing row is hidden first, so rows not reused below stay hidden when the list
        // shrinks.
        var itemCount = _taskGrid.transform.childCount;
        for (var i = 0; i < itemCount; i++)
        {
            _taskGrid.transform.GetChild(i).gameObject.SetActive(false);
        }
        // The progress area and its mask show only while a task is running (curTask not 0).
        _barParent.gameObject.SetActive(_taskData.curTask != 0);
        MaskItem.gameObject.SetActive(_taskData.curTask != 0);
        var count = 0;
        UIMgr.Instance.Close(EUIPage.UI_Empty);
        // With no tasks, or only state-3 tasks, the empty page is shown and the grid and progress
        // bar are left as they are.
        if (_taskData.taskDatas == null || _taskData.taskDatas.TrueForAll(x => x.taskState == 3))
        {
            DataMgr.Instance.whetherOpenSpacePage(0, "task_daily_15", false);
            return;
        }
        for (var i=0;i<_taskData.taskDatas.Count;i++)
        {
            var data = _taskData.taskDatas[i];
            if (data.taskState == 3) continue;
            Transform go;
            // Reuse starts at child index 1, so child 0 is never used as a row; with 3 children,
            // rows 0 and 1 reuse children 1 and 2, and row 2 is cloned from the template.
            if (_taskGrid.transform.childCount > count + 1)
            {
                go = _taskGrid.transform.GetChild(count + 1);
            }
            else
            {
                go = _taskItem.InstantiateObj();
                go.transform.SetParent(_taskGrid.transform,false);
            }
            go.SetActive(true);
            CreateTaskItem(data,go);
            count++;
        }
        // Find returns null when curTask matches no task, and ShowTaskBar is called with whatever
        // it finds.
        ShowTaskBar(_addSpeedBar, _addSpeed, _taskData.taskDatas.Find(x => x.taskId == _taskData.curTask));
        // Reposition lays out the grid again after rows were shown, hidden or added.
        _taskGrid.Reposition();
    }

    /// <summary>
    /// Same fill as UpdateTask for the Mid2 layout, whose grid keeps two fixed children (Mid_BG and
    /// Upper_BG) ahead of the task rows.
    /// </summary>
    private void UpdataCipherTask()
    {
        _cipherBarParent.gameObject.SetActive(_taskData.curTask != 0);
        _barMaskItem.gameObject.SetActive(_taskData.curTask != 0);
        // The Mid_BG widget is 271 high while a task runs and 261 otherwise.
        _cipherMaskItem.height = _taskData.curTask > 0 ? 271 : 261;
        _taskSpeedGrid.Reposition();
        var itemCount = _cipherTaskGrid.transform.childCount;
        // Starts at 2 so the two fixed children are not hidden.
        for (var i = 2; i < itemCount; i++)
        {
            _cipherTaskGrid.transform.GetChild(i).gameObject.SetActive(false);
        }
        var count = 0;
        UIMgr.Instance.Close(EUIPage.UI_Empty);
        if (_taskData.taskDatas == null || _taskData.taskDatas.TrueForAll(x => x.taskState == 3))
        {
            DataMgr.Instance.whetherOpenSpacePage(0, "task_daily_15", false);
            return;
        }
        for (var i = 0; i < _taskData.taskDatas.Count; i++)
        {
            var data = _taskData.taskDatas[i];
            if (data.taskState == 3) continue;
            Transform go;
            // Rows reuse children from index 2 up; with 4 children, rows 0 and 1 reuse children 2
            // and 3, and later rows are cloned.
            if (_cipherTaskGrid.transform.childCount > count + 2)
            {
                go = _cipherTaskGrid.transform.GetChild(count + 2);
            }
            else
            {
                go = _taskItem.InstantiateObj();
                go.transform.SetParent(_cipherTaskGrid.transform, false);
            }
            go.SetActive(true);
            CreateTaskItem(data, go);
            count++;
        }
        ShowTaskBar(_cipherAddSpeedBar, _cipherAddSpeed, _taskData.taskDatas.Find(x=>x.taskId == _taskData.curTask));
        _cipherTaskGrid.Reposition();
        // Scrolls the view back to its start after the content changed.
        _taskView.ResetPosition();
    }

    /// <summary>
    /// Sets up one task row: start button or "working" label, reward button, name, quality icon,
    /// special-reward line, cipher icon and click handlers.
    /// </summary>
    private void CreateTaskItem(TaskData data, Transform itemModle)
    {
        // The row object is renamed to its taskId.
        itemModle.name = data.taskId.ToString();

        var startButton = getElement<UIButton>(itemModle.transform, "BtnStart");
        var working = getElement<UILabel>(itemModle.transform, "lbl_ING");
        startButton.gameObject.SetActive(true);
        // Start buttons are clickable only while no task is running (curTask is 0).
        startButton.isEnabled = _taskData.curTask == 0;
        var startTimeLabel = getElement<UILabel>(startButton.transform, "Time_bg/lbl_Time");
        startTimeLabel.text = UIUsefulTool.FormatTimeStr(data.totalTime);
        working.gameObject.SetActive(false);
        var startLabel = getElement<UILabel>(startButton.transform, "lbl_Start");
        startLabel.text = I18N.T("task_daily_5");
        working.text = I18N.T("task_daily_13");
        // The running task's row shows the working label in place of its start button.
        if (data.taskId == _taskData.curTask)
        {
            startButton.gameObject.SetActive(false);
            working.gameObject.SetActive(true);
        }

        var rewardBtn = getElement<UIButton>(itemModle.transform, "BtnReward");
        rewardBtn.gameObject.SetActive(false);
        var rewardLabel = getElement<UILabel>(rewardBtn.transform, "lbl_reward");
        rewardLabel.text = I18N.T("task_19");
        // Only taskState 2 shows the reward button; Clear runs first so a reused row keeps only
        // this task's handler.
        if (data.taskState == 2)
        {
            rewardBtn.gameObject.SetActive(true);
            rewardBtn.onClick.Clear();
            rewardBtn.onClick.Add(new EventDelegate(() =>
            {
                UiTaskPop.OperationTask(data, _taskData, 0,DailyTaskOperationType.GetReward);
                
            }));
        }

        var nameLabel = getElement<UILabel>(itemModle.transform, "lbl_Name");
        nameLabel.text = I18N.T(ConfigMgr.Instance.getValue(data.taskId, "key_name", "task_daily_base"));

        var taskIcon = getElement<UISprite>(itemModle.transform, "Icon");
        // The icon name is built from the configured quality parsed as an int, e.g. quality "2"
        // gives "Icon_richang_2"; a value that int.Parse cannot read throws here.
        taskIcon.spriteName = string.Format("Icon_richang_{0}", int.Parse(ConfigMgr.Instance.getValue(data.taskId, "quality", "task_daily_base")));

        var wholeBtn = itemModle.GetComponent<UIButton>();
        wholeBtn.onClick.Clear();
        wholeBtn.onClick.Add(new EventDelegate(() =>
        {
            // Before the task pop-up opens, the cipher list is set to render queue 3000;
            // OnUiClosed sets it back to 4500.
            if (_cipherList)
                _cipherList.SetMaterialRenderQueue(3000);
            UIMgr.Instance.OpenWithObj(EUIPage.Ui_TaskPop, new TaskPopData(data,_taskData, DataMgr.Instance.UserData.UserId));
        }
            ));

        var cipherIcon = getElement<UISprite>(itemModle.transform, "cipherIcon");
        var reward = getElement<UILabel>(itemModle.transform, "lbl_Reward");
        // Without a special reward, the name is centred by moving it to minus half the row height
        // (height 100 gives -50) and the reward line is hidden.
        if (string.IsNullOrEmpty(data.specialReward))
        {
            var nameTransform = nameLabel.transform;
            nameTransform.DOLocalMoveY(-itemModle.GetComponent<UIWidget>().height*0.5f, 0);
            reward.gameObject.SetActive(false); 
        }
        else
        {
            // specialReward is parsed as a JSON array, and only the "Item" field of the first
            // element is used for the item name.
            var jd = JsonMapper.ToObject(data.specialReward);
            int itemid = int.Parse(jd[0]["Item"].ToString());
            reward.text = string.Format("{0}{1}",I18N.T("task_daily_8"),I18N.T(ConfigMgr.Instance.getValue(itemid,"key_name", "item_bag")));
            float ratio;
            // The success ratio comes from config and falls back to 50 when it cannot be parsed as
            // a float.
            if (!float.TryParse(ConfigMgr.Instance.getValue(data.taskId, "item_probability", "task_daily_base"), out ratio))
            {
                ratio = 50;
            }
            // An assigned hero adds its special_success_ratio; e.g. config 40 plus hero 15 shows
            // 55.
            if (data.heroId > 0)
            {
                ratio += HeroMgr.Instance.GetHeroProperty(data.heroId, "special_success_ratio");
            }
            reward.text += string.Format(I18N.T("task_daily_16"),ratio);

            reward.gameObject.SetActive(true);
            UIUsefulTool.DisposeLabelClamp(reward);
            var nameTransform = nameLabel.transform;
            // With the reward line showing, the name sits 10 higher than the centred position;
            // height 100 gives -40.
            nameTransform.DOLocalMoveY(-itemModle.GetComponent<UIWidget>().height*0.5f+10, 0);
        }
        // The cipher icon is hidden first and shown only for a positive cipherId, so a reused row
        // does not keep an icon from an earlier task.
        cipherIcon.gameObject.SetActive(false);
        if (data.cipherId > 0)
        {
            cipherIcon.gameObject.SetActive(true);
            cipherIcon.spriteName = ConfigMgr.Instance.getValue(data.cipherId, "icon", "task_daily_cipher");
        }
        startButton.onClick.Clear();
        startButton.onClick.Add(new EventDelegate(() =>
        {
            UiTaskPop.OperationTask(data, _taskData, 0, DailyTaskOperationType.MakeTask);
        }));
    }

    /// <summary>
    /// Sets up the progress bar, countdown label and speed-up button for the running task; it
    /// returns early when the bar is missing or taskId is not positive.
    /// </summary>
    private void ShowTaskBar(UISlider bar,UIButton addSpeed, TaskData data)
    {
        if (!bar || data.taskId <= 0)
        {
            Log.I("progressbar", "bar is null or data.taskId less 0 ");
            return;
        }
        var fulfill = data.leftTime;
        bar.value = 0;
        // The start fraction is elapsed time over total time; totalTime 3600 with leftTime 900
        // gives 0.75, and a totalTime of 0 makes this a division by zero in float.
        bar.value = (float)(data.totalTime - fulfill) / data.totalTime;
        if (_barTween != null)
        {
            // Pauses the earlier bar tween by its id, so two tweens do not drive the same bar.
            DOTween.Pause(_barTween.id);
        }
        // Tweens the value up to 1 over the remaining time as the duration; from the example
        // above, 0.75 to 1 over 900.
        _barTween = DOTween.To(() => { return bar.value; }, x => bar.value = x, 1, fulfill);
        _barTween.id = bar;
        var nameLabel = getElement<UILabel>(bar.transform, "lbl_Name");
        var timer = getElement<UILabel>(bar.transform, "lbl_Time");
        nameLabel.text = I18N.T(ConfigMgr.Instance.getValue(data.taskId, "key_name", "task_daily_base"));
        if (_barTimerId != -1)
        {
            TimerMgr.Instance.RemoveTimer(_barTimerId);
        }
        // The callback returns false once the label is gone or fulfill reaches 0, and otherwise
        // shows fulfill and then decrements it, so the speed-up click below reads the value
        // already counted down.
        _barTimerId = TimerMgr.Instance.AddTimer(() =>
        {
            if (!timer || fulfill <= 0)
            {
                return false;
            }
            timer.text = UIUsefulTool.FormatTimeStr(fulfill);
            fulfill--;
            return true;
        }, 0, 1);
        addSpeed.onClick.Clear();
        addSpeed.onClick.Add(new EventDelegate(() =>
        {
            // The speed-up request carries the task type, the task id and the remaining time as
            // counted down so far.
            var taskData = new OperationTaskData
            {
                taskType = _taskData.taskType,
                taskId = data.taskId,
                leftTime = fulfill
            };
            var taskBar = new TaskBar(taskData, DataMgr.CCastleGuid, data.totalTime);
            // The TaskBar is sent by event before the speed-up window opens with bar info looked
            // up by the same guid and type.
            EventMgr.Instance.DispatchEvent(new CoreEvent<BaseBar>(EventDefine.ShowUiSpeedUp, taskBar));
            if (_cipherList)
                _cipherList.SetMaterialRenderQueue(3000);
            UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataWithBarInfo((DataMgr.Instance.GetCityTimeBarInfo(taskBar.CGuID, taskBar.Type, 0))));
        }));
    }

    /// <summary>
    /// Replaces the whole task data from the event and rebuilds the view; null data is ignored.
    /// </summary>
    private void UpTaskData(CoreEvent<TaskTypeDate> e)
    {
        if (e.Data == null)
        {
            return;
        }
        _taskData = e.Data;
        CreaterTaskData();
    }

    private void UpTaskFulillTime(CoreEvent<int> e)
    {
        // Sets the running task's leftTime from the event and restarts its bar in whichever layout
        // is active; Find gives null if no task has taskId curTask.
        var data = _taskData.taskDatas.Find(x => x.taskId == _taskData.curTask);
        data.leftTime = e.Data;
        if (_taskData.tarot != null)
        {
            ShowTaskBar(_cipherAddSpeedBar, _cipherAddSpeed, data);
        }
        else
        {
            ShowTaskBar(_addSpeedBar, _addSpeed, data);
        }
    }
    private void CreaterTaskData()
    {
        // When a countdown is already running and DailyTaskMgr.upTaskLeft is false, the incoming
        // lefeFlush is overwritten with the current count; e.g. 120 left and new data saying 300
        // keeps 120.
        if (_flush != 0 && !DailyTaskMgr.Instance.upTaskLeft)
        {
            _taskData.lefeFlush = _flush;
        }
        _flush = _taskData.lefeFlush;
        if (_timerId != -1)
        {
            TimerMgr.Instance.RemoveTimer(_timerId);
        }
        // Same tick pattern as the bar timer: it shows the formatted count, decrements it and
        // stops returning true at 0 or when the label is gone.
        _timerId = TimerMgr.Instance.AddTimer(() =>
        {
            if (_flush <= 0 || !_refreshTimer)
            {
                return false;
            }
            _refreshTimer.text = string.Format(I18N.T("task_7"),UIUsefulTool.FormatTimeStr(_flush));
            _flush--;
            return true;
        }, 0, 1);
        // A non-null tarot selects the Mid2 layout with cipher icons; otherwise Mid1 is shown.
        if (_taskData.tarot != null)
        {
            _cipherMidItem.gameObject.SetActive(true);
            _midItem.gameObject.SetActive(false);
            UpdataCipherTask();
            DisposeTarot();
        }
        else
        {
            _cipherMidItem.gameObject.SetActive(false);
            _midItem.gameObject.SetActive(true);     
            UpdateTask();
        }
    }
    /// <summary>
    /// Looks up every widget under the window by path, sets the fixed texts and wires the back and
    /// refresh buttons; the paths must match the TaskEverydayUI prefab.
    /// </summary>
    private void BindTask()
    {
        _title = getElement<UILabel>("Title/lbl_Title");
        _taskItem = getElement<Transform>("Mid2/TaskItem");
        _barParent = getElement<Transform>("Mid1/Panel/Upper_BG");
        _refresh = getElement<UIButton>("bottom/BG/Btn_Start");
        _refreshTimer = getElement<UILabel>("bottom/BG/bg/lbl_time");

        _taskGrid = getElement<UITable>("Mid1/DragPanel/Panel/Grid");
        _addSpeedBar = getElement<UISlider>("Mid1/Panel/Upper_BG/ProgressBar");
        _addSpeed = getElement<UIButton>("Mid1/Panel/Upper_BG/Btn_Speed");
        _close = getElement<UIButton>("Title/btn_Back");
        // MaskItem and the two Mid2 mask items are children of their grids, which is why row reuse
        // in the Update methods skips the first one or two children.
        MaskItem = getElement<Transform>(_taskGrid.transform, "Upper_BG");

        _taskView = getElement<UIScrollView>("Mid2/DragPanel/Panel");
        _cipherItem = getElement<Transform>("Mid2/Panel/Grid/Mid_BG");
        _cipherAddSpeed = getElement<UIButton>("Mid2/Panel/Grid/Upper_BG/Btn_Speed");
        _cipherBarParent = getElement<Transform>("Mid2/Panel/Grid/Upper_BG");
        _cipherAddSpeedBar = getElement<UISlider>("Mid2/Panel/Grid/Upper_BG/ProgressBar");
        _cipherTaskGrid = getElement<UITable>("Mid2/DragPanel/Panel/Grid");
        _taskSpeedGrid = getElement<UITable>("Mid2/Panel/Grid");
        _cipherMaskItem = getElement<UIWidget>(_cipherTaskGrid.transform, "Mid_BG");
        _barMaskItem = getElement<Transform>(_cipherTaskGrid.transform, "Upper_BG");
        _cipherMidItem = getElement<Transform>("Mid2");
        _midItem = getElement<Transform>("Mid1");
        // Needs _taskData already set, because the title depends on taskType.
        _title.text = CreaterTitile();
        _close.onClick.Add(new EventDelegate(() =>
        {
            CloseWindow();
        }));
        _tipsPop = getElement<Transform>("Tips_POP/tips");
        _tipsIcon = getElement<UISprite>("Tips_POP/tips/Icon");
        _tipsState = getElement<UILabel>("Tips_POP/tips/Lbl_state");
        // Added without Clear, so this runs once per window fill through OnInit.
        _refresh.onClick.Add(new EventDelegate(UserItemRefreshTask));
        var lbl = getElement<UILabel>(_refresh.transform, "lbl_Start");
        lbl.text = I18N.T("task_daily_6");
        lbl = getElement<UILabel>(_cipherAddSpeed.transform, "Label");
        lbl.text = I18N.T("25");
        lbl = getElement<UILabel>(_addSpeed.transform, "Label");
        lbl.text = I18N.T("25");
        lbl = getElement<UILabel>("Bottom_Explain/Label");
        lbl.text = I18N.T("task_22");
        lbl = getElement<UILabel>("Tips_POP/tips/Lbl_info");
        lbl.text = I18N.T("task_25");
        lbl = getElement<UILabel>("Tips_POP/tips/Lbl_name");
        lbl.text = I18N.T("task_21");
    }

    private void CloseWindow()
    {

        UIMgr.Instance.Close(EUIPage.UI_Empty);
        Close();
    }

    private void BindReloadTask()
    {
        _reloadTask = getElement<Transform>("Pop_Reload");
        _reloadTask.gameObject.SetActive(false);
        var blackBg = getElement<Transform>(_reloadTask, "BlackBg");
        // Tapping the dark background closes the refresh pop-up and shows the empty page when no
        // task is left outside state 3.
        UIEventListener.Get(blackBg).onClick = () =>
        {
            _reloadTask.gameObject.SetActive(false);
            if (_taskData.taskDatas == null || _taskData.taskDatas.TrueForAll(x => x.taskState == 3))
            {
                DataMgr.Instance.whetherOpenSpacePage(0, "task_daily_15", false);
            }
        };
        var blabel = getElement<UILabel>(_reloadTask, "TopPanle/BtnUse/Label");
        blabel.text = I18N.T("item_info_8");
        blabel = getElement<UILabel>(_reloadTask, "TopPanle/BtnPurchase/Label");
        blabel.text = I18N.T("btn_buyandsue");
        blabel = getElement<UILabel>(_reloadTask, "TopPanle/temp_BG/PosName");
        blabel.text = I18N.T("task_daily_6");
    }

    /// <summary>
    /// Fills the tarot card from config by cradId and then builds the cipher icons.
    /// </summary>
    private void DisposeTarot()
    {
        var answer = getElement<UIButton>(_cipherItem, "Btn_Question");
        UIEventListener.Get(answer.gameObject).onPress = (go, state) =>
        {
            UIMgr.Instance.ExplainTips(I18N.T("task_daily_17"), state, go.transform.position);
        };
        var icon = getElement<UISprite>(_cipherItem, "ICON_Tarot");
        icon.spriteName = ConfigMgr.Instance.getValue(_taskData.tarot.cradId, "res_id", "task_daily_tarot");
        var lInfo = getElement<UILabel>(_cipherItem, "Label_info");
        lInfo.text = I18N.T(ConfigMgr.Instance.getValue(_taskData.tarot.cradId, "comment_key", "task_daily_tarot"));
        var lTitle = getElement<UILabel>(_cipherItem, "name_bg/Label_name");
        lTitle.text = I18N.T(ConfigMgr.Instance.getValue(_taskData.tarot.cradId, "key_name", "task_daily_tarot"));
        _cipherList = getElement<Transform>(_cipherItem, "cipher");
        UpCipherState();
    }

    /// <summary>
    /// Maps each child of the cipher list to the cipher at the same index, so the ciphers list
    /// needs at least as many entries as there are children.
    /// </summary>
    private void UpCipherState()
    {
        var itemCount = _cipherList.childCount;
        // Raises the list to render queue 4500; pop-up openings lower it to 3000, and several
        // handlers restore it.
        _cipherList.SetMaterialRenderQueue(4500);
        for (var i = 0; i < itemCount; i++)
        {
            UISprite icon =  _cipherList.GetChild(i).GetComponent<UISprite>();
            icon.spriteName = ConfigMgr.Instance.getValue(_taskData.tarot.ciphers[i].cipherId, "icon", "task_daily_cipher");
            // cipherState 1 gives a white icon with its first child (eye) shown; any other state
            // gives black with it hidden.
            bool cipstate = _taskData.tarot.ciphers[i].cipherState == 1;
            icon.color = cipstate ? Color.white : Color.black;
            icon.name = _taskData.tarot.ciphers[i].cipherId.ToString();
            _cipherDictionary[_taskData.tarot.ciphers[i].cipherId] = icon;
            var eye = icon.transform.GetChild(0);
            eye.gameObject.SetActive(cipstate);
            // The gray used for the state text of inactive ciphers in the tip.
            Color gray = new Color(0.7f,0.7f,0.7f,1f);
            // While an icon is pressed the tip shows its sprite, colour and state text, and the
            // tip hides on release; cipstate is fixed when the loop runs.
            UIEventListener.Get(icon.gameObject).onPress = (go, state) =>
            {
                _tipsPop.gameObject.SetActive(state);
                _tipsState.text = cipstate ? I18N.T("task_23") : I18N.T("task_24");
                _tipsIcon.spriteName = icon.spriteName;
                _tipsIcon.color = icon.color;
                _tipsState.color = cipstate ? Color.green : gray;
            };
        }
    }

    /// <summary>
    /// Opens the refresh pop-up for the item tied to the task type; a type outside the three cases
    /// leaves itemId at 0.
    /// </summary>
    private void UserItemRefreshTask()
    {
        _reloadTask.gameObject.SetActive(true);
        //为了显示刷新道具加载了一个显示页面，所以要关闭已经显示的提示页面
        int itemId = 0;
        switch (_taskData.taskType)
        {
            case TaskType.DailyTask:
                itemId = 14301;
                break;
            case TaskType.AllianceTask:
                itemId = 14302;
                break;
            case TaskType.VipTask:
                itemId = 14303;
                break;
        }
        UIMgr.Instance.Close(EUIPage.UI_Empty);
        var btnUse = getElement<UIButton>(_reloadTask, "TopPanle/BtnUse");
        // Handlers are cleared first because this runs on every refresh click.
        btnUse.onClick.Clear();
        btnUse.onClick.Add(new EventDelegate(() =>
        {
            ItemMgr.Instance.UseItem_Request(itemId, 1, "{}");
            _reloadTask.gameObject.SetActive(false);
            
        }));
        var btnPurchase = getElement<UIButton>(_reloadTask, "TopPanle/BtnPurchase");
        btnPurchase.onClick.Clear();
        btnPurchase.onClick.Add(new EventDelegate(() =>
        {
            ItemMgr.Instance.buyitem_use_Request(1, itemId, 1, "{}");
            _reloadTask.gameObject.SetActive(false);
        }));
        
        int n = ItemMgr.Instance.GetHaveCountByItemID_Bag(itemId);
        // Only one button shows: use when the bag holds the item, otherwise buy-and-use at the
        // shop gold price shown below.
        bool use = n > 0;
        btnUse.gameObject.SetActive(use);
        btnPurchase.gameObject.SetActive(!use);
        var icon = getElement<UISprite>(_reloadTask, "TopPanle/Icon_Prop");
        var frame = getElement<UISprite>(_reloadTask, "TopPanle/Icon_Prop/Frame");
        icon.spriteName = ConfigMgr.Instance.getValue(itemId,"icon","item_bag");
        frame.spriteName = Utils.GetQ(ConfigMgr.Instance.getValue(itemId, "rare", "item_bag"));
        Utils.CreateItemCount(frame, ConfigMgr.Instance.getTable("item_bag")[itemId.ToString()], false, 0);
        var bLabel = getElement<UILabel>(_reloadTask, "TopPanle/Icon_Prop/Label");
        bLabel.text = string.Format(I18N.T("move_6"), n);
        var nameLabel = getElement<UILabel>(_reloadTask, "TopPanle/Label_Name");
        nameLabel.text = I18N.T(ConfigMgr.Instance.getValue(itemId, "key_name", "item_bag"));
        var btnLabel = getElement<UILabel>(_reloadTask, "TopPanle/Label_Info");
        btnLabel.text = I18N.T(ConfigMgr.Instance.getValue(itemId, "key_description", "item_bag"));
        var pLabel = getElement<UILabel>(btnPurchase.transform, "Bg_Black/Label_Price");
        pLabel.text = ConfigMgr.Instance.getValue(itemId, "pricegold", "item_shop");
    }


    /// <summary>
    /// Turns the matching cipher icon white when the event carries its cipherId; unknown ids are
    /// ignored, and the eye child and tip state are left unchanged.
    /// </summary>
    private void Show_Get_Task_Cipher(CoreEvent<int> e)
    {
        if (_cipherDictionary.ContainsKey(e.Data))
        {
            _cipherDictionary[e.Data].color = Color.white;
        }
    }

    /// <summary>
    /// Chooses the title text by task type; any other type gives an empty string.
    /// </summary>
    private string CreaterTitile()
    {
        var value = string.Empty;
        switch (_taskData.taskType)
        {
            case TaskType.DailyTask:
                value = I18N.T("task_daily_1");
                break;
            case TaskType.AllianceTask:
                value = I18N.T("task_daily_2");
                break;
            case TaskType.VipTask:
                value = I18N.T("task_daily_3");
                break;
        }
        return value;
    }

    /// <summary>
    /// 显示奖励
    /// </summary>
    private void Show_Reward_Items(CoreEvent<List<TaskItemData>> e)
    {
        if (e.Data == null)
        {
            return;
        }
        // Copies each reward's id, count and type into the form UIMgr.ShowAward takes, keeping the
        // same order.
        var param = new List<ItemMgr.ItemStrByItemUse>();
        for (int i = 0, max = e.Data.Count; i < max; i++)
        {
            var item = new ItemMgr.ItemStrByItemUse()
            {
                ItemId = e.Data[i].itemId,
                ItemCount = e.Data[i].itemNum,
                ItemType = e.Data[i].itemType
            };
            param.Add(item);
        }
        UIMgr.Instance.ShowAward(param);
    }
    /// <summary>
    /// The gold argument is not used; the label always shows DataMgr's current gold, with group
    /// separators from the N0 format (e.g. 1234567 as "1,234,567" in an English culture).
    /// </summary>
    private void ShowGold(int gold)
    {
        _goldLabel.text = string.Format("{0:N0}", DataMgr.Instance.UserData.Gold);
    }

    private void BtnGold_View()
    {
        UIMgr.Instance.Open_UI_Charge_Gift_List();
    }

    /// <summary>
    /// On CloseTaskPop with page UI_SpeedUp, restores the cipher list's render queue to 4500, which
    /// the speed-up button lowered to 3000.
    /// </summary>
    private void OnRefreshEffect(CoreEvent<EUIPage> e)
    {
        if (e.Data == EUIPage.UI_SpeedUp && _cipherList)
        {
            _cipherList.SetMaterialRenderQueue(4500);
        }
            
    }
}
