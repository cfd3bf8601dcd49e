/*
 * Shows one daily, alliance or VIP task queue, driven by the OperationTaskData it holds. The task
 * type sets Type, which then chooses the title, the idle content and the Order. A taskId of 0
 * means no task is running (Check mode, may auto-hide). A GetReward operation means the reward is
 * ready (Finish mode). Anything else is a running countdown (Speed mode). The constructor and the
 * finish trigger both switch to GetReward. DoCheck fetches the task and DoFinish sends the
 * operation, but both first send players without VIP time or without a league to the VIP or
 * join-alliance page. The reward event opens an award popup.
 */
using proto.new_message;
using System.Collections.Generic;

public class TaskBar : BaseTimeBar
{
    private OperationTaskData _opType;
    /// <summary>
    /// PassSeds is derived as seconds minus leftTime. For example, 3600 and 900 give 2700 seconds
    /// passed and 900 left. opType is read before the body runs, so it must not be null.
    /// </summary>
    public TaskBar(OperationTaskData opType, int cityid, int seconds = 0)
            : base(cityid, seconds, seconds - opType.leftTime)
    {
        _opType = opType;

        TaskBriefData task = DailyTaskMgr.Instance.GetBriefData(_opType.taskType);
        if (task == null) { return; }
        // A positive reward in the task brief overwrites taskId with the reward value and sets
        // GetReward. The passed opType object itself is changed.
        if (task.reward > 0)
        {
            _opType.operationType = DailyTaskOperationType.GetReward;
            _opType.taskId = (int)task.reward;
        }
    }

    protected override string BarContent
    {
        get
        {
            // With no running task, the content is the type's "can take a task" text; an unknown
            // type gives an empty string.
            if (_opType.taskId == 0)
            {
                switch (Type)
                {
                    case TimeQueueType.Daily_Task_Speed_Up:
                        return I18N.T("progressbar_state_7");
                    case TimeQueueType.League_Task_Speed_Up:
                        return I18N.T("progressbar_state_8");
                    case TimeQueueType.Vip_Task_Speed_Up:
                        return I18N.T("progressbar_state_9");
                    default:
                        return string.Empty;
                }
            }

            if (_opType.operationType == DailyTaskOperationType.GetReward)
            {
                return I18N.T("progressbar_state_10");
            }

            return UIUsefulTool.FormatTimeStr(Seconds - PassSeds);
        }
    }

    public override List<CityBuildInfo> BuildInfos {get { return null; }}


    protected override string BarTitle
    {
        get
        {
            switch (Type)
            {
                case TimeQueueType.Daily_Task_Speed_Up:
                    return I18N.T("progressbar_type_17");//每日任务
                case TimeQueueType.League_Task_Speed_Up:
                    return I18N.T("progressbar_type_18");//联盟任务
                case TimeQueueType.Vip_Task_Speed_Up:
                    return I18N.T("progressbar_type_19");//VIP任务
                default:
                    return string.Empty;

            }
        }
    }

    public override int BuyOrUseId { get { return _opType.taskId;} }

    protected override float CurSliderValue
    {
        get
        {
            // The slider is full both when the reward is ready and when no task is running.
            if (_opType.operationType == DailyTaskOperationType.GetReward)
                return 1f;
            if (0 == _opType.taskId)
                return 1f;
            return CurSlider();
        }
    }

    public override TimeQueueType Type { get {
        switch(_opType.taskType)
        {
            case TaskType.AllianceTask:
                return TimeQueueType.League_Task_Speed_Up;
            case TaskType.DailyTask:
                return TimeQueueType.Daily_Task_Speed_Up;
            case TaskType.VipTask:
                return TimeQueueType.Vip_Task_Speed_Up;
            default:
                Log.ETag(GameDefine.TAG_PROGGRESS_BAR, "unknown type:{0}", _opType.taskType);
                return TimeQueueType.None;
        }
    } }

    public override BarCategory Category { get { return BarCategory.Task; } }

    /// <summary>
    /// Order is the numeric value of Type, so an unknown task type sorts by TimeQueueType.None.
    /// </summary>
    public override int Order { get { return (int)Type; } }

    public override string TipContent
    {
        // The tip key is built from the task type's numeric value.
        get { return I18N.T(string.Format("task_daily_{0}", (int)_opType.taskType)); }
    }

    protected override string StrFirstIconSprite
    {
        get
        {
            return "Progressbar_Icon_front_13";
        }
    }

    protected override bool BeShowEffect
    {
        get
        {
            // The effect shows only when the reward is ready for a nonzero task id.
            return _opType.taskId > 0 && _opType.operationType == DailyTaskOperationType.GetReward;
        }
    }

    public override TimeBarMode BarMode
    {
        get
        {
            // Reward ready is checked first, so it wins over a taskId of 0.
            if (_opType.operationType == DailyTaskOperationType.GetReward)
                return TimeBarMode.Finish;

            if (_opType.taskId == 0)
                return TimeBarMode.Check;

            return TimeBarMode.Speed;
        }
    }
    protected override void DoFinish()
    {
        Log.ETag(GameDefine.TAG_PROGGRESS_BAR, "open {0}", _opType.taskType);
        if (_opType.taskType == TaskType.VipTask)
        {
            if (DataMgr.Instance.UserData.VipTime <= 0)
            {
                UIMgr.Instance.Open(EUIPage.UI_Vip_Interface);
                return;
            }
        }
        else if (_opType.taskType == TaskType.AllianceTask)
        {
            if (DataMgr.Instance.LeagueData.SelfLeagueID == 0)
            {
                DataMgr.Instance.AllianceEntry = JoinAlliancePopEntry.MainMenu;

                UIMgr.Instance.Open(EUIPage.UI_Join_Alliance_Pop);

                return;
            }
        }
        // Once the gates pass, the stored operation is sent with 0 as the second argument.
        DailyTaskMgr.Instance.Operation_Daily_Task_Request(_opType, 0);
    }
    protected override void DoCheck()
    {
        if (_opType.taskType == TaskType.VipTask)
        {
            if (DataMgr.Instance.UserData.VipTime <= 0)
            {
                UIMgr.Instance.Open(EUIPage.UI_Vip_Interface);
                return;
            }
        }
        else if (_opType.taskType == TaskType.AllianceTask)
        {
            if (DataMgr.Instance.LeagueData.SelfLeagueID == 0)
            {
                DataMgr.Instance.AllianceEntry = JoinAlliancePopEntry.MainMenu;

                UIMgr.Instance.Open(EUIPage.UI_Join_Alliance_Pop);

                return;
            }
        }
        // Once the same gates pass, this requests the task of this type rather than operating on
        // it.
        DailyTaskMgr.Instance.Get_Daily_Task_Request(_opType.taskType);
    }
    protected override void DoCheckBarDone()
    {

    }

    protected override bool CanAutoHide
    {
        get
        {
            // Only a bar with no running task may auto-hide.
            if (_opType.taskId == 0)
                return true;

            return false;
        }
    }

    protected override void OnBarFinishedTrigger()
    {
        // When the timer ends on a running task, the bar switches to reward-ready, resets the
        // button and redraws. With no task, nothing happens.
        if (_opType.taskId != 0)
        {
            _opType.operationType = DailyTaskOperationType.GetReward;
            BtnChangeToNormal();
            OnTick();
        }
    }

    protected override void AddEventListener()
    {
        // Unlike the CultureBar and PopulationBar overrides, this one keeps the base listeners and
        // adds the reward event.
        base.AddEventListener();
        EventMgr.Instance.AddEventListener<List<TaskItemData>>(EventId.Event_Daily_Task_Getdaliy_Finish, Show_Reward_Items);
    }
    protected override void RemoveEventListener()
    {
        base.RemoveEventListener();
        EventMgr.Instance.RemoveEventListener<List<TaskItemData>>(EventId.Event_Daily_Task_Getdaliy_Finish, Show_Reward_Items);
    }

    public override string Tips { get { return string.Empty; } }

    protected override void OnUpdateProrgessbarData(BaseBar bar)
    {
        Seconds = bar.Seconds;
        PassSeds = bar.PassSeds;
        // The cast requires the incoming bar to be a TaskBar; the bar then shares that bar's
        // OperationTaskData object.
        _opType = (bar as TaskBar)._opType;
    }

    /// <summary>
    /// Each received reward item is converted into an ItemStrByItemUse with its id, count and type,
    /// and all of them are shown in one award popup. Null data is ignored.
    /// </summary>
    void Show_Reward_Items(CoreEvent<List<TaskItemData>> e)
    {
        if (null == e.Data)
            return;
        List<ItemMgr.ItemStrByItemUse> items =
            new List<ItemMgr.ItemStrByItemUse>();
        for (int i = 0, l = e.Data.Count; i < l; i++)
        {
            ItemMgr.ItemStrByItemUse item =
                new ItemMgr.ItemStrByItemUse()
                {
                    ItemId = e.Data[i].itemId,
                    ItemCount = e.Data[i].itemNum,
                    ItemType = e.Data[i].itemType
                };
            items.Add(item);
        }

        UIMgr.Instance.ShowAward(items);
    }

    protected override void OnTick()
    {
        UpdateText();
        UpdateSlider();
        UpdateBg();
    }
}
