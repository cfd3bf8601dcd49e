/*
 * Builds the task-entry panel with four category cards: empire development, daily, alliance and
 * VIP tasks. Open requests the TaskEnterUI asset; fillContent creates the timer-id list and fills
 * each card from TaskMgr and DailyTaskMgr data, while the listener hooks subscribe to the
 * reconnect, task-update and daily-task-update events that refresh the cards. Each daily-type card
 * with brief data starts a countdown timer whose id is kept so that a refresh or a close can
 * remove it. Clicking a card either opens the empire task page or sends a daily-task request,
 * after membership and VIP checks for the alliance and VIP cards.
 */
using System.Collections.Generic; //链表
using UnityEngine;
using DG.Tweening;

public class UITaskEnter : UIBase
{
    //每个分类的对应挂件
    private Transform _mEmpire;
    private Transform _vip;
    private Transform _league;
    private Transform _day;

    /// <summary>
    /// Ids returned by TimerMgr.AddTimer for the card countdowns, used by Update_DailyTask and
    /// OnClosePanel to remove them; it is created in fillContent, so it is null before that.
    /// </summary>
    private List<int> _timerInts;

    public UITaskEnter()
        : base()
    {
    }

    /// <summary>
    /// 返回
    /// </summary>
    public override void ClickReturnBack()
    {
        OnClosePanel();
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        // The panel's prefab is loaded from the ui.ab bundle and handed to onLoadRes.
        AssetsMgr.Instance.GetAsset(new GameObjectLoadedCallback(onLoadRes), "ui.ab", new string[] { "TaskEnterUI" });

    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<int>(EventName.ConnectLogic, ConnectLogic);
        EventMgr.Instance.AddEventListener<bool>(GameEvent.event_task_update, Update_Page);
        EventMgr.Instance.AddEventListener<bool>(GameEvent.Update_DailyTask, Update_DailyTask);
    }

    protected override void fillContent()
    {
        // The list must exist before InitFields, because the InitDay, InitLeague and InitVip calls
        // add timer ids to it through UpTaskState.
        _timerInts = new List<int>();
        InitFields();
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(EventName.ConnectLogic, ConnectLogic);
        EventMgr.Instance.RemoveEventListener<bool>(GameEvent.event_task_update, Update_Page);
        EventMgr.Instance.RemoveEventListener<bool>(GameEvent.Update_DailyTask, Update_DailyTask);
    }

    private void InitFields()
    {
        // UI名称Title
        getChild("Top/lbl_Title").GetComponent<UILabel>().text = I18N.T("task_1");

        // The return button and ClickReturnBack both go through OnClosePanel, so the timers are
        // removed on either path.
        SetButtonClickEvent(getChild("Top/Btn_Return").GetComponent<UIButton>(), OnClosePanel);

        InitImpire();
        InitDay();
        InitLeague();
        InitVip();
    }

    private void InitImpire()
    {
        _mEmpire = getChild("empire");

        // 帝国发展
        _mEmpire.FindChild("lbl_Title").GetComponent<UILabel>().text = I18N.T("task_2");
        //--------
        UIEventListener.Get(_mEmpire).onClick = ButtonClick_empire;
        Update_Impire();
    }

    /// <summary>
    /// A nonzero id from GetFirstTask is shown as task_6 filled with that task's localized name
    /// from the task_empire table; 0 means no current task and shows task_20 instead.
    /// </summary>
    private void Update_Impire()
    {
        if (DataMgr.Instance.TaskMgr.GetFirstTask() != 0)
        {
            _mEmpire.FindChild("des/lbl_des").GetComponent<UILabel>().text = string.Format(I18N.T("task_6"), I18N.T(ConfigMgr.Instance.getValue(DataMgr.Instance.TaskMgr.GetFirstTask(), "key_name", "task_empire")));
        }
        else
        {
            _mEmpire.FindChild("des/lbl_des").GetComponent<UILabel>().text = I18N.T("task_20");
        }

        // The finish badge is shown only when at least one empire task is finished.
        if (DataMgr.Instance.TaskMgr.FinishedTaskCount == 0)
        {
            _mEmpire.FindChild("spr_Finish").gameObject.SetActive(false);
        }
        else
        {
            Transform finish = _mEmpire.FindChild("spr_Finish");

            finish.Find("lbl_Count").GetComponent<UILabel>().text = I18N.T("magic_name_51");
            finish.gameObject.SetActive(true);
        }

    }

    private void InitDay()
    {
        _day = getChild("day");

        // 每日任务
        _day.FindChild("lbl_Title").GetComponent<UILabel>().text = I18N.T("task_3");
        //--------
        UIEventListener.Get(_day).onClick = ButtonClick_day;

        // GetBriefData may return null, in which case UpTaskState returns at once and the card
        // keeps its prefab state.
        UpTaskState(_day, DailyTaskMgr.Instance.GetBriefData(TaskType.DailyTask));
    }

    private void InitLeague()
    {
        _league = getChild("league");

        // 联盟任务
        _league.FindChild("lbl_Title").GetComponent<UILabel>().text = I18N.T("task_4");
        //--------
        UIEventListener.Get(_league).onClick = ButtonClick_league;

        UpTaskState(_league, DailyTaskMgr.Instance.GetBriefData(TaskType.AllianceTask));
    }

    private void InitVip()
    {
        _vip = getChild("VIP");

        // 贵宾任务
        _vip.FindChild("lbl_Title").GetComponent<UILabel>().text = I18N.T("task_5");
        //--------
        UIEventListener.Get(_vip).onClick = ButtonClick_VIP;
        UpTaskState(_vip, DailyTaskMgr.Instance.GetBriefData(TaskType.VipTask));
    }

    //每日任务刷新，联盟任务，贵宾任务
    private void Update_DailyTask(CoreEvent<bool> e)
    {
        // Timers from the previous fill are removed before UpTaskState starts new countdowns on
        // the three cards.
        for (int i = 0; i < _timerInts.Count; i++)
        {
            TimerMgr.Instance.RemoveTimer(_timerInts[i]);
        }

        UpTaskState(_day, DailyTaskMgr.Instance.GetBriefData(TaskType.DailyTask));
        UpTaskState(_league, DailyTaskMgr.Instance.GetBriefData(TaskType.AllianceTask));
        UpTaskState(_vip, DailyTaskMgr.Instance.GetBriefData(TaskType.VipTask));
    }

    /// <summary>
    /// 更新各种状态下，每日任务、联盟任务、贵宾任务
    /// </summary>
    /// <param name="taskItem"></param>
    /// <param name="briefData">每个特性的所有信息</param>
    private void UpTaskState(Transform taskItem, TaskBriefData briefData)
    {
        if (briefData == null) { return; }
        //数量
        UILabel count = getElement<UILabel>(taskItem, "tips/lbl_Count");

	
        //刷新时间
        Transform flushTime = getElement<Transform>(taskItem, "spr_Finish");
        // The four checks are independent, so a later one overrides an earlier one on the same
        // objects; e.g. reward 1 and doing 2 first show the finish badge, then the doing branch
        // hides it and shows the tips label.
        if (briefData.reward > 0)
        {
            count.transform.parent.gameObject.SetActive(false);
            flushTime.Find("lbl_Count").GetComponent<UILabel>().text = I18N.T("magic_name_51");
            flushTime.gameObject.SetActive(true);
        }

        // No reward and nothing in progress but surplus left, e.g. surplus 3: the badge shows
        // task_8 with 3 and hides its achievement icon.
        if (briefData.reward == 0 && briefData.doing == 0 && briefData.surplus != 0)
        {
            count.transform.parent.gameObject.SetActive(false);
            flushTime.Find("lbl_Count").GetComponent<UILabel>().text = string.Format(I18N.T("task_8"), briefData.surplus);
            flushTime.Find("Icon_chengjiu").gameObject.SetActive(false);
            flushTime.gameObject.SetActive(true);
        }

        if (briefData.doing != 0)
        {
            count.text = I18N.T("task_daily_13");
            count.transform.parent.gameObject.SetActive(true);
            flushTime.gameObject.SetActive(false);
        }

        // All three counts at zero shows task_27 in the tips label instead of the badge.
        if (briefData.surplus == 0 && briefData.doing == 0 && briefData.reward == 0)
        {
            count.text = I18N.T("task_27");
            count.transform.parent.gameObject.SetActive(true);
            flushTime.gameObject.SetActive(false);
        }

        UILabel des = getElement<UILabel>(taskItem, "des/lbl_des");
        //倒计时
        int te = TimerMgr.Instance.AddTimer(() =>
        {
            des.text = string.Format(I18N.T("task_7"), UIUsefulTool.FormatTimeStr( briefData.leftFlush ));
            if (des == null || briefData.leftFlush <= 0)
            {
                return false;
            }

            return true;
        }, 0f, 1f, 0f);
        _timerInts.Add(te);





        //密码
        Transform cipher = getElement<Transform>(taskItem, "cipher");
        Transform info = getElement<Transform>(taskItem, "Info");
        cipher.gameObject.SetActive(false);
        info.gameObject.SetActive(false);
        if (briefData.tarot != null && briefData.tarot.ciphers != null)
        {
            info.gameObject.SetActive(true);
            getElement<UILabel>(info, "lbl_des").text = string.Empty;
            getElement<UILabel>(cipher, "lbl_des").text = I18N.T("task_21");
            // Cipher i is drawn on child i + 1 of the cipher row; a cipher with state 0 is tinted
            // black and hides the info block, so info stays visible only if no cipher has state 0,
            // e.g. states 1, 0, 1 give a black second icon and hidden info.
            for (int i = 0; i < briefData.tarot.ciphers.Count; i++)
            {
                Cipher data = briefData.tarot.ciphers[i];
                UISprite icon = cipher.GetChild(i + 1).GetComponent<UISprite>();
                icon.color = Color.white;
                if (data.cipherState == 0)
                {
                    info.gameObject.SetActive(false);
                    icon.color = Color.black;
                }


                cipher.gameObject.SetActive(true);

                // The icon sprite name comes from the task_daily_cipher table by cipher id.
                icon.spriteName = ConfigMgr.Instance.getValue(data.cipherId, "icon", "task_daily_cipher");
            }
        }
    }

    private void ConnectLogic(CoreEvent<int> connect)
    {
        // On a ConnectLogic event the panel requests empire task data with argument 0 and the
        // daily task briefs again.
        NetMgr.Instance.UINetMsgTask.Empire_Task_request(0);
        DailyTaskMgr.Instance.Get_Task_Brief_Request();
    }

    private void Update_Page(CoreEvent<bool> e)
    {
        Update_Impire();
    }

    private void ButtonClick_empire()
    {
        UIMgr.Instance.Open(EUIPage.UI_TaskEmpire);
    }

    private void ButtonClick_day()
    {
        DailyTaskMgr.Instance.Get_Daily_Task_Request(TaskType.DailyTask);
    }

    private void ButtonClick_league()
    {
        // A player with no league (LeagueID 0 or below) gets the join-alliance popup, with
        // MainMenu recorded as its entry point, instead of a task request.
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueID <= 0)
        {
            DataMgr.Instance.AllianceEntry = JoinAlliancePopEntry.MainMenu;
            UIMgr.Instance.Open(EUIPage.UI_Join_Alliance_Pop);
            return;
        }

        DailyTaskMgr.Instance.Get_Daily_Task_Request(TaskType.AllianceTask);
    }

    private void ButtonClick_VIP()
    {
        // Without a VIP level or with no VIP time left, the VIP page opens and a main-UI notice is
        // added instead of sending the request.
        if(DataMgr.Instance.UserData.VipLv <= 0 || DataMgr.Instance.UserData.VipTime<=0)
        {
            UIMgr.Instance.Open(EUIPage.UI_Vip_Interface);
			UIMgr.Instance.AddMainUINotify(I18N.T ("prompt_info_18"),false);
            return;
        }

        DailyTaskMgr.Instance.Get_Daily_Task_Request(TaskType.VipTask);
    }

    private void OnClosePanel()
    {
        // Timers are removed before Close so that no countdown keeps writing to the labels of a
        // closed panel.
        for (int i = 0; i < _timerInts.Count; i++)
        {
            TimerMgr.Instance.RemoveTimer(_timerInts[i]);
        }

        Close();
    }

}
