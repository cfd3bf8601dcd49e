/*
 * Builds one shared snapshot of daily liveness data from a server response and the config tables,
 * and drives the reward-box widgets from that snapshot. ParseFromResp refills the cached
 * instance's lists from the "day_task_condition", "day_task" and "day_task_fund" tables, then
 * copies the claimed-reward ids and counters from the response. DailyTaskConditionInfo and
 * DailyTaskInfo each wrap one config row. DailyBoxInfo must get InitData, Info and Label before
 * Update or a click runs. Its HasGet and CanGet check the snapshot against the box's NeedNum,
 * using the daily fields for type 1 and the cumulative fields otherwise.
 */
using System;
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

/// <summary>
///     活跃度数据相关类
/// </summary>
public class UILiveNessMeditor
{
    /// <summary>
    /// The single shared instance: every ParseFromResp call overwrites it and returns it, so
    /// references taken earlier see the newest data.
    /// </summary>
    private static UILiveNessMeditor _this;
    /// <summary>
    /// Cache for MaxActivityTodayValue; zero means it has not been read from config yet.
    /// </summary>
    private int _maxActivityTodayValue;
    private UILiveNessMeditor()
    {
    }

    /// <summary>
    /// The lists are cleared rather than replaced, so list references held elsewhere stay valid and
    /// see the refreshed contents.
    /// </summary>
    public static UILiveNessMeditor ParseFromResp(s2c_liveness_info_response resp)
    {
        Log.D("UILiveNess UILiveNessMeditor.ParseFromResp");
        if (_this == null)
        {
            _this = new UILiveNessMeditor();
        }
        if (_this.SortedLivenessInfos == null)
        {
            _this.SortedLivenessInfos = new List<DailyTaskConditionInfo>();
        }
        _this.SortedLivenessInfos.Clear();
        var condition_keys = ConfigMgr.Instance.get_All_key("day_task_condition");
        // Sorting the keys makes each list follow ascending id order before any further sort.
        condition_keys.Sort();
        var maxValue = condition_keys.Count;

        for (var i = 0; i < maxValue; i++)
        {
            var info = ConfigMgr.Instance.getTable("day_task_condition")[condition_keys[i] + ""];
            // Conditions whose need_level is above the player's current level are left out
            // entirely, not just hidden.
            if (int.Parse(info["need_level"]) > DataMgr.Instance.UserData.Level)
            {
                continue;
            }
            // FindIndex gives -1 when the server sent no entry for this id, and CurrentCount then
            // stays at its default of 0.
            var findIndex = resp.liveness_list.FindIndex(item => item.liveness_id == (ulong) condition_keys[i]);
            var data = new DailyTaskConditionInfo(condition_keys[i], ConfigMgr.Instance.getTable("day_task_condition")[condition_keys[i] + ""]);
            if (findIndex > -1)
            {
                data.CurrentCount = resp.liveness_list[findIndex].liveness_value;
            }
            _this.SortedLivenessInfos.Add(data);
        }

        // After this sort, unfinished conditions come first (see Compare).
        _this.SortedLivenessInfos.Sort(_this.Compare);

        if (_this.SortedDailyTask == null)
        {
            _this.SortedDailyTask = new List<DailyTaskInfo>();
        }
        _this.SortedDailyTask.Clear();
        condition_keys = ConfigMgr.Instance.get_All_key("day_task");
        condition_keys.Sort();
        maxValue = condition_keys.Count;
        for (var i = 0; i < maxValue; i++)
        {
            var info = ConfigMgr.Instance.getTable("day_task")[condition_keys[i] + ""];
            _this.SortedDailyTask.Add(new DailyTaskInfo(condition_keys[i], 1, info));
        }

        if (_this.SortedDailyTaskFund == null)
        {
            _this.SortedDailyTaskFund = new List<DailyTaskInfo>();
        }
        _this.SortedDailyTaskFund.Clear();
        condition_keys = ConfigMgr.Instance.get_All_key("day_task_fund");
        condition_keys.Sort();
        maxValue = condition_keys.Count;
        for (var i = 0; i < maxValue; i++)
        {
            var info = ConfigMgr.Instance.getTable("day_task_fund")[condition_keys[i] + ""];
            _this.SortedDailyTaskFund.Add(new DailyTaskInfo(condition_keys[i], 2, info));
        }
        // These converted lists become the claimed-reward lists that AddDayReward and
        // AddCumulativeReward append to.
        _this.DayRewardList = resp.day_reward_list.ConvertAll(item => (int) item);
        _this.CumulativeReward = resp.cumulative_reward.ConvertAll(item => (int) item);
        _this.ActiveValue = resp.active_value;
        _this.CumulativeValue = resp.cumulative_value;
        _this.LeftTime = resp.left_time;
        return _this;
    }

    public List<DailyTaskConditionInfo> SortedLivenessInfos { get; private set; }
    public List<int> DayRewardList { get; set; }
    public List<int> CumulativeReward { get; set; }
    public int ActiveValue { get; set; }
    public int CumulativeValue { get; set; }

    public int LeftTime { get; set; }

    /// <summary>
    /// Uses the need_num of the highest sorted day_task key; for example, keys 1..5 read row "5". A
    /// stored value of 0 is not treated as cached, so it is re-read on every access.
    /// </summary>
    public int MaxActivityTodayValue
    {
        get {
            if (_maxActivityTodayValue > 0)
            {
                return _maxActivityTodayValue;
            }
            var condition_keys = ConfigMgr.Instance.get_All_key("day_task");
            condition_keys.Sort();
            _maxActivityTodayValue = int.Parse(ConfigMgr.Instance.getValue(condition_keys[condition_keys.Count - 1] + "", "need_num", "day_task", true));
            return _maxActivityTodayValue;
        }
    }
    /// <summary>
    /// Fixed value, not taken from config.
    /// </summary>
    public int MaxCumulativeActiveValue { get {
        return 610;
    } }

    public List<DailyTaskInfo> SortedDailyTask { get; private set; }
    public List<DailyTaskInfo> SortedDailyTaskFund { get; private set; }

    /// <summary>
    /// Marks a daily reward as claimed in the local list; a repeated id is logged and yields false
    /// without changing the list.
    /// </summary>
    public bool AddDayReward(int id)
    {
        if (DayRewardList.Contains(id))
        {
            Log.W("这个每日活跃奖励已经领取过:{0}", id);
            return false;
        }
        DayRewardList.Add(id);
        return true;
    }

    /// <summary>
    /// Same rule as AddDayReward, but for the cumulative reward list.
    /// </summary>
    public bool AddCumulativeReward(int id)
    {
        if (CumulativeReward.Contains(id))
        {
            Log.W("这个累计活跃奖励已经领取过:{0}", id);
            return false;
        }
        CumulativeReward.Add(id);
        return true;
    }

    /// <summary>
    /// Comparer that puts incomplete items before complete ones and orders ascending by SortId
    /// within each group; for example, incomplete A with SortId 5 sorts before complete B with
    /// SortId 1.
    /// </summary>
    public int Compare(DailyTaskConditionInfo itemFirst, DailyTaskConditionInfo itemSecond)
    {
        if (itemFirst.IsComplete && itemSecond.IsComplete)
            return (itemFirst.SortId).CompareTo(itemSecond.SortId);
        if (itemFirst.IsComplete)
            return 1;
        if (itemSecond.IsComplete)
            return -1;
        return (itemFirst.SortId).CompareTo(itemSecond.SortId);
    }
}

public class DailyTaskConditionInfo
{
    /// <summary>
    /// Each listed key must exist in the row or the indexer throws; an empty "sequence" makes
    /// SortId fall back to the id.
    /// </summary>
    public DailyTaskConditionInfo(int id, Dictionary<string, string> dic)
    {
        Id = id;
        Name = I18N.T(dic["key"]);
        Icon = dic["icon"];
        Value = int.Parse(dic["num"]);
        Reward = int.Parse(dic["reword"]);
        MaxCount = int.Parse(dic["precondition"]);
        NeedLevel = int.Parse(dic["need_level"]);
        if (!string.IsNullOrEmpty(dic["sequence"]))
            SortId = int.Parse(dic["sequence"]);
        else
            SortId = id;
        Reverse1  = dic["condition0"];
        Reverse2  = dic["condition1"];
        Reverse3  = dic["condition2"];
        Reverse4  = dic["condition3"];
    }

    public bool IsComplete
    {
        // Complete only on an exact match, so a count above MaxCount does not count as complete.
        get { return CurrentCount == MaxCount; }
    }

    public string Name { get; private set; }
    public string Icon { get; private set; }
    public int Value { get; private set; }
    public int Reward { get; private set; }
    public int Id;
    public int CurrentCount { get; set; }
    public int MaxCount { get; private set; }
    public int NeedLevel { get; private set; }
    public int SortId { get; private set; }
    public string Reverse1 { get; private set; }
    public string Reverse2 { get; private set; }
    public string Reverse3 { get; private set; }
    public string Reverse4 { get; private set; }
}

public class DailyTaskInfo
{
    /// <summary>
    /// ParseFromResp passes type 1 for day_task rows and 2 for day_task_fund rows.
    /// </summary>
    public DailyTaskInfo(int id, int type, Dictionary<string, string> line)
    {
        Id = id;
        NeedNum = int.Parse(line["need_num"]);
        ItemJson = line["reward"];
        Type = type;
    }

    public int Id;
    public int NeedNum;
    public string ItemJson;
    public int Type;//1日常,2基金
}

public class DailyBoxInfo
{
    public Transform Box;

    private Transform _ps;
    private Transform _psTop;
    private Transform _psBottom;
    public UILabel Label;
    public DailyTaskInfo Info;

    private UILiveNessMeditor data;
    /// <summary>
    /// Registers the click handler on the box; the particle children are found by their fixed names
    /// under "Particle System".
    /// </summary>
    public DailyBoxInfo(Transform box)
    {
        Box = box;

        _ps = Box.FindChild("Particle System");
        _psTop = _ps.FindChild("Particle System3");
        _psBottom = _ps.FindChild("Particle System2");

        UIEventListener.Get(box).onClick = ClickBox;
    }

    /// <summary>
    /// Type 1 checks the daily claimed list; any other type checks the cumulative claimed list.
    /// </summary>
    public bool HasGet
    {
        get
        {
            if (Info.Type == 1)
                return data.DayRewardList.Contains(Info.Id);
            return data.CumulativeReward.Contains(Info.Id);
        }
    }

    /// <summary>
    /// Claimable once the matching activity total reaches the box threshold, whether or not it was
    /// already claimed.
    /// </summary>
    public bool CanGet
    {
        get {
            if (Info.Type == 1)
                return data.ActiveValue >= Info.NeedNum;
            return data.CumulativeValue >= Info.NeedNum;
        }
    }

    public void InitData(UILiveNessMeditor data)
    {
        this.data = data;
    }

    /// <summary>
    /// Returning early when already active avoids resetting sort orders on every Update; the top
    /// layer (99) draws above the bottom layer (0).
    /// </summary>
    private void ShowPs()
    {
        if (_ps == null || _ps.gameObject.activeSelf)
            return;
        _ps.gameObject.SetActive(true);
        _psTop.SetParicleSystemSortOrder(99);
        _psBottom.SetParicleSystemSortOrder(0);
    }

    private void HidePos()
    {
        if (_ps == null || !_ps.gameObject.activeSelf)
            return;
        _ps.gameObject.SetActive(false);
    }

    /// <summary>
    /// Three outcomes: if claimed, preview the rewards under the "day_task_tips_2" title; if
    /// claimable, send the claim request; otherwise preview the rewards with "day_task_tips_1"
    /// formatted with NeedNum.
    /// </summary>
    private void ClickBox()
    {
        if (HasGet)
        {
            SevenDayData.Instance.UserItemTitle = I18N.T("day_task_tips_2");
            var list = GameMgr.Instance.LiveNessController.GetCurActivitAward(Info.Id, Info.Type == 1 ? "day_task" : "day_task_fund");
            UIMgr.Instance.OpenWithList(EUIPage.UI_Use_Item_Response, list);
            return;
        }
        if (CanGet)
        {
            Log.D("LiveNess UILiveNessMeditor.ClickBox 可以领取奖励");
            GameMgr.Instance.LiveNessController.SendGetGiftRequest(Info);

        }
        else
        {
            Log.D("LiveNess UILiveNessMeditor.ClickBox 不可以领取奖励,显示宝箱奖励");
            SevenDayData.Instance.UserItemTitle = string.Format(I18N.T("day_task_tips_1"), Info.NeedNum);
            var list = GameMgr.Instance.LiveNessController.GetCurActivitAward(Info.Id, Info.Type == 1 ? "day_task" : "day_task_fund");
            UIMgr.Instance.OpenWithList(EUIPage.UI_Use_Item_Response, list);
        }
    }

    /// <summary>
    /// Places the box linearly along the bar; for example, width 400, min 0, max 100 and NeedNum 25
    /// give offsetX = 100. Particles show only while the box is claimable and unclaimed, and a
    /// claimed box turns black.
    /// </summary>
    public void Update( float orgin, float width, int min, int max,float y)
	{
        float offsetX = width * (Info.NeedNum - min) / (max - min);
        Box.localPosition = new Vector3(orgin + offsetX, y, 0f);
        Label.text = Info.NeedNum.ToString();
        if (CanGet && !HasGet)
        {
            ShowPs();
        }
        else
        {
            HidePos();
        }

        if (HasGet)
        {
            Box.GetComponent<UIButton>().defaultColor = Color.black;
        }
        else
        {
            Box.GetComponent<UIButton>().defaultColor = Color.white;
        }
	}
}
