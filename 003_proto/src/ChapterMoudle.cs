/*
 * Tracks the player's chapter progress on the client and turns server replies into UI and events.
 * ChapterInfoResp deserializes the chapter reply, stores the chapter number, task list and state,
 * then broadcasts one UpdateTargetState per task followed by CurrentChapterTask and
 * ChangeButtonState. Reward claims go out through SendGetReard, and the reply comes back to
 * GetRewardResp, which opens a chapter or task reward popup from config and updates task state.
 * The static constructor takes MaxChapter from the chapter_target table and resets progress on
 * game restart. The guide region uses per-user PlayerPrefs so the chapter guide and the army guide
 * each start only once.
 */
using proto.new_message;
using System.Linq;
using System.Collections.Generic;

public static class ChapterMoudle
{
    /// <summary>
    /// opt_type of a reward claim: 1 a chapter task's reward, 2 the chapter's own reward (as
    /// ProcessRewardResp reads it back).
    /// </summary>
    public enum GetRewardType
    {
        Task = 1,
        Chapter = 2,
    }

    /// <summary>
    /// False until ChapterInfoResp accepts a chapter id no higher than MaxChapter; a game restart
    /// or a chapter beyond the table sets it back to false.
    /// </summary>
    public static bool HasInit = false;
    public static int CurrentChapter = 1;
    public static int MaxChapter { get; private set; }
    public static List<chapter_task_info> ChapterTasks;

    private static int _chapterStatus;
    /// <summary>
    /// The setter dispatches RefreshChapterContent on every assignment, even when the value does
    /// not change.
    /// </summary>
    public static int ChapterStatus
    {
        get { return _chapterStatus; }
        set
        {
            _chapterStatus = value;
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ChapterEvent.RefreshChapterContent, true));
        }
    }

    /// <summary>
    /// Counts tasks with task_state 2 as finished; for example, five tasks with two at state 2 give
    /// "2/5", and a null or empty list gives "0/0".
    /// </summary>
    public static string GetPercentage()
    {
        string s = "{0}/{1}";
        int finish = 0;
        int total = 0;
        if (ChapterTasks == null || ChapterTasks.Count == 0)
        {
            return string.Format(s, finish, total);
        }
        finish = ChapterTasks.Count(item => item.task_state == 2);
        total = ChapterTasks.Count;
        return string.Format(s, finish, total);
    }

    /// <summary>
    /// Runs on first use of the class; MaxChapter is the largest key in chapter_target, so the
    /// table needs at least one key or Max throws.
    /// </summary>
    static ChapterMoudle()
    {
        EventMgr.Instance.AddEventListener<bool>(CoreEventId.GameReStartEvent, OnGameRestart);

        var list = ConfigMgr.Instance.get_All_key("chapter_target");
        MaxChapter = list.Max();
    }

    /// <summary>
    /// Only HasInit and CurrentChapter are reset; ChapterTasks and ChapterStatus keep their values
    /// until the next ChapterInfoResp.
    /// </summary>
    static void OnGameRestart(CoreEvent<bool> arg)
    {
        HasInit = false;
        CurrentChapter = 1;
    }

    /// <summary>
    /// Sends an empty request and passes no response callback to SendMessageToGameSvr.
    /// </summary>
    public static void SendChapterReq()
    {
        byte[] strea = null;
        c2s_chapter_info_request request = new c2s_chapter_info_request();
        strea = Serialize.GetProtocolBuffer<c2s_chapter_info_request>(request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_chapter_info_request, strea, null);
    }


    /// <summary>
    /// opType takes the GetRewardType values; the server reply is routed to GetRewardResp.
    /// </summary>
    public static void SendGetReard(int opType, int taskid)
    {
        byte[] strea = null;
        c2s_get_chapter_reward_request request = new c2s_get_chapter_reward_request();
        request.opt_type = opType;
        request.task_id = (uint)taskid;
        strea = Serialize.GetProtocolBuffer<c2s_get_chapter_reward_request>(request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_chapter_reward_request, strea, GetRewardResp);
    }

    public static void GetRewardResp(byte[] bytes)
    {
        var msg = Serialize.Gamelogic_Deserialize<s2c_get_chapter_reward_response>(bytes);
        ProcessRewardResp(msg);
    }

    static void ProcessRewardResp(s2c_get_chapter_reward_response resp)
    {
        // The GetRewardResp event goes out on every successful reply, before either branch runs.
        if (resp.error_code == 0)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<s2c_get_chapter_reward_response>(ChapterEvent.GetRewardResp, resp));
            if (resp.opt_type == 2)
            {
                string uzkey = string.Empty;
                // For a chapter claim, task_id holds the chapter id; ids 1 to 7 send an SDK event
                // such as "unlocked_uz3" for chapter 3, and other ids send none.
                switch (resp.task_id)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                        uzkey = "unlocked_uz" + resp.task_id;
                        break;
                }
                if (!string.IsNullOrEmpty(uzkey))
                {
                    GalveniaSDK.SendEvent(uzkey);
                }
                // Chapter rewards come from the "reward" column of chapter_target keyed by chapter
                // id, while task rewards below use chapter_condition.
                var items = ConfigMgr.Instance.getValue((int)resp.task_id, "reward", "chapter_target");
                List<RewardListItem> re = items.ParseItemData();
                CommonRewardUiDataEx data = new CommonRewardUiDataEx(re,I18N.T("chapter_jiangli"));
                data.TriggerChapter = true;
                UIMgr.Instance.OpenWithObj(EUIPage.UI_Get_LiveNessBox2, data);
                // Claiming the last configured chapter's reward also raises ShowLabelNew.
                if (resp.task_id == ChapterMoudle.MaxChapter)
                {
                    EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ChapterEvent.ShowLabelNew, true));
                }
            }
            else if (resp.opt_type == 1)
            {
                var items = ConfigMgr.Instance.getValue((int)resp.task_id, "reward", "chapter_condition");

                var cx = items.ParseItemData();
                UIMgr.Instance.OpenWithList<RewardListItem>(EUIPage.UI_Get_LiveNessBox, cx);

                // Marks the task claimed (status 2); TaskValue -1 because the reply carries no
                // progress value.
                EventMgr.Instance.DispatchEvent(new CoreEvent<ChapterTaskData.ChapterTask>(ChapterEvent.UpdateTargetState,new ChapterTaskData.ChapterTask() {TaskId=(int)resp.task_id,TaskStatus=2,TaskValue=-1}));
            }
        }
        else
        {
            // On a nonzero error_code, no event is dispatched and no popup is opened.
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
        }
        
    }

    public static void ChapterInfoResp(byte[] bytes)
    {
        var resp = Serialize.Gamelogic_Deserialize<s2c_chapter_info_response>(bytes);
        // An id above MaxChapter means every configured chapter is past: the task list and status
        // are left as they were, and only the button state is refreshed.
        if(resp.chapter_id>MaxChapter)
        {
            HasInit = false;
            CurrentChapter = (int)resp.chapter_id;
            EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ChapterEvent.ChangeButtonState, true));
            return;
        }
        HasInit = true;
        CurrentChapter = (int)resp.chapter_id;
        // ChapterTasks is set before ChapterStatus, so RefreshChapterContent listeners see this
        // chapter's task list.
        ChapterTasks = resp.task_list;
        ChapterStatus = resp.chapter_state;

        for (int i = 0,max = ChapterTasks.Count; i < max; ++i)
        {
            EventMgr.Instance.DispatchEvent(new CoreEvent<ChapterTaskData.ChapterTask>(ChapterEvent.UpdateTargetState, new ChapterTaskData.ChapterTask() { TaskId = (int)ChapterTasks[i].task_id, TaskStatus = ChapterTasks[i].task_state ,TaskValue=ChapterTasks[i].task_value}));
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ChapterEvent.CurrentChapterTask, true));
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ChapterEvent.ChangeButtonState, true));
    }

    /// <summary>
    /// Adds a placeholder task with state 0 and value 0 for each chapter_condition key not already
    /// in ChapterTasks; ChapterTasks must be non-null.
    /// </summary>
    static void ReadAllTable()
    {
        var keys = ConfigMgr.Instance.get_All_key("chapter_condition");
        for (int i = 0, max = keys.Count; i < max; ++i)
        {
            var gotoType = ConfigMgr.Instance.getValue(keys[i], "go_type", "chapter_condition");
            var index = ChapterTasks.FindIndex(item => item.task_id == keys[i]);
            if (index == -1)
            {
                ChapterTasks.Add(new chapter_task_info() { task_id = (uint)keys[i], task_state = 0 ,task_value=0});
            }
        
        }
    }

    #region new guide
    /// <summary>
    /// True only when the chapter stored for this user is below CurrentChapter and CurrentChapter
    /// is within MaxChapter; the default of 0 lets chapter 1 qualify.
    /// </summary>
    static bool CanShowGuide
    {
        get
        {
            var index = UnityEngine.PlayerPrefs.GetInt(NativeKey, 0);
            bool result = index < CurrentChapter;
            if (result)
            {
                result = CurrentChapter <= ChapterMoudle.MaxChapter;
            }
            return result;
        }
    }

    /// <summary>
    /// The lower-cased enum name, then "_" and GuideId.
    /// </summary>
    public static string EventId
    {
        get { return BuildCompleteType.Chapter.ToString().ToLower() + "_" + GuideId; }
    }

    public static int GuideId
    {
        // Chapter 3 gives 100000 + 3000 + 1 = 103001.
        get { return System.Convert.ToInt32((100000) + CurrentChapter * 1000 + 1); }
    }

    static string NativeKey
    {
        get { return DataMgr.Instance.UserData.UserId + "_NativeKey"; }
    }

    public static void StartGuide()
    {
        if (!CanShowGuide)
        {
            return;
        }
        EventMgr.Instance.DispatchEvent(new CoreEvent<bool>(ChapterEvent.ChangeButtonState, true));
        // The chapter is stored before the guide event is raised, so later calls in the same
        // chapter return early.
        UnityEngine.PlayerPrefs.SetInt(NativeKey, CurrentChapter);
        EventSysteam.Raise_WaitEventComplete_Handle(BuildCompleteType.Chapter, GuideId);
    }

    /// <summary>
    /// A missing key reads as 1, meaning show; setting false stores 2, so the army guide starts at
    /// most once per user on this device.
    /// </summary>
    static bool _showArmy { get { return UnityEngine.PlayerPrefs.GetInt(DataMgr.Instance.UserData.UserId + "_amry", 1) == 1 ? true : false; } set { UnityEngine.PlayerPrefs.SetInt(DataMgr.Instance.UserData.UserId + "_amry", value ? 1 : 2); } }
    public static void ShowArmy()
    {
        if (!_showArmy)
        {
            LogUtil.Debug("ShowArmy ");
            return;
        }
        _showArmy = false;
        GuideConstants.Start("3101", 93101);
    }
    #endregion
}

public class ChapterRewardItem
{
    public ItemMgr.ItemType rType;
    public int rItemID;
    public int rItemCount;
    public string rWordValue;
    public string iconName;
    public string rare;
    public string value;
    public string left_corner;
    public string des;
    public bool IsItem;

    /// <summary>
    /// All display fields come from the item_bag row for id; the name is the translated key_name
    /// formatted with that row's lv value.
    /// </summary>
    public ChapterRewardItem(ItemMgr.ItemType rewardType,int id,int count)
    {
        iconName = ConfigMgr.Instance.getValue(id, "icon","item_bag");
        rItemCount = count;
        rWordValue =string.Format(I18N.T(ConfigMgr.Instance.getValue(id, "key_name", "item_bag")),ConfigMgr.Instance.getValue(id, "lv", "item_bag")) ;
        des = I18N.T(ConfigMgr.Instance.getValue(id, "key_description", "item_bag"));
        rare = ConfigMgr.Instance.getValue(id, "rare", "item_bag");
        value = ConfigMgr.Instance.getValue(id, "value", "item_bag");
        left_corner = ConfigMgr.Instance.getValue(id, "left_corner", "item_bag");
        IsItem = true;
    }
}
