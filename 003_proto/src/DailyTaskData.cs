/*
 * Client side of daily tasks: the singleton DailyTaskMgr sends task list, task operation and brief
 * requests to the game server, and it turns the replies into TaskTypeDate, TaskData and TatotCard
 * objects cached per task type. CreaterTaskData merges list replies into _taskDatas and sorts
 * them, and the handlers then either open the daily task page or raise a refresh event. Operation
 * replies remove or re-add the affected task, and brief replies rebuild _briefDatas with a
 * per-type timer that counts leftFlush down. Because TaskData is a struct, an entry must be found,
 * changed and put back into its list for a change to stick.
 */
using System.Collections.Generic;
using LitJson;
using proto.new_message;
using UnityEngine;

/// <summary>
/// 任务列表数据
/// </summary>
public class TaskTypeDate
{
    /// <summary>
    /// 当前任务类型
    /// </summary>
    public TaskType taskType;
    /// <summary>
    /// 当前任务
    /// </summary>
    public uint curTask;
    /// <summary>
    /// 任务列表数据
    /// </summary>
    public List<TaskData> taskDatas;
    /// <summary>
    /// 剩余刷新次数
    /// </summary>
    public int lefeFlush;

    /// <summary>
    /// The response handlers clear this before each merge, since CreaterTaskData assigns it only
    /// when the reply carries a card.
    /// </summary>
    public TatotCard tarot;
}

/// <summary>
/// 每个分类任务列表数据
/// reward and specialReward are strings, so their format is parsed by the consumer.
/// </summary>
public struct TaskData
{
    /// <summary>
    /// Integer copies of TaskState values, so they compare directly with taskState.
    /// </summary>
    public const int TASK_STATE_WAIT = (int) TaskState.CanDoTask;
    public const int TASK_STATE_DO = (int) TaskState.DoingTask;
    public const int TASK_STATE_END = (int) TaskState.CanCompleteTask;

    /// <summary>
    /// 任务Id
    /// </summary>
    public int taskId;
    /// <summary>
    /// 塔罗牌Id
    /// </summary>
    public int cipherId;
    /// <summary>
    /// 剩余时间
    /// </summary>
    public int leftTime;
    /// <summary>
    /// 任务奖励
    /// </summary>
    public string reward;
    /// <summary>
    /// 特殊奖励
    /// </summary>
    public string specialReward;
    /// <summary>
    /// 任务状态
    /// </summary>
    public int taskState;
    /// <summary>
    /// 总时间
    /// </summary>
    public int totalTime;
    /// <summary>
    /// 英雄id
    /// </summary>
    public int heroId;
    /// <summary>
    /// 任务品质
    /// </summary>
    public int quality;
}

/// <summary>
/// 塔罗牌数据
/// </summary>
public class TatotCard
{
    public int cradId;
    public List<Cipher> ciphers;
}

/// <summary>
/// 日常任务辐助系统
/// </summary>
public class DailyTaskMgr
{
    /// <summary>
    /// Task lists keyed by TaskType cast to int; entries are reused across replies.
    /// </summary>
    private readonly Dictionary<int, TaskTypeDate> _taskDatas;
    /// <summary>
    /// Last operation result per task ID.
    /// </summary>
    private readonly Dictionary<int, OperationTaskData> _operationTaskDatas;
    /// <summary>
    /// Brief data per TaskType; each entry owns a timer that Get_Task_Brief_Request removes.
    /// </summary>
    private readonly Dictionary<int, TaskBriefData> _briefDatas;
    /// <summary>
    /// Type of the last list request; Up_Daily_Task_Data raises its refresh event only for this
    /// type.
    /// </summary>
    private TaskType _selectTaskType;
    public bool upTaskLeft = false;

    private DailyTaskMgr()
    {
        _taskDatas = new Dictionary<int, TaskTypeDate>();
        _operationTaskDatas = new Dictionary<int, OperationTaskData>();
        _briefDatas = new Dictionary<int, TaskBriefData>();
    }

    public static readonly DailyTaskMgr Instance = new DailyTaskMgr();

    /// <summary>
    /// 获取日常任务请求
    /// </summary>
    public void Get_Daily_Task_Request(TaskType taskType)
    {
        c2s_daily_task_request request = new c2s_daily_task_request() {taskType = (uint) taskType};

        // Remembers the requested type and resets upTaskLeft before sending; the reply goes to
        // Daily_Task_Response.
        _selectTaskType = taskType;

        byte[] send = Serialize.GetProtocolBuffer<c2s_daily_task_request>(request);
        upTaskLeft = false;
        NetMgr.Instance.SendMessageToGameSvr((ushort) message_id.MSG_ID_daily_task_request, send,
            Daily_Task_Response);
    }

    public void Daily_Task_Response(byte[] msg)
    {
        s2c_daily_task_response response = Serialize.Gamelogic_Deserialize<s2c_daily_task_response>(msg);

        //清除数据
        if (_taskDatas.ContainsKey((int) response.taskType))
        {
            _taskDatas[(int) response.taskType].tarot = null;
        }

        // A null result stops here; otherwise the merged data opens the daily task page.
        TaskTypeDate taskTypeDate = CreaterTaskData(response);
        if (taskTypeDate == null) return;
        UIMgr.Instance.OpenWithObj(EUIPage.UI_Daily_Task, taskTypeDate);
    }


    /// <summary>
    /// Handles the same reply type as Daily_Task_Response but updates in place. It sets upTaskLeft,
    /// raises TASK_TYPEINFO_REFRESH only for the selected type, and always requests fresh briefs.
    /// </summary>
    public void Up_Daily_Task_Data( byte[] msg )
    {
        s2c_daily_task_response response = Serialize.Gamelogic_Deserialize<s2c_daily_task_response>(msg);

        //清除数据
        if (_taskDatas.ContainsKey((int) response.taskType))
        {
            _taskDatas[(int) response.taskType].tarot = null;
        }

        TaskTypeDate taskTypeDate = CreaterTaskData(response);
        if (taskTypeDate == null)
            return;

        upTaskLeft = true;

        if (taskTypeDate.taskType == _selectTaskType)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<TaskTypeDate>(EventEnum.TASK_TYPEINFO_REFRESH,
                taskTypeDate));
        }

        Get_Task_Brief_Request();
    }

    /// <summary>
    /// 刷新 接受 完成
    /// </summary>
    /// <param name="operationType"></param>
    public void Operation_Daily_Task_Request(OperationTaskData operationType, int heroId = 0)
    {
        // heroId is sent as 0 unless a value is given.
        c2s_dailytask_op_request request = new c2s_dailytask_op_request()
        {
            taskType = (uint) operationType.taskType,
            op = (uint) operationType.operationType,
            taskid = (uint) operationType.taskId,
            hero_id = (uint) heroId
        };

        byte[] send = Serialize.GetProtocolBuffer<c2s_dailytask_op_request>(request);

        NetMgr.Instance.SendMessageToGameSvr((ushort) message_id.MSG_ID_dailytask_op_request, send,
            Operation_Daily_Task_Response);
    }

    private void Operation_Daily_Task_Response(byte[] msg)
    {
        s2c_dailytask_op_response response = Serialize.Gamelogic_Deserialize<s2c_dailytask_op_response>(msg);
        // A non-zero error_id only logs, with no cache or list changes.
        if (response.error_id == 0)
        {
            OperationTaskData operationData ;
            // Reuses the cached OperationTaskData for this task ID if present, so its fields are
            // overwritten.
            if (!_operationTaskDatas.TryGetValue((int) response.taskid, out operationData))
            {
                operationData = new OperationTaskData();
            }
            operationData.operationType = (DailyTaskOperationType) response.op;
            operationData.taskId = (int) response.taskid;
            operationData.taskType = (TaskType) response.taskType;
            operationData.leftTime = response.leftTime;
            _operationTaskDatas[operationData.taskId] = operationData;

            if (_taskDatas.ContainsKey((int)response.taskType))
            {
                // TaskData is a struct, so Find returns a copy (default, with taskId 0, when
                // nothing matches), and Remove drops the first entry equal to it field by field.
                // The changes below therefore affect only the copy.
                TaskData taskData =
                    _taskDatas[(int) response.taskType].taskDatas.Find(x => x.taskId == operationData.taskId);

                _taskDatas[(int) response.taskType].taskDatas.Remove(taskData);
                upTaskLeft = false;
                // GetReward leaves the task out of the list, MakeTask puts the updated copy back,
                // and any other operation simply removes the task.
                switch (operationData.operationType)
                {
                        //完成完毕
                    case DailyTaskOperationType.GetReward:

                        // The bar added here carries only the task type and a time of 0.
                        BaseBar taskBar = new TaskBar(new OperationTaskData() {taskType = operationData.taskType},
                            DataMgr.CCastleGuid, 0);
                        EventMgr.Instance.DispatchEvent<BaseBar>(new CoreEvent<BaseBar>(EventEnum.TIMEBAR_ADD, taskBar));
                        Get_Task_Brief_Request();
                        taskData.taskState = (int) TaskState.NillTask;

                        // The reward items combine the stored reward with the special reward from
                        // this response, not with the stored specialReward.
                        EventMgr.Instance.DispatchEvent(new CoreEvent<List<TaskItemData>>(EventEnum.TASKREWARE_REFRESH,
                            CreaterTaskItemData(taskData.reward, response.special_reward)));
                        int cipherId = taskData.cipherId;

                        // A positive cipherId additionally raises TAROT_DIRECT after the reward
                        // event.
                        if (cipherId > 0)
                        {
                            //普通奖励后
                            EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EventEnum.TAROT_DIRECT, cipherId));
                        }


                        break;
                        //接取任务  并开启计时
                    case DailyTaskOperationType.MakeTask:
                        // Accepting a task marks it as current, switches it to DoingTask with the
                        // server's leftTime, and starts a bar of totalTime.
                        _taskDatas[(int) response.taskType].curTask = response.taskid;
                        taskData.taskState = (int) TaskState.DoingTask;
                        taskData.leftTime = response.leftTime;
                        _taskDatas[(int) response.taskType].taskDatas.Add(taskData);
                        BaseBar taskBar2 = new TaskBar(operationData, DataMgr.CCastleGuid, taskData.totalTime);
                        EventMgr.Instance.DispatchEvent<BaseBar>(new CoreEvent<BaseBar>(EventEnum.TIMEBAR_ADD, taskBar2));
                        break;
                }

                // Re-sorting after the removal and re-add puts the changed task into its state
                // group before the refresh event.
                _taskDatas[(int) response.taskType].taskDatas = SortTaskDatas(_taskDatas[(int) response.taskType].taskDatas);

                EventMgr.Instance.DispatchEvent(new CoreEvent<TaskTypeDate>(EventEnum.TASK_TYPEINFO_REFRESH,
                    _taskDatas[(int) response.taskType]));

               
            }
        }
        else
        {
            Debug.LogError(string.Format("Operation Daily Task Request error id is {0}", response.error_id));
        }
    }

    public void Get_Task_Brief_Request()
    {
        // Old timers are removed before the map is cleared, so no callback keeps decrementing a
        // dropped entry.
        foreach (var kv in _briefDatas)
        {
            TimerMgr.Instance.RemoveTimer(kv.Value.timer);
        }
        _briefDatas.Clear();
        c2s_dailytask_brief_request request = new c2s_dailytask_brief_request();

        byte[] send = Serialize.GetProtocolBuffer<c2s_dailytask_brief_request>(request);

        // Sent with a null callback.
        NetMgr.Instance.SendMessageToGameSvr((ushort) message_id.MSG_ID_dailytask_brief_request, send, null);
    }

    public void Task_Brief_Response(byte[] msg)
    {
        // Null or empty payloads are ignored, leaving _briefDatas as the request cleared it.
        if (msg == null || msg.Length <= 0) return;

        s2c_dailytask_brief_response response = Serialize.Gamelogic_Deserialize<s2c_dailytask_brief_response>(msg);

        for (int i = 0; i < response.barefData.Count; i++)
        {
            DailyTaskBriefData data = response.barefData[i];
            TaskBriefData briefData = new TaskBriefData()
            {
                taskType = (TaskType) data.taskType,
                leftFlush = data.leftFlush,
                surplus = data.surplus,
                reward = data.reward,
                doing = data.doing,
            };
            if (data.tarot != null)
            {
                briefData.tarot = CreateTatotCard(data.tarot);
            }
            // A later entry with the same type replaces the earlier one, and a timer is still
            // created for each entry.
            _briefDatas[(int) data.taskType] = briefData;

            // Each call lowers leftFlush by 1 and returns true, and it returns false once the type
            // is gone or leftFlush is 0; leftFlush 3, for example, reaches 0 after three calls.
            briefData.timer = TimerMgr.Instance.AddTimer(() =>
            {
                if (!_briefDatas.ContainsKey((int)data.taskType)) return false;
                if (_briefDatas[(int) data.taskType].leftFlush <= 0) return false;

                _briefDatas[(int) data.taskType].leftFlush--;
                return true;
            }, 0, 1);
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventEnum.TASK_BRIEF, true));
        EventSysteam.RaiseBriefDataChanged();
    }

    /// <summary>
    /// 塔罗牌数据生成
    /// </summary>
    /// <param name="tarotCard"></param>
    /// <returns></returns>
    private TatotCard CreateTatotCard(TarotCard tarotCard)
    {
        TatotCard card = new TatotCard();
        card.cradId = tarotCard.tarotID;
        card.ciphers = new List<Cipher>();
        for (int j = 0; j < tarotCard.cipher.Count; j++)
        {
            TatotCipher cipher = tarotCard.cipher[j];
            Cipher ca = new Cipher()
            {
                cipherId = cipher.cipherID,
                cipherState = cipher.cipherState
            };
            card.ciphers.Add(ca);
        }
        // Orders the ciphers by cipherState, highest first.
        card.ciphers.Sort((a, b) => a.cipherState > b.cipherState ? -1 : 1);
        return card;
    }

    /// <summary>
    /// 获取指定的任务简略信息
    /// </summary>
    /// <param name="taskType"></param>
    /// <returns></returns>
    public TaskBriefData GetBriefData(TaskType taskType)
    {
        TaskBriefData data = null;
        // Returns null when no brief exists for the type.
        _briefDatas.TryGetValue((int) taskType, out data);
        return data;
    }

    /// <summary>
    /// 创建任务数据
    /// </summary>
    /// <param name="response"></param>
    private TaskTypeDate CreaterTaskData(s2c_daily_task_response response)
    {
        TaskTypeDate taskTypeDate;
        if (!_taskDatas.TryGetValue((int) response.taskType, out taskTypeDate))
        {
            taskTypeDate = new TaskTypeDate();
        }

        taskTypeDate.taskType = (TaskType) response.taskType;
        taskTypeDate.curTask = response.curTask;
        taskTypeDate.lefeFlush = response.leftFlush;

        // The task list is replaced only when the reply has entries; an empty reply keeps the
        // previous list.
        if (response.taskData != null && response.taskData.Count > 0)
        {
            taskTypeDate.taskDatas = new List<TaskData>();
            for (int i = 0; i < response.taskData.Count; i++)
            {
                DailyTaskData data = response.taskData[i];
                // quality is looked up per task in task_daily_base and drives the sort of finished
                // tasks.
                TaskData taskData = new TaskData()
                {
                    taskId = (int) data.taskid,
                    cipherId = (int) data.cipherID,
                    leftTime = data.leftTime,
                    reward = data.reward,
                    specialReward = data.special_reward,
                    taskState = (int) data.taskState,
                    totalTime = data.totalTime,
                    heroId = (int) data.hero_id,
                    quality = int.Parse(ConfigMgr.Instance.getValue((int) data.taskid, "quality", "task_daily_base"))
                };

                taskTypeDate.taskDatas.Add(taskData);
            }
        }

        if (taskTypeDate.taskDatas != null)
        {
            taskTypeDate.taskDatas = SortTaskDatas(taskTypeDate.taskDatas);
        }

        if (response.tarot != null)
        {
            taskTypeDate.tarot = CreateTatotCard(response.tarot);
        }

        // Stored even when newly created, so later replies and operations find the same object.
        _taskDatas[(int) response.taskType] = taskTypeDate;

        return taskTypeDate;
    }

    /// <summary>
    /// 任务排序
    /// </summary>
    /// <param name="taskDatas"></param>
    /// <returns></returns>
    private List<TaskData> SortTaskDatas(List<TaskData> taskDatas)
    {
        List<TaskData> taskDatasNew = new List<TaskData>();

        // Groups tasks in the order CanCompleteTask, CanDoTask, DoingTask, NillTask; entries in
        // any other state are not carried over.
        List<TaskData> datas1 = taskDatas.FindAll(x => x.taskState == (int) TaskState.CanCompleteTask);
        List<TaskData> datas2 = taskDatas.FindAll(x => x.taskState == (int) TaskState.CanDoTask);
        List<TaskData> datas3 = taskDatas.FindAll(x => x.taskState == (int) TaskState.DoingTask);
        List<TaskData> datas4 = taskDatas.FindAll(x => x.taskState == (int) TaskState.NillTask);

        // Only the NillTask group is sorted: higher quality first, then higher taskId. For
        // example, quality 3 id 7, quality 3 id 9 and quality 1 id 2 come out as 9, 7, 2.
        datas4.Sort((a, b) => a.quality > b.quality ? -1 : (a.quality == b.quality && a.taskId > b.taskId ? -1 : 1));

        // Empties the caller's list, so callers must use the returned list instead.
        taskDatas.Clear();

        taskDatasNew.AddRange(datas1);
        taskDatasNew.AddRange(datas2);
        taskDatasNew.AddRange(datas3);
        taskDatasNew.AddRange(datas4);

        return taskDatasNew;
    }

    /// <summary>
    /// 解析出奖励数据 
    /// </summary>
    /// <param name="reward">普通奖励</param>
    /// <param name="specialReward">特殊奖励</param>
    /// <returns></returns>
    private List<TaskItemData> CreaterTaskItemData(string reward, string specialReward)
    {
        List<TaskItemData> tasks = new List<TaskItemData>();

        if (!string.IsNullOrEmpty(reward))
        {
            CreaterTaskItemData(tasks, reward);
        }

        if (!string.IsNullOrEmpty(specialReward))
        {
            CreaterTaskItemData(tasks, specialReward);
        }

        return tasks;
    }

    private void CreaterTaskItemData(List<TaskItemData> datas, string reward)
    {
        // reward is a JSON array of objects with Item, Count and ItemType fields;
        // [{"Item":101,"Count":5,...}], for example, gives one entry of item 101 with count 5.
        JsonData data = LitJson.JsonMapper.ToObject(reward);

        if (data == null) return;

        for (int i = 0; i < data.Count; i++)
        {
            TaskItemData itemDatas = new TaskItemData()
            {
                itemId = int.Parse(data[i]["Item"].ToString()),
                itemNum = int.Parse(data[i]["Count"].ToString()),
                itemType = ItemMgr.Instance.GetItemTypeByType(data[i]["ItemType"].ToString())
            };

            // Appends to the shared list, so normal rewards come before special ones.
            datas.Add(itemDatas);
        }
    }
}
