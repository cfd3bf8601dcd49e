/*
 * Shows the daily activity screen: a list of daily tasks with progress bars, a three-box today
 * reward bar, a two-box cumulative reward bar and a reset countdown. Open starts the UI asset
 * load, fillContent binds widgets and raises a request block, and afterFillContent records the bar
 * geometry before asking the controller for data. A LiveNessDataChanged event stores the model,
 * restarts the countdown timer, pages both bars through RefreshUi and rebuilds the task list; a
 * gift change without error only refreshes the bars. Each row's button goes through NaviteTo,
 * which picks a handler by task Id and closes the view when that handler returns true.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UILiveNessView : UIBase
{
    /// <summary>
    /// Asset name requested from the "ui.ab" bundle when the view opens.
    /// </summary>
    protected readonly string UIAssetName = "LivenessUI";
    private UILabel lblCounterTime;
    private UIGrid grid;
    /// <summary>
    /// Template row taken from the "Item" child; list rows are cloned from it, so text set on it in
    /// fillContent appears in every row.
    /// </summary>
    private Transform prefab = null;
    /// <summary>
    /// Latest model from the LiveNessDataChanged event; RefreshUi, the countdown and the list all
    /// read it, and every event replaces it, even with null.
    /// </summary>
    private UILiveNessMeditor data = null;
    private UISlider sliderToday = null;
    private UISlider sliderWeekly = null;
    private UILabel curActive = null;

    //今日宝箱的原始坐标与宽度
    private Transform todayOriTrans;
    /// <summary>
    /// Its width is the span the today boxes are spread across.
    /// </summary>
    private UIWidget todayWidthTrans;

    //累计宝箱的原始坐标与宽度
    private Transform weeklyOriTrans;
    private UIWidget weeklyWidthTrans;

    //当前页今日活跃值进度条的最小值和最大值
    private int minTodayValue;
    /// <summary>
    /// Both are NeedNum values chosen by UpdateTodaySlider; when they are equal ShowTodayBox does
    /// nothing.
    /// </summary>
    private int maxTodayValue;

    //用于调整今日宝箱的坐标与宽度
    private float todayOriginX;
    /// <summary>
    /// Captured once in afterFillContent from the laid-out widgets and reused on every refresh.
    /// </summary>
    private float todayWidth;

    //当前页累计活跃值进度条的最小值和最大值
    private int minWeeklyValue;
    /// <summary>
    /// Chosen by UpdateWeeklySlider; equal values make ShowWeeklyBox return early.
    /// </summary>
    private int maxWeeklyValue;

    //用于调整累计宝箱的坐标与宽度
    private float weeklyOriginX;
    /// <summary>
    /// weeklyOriginX is stored in the same parent space as the weekly boxes; see afterFillContent.
    /// </summary>
    private float weeklyWidth;

    //活跃度界面的计时器
    private int _timer = -1;

    //两个进度条上要显示的宝箱
    private DailyBoxInfo[] todayBox = new DailyBoxInfo[3];
    /// <summary>
    /// Today slots map to BG_title/Icon_box1..3 and weekly slots to Mid_info/Icon_box2..3; their
    /// Info is reassigned on every refresh.
    /// </summary>
    private DailyBoxInfo[] weeklyBox = new DailyBoxInfo[2];

    /// <summary>
    /// Only starts the asset load, with onLoadRes as the callback; widgets are not bound yet at
    /// this point.
    /// </summary>
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", UIAssetName);
    }

    private void CloseWindow()
    {
        Close();
    }

    /// <summary>
    /// Binds every widget by hierarchy path and builds the box wrappers; afterFillContent and the
    /// event handlers depend on these fields being set. The request block raised at the end is
    /// closed only in OnLiveNessChanged after non-null data arrives.
    /// </summary>
    protected override void fillContent()
    {
        base.fillContent();
        Log.D("LiveNess UILiveNessView.fillContent");

        //获取返回按钮
        var buttonBack = this.getElement<UIButton>("Top/Btn_Return");
        SetButtonClickEvent(buttonBack, CloseWindow);

        //设置系统按钮上的文字
        var labelTitle = this.getElement<UILabel>("Top/TopBg/Label");
        labelTitle.text = I18N.T("activity_daily");

        //设置今日奖励的静态文本
        labelTitle = this.getElement<UILabel>("BG_title/Lbl_title");
        labelTitle.text = I18N.T("activity_today_reward");

        //获取倒计时的显示文本
        lblCounterTime = this.getElement<UILabel>("Mid_info/Lbl_info");

        lblCounterTime.text = string.Empty;

        //累计奖励的进度条
        sliderWeekly = this.getElement<UISlider>("Mid_info/Power");

        //今日奖励的进度条
        sliderToday = this.getElement<UISlider>("BG_title/Icon_TIAO");

        //获取列表相关控件
        grid = this.getElement<UIGrid>("ScrollView/Panel/Grid");
        prefab = getChild("Item");

        // Set on the template, so each cloned row already carries the completed text and SetInfo
        // only toggles its visibility.
        this.getElement<UILabel>(prefab, "Icon_green/Label_Result").text = I18N.T("day_task_completed");

        //获取今日奖励进度条上的信息
        todayOriTrans = getChild("BG_title/Icon_TIAO");
        todayWidthTrans = sliderToday.GetComponent<UIWidget>();

        curActive = this.getElement<UILabel>("BG_title/Icon_huoyueNUM/Lbl_num");

        //获取累计奖励进度条上的信息
        weeklyOriTrans = getChild("Mid_info/Power/ nengliang");
        // This widget sits under the weekly slider, so its position is local to the slider rather
        // than to Mid_info.
        weeklyWidthTrans = weeklyOriTrans.GetComponent<UIWidget>();

        //初始化宝箱信息
        for (int i = 0; i < 3; ++i)
        {
            // Index 0..2 maps to Icon_box1..3; each wrapper holds the box transform and its number
            // label.
            todayBox[i] = new DailyBoxInfo(getChild(string.Format("BG_title/Icon_box{0}", i + 1)))
            {
                Label = this.getElement<UILabel>(string.Format("BG_title/Icon_box{0}/Lbl_num", i + 1))
            };
        }

        for (int i = 0; i < 2; ++i)
        {
            // Weekly boxes start at Icon_box2, so index 0 maps to Icon_box2 and index 1 to
            // Icon_box3.
            weeklyBox[i] = new DailyBoxInfo(getChild(string.Format("Mid_info/Icon_box{0}", i + 2)))
            {
                Label = this.getElement<UILabel>(string.Format("Mid_info/Icon_box{0}/Lbl_num", i + 2))
            };
        }

        Log.D("LiveNess UILiveNessView.fillContent showPop");

        //显示界面遮罩
        UIMgr.Instance.OpenReqBlock();
    }


    /// <summary>
    /// Removes the registered countdown and resets the id to -1; calling it again with no timer
    /// does nothing.
    /// </summary>
    private void CloseTimer()
    {
        if(_timer > -1)
        {
            TimerMgr.Instance.RemoveTimer(_timer);
            _timer = -1;
        }
    }

    /// <summary>
    /// Reads geometry after layout and before the data request, so the first data event already has
    /// the origins and widths needed to place boxes.
    /// </summary>
    protected override void afterFillContent()
    {
        base.afterFillContent();
        Log.D("LiveNess UILiveNessView.afterFillContent");

        //获取进度条原始信息
        todayOriginX = todayOriTrans.localPosition.x;
        todayWidth = todayWidthTrans.width;

        // Adds the slider's own x to the child's local x, giving the weekly origin in Mid_info
        // space next to the weekly boxes; the today origin needs no offset because Icon_TIAO sits
        // directly under BG_title with its boxes.
        weeklyOriginX = weeklyOriTrans.localPosition.x + sliderWeekly.transform.localPosition.x;
        weeklyWidth = weeklyWidthTrans.width;

        //发送活跃度界面请求
        GameMgr.Instance.LiveNessController.SendRequest();
    }

    public override void ClickReturnBack()
    {
        CloseWindow();
    }

    //刷新刷新时间
    private void UpdateTime(int time)
    {
        // Fills the localized reset template with the remaining time formatted by FormatTimeStr;
        // each timer tick calls it with data.LeftTime.
        lblCounterTime.text = string.Format(I18N.T("activity_reset_cooldown"),
            UIUsefulTool.FormatTimeStr(time));
    }

    /// <summary>
    /// Must stay paired with removeEventListener below, using the same event ids, payload types and
    /// handlers.
    /// </summary>
    protected override void addEventListener()
    {
        base.addEventListener();
        EventMgr.Instance.AddEventListener<UILiveNessMeditor>((int) GameClientEvent.LiveNessDataChanged,
            OnLiveNessChanged);
        EventMgr.Instance.AddEventListener<bool>((int) GameClientEvent.LiveNessGiftChanged, OnLiveNessGiftChanged);
    }

    protected override void removeEventListener()
    {
        base.removeEventListener();
        EventMgr.Instance.RemoveEventListener<UILiveNessMeditor>((int) GameClientEvent.LiveNessDataChanged,
            OnLiveNessChanged);
        EventMgr.Instance.RemoveEventListener<bool>((int)GameClientEvent.LiveNessGiftChanged, OnLiveNessGiftChanged);
    }

    /// <summary>
    /// Stops the countdown before base disposal so its callback is removed along with the view.
    /// </summary>
    public override void Dispose()
    {
        CloseTimer();
        base.Dispose();
    }

    /// <summary>
    /// 收到活跃度界面信息的事件
    /// </summary>
    private void OnLiveNessChanged(CoreEvent<UILiveNessMeditor> arg)
    {
        // The field is overwritten before the null check, so a null event also clears the model
        // used by later refreshes.
        data = arg.Data;
        //检查数据合法性
        if (data == null)
        {
            Log.ETag("liveness", "OnLiveNessChanged data is null");
            return;
        }

        for (int i = 0; i < 3; ++i)
        {
            // Each wrapper receives the whole model; the per-box Info is assigned later by the
            // slider updates.
            todayBox[i].InitData(data);
        }

        for (int i = 0; i < 2; ++i)
        {
            weeklyBox[i].InitData(data);
        }

        //关闭遮罩
        UIMgr.Instance.CloseReqBlock();

        // Only one timer id is kept, so the previous countdown is removed before a new id is
        // stored in _timer.
        CloseTimer();
        //设置计时器
        _timer = TimerMgr.Instance.AddTimer(() =>
        {
            // Each tick shows LeftTime and then decrements it in the shared model; at zero or
            // below it returns false without decrementing. Example: LeftTime 2 shows 2, 1, 0 over
            // three ticks.
            if (data == null) return false;
            UpdateTime(data.LeftTime);
            if (data.LeftTime <= 0)
            {
                return false;
            }
            data.LeftTime -= 1;
            return true;
        }, 0.0f, 1.0f);

        //刷新界面
        RefreshUi();

        // The list is rebuilt after the bars, from data.SortedLivenessInfos.
        ShowList();
    }

    private void OnLiveNessGiftChanged(CoreEvent<bool> hasErrorCoreEvent)
    {
        Log.D("LiveNess UILiveNessView.OnLiveNessGiftChanged(CoreEvent<bool> hasErrorCoreEvent) 监听到活跃度礼包更改的通知");

        // The payload is an error flag; only false triggers a refresh, and the list is not rebuilt
        // here.
        if (hasErrorCoreEvent.Data == false)
        {
            RefreshUi();
        }
    }

    //在当前页中放入宝箱
    private void ShowTodayBox()
    {
        //当前页所有宝箱需要的活跃值都相同
        if (minTodayValue == maxTodayValue)
        {
            // With min equal to max there is no range to spread the boxes over, so their positions
            // are left unchanged.
            return;
        }

        Log.D("LiveNess UILiveNessView.ShowTodayBox 更新今日活跃值宝箱的位置");

        for (int i = 0; i < 3; ++i)
        {
            // The last argument is passed unchanged to DailyBoxInfo.Update; the weekly bar passes
            // its own value.
            todayBox[i].Update(todayOriginX, todayWidth, minTodayValue, maxTodayValue, -113);
        }
    }

    //设置今日奖励的进度信息,仅修改进度条自身
    private void UpdateTodaySlider()
    {
        // Both lists are required; without them the bar, boxes and stored range keep the values
        // from the last refresh.
        if (data.DayRewardList == null || data.SortedDailyTask == null)
        {
            Log.ETag("liveness", "DayRewardList or SortedDailyTask is null");
            return;
        }

        Log.D("LiveNess UILiveNessView.UpdateTodaySlider data.DayRewardList.Count={0},data.SortedDailyTask.Count={1}",data.DayRewardList.Count,data.SortedDailyTask.Count);

        int minValue = 0, maxValue = 0;

        //正中间的屏幕，或者是最后一屏，并且是满屏（即最后一屏所有进度条都显示为绿色）
        if (data.DayRewardList.Count >= 3 && (data.SortedDailyTask.Count - data.DayRewardList.Count >= 3))
        {
            Log.D("LiveNess UILiveNessView.UpdateTodaySlider 中间屏(或最后一屏满屏)");

            // Worked case: 4 rewards and 9 tasks give 9-4=5 >= 3 and startIdx = 3*(4/3) = 3; min
            // is task 2's NeedNum, the boxes show tasks 3, 4 and 5, and max is task 5's NeedNum.
            // Each three entries in DayRewardList move the page forward by three tasks.
            int startIdx = 3*(data.DayRewardList.Count/3);
            minValue = data.SortedDailyTask[startIdx - 1].NeedNum;
            todayBox[0].Info = data.SortedDailyTask[startIdx];
            todayBox[1].Info = data.SortedDailyTask[startIdx + 1];
            todayBox[2].Info = data.SortedDailyTask[startIdx + 2];
            startIdx += 2;
            maxValue = data.SortedDailyTask[startIdx].NeedNum;
        }
        //非满屏的最后一屏(仅会出现三个值)
        else if (data.DayRewardList.Count >= 3)
        {
            Log.D("LiveNess UILiveNessView.UpdateTodaySlider 最后一屏(未满屏)");

            // Reached with at least 3 rewards but fewer than 3 tasks past them; the page is the
            // last three tasks. Example: 4 rewards and 6 tasks give boxes 3 to 5, max from task 5
            // and min from task 2 (Count-4).
            maxValue = data.SortedDailyTask[data.SortedDailyTask.Count - 1].NeedNum;
            if (data.SortedDailyTask.Count > 3)
            {
                minValue = data.SortedDailyTask[data.SortedDailyTask.Count - 4].NeedNum;
            }
            else
            {
                //只有三个值，起始值为零
                minValue = 0;
            }

            todayBox[0].Info = data.SortedDailyTask[data.SortedDailyTask.Count - 3];
            todayBox[1].Info = data.SortedDailyTask[data.SortedDailyTask.Count - 2];
            todayBox[2].Info = data.SortedDailyTask[data.SortedDailyTask.Count - 1];
        }
        //第一屏(仅会出现三个值)
        else if (data.SortedDailyTask.Count >= 3)
        {
            Log.D("LiveNess UILiveNessView.UpdateTodaySlider 第一屏(策划确保一定配置多于2项)");

            // Fewer than 3 rewards: the first three tasks are shown and min stays 0.
            maxValue = data.SortedDailyTask[2].NeedNum;
            //起始值为零

            todayBox[0].Info = data.SortedDailyTask[0];
            todayBox[1].Info = data.SortedDailyTask[1];
            todayBox[2].Info = data.SortedDailyTask[2];
        }
        else
        {
            // With fewer than 3 tasks no branch assigns boxes, and min and max both stay 0.
            Log.E("今日奖励宝箱不能够少于3项");
        }

        // Values past this page's max fill the bar; otherwise it is the fraction of the page
        // range, e.g. active 50 with min 40 and max 60 gives 0.5.
        if (data.ActiveValue > maxValue)
        {
            Log.D("LiveNess UILiveNessView.UpdateTodaySlider 当前活跃值大于当前页最大的活跃值,进度条满值");
            sliderToday.value = 1.0f;
        }
        else
        {
            sliderToday.value = (data.ActiveValue - minValue)*1.0f/(maxValue - minValue);
        }

        // Stored for ShowTodayBox, which RefreshUi calls right after this to place the boxes.
        minTodayValue = minValue;
        maxTodayValue = maxValue;

        Log.D("LiveNess UILiveNessView.UpdateTodaySlider 当前页今日活跃值的进度条最小值{0},最大值{1}",minTodayValue,maxTodayValue);
    }

    //在当前页中放入宝箱
    private void ShowWeeklyBox()
    {
        //所有宝箱需要的活跃值都相同
        if (minWeeklyValue == maxWeeklyValue)
        {
            // Same early exit as the today bar, for the two weekly boxes.
            return;
        }

        Log.D("LiveNess UILiveNessView.ShowTodayBox 更新累计活跃值宝箱的位置");

        for (int i = 0,length = weeklyBox.Length; i < length; ++i)
        {
            // Uses the weekly origin already shifted into Mid_info space in afterFillContent.
            weeklyBox[i].Update(weeklyOriginX, weeklyWidth, minWeeklyValue, maxWeeklyValue, -477);
        }
    }

    //设置当前周的活跃信息
    private void UpdateWeeklySlider()
    {
        // Looked up on every refresh rather than cached in fillContent.
        var text = this.getElement<UILabel>("Mid_info/BG/Label");
        text.text = string.Format(I18N.T("activity_value_cumulative"), data.CumulativeValue);

        Log.D("LiveNess UILiveNessView.UpdateWeeklySlider data.CumulativeReward.Count={0},data.SortedDailyTaskFund.Count={1}", data.CumulativeReward.Count, data.SortedDailyTaskFund.Count);

        int minValue = 0, maxValue = 0;

        //如果是正中的屏幕，或者是满屏的最后一屏
        if (data.CumulativeReward.Count >= 2 && (data.SortedDailyTaskFund.Count - data.CumulativeReward.Count) >= 2)
        {
            Log.D("LiveNess UILiveNessView.UpdateWeeklySlider 中间屏(或最后一屏满屏)");

            // Pages of two: 3 rewards and 6 fund entries give 6-3=3 >= 2 and startIdx = 2*(3/2) =
            // 2; min is entry 1, the boxes show entries 2 and 3, and max is entry 3.
            var startIdx = 2*(data.CumulativeReward.Count/2);
            minValue = data.SortedDailyTaskFund[startIdx-1].NeedNum;
            weeklyBox[0].Info = data.SortedDailyTaskFund[startIdx];
            weeklyBox[1].Info = data.SortedDailyTaskFund[startIdx+1];
            startIdx +=1;
            maxValue = data.SortedDailyTaskFund[startIdx].NeedNum;
        }
        //如果是未满屏的最后一屏（最后一屏仅会出现1-2个数值）
        else if (data.CumulativeReward.Count >= 2)
        {
            Log.D("LiveNess UILiveNessView.UpdateWeeklySlider 最后一屏(未满屏)");

            // Last page: the final two entries, with min from the entry before them when there are
            // more than two, else 0. Example: 3 rewards and 4 entries give boxes 2 and 3 with min
            // from entry 1.
            maxValue = data.SortedDailyTaskFund[data.SortedDailyTaskFund.Count - 1].NeedNum;
            if (data.SortedDailyTaskFund.Count > 2)
            {
                minValue = data.SortedDailyTaskFund[data.SortedDailyTaskFund.Count - 3].NeedNum;
            }
            else
            {
                //只有两个值时，起始值为零
                minValue = 0;
            }

            weeklyBox[0].Info = data.SortedDailyTaskFund[data.SortedDailyTaskFund.Count - 2];
            weeklyBox[1].Info = data.SortedDailyTaskFund[data.SortedDailyTaskFund.Count - 1];
        }
        //第一屏
        else if (data.SortedDailyTaskFund.Count >= 2)
        {
            Log.D("LiveNess UILiveNessView.UpdateWeeklySlider 第一屏");

            // Fewer than two rewards: the first two entries, with min left at 0.
            maxValue = data.SortedDailyTaskFund[1].NeedNum;
            //起始值为零

            weeklyBox[0].Info = data.SortedDailyTaskFund[0];
            weeklyBox[1].Info = data.SortedDailyTaskFund[1];
        }
        else
        {
            Log.E("累计奖励宝箱不能够少于2项");
        }

        // Same fill-or-fraction rule as the today bar, applied to CumulativeValue.
        if (data.CumulativeValue > maxValue)
        {
            Log.D("LiveNess UILiveNessView.UpdateWeeklySlider 累计活跃值大于当前页的最大活跃值进度条满格");

            sliderWeekly.value = 1.0f;
        }
        else
        {
            sliderWeekly.value = (data.CumulativeValue - minValue) * 1.0f / (maxValue - minValue);
        }

        minWeeklyValue = minValue;
        maxWeeklyValue = maxValue;

        Log.D("LiveNess UILiveNessView.UpdateWeeklySlider minWeeklyValue={0},maxWeeklyValue={1}",minWeeklyValue,maxWeeklyValue);
    }

    //刷新当前的界面显示
    private void RefreshUi()
    {
        Log.D("LiveNess UILiveNessView.RefreshUi 刷新界面信息");

        // Each slider update picks the page and box Info before its Show method places the boxes,
        // so each pair must run in this order.
        UpdateTodaySlider();
        ShowTodayBox();

        UpdateWeeklySlider();
        ShowWeeklyBox();

        // Shows the raw ActiveValue, not the page fraction.
        curActive.text = data.ActiveValue.ToString();
    }

    /// <summary>
    /// Clears every row under the grid, walking from the last child down so indices stay valid as
    /// children are removed, then repositions; a missing or empty grid is skipped.
    /// </summary>
    private void DestroyAll()
    {
        if (grid && grid.transform.childCount > 0)
        {
            for (int i = grid.transform.childCount - 1; i >= 0; i--)
            {
                grid.transform.GetChild(i).DestroyImmediateObj();
            }

            grid.Reposition();
        }
    }

    private void ShowList()
    {
        Log.I("LiveNess", "ShowList 刷新列表");

        // Rows are recreated on each data event rather than updated in place.
        DestroyAll();

        if (data != null)
        {
            Log.I("LiveNess","data.SortedLivenessInfos.Count={0}",data.SortedLivenessInfos.Count);

            List<DailyTaskConditionInfo> listData = data.SortedLivenessInfos;
            var newObj = prefab;

            for (int i = 0, max = listData.Count; i < max; i++)
            {
                newObj = newObj.InstantiateObj();
                // Rows are named by task Id, e.g. Id 12 gives "12".
                newObj.name = listData[i].Id + "";
                newObj.SetGridChild(grid.transform, true);
                SetInfo(newObj, listData[i]);
            }

            // Reposition runs once, after all rows are parented.
            grid.Reposition();
        }
        else
        {
            Log.ETag("LiveNess", "ShowList data==null");
        }
    }

    /// <summary>
    /// 设置列表信息
    /// </summary>
    void SetInfo(Transform go, DailyTaskConditionInfo conditionInfo)
    {
        Transform trans = go;
        var spriteDialogIcon = this.getElement<UISprite>(trans, "Icon_daoju");
        spriteDialogIcon.spriteName = conditionInfo.Icon;
        var desc = this.getElement<UILabel>(trans, "lbl");
        desc.text = conditionInfo.Name;

        desc = this.getElement<UILabel>(trans, "lbl_Name");
        desc.text = string.Format(I18N.T("activity_value"), conditionInfo.Reward);

        var power = this.getElement<UISlider>(trans, "Power");
        // Progress is CurrentCount/MaxCount, e.g. 2 of 5 gives 0.4 and the label "2/5".
        power.value = conditionInfo.CurrentCount*1.0f/conditionInfo.MaxCount;
        desc = this.getElement<UILabel>(trans, "Power/lbl_power");
        desc.text = string.Format("{0}/{1}", conditionInfo.CurrentCount, conditionInfo.MaxCount);

        var btnSee = getChild(trans, "Btn_See");
        var goImg = getChild(trans, "Icon_green");

        // Exactly one of the completed mark and the go button is shown.
        goImg.SetActive(conditionInfo.IsComplete);
        btnSee.SetActive(!conditionInfo.IsComplete);
        if (!conditionInfo.IsComplete)
        {
            var desc_lbl_btn = this.getElement<UILabel>(btnSee.transform, "Label");
            desc_lbl_btn.text = I18N.T("march_management_6");
            // Assigning onClick replaces any earlier handler; the lambda captures this row's info
            // for NaviteTo.
            UIEventListener.Get(btnSee).onClick = () => { NaviteTo(conditionInfo); };
        }
    }

    /// <summary>
    /// 通过武力值找敌人
    /// </summary>
    private bool Nav2WorldAttackManzu(DailyTaskConditionInfo conditionInfo)
    {
        //请求限制了多少得新加, 加了就限制多少人了，所有不用传
        GameMgr.Instance.LiveNessController.SendMapWorldInfoRequest(PointType.type_tribecastle, 1);
        // Requests map info for tribe castles with a count of 1, then shows the touch panel under
        // the "attack" key; returning true lets NaviteTo close the view.
        GameMgr.Instance.LiveNessController.ShowTouchPanel("attack");

        return true;
    }

    private bool Nav2FbShare(DailyTaskConditionInfo conditionInfo ) {
        // Reports the action for this task Id with an empty JSON object, then closes the view
        // before sharing.
        C2S.c2s_client_action_request(conditionInfo.Id, "{}");
        CloseWindow();
        string link = string.Empty; 
        link = "aHR0cHM6Ly9wbGF5Lmdvb2dsZS5jb20vc3RvcmUvYXBwcy9kZXRhaWxzP2lkPWNvbS5lZnVuLmN0d2lu";
        // Both share strings are stored Base64-encoded and decoded here, before they are logged
        // and passed to ShareFbWebLink.
        link = Base64.DecodeBase64(link);

        string pic = "aHR0cHM6Ly9pbWFnZS1kb3dubG9hZC52c3BsYXkuY29tL20wMS9NMDAvMEIvMEYvQ2dFUGVsdF9xZTZBUXpackFBcTFMSGRfWjRZMDM2LmpwZw==";
        pic = Base64.DecodeBase64(pic);  

        Log.I("sdk", "shareUrl {0}", link);
        Log.I("sdk", "sharePic {0}", pic);  

        MelraNex.Instance.ShareFbWebLink(link, pic, "1111", "22222");

        return true;
    }

    //雇佣联盟成员
    private bool Nav2HireTribe(DailyTaskConditionInfo conditionInfo)
    {
        //请求限制了多少得新加, 加了就限制多少人了，所有不用传
        GameMgr.Instance.LiveNessController.SendMapWorldInfoRequest(PointType.type_tribecastle, 1);
        // Same map request as the tribe attack task, with the "hire" panel key.
        GameMgr.Instance.LiveNessController.ShowTouchPanel("hire");

        return true;
    }

    /// <summary>
    /// 通过武力值找怪兽
    /// </summary>
    private bool Nav2WorldAttackMonster(DailyTaskConditionInfo conditionInfo)
    {
        // Requests monster points instead of tribe castles and shows the "attack" panel.
        GameMgr.Instance.LiveNessController.SendMapWorldInfoRequest(PointType.type_monster, 1);
        GameMgr.Instance.LiveNessController.ShowTouchPanel("attack");

        return true;
    }

    /// <summary>
    /// 找资源
    /// </summary>
    private bool Nav2Occupation(DailyTaskConditionInfo conditionInfo)
    {
        // Occupation handles Ids 4 to 8, so Id - 3 passes 1 to 5; Id 4 sends 1.
        GameMgr.Instance.LiveNessController.SendMapWorldInfoRequest(PointType.type_resourcepoint, conditionInfo.Id - 3);
        GameMgr.Instance.LiveNessController.ShowTouchPanel("occupation");

        return true;
    }

    /// <summary>
    /// 科技
    /// </summary>
    private bool Nav2Reserach(DailyTaskConditionInfo conditionInfo)
    {
        // Uses the first institute in the current castle; with none, a notice is shown and false
        // keeps the view open.
        var city = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_institute);
        if (city.Count > 0)
        {
            DataMgr.Instance.CSGridInfo.Build = city[0];
            UiOpener.OpenTechnology(0);
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("activity_001"));
            return false;
        }

        return true;
    }

    /// <summary>
    /// 每日签到
    /// </summary>
    private bool Nav2Sign(DailyTaskConditionInfo conditionInfo)
    {
        // Opens UI_Activity_Sign; returning true closes this view.
        UIMgr.Instance.Open(EUIPage.UI_Activity_Sign);
        return true;
    }

    /// <summary>
    /// 在线奖励
    /// </summary>
    private bool Nav2OnLine(DailyTaskConditionInfo conditionInfo)
    {
        UIMgr.Instance.Open(EUIPage.UI_System_OnLine);

        return true;
    }

    private bool Nav2DragonGift(DailyTaskConditionInfo conditionInfo)
    {
        UIMgr.Instance.Open(EUIPage.UI_Dragon_Gift);
        return true;
    }

    /// <summary>
    /// 训练军队
    /// </summary>
    private bool Nav2TrainArmy(DailyTaskConditionInfo conditionInfo)
    {
        var city = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_barracks);
        if (city.Count > 0)
        {
            DataMgr.Instance.CSGridInfo.Build = city[0];
            // Opens the training page with Vctor2(0, 0); the trap handler below differs only in
            // the first component, 1.
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Training, new Vctor2(0, 0));
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("activity_002"));
            return false;
        }
        return true;
    }

    /// <summary>
    /// 部署陷阱
    /// </summary>
    private bool Nav2TrainTrap(DailyTaskConditionInfo conditionInfo)
    {
        // Same barracks lookup and activity_002 notice as the troop training handler.
        var city = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_barracks);
        if (city.Count > 0)
        {
            DataMgr.Instance.CSGridInfo.Build = city[0];
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Training, new Vctor2(1, 0));
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("activity_002"));
            return false;
        }

        return true;
    }

    /// <summary>
    /// 充值
    /// </summary>
    private bool Nav2Charge(DailyTaskConditionInfo conditionInfo)
    {
        // In a verify version nothing opens, but true still closes this view.
        if (VersionMgr.IsVerifyVersion)
        {
            return true;
        }

        UIMgr.Instance.Open_UI_Charge_Gift_List();

        return true;
    }

    /// <summary>
    /// 移动领地
    /// </summary>
    private bool Nav2City(DailyTaskConditionInfo conditionInfo)
    {
        // Nothing is opened; returning true only closes this view.
        return true;
    }

    /// <summary>
    /// 消耗黄金
    /// </summary>
    private bool Nav2CostGold(DailyTaskConditionInfo conditionInfo)
    {
        // ItemMainArgs is set first so it is already in place when the backpack init request is
        // dispatched with 5.
        GameMgr.Instance.LiveNessController.ItemMainArgs = new Vctor2(OpenItemType.Shop, UIItemMain_ItemType.Func_Item);
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>((int)GameClientEvent.BackPackInfoInitReq, 5));
        return true;
    }

    /// <summary>
    /// 释放魔法
    /// </summary>
    private bool Nav2ReleaseMagic(DailyTaskConditionInfo conditionInfo)
    {
        // Without castle info only an error is logged, and false keeps the view open.
        var castleInfo = DataMgr.CurCastleInfo;
        if (castleInfo == null)
        {
            Log.E("没有获取到城市信息");
            return false;
        }

        // Stores the castle position as the kingdom target before moving to it, then shows the
        // "magic" panel.
        TaskGuideMgr.Instance.KingdomTargertPos = castleInfo.Pos;
        UnityEngineExtends.Click_Btn_GotoTar(DataMgr.CKingID, castleInfo.Pos);
        GameMgr.Instance.LiveNessController.ShowTouchPanel("magic");

        return true;
    }

    /// <summary>
    /// 资源道具
    /// </summary>
    private bool Nav2ResourceItemPanel(DailyTaskConditionInfo conditionInfo)
    {
        // Same pattern as the gold handler, but with backpack and resource item arguments.
        GameMgr.Instance.LiveNessController.ItemMainArgs = new Vctor2(OpenItemType.Backpack, UIItemMain_ItemType.Resource_Item);
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>((int)GameClientEvent.BackPackInfoInitReq, 5));
        return true;
    }

    /// <summary>
    /// Buff道具
    /// </summary>
    private bool Nav2BuffItemPanel(DailyTaskConditionInfo conditionInfo)
    {
        UIMgr.Instance.OpenWithInt(EUIPage.UI_BuffList, 0);
        return true;
    }

    /// <summary>
    /// 向联盟捐赠军队
    /// </summary>
    private bool Nav2AllianceDonateArmy(DailyTaskConditionInfo conditionInfo)
    {
        // Only a positive SelfLeagueID opens the page; otherwise the shared activity_005 notice is
        // shown.
        if (DataMgr.Instance.LeagueData.SelfLeagueID > 0)
        {
            UIMgr.Instance.Open(EUIPage.UI_Alliance_Donate);
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("activity_005"));
            return false;
        }

        return true;
    }

    private bool Nav2AllianceDonate(DailyTaskConditionInfo conditionInfo)
    {
        if (DataMgr.Instance.LeagueData.SelfLeagueID > 0)
        {
            // State 1 moves to the league castle and shows the "donation" panel; state 2 shows
            // world_info_12; any other state, or no league, falls through to the activity_005
            // notice.
            if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State == 1)
            {
                UnityEngineExtends.Click_Btn_GotoTar(DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_KindID, DataMgr.Instance.LeagueData.UserLeagueInfo.Castle_Pos, true);
                GameMgr.Instance.LiveNessController.ShowTouchPanel("donation");
                return true;
            }
            else if (DataMgr.Instance.LeagueData.UserLeagueInfo.LeagueCastle_State == 2)
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("world_info_12"));
                return false;
            }
        }

        UIMgr.Instance.AddMainUINotify(I18N.T("activity_005"));
        return false;
    }

    /// <summary>
    /// 协助联盟成员
    /// </summary>
    private bool Nav2AllianceHelp(DailyTaskConditionInfo conditionInfo)
    {
        if (DataMgr.Instance.LeagueData.SelfLeagueID > 0)
        {
            UIMgr.Instance.OpenWithInt(EUIPage.UI_AllianceHelp, (int) AllianceHelpType.Army);
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("activity_005"));
            return false;
        }

        return true;
    }

    /// <summary>
    /// 购买联盟商品
    /// </summary>
    private bool Nav2AllianceShop(DailyTaskConditionInfo conditionInfo)
    {
        if (DataMgr.Instance.LeagueData.SelfLeagueID > 0)
        {
            UIMgr.Instance.Open(EUIPage.UI_AllianceShop);
            // The shop page opens first and its list request is sent after.
            AllianceShopMgr.Instance.c2s_league_build_shop_list_request();
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("activity_005"));
            return false;
        }

        return true;
    }

    /// <summary>
    /// 治疗士兵
    /// </summary>
    private bool Nav2Hospital(DailyTaskConditionInfo conditionInfo)
    {
        var city = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_hospital);
        if (city.Count > 0)
        {
            // Unlike the other building handlers, this also sets CityLandID from the hospital
            // before opening the treatment page.
            DataMgr.Instance.CSGridInfo.CityLandID = city[0].LandID;
            DataMgr.Instance.CSGridInfo.Build = city[0];
            UIMgr.Instance.OpenWithObj(EUIPage.UI_TreatArmy, TreatType.Army);
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("activity_003"));
            return false;
        }

        return true;
    }

    /// <summary>
    /// 锻造装备
    /// </summary>
    private bool Nav2ForgingEquipment(DailyTaskConditionInfo conditionInfo)
    {
        // Uses the first hardware-store building; activity_004 is shown when there is none.
        var city = DataMgr.Instance.GetCityBuildListByType(DataMgr.CCastleGuid, BuildingType.btype_hardware_store);
        if (city.Count > 0)
        {
            DataMgr.Instance.CSGridInfo.Build = city[0];
            UIMgr.Instance.Open(EUIPage.UI_Equip_Forge);
        }
        else
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("activity_004"));
            return false;
        }

        return true;
    }

    private void NaviteTo(DailyTaskConditionInfo conditionInfo)
    {
        // The array index is Id - 1, so the order is the mapping: Ids 1 and 2 go to the tribe
        // attack, 3 to Nav2City, 4 to 8 to occupation, 9 to magic, 10 and 11 to monsters, up to Id
        // 29 for Nav2FbShare. Inserting an entry shifts every later Id.
        Func<DailyTaskConditionInfo, bool>[] actions =
        {
            Nav2WorldAttackManzu, Nav2WorldAttackManzu, Nav2City, Nav2Occupation, Nav2Occupation,
            Nav2Occupation, Nav2Occupation, Nav2Occupation, Nav2ReleaseMagic, Nav2WorldAttackMonster,
            Nav2WorldAttackMonster, Nav2Reserach, Nav2ForgingEquipment, Nav2Sign, Nav2OnLine, Nav2DragonGift, Nav2Hospital,
            Nav2AllianceDonate, Nav2AllianceHelp, Nav2TrainArmy, Nav2TrainTrap,
            Nav2ResourceItemPanel, Nav2BuffItemPanel, Nav2AllianceDonateArmy, Nav2AllianceShop, Nav2Charge,
            Nav2CostGold, Nav2HireTribe, Nav2FbShare
        };

        var action = actions[conditionInfo.Id - 1];
        // A handler that returns false keeps the view open after its notice or log.
        if (action != null && action(conditionInfo))
        {
            CloseWindow();   
        }
    }
}
