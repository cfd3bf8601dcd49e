/*
 * Tracks the empire tasks shown on the main screen: ids in progress, ids finished, and a progress
 * pair per task built from its cur and need values. Adding a task in progress also files its id
 * under its configured type in TaskDicE, and the task_empire config table supplies both type and
 * priority. Every change to the finished list raises a count-changed event so listeners can
 * refresh.
 */
using System;
using System.Collections.Generic;
using proto.new_message;

/// <summary>
/// 
/// 任务管理器
/// 主界面上打开的任务界面
/// </summary>

public class TaskMgr
{
    public int Low_Level = 5;
    public int Low_second = 5;
    public int High_Level = 15;
    public int High_second = 30;

    private readonly List<int> _finishedTask=new List<int>();
    public List<int> DoingTask = new List<int>();
    public Dictionary<int, List<int>> TaskDicE=new Dictionary<int, List<int>>();
    public Dictionary<int, Vctor2> TaskData = new Dictionary<int, Vctor2>(); 

    /// <summary>
    /// Picks the task with the smallest priority number. Ties replace the current pick, so the
    /// later task in DoingTask wins. Example: priorities 3, 1, 1 give index 2. Returns 0 when
    /// nothing is in progress.
    /// </summary>
    public int GetFirstTask()//返回第一个任务    
    {
        if (DoingTask.Count == 0)
        {
            return 0;
        }
        if (DoingTask.Count == 1)
        {
            return DoingTask[0];
        }

        int cur = 0;
        int curpri = Get_Task_Priority(DoingTask[0]);
        for (int i = 1; i < DoingTask.Count; i++)
        {
            int pri = Get_Task_Priority(DoingTask[i]);
            if (curpri < pri)
            {
                continue;
            }
            cur = i;
            curpri = pri;
        }
        return DoingTask[cur];
    }

    /// <summary>
    /// The id and its progress are stored before the type lookup. A task whose type is missing from
    /// the table therefore stays in DoingTask but is left out of TaskDicE. Each type list is kept
    /// sorted ascending.
    /// </summary>
    public void Add_Task_To_Doing(int id ,EmpireTaskData info )
    {
        DoingTask.Add(id);
        TaskData[id]= new Vctor2(info.cur, info.need);
        int type = Get_Task_type(id);
        if (type == 0)
        {
            Log.W("任务{0}在表里查找不到",id);
            return;
        }
        if (!TaskDicE.ContainsKey(type))
        {
            TaskDicE[type] = new List<int>();
        }
        TaskDicE[type].Add(id);
        TaskDicE[type].Sort();
    }

    /// <summary>
    /// A type of 0 returns early and leaves the id in DoingTask. TaskData keeps the entry either
    /// way.
    /// </summary>
    public void Remove_Task_From_Doing(int id)
    {
        int type = Get_Task_type(id);
        if (type == 0)
        {
            Log.E("任务{0}在表里查找不到",id);
            return;
        }
        if (TaskDicE.ContainsKey(type))
        {
            TaskDicE[type].Remove(id);
        }
        for (int i = 0; i < DoingTask.Count; i++)
        {
            if (DoingTask[i] == id)
            {
                DoingTask.Remove(id);
                break;
            }
        }
    }

    public void Remove_Task_From_Finished(int id)
    {
        if (_finishedTask.Contains(id))
        {
            _finishedTask.Remove(id);
            EventSysteam.RaiseFinishedTaskCountChanged();
            TaskData.Remove(id);
        }
    }
    /// <summary>
    /// Duplicate ids are rejected. The list is kept sorted, so FirstFinishedTask yields the
    /// smallest id. Only the first taskData entry is read, so it must hold at least one.
    /// </summary>
    public void AddTaskToFinished(Task task)
    {
        if (_finishedTask.Contains(task.taskid))
        {
            Log.ETag("task","已经包含了该任务:{0}",task.taskid);
            return;
        }
        _finishedTask.Add(task.taskid);
        EventSysteam.RaiseFinishedTaskCountChanged();
        _finishedTask.Sort();
        TaskData[task.taskid] = new Vctor2(task.taskData[0].cur, task.taskData[0].need);
    }

    public void AddTask(Task task)
    {
        TaskData[task.taskid] = new Vctor2(task.taskData[0].cur, task.taskData[0].need);
    }
    public void Clear_Data()
    {
        ClearFinishedTask();
        DoingTask.Clear();
        TaskDicE.Clear();
        TaskData.Clear();
    }

	/// <summary>
	/// A result of 0 means the id has no readable type, since TryParse leaves 0 on failure.
	/// </summary>
	private int Get_Task_type(int id)
	{		
	    int type = 0;
	    int.TryParse(ConfigMgr.Instance.getValue(id, "type","task_empire"),out type);
	    return type;
	}

    /// <summary>
    /// int.Parse throws if the priority cell is missing or not a number.
    /// </summary>
    private int Get_Task_Priority(int id)
    {
        return int.Parse(ConfigMgr.Instance.getValue(id, "priority", "task_empire"));
    }

    public void ClearFinishedTask()
    {
        _finishedTask.Clear();
        EventSysteam.RaiseFinishedTaskCountChanged();
    }

    public int FirstFinishedTask
    {
        get
        {
            if (FinishedTaskCount == 0)
            {
                return 0;
            }
            return _finishedTask[0];
        }
    }

    public int FinishedTaskCount
    {
        get { return _finishedTask.Count; }
    }

    public bool IsFinished(int taskid)
    {
        return _finishedTask.Contains(taskid);
    }

    /// <summary>
    /// The callback receives the task id and its index, and returning true stops the loop early.
    /// </summary>
    public void ForeachFinishedTask(Func<int, int, bool> func)
    {
        for (int i = 0, count = _finishedTask.Count; i < count; i++)
        {
            if (func(_finishedTask[i], i))
            {
                break;
            }
        }
    }
}
