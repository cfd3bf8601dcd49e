/*
 * Keeps the seven-day activity state in a lazily created singleton. A goal-info request fetches
 * every day's tasks, and its reply rebuilds SevenDayGoalList as one dictionary per day, keyed by
 * task id, with each task's awards read from the target-condition config; IsCanGetAward is raised
 * when any task is in state 1. Claiming an award queues the caller's award list, and the reply
 * pops it, marks the task state 2 and rescans for tasks still claimable. Setting OpenActivity
 * reruns UpdataActivityState, so even the constructor needs DataMgr.Instance.UserData.
 */
using System.Collections.Generic;
using proto.new_message;

/// <summary>
/// One task of one day, built from the server reply; State 1 is treated as claimable and 2 as
/// claimed. Because it is a struct it is stored by value, so any edit must be written back into its
/// dictionary.
/// </summary>
public struct SevenDayTaskData
{
    public int TaskId;
    public uint State;
    public uint CurValue;
    public List<ItemMgr.ItemStrByItemUse> Awards;
    /// <summary>
    /// type 1:name 2:name(name1/name2)
    /// </summary>
    public string TaskName
    {
        get
        {
            // The config's type column picks the text form, and int.Parse throws if that column is
            // not a number.
            int taskType = int.Parse(ConfigMgr.Instance.getValue(TaskId, ConfigKeyWords.KCM_TYPE, ConfigKeyWords.FILE_SEVENDAY_TARGET_CONDITION));
            switch (taskType)
            {
                case 1:
                    return I18N.T(ConfigMgr.Instance.getValue(TaskId, ConfigKeyWords.KSC_TARGET_WORD_KEY, ConfigKeyWords.FILE_SEVENDAY_TARGET_CONDITION));
                default:
                    // Any type other than 1 formats the translated text with CurValue as {0} and
                    // the configured target number as {1}. For example, a text "Win {0}/{1}" with
                    // CurValue 3 and target "5" gives "Win 3/5".
                    return string.Format(I18N.T(ConfigMgr.Instance.getValue(TaskId, ConfigKeyWords.KSC_TARGET_WORD_KEY, ConfigKeyWords.FILE_SEVENDAY_TARGET_CONDITION)), CurValue, ConfigMgr.Instance.getValue(TaskId, ConfigKeyWords.KCM_TAGET_NUM, ConfigKeyWords.FILE_SEVENDAY_TARGET_CONDITION));
            }
        }
    }
}

public class SevenDayData
{
    private static SevenDayData inst = null;
    public static SevenDayData Instance
    {
        get
        {
            if (inst == null)
            {
                inst = new SevenDayData();
            }
            return inst;
        }
    }
    /// <summary>
    /// 活动天数
    /// </summary>
    public int FinishDays
    {
        get;
        set;
    }
    /// <summary>
    /// 玩家活动开始天数
    /// </summary>
    public int GetDays
    {
        get;
        set;
    }
    private int _openActivity;
    public int OpenActivity
    {
        get
        {
            return _openActivity;
        }
        set
        {
            _openActivity = value;
            // Recomputes IsOpenActivity from the player's current level whenever the threshold
            // changes.
            UpdataActivityState(DataMgr.Instance.UserData.Level);
        }
    }
    /// <summary>
    /// 活动是否开启
    /// </summary>
    public bool IsOpenActivity
    {
        get;
        set;
    }

    public string UserItemTitle
    {
        get;
        set;
    }

    public bool IsCanGetAward
    {
        get;
        set;
    }

    public List<Dictionary<int,SevenDayTaskData>> SevenDayGoalList = new List<Dictionary<int,SevenDayTaskData>>();
    private List<List<ItemMgr.ItemStrByItemUse>> GetSevenDayAward = new List<List<ItemMgr.ItemStrByItemUse>>();

    SevenDayData()
    {
        // The value goes through the setter, so the first use of Instance already reads
        // DataMgr.Instance.UserData.Level.
        OpenActivity = 3;
    }

    #region 7天活动

    /// <summary>
    /// This flag is shared between the request and its reply, so a later request overwrites it
    /// before an earlier reply is handled.
    /// </summary>
    private bool IsShow;
    public void SevenDayGoalInfoRequest(bool isShow)
    {
        IsShow = isShow;
        c2s_seven_days_goal_info_request request = new c2s_seven_days_goal_info_request();
        byte[] msg = Serialize.GetProtocolBuffer<c2s_seven_days_goal_info_request>(request);
        NetMgr.Instance.SendMessageToGameSvr((int)ID.id_c2s_seven_days_goal_info_request, msg, SevenDayGoalInfoResponse);
    }

    public void SevenDayGoalInfoResponse(byte[] msg)
    {
        s2c_seven_days_goal_info_response response = Serialize.Gamelogic_Deserialize<s2c_seven_days_goal_info_response>(msg);
        // The login day is stored before the check below, and SetLoginDay may already have turned
        // IsOpenActivity off.
        SetLoginDay((int)response.loginDays);
        IsCanGetAward = false;
        SevenDayGoalList.Clear();
        // When the server's login days exceed GetDays, the reply is dropped after the list was
        // cleared and IsCanGetAward was reset, so the activity shows no tasks.
        if (response.loginDays > GetDays)
        {
            Log.I("sevenday", "response.loginDays error loginDays:{0}", response.loginDays);
            return;
        }
        // The position in goal_list becomes the day index, counting from 0.
        // SevenDaysGoalGetAwardResponse relies on this when it subtracts one from the server's
        // day.
        for (int i = 0; i < response.goal_list.Count; i++)
        {
            Dictionary<int, SevenDayTaskData> list = new Dictionary<int,SevenDayTaskData>();
            List<ActiveInfo> goallist = response.goal_list[i].active_list;
            for (int j = 0; j < goallist.Count; j++)
            {
                ActiveInfo task = goallist[j];
                SevenDayTaskData data = new SevenDayTaskData();
                data.TaskId = task.id;
                data.State = (uint)task.finish;
                data.CurValue = (uint)task.value;
                // Appending an empty string turns the numeric id into the string key that the
                // config table is indexed by.
                data.Awards = GetCurDayAward(task.id + string.Empty);
                // Dictionary.Add throws if the same task id appears twice within one day.
                list.Add(task.id, data);
                if (data.State == 1 && !IsCanGetAward)
                {
                    IsCanGetAward = true;
                }
            }
            SevenDayGoalList.Add(list);
        }
        // A request the player triggered opens the page; any other request only raises the
        // function-button check event.
        if (IsShow) //判断是否是玩家点击显示活动
        {
            UIMgr.Instance.Open(EUIPage.UI_Open_SevenDay);
        }
        else
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(EventConst.Fun_Button_Check, true));
        }
    }

    /// <summary>
    /// 设置账号登录天数
    /// </summary>
    /// <param name="loginDay"></param>
    public void SetLoginDay(int loginDay)
    {
        DataMgr.Instance.UserData.LoginDay = loginDay;
        // This can only close the activity; a lower login count does not reopen it.
        if (loginDay > GetDays)
        {
            IsOpenActivity = false;
        }
    }
    /// <summary>
    /// 更新活动开启状态
    /// </summary>
    public void UpdataActivityState(int level)
    {
        // For example, with the threshold at 3, level 2 keeps the activity closed and level 3
        // opens it.
        IsOpenActivity = level >= OpenActivity;
        // This fires only at exactly the required level, not at any level above it.
        if (level == NetMgr.Instance.UIMsgActivity.FirstChargeLevelNeed)
        {
            NetMgr.Instance.UIMsgActivity.First_Recharge_Info_request();
        }
    }

    //打开7天活动界面
    public void OpenSevenDayAward()
    {
        // When the activity is closed, nothing is requested and no page opens.
        if (IsOpenActivity)
        {
            SevenDayGoalInfoRequest(true);
        }
    }


    public void SevenDaysGoalGetAwardRequest(int day, int goal, List<ItemMgr.ItemStrByItemUse> award)
    {
        c2s_seven_days_goal_get_request request = new c2s_seven_days_goal_get_request();
        request.day = (uint)day;
        request.goal = (uint)goal;
        // Award lists are queued in send order and the reply handler takes index 0, so replies
        // must come back in the same order.
        GetSevenDayAward.Add(award);
        byte[] msg = Serialize.GetProtocolBuffer<c2s_seven_days_goal_get_request>(request);
        NetMgr.Instance.SendMessageToGameSvr((int)ID.id_c2s_seven_days_goal_get_request, msg, SevenDaysGoalGetAwardResponse);
    }

    public void SevenDaysGoalGetAwardResponse(byte[] msg)
    {
        s2c_seven_days_goal_get_response response = Serialize.Gamelogic_Deserialize<s2c_seven_days_goal_get_response>(msg);
        // The queued entry for this reply is removed whether it succeeded or not.
        List<ItemMgr.ItemStrByItemUse> awards = GetSevenDayAward[0];
        GetSevenDayAward.RemoveAt(0);
        if (response.error_code == 0)
        {
            UIMgr.Instance.ShowAward(awards);
            // The server's day counts from 1 and the list counts from 0, so day 1 reads
            // SevenDayGoalList[0].
            int day = (int)response.day - 1;
            // The goal is used as the dictionary key, which is the task id. A goal not stored for
            // that day makes the indexer throw KeyNotFoundException.
            int goal = (int)response.goal;
            SevenDayTaskData data = SevenDayGoalList[day][goal];
            data.State = 2; //已领取状态
            // Writing the changed copy back into the dictionary is what makes the claimed state
            // stick.
            SevenDayGoalList[day][goal] = data;
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EventConst.Seven_Day_Select_Day, day));
            EventMgr.Instance.DispatchEvent(new CoreEvent<SevenDayTaskData>(EventConst.Seven_Day_Change_Date, data));

            // The rescan runs only if something was claimable before the claim. It stops at the
            // first task still in state 1, and if none is left the sign-in reward is shown.
            if (IsCanGetAward)
            {
                IsCanGetAward = false;
                for (int i = 0, imax = SevenDayGoalList.Count; i < imax; i++)
                {
                    Dictionary<int, SevenDayTaskData> list = SevenDayGoalList[i];
                    foreach (int taskId in list.Keys)
                    {
                        if (list[taskId].State == 1 && !IsCanGetAward)
                        {
                            IsCanGetAward = true;
                            // This break leaves only the inner loop; the check below ends the
                            // outer one.
                            break;
                        }
                    }
                    if (IsCanGetAward)
                    {
                        break;
                    }
                }
                if (!IsCanGetAward)
                {
                    NetMgr.Instance.UIMsgActivity.ShowSignReward();
                }
            }
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }
    /// <summary>
    /// 获取当天奖励
    /// </summary>
    /// <param name="day"></param>
    /// <returns></returns>
    public List<ItemMgr.ItemStrByItemUse> GetDayAward(int day)
    {
        List<ItemMgr.ItemStrByItemUse> award = new List<ItemMgr.ItemStrByItemUse>();
        // The day's target_open value lists task ids separated by '#', and their awards are joined
        // in that order. For example, "101#102" gives the items of 101 followed by those of 102.
        string targetOpen = ConfigMgr.Instance.getValue(day, ConfigKeyWords.KCM_TARGET_OPEN, ConfigKeyWords.FILE_SEVENDAY_TARGET);
        string[] targetIds = targetOpen.Split('#');
        for (int i = 0; i < targetIds.Length; i++)
        {
            award.AddRange(GetCurDayAward(targetIds[i]));
        }
        return award;
    }

    private List<ItemMgr.ItemStrByItemUse> GetCurDayAward(string taskid)
    {
        List<ItemMgr.ItemStrByItemUse> awardStr = new List<ItemMgr.ItemStrByItemUse>();
        // The task's row in the target-condition table supplies its reward string.
        Dictionary<string, string> record = ConfigMgr.Instance.getTable(ConfigKeyWords.FILE_SEVENDAY_TARGET_CONDITION)[taskid];
        string targetReward = record[ConfigKeyWords.KCM_TARGET_REWARD];
        List<RewardListItem> awards = StringExtend.ParseItemData(targetReward);          //显示奖励内容
        for (int j = 0, jmax = awards.Count; j < jmax; j++)
        {
            RewardListItem award = awards[j];
            // Only type, id and count are carried over into the item form that the UI uses.
            ItemMgr.ItemStrByItemUse itemStr = new ItemMgr.ItemStrByItemUse()
            {
                ItemType = award.ItemType,
                ItemId = award.ItemId,
                ItemCount = award.ItemCount
            };
            awardStr.Add(itemStr);
        }

        return awardStr;
    }
    #endregion
}
