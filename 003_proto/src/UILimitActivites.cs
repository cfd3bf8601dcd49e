/*
 * Shows the detail page of one time-limited activity whose LimitActivitiesInfo arrives as argument
 * data: a countdown label, a table of ways to score, and a progress bar with one reward box per
 * milestone. DisposeActivitesDetails draws everything from an info record and runs again when
 * LIMITACTIVITIESONEACTIVIT arrives for the same activity id. LIMITACTIVITIESSCOREUSEITEM with
 * value 1 redraws only the bar and score, and value 4 closes the page. CloseDetails removes the
 * shared timer and zeroes curActivites, after which score events no longer update the bar.
 */
using proto.new_message;
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// Uis the limit activites.
/// </summary>
public class UILimitActivites : UIBase
{
    readonly string UIAssetName = "LimitActivitiesUI";

    #region fied

    /// <summary>
    /// Bar width at screen scale 1 with five or fewer milestones, which CreateAward scales and
    /// widens.
    /// </summary>
    const int ScoreWidth = 595;
    Transform details;
    Transform display;
    UIGrid detailsTable;
    Transform scoreCondition;
    UISlider scoreBar;
    UILabel currentScore;
    UIScrollView view;
    UIGrid barGrid;
    UIButton btnClose;
    Transform barList;
    /// <summary>
    /// Id of the countdown timer, removed before a new one starts and on close so only one
    /// countdown runs.
    /// </summary>
    int curTimer;
    /// <summary>
    /// Id of the shown activity, zeroed by CloseDetails. UpActivitScoreState skips updates while it
    /// is 0.
    /// </summary>
    uint curActivites;
    /// <summary>
    /// Id that RefreshActivitState uses to filter events. It is not cleared on close.
    /// </summary>
    uint activities_id;
    eActivitesState activiteState;
    #endregion

    #region override func
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        //load res
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { this.UIAssetName });
    }
    protected override void onLoadRes(List<GameObject> gos)
    {
        base.onLoadRes(gos);

    }
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<int>(EventId.LIMITACTIVITIESSCOREUSEITEM, UpActivitScoreState);
        EventMgr.Instance.AddEventListener<LimitActivitiesInfo>(EventId.LIMITACTIVITIESONEACTIVIT, RefreshActivitState);
    }
    protected override void fillContent()
    {
        OnInit();
    }
    protected override void handleLanguage()
    {

    }
    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(EventId.LIMITACTIVITIESSCOREUSEITEM, UpActivitScoreState);
        EventMgr.Instance.RemoveEventListener<LimitActivitiesInfo>(EventId.LIMITACTIVITIESONEACTIVIT, RefreshActivitState);
    }

    protected override void afterFillContent()
    {

    }

    #endregion

    public override void ClickReturnBack()
    {
        // Runs every delegate on the close button, including CloseDetails bound in OnInit.
        EventDelegate.Execute(btnClose.onClick);
    }

    public override void Dispose()
    {
        base.Dispose();
    }

    #region private func
    void OnInit()
    {
        details = this.getElement<Transform>("details");
        display = this.getElement<Transform>(details, "showScore/view/display");
        display.gameObject.SetActive(false);
        detailsTable = this.getElement<UIGrid>(details, "getScore/view/Grid");
        scoreCondition =
            this.getElement<Transform>(details, "target");
        scoreBar = this.getElement<UISlider>(details, "showScore/view/grid/progress");
        currentScore = this.getElement<UILabel>(details, "currentScore/score");
        view = this.getElement<UIScrollView>(details, "showScore/view");
        barGrid = this.getElement<UIGrid>(details, "showScore/view/grid");
        barList = this.getElement<Transform>(details, "showScore/view/grid/progress/list");
        btnClose = this.getElement<UIButton>(details, "Top/Btn_Return");

        SetButtonClickEvent(btnClose, CloseDetails);

        var limitActivitiesInfo = this.GetArgData<LimitActivitiesInfo>();
        DisposeActivitesDetails(limitActivitiesInfo);
    }

    void CloseDetails()
    {
        curActivites = 0;
        TimerMgr.Instance.RemoveTimer(curTimer);
        // Returns to the activity center page before closing this one.
        UIMgr.Instance.Show(EUIPage.UI_Activites_Center);
        this.Close();
    }

    void DisposeActivitesDetails(LimitActivitiesInfo limitActivitiesInfo)
    {
        // Drops any running countdown first, so a refresh through RefreshActivitState does not
        // leave two timers writing the label.
        TimerMgr.Instance.RemoveTimer(curTimer);
        activiteState = (eActivitesState)limitActivitiesInfo.activities_tate;
        activities_id = limitActivitiesInfo.activities_id;
        curActivites = limitActivitiesInfo.activities_id;
        var activitTime = this.getElement<UILabel>(details, "overTime/activitTime");
        var limitActivitiesImg = this.getElement<UISprite>(details, "overTime/BOX");
        limitActivitiesImg.spriteName = ConfigMgr.Instance.getValue((int)limitActivitiesInfo.activities_id, "pic_in", "activity_center");
        uint endTime = limitActivitiesInfo.activities_life_time;
        SetActivitTimeText(activitTime, endTime);
        curTimer = ActivitesTimer(activitTime, endTime, () =>
        {
            CloseDetails();
            curActivites = 0;
        });
        // N0 adds group separators, so 1234567 prints as 1,234,567 in an English culture.
        currentScore.text = string.Format(I18N.T("time_limited_event_8"),
           limitActivitiesInfo.activities_score.ToString("N0"));
        var texTitle = this.getElement<UILabel>(details, "Top/TopBg/Label");
        texTitle.text = I18N.T(ConfigMgr.Instance.getValue((int)limitActivitiesInfo.activities_id, "event_word_key", "time_limited_event"));
        texTitle = this.getElement<UILabel>(details, "getScore/titli/score");
        texTitle.text = I18N.T("time_limited_event_9");
        CreateGetScore((int)limitActivitiesInfo.activities_id);
        CreateAward((int)limitActivitiesInfo.activities_id, limitActivitiesInfo.stage_level,
            limitActivitiesInfo.activities_score);
    }

    int ActivitesTimer(UILabel activitTime, uint endTime, System.Action action)
    {
        // The closure owns its copy of endTime and counts it down. Started at 3, it writes 3, 2
        // and 1 on successive ticks, then at 0 runs action and returns false. Because endTime is
        // unsigned, the <= 0 check only matches zero. If the label has been destroyed, it returns
        // false without running action.
        var timerId = TimerMgr.Instance.AddTimer(() =>
        {
            if (endTime <= 0 || !activitTime)
            {
                if (activitTime && action != null)
                {
                    action();
                }
                return false;
            }
            SetActivitTimeText(activitTime, endTime);
            endTime -= 1;
            return true;
        }, 0, 1f);
        return timerId;
    }

    void SetActivitTimeText(UILabel activitTime, uint endTime)
    {
        if (activitTime == null) { return; }
        // Only the doing and countdown states write text, each with its own key and NGUI colour
        // tag. Any other state leaves the label as it was.
        if (activiteState == eActivitesState.doing)
        {
            var str = string.Format(I18N.T("time_event_tips_2"), UIUsefulTool.FormatTimeStr(endTime));
            activitTime.text = string.Format("[FF2200]{0}[-]", str);
        }
        else if (activiteState == eActivitesState.countdown)
        {
            var str = string.Format(I18N.T("time_event_tips_1"), UIUsefulTool.FormatTimeStr(endTime));
            activitTime.text = string.Format("[00F600]{0}[-]", str);
        }
    }

    void CreateGetScore(int activit_id)
    {
        detailsTable.transform.RemoveAllChildImmediate(0);
        var scoreData = LimitActivitiesData.Instance.GetCurActivitGetScore(activit_id.ToString());
        var keys = new List<string>(scoreData.Keys);
        // Each key of the score table becomes one row cloned from the target template. The key
        // goes into score and its value into addScore as +value, in the dictionary's enumeration
        // order.
        for (int i = 0; i < keys.Count; ++i)
        {
            var trans = scoreCondition.InstantiateObj();
            if (trans)
            {
                trans.SetParent(detailsTable.transform, false);
                var scroe = this.getElement<UILabel>(trans, "score");
                scroe.text = keys[i];
                var addScore = this.getElement<UILabel>(trans, "addScore");
                addScore.text = string.Format("+{0}", scoreData[keys[i]]);
            }
        }
        detailsTable.Reposition();
    }

    void CreateAward(int activit_id, int level, uint curScore)
    {
        var useItem = LimitActivitiesData.Instance.GetCurActivitScore(activit_id.ToString(), level);

        // An empty milestone list is logged and leaves the bar as it was, which also keeps the
        // division by the count below from seeing zero.
        if (useItem.Count == 0)
        {
            Log.ETag("activities", "the award is null actid:{0} level:{1}", activit_id, level);
            return;
        }
        var scale = Constants.Screen_Scale;
        var itemWidth = Mathf.RoundToInt(ScoreWidth * scale);
        // Past five milestones, the bar grows by a fifth of its width per extra milestone and
        // scrolling is turned on. At scale 1 with 8 milestones, 595 plus 3*595/5 = 357 gives 952.
        // The foreground is then 891 wide and each step 891/8 = 111, so markers sit at x 136, 247
        // and so on up to 913.
        if (useItem.Count > 5)
        {
            int offset = useItem.Count - 5;
            itemWidth += offset * itemWidth / 5;
        }
        view.enabled = useItem.Count > 5;
        scoreBar.foregroundWidget.width = itemWidth - 61;
        scoreBar.backgroundWidget.width = itemWidth;
        barList.RemoveAllChildImmediate(0);
        var childWidth = (itemWidth - 61) / (useItem.Count);
        for (int i = 0; i < useItem.Count; ++i)
        {
            var trans = display.InstantiateObj();
            if (trans)
            {
                trans.SetParent(barList, false);
                Vector2 pos = trans.localPosition;
                pos.x = childWidth * (i + 1) + 25;
                UILabel lb = this.getElement<UILabel>(trans, "email");
                // The last marker's label is right-aligned at x 23.5, so its text ends at that
                // point instead of starting there.
                if (i == useItem.Count - 1)
                {
                    lb.pivot = UIWidget.Pivot.Right;
                    Vector2 lbPos = lb.transform.localPosition;
                    lbPos.x = 23.5f;
                    lb.transform.localPosition = lbPos;
                }
                lb.text = useItem[i].ItemCount.ToString("N0");
                lb.UpdateNGUIText();
                trans.localPosition = pos;
                // itemId, award and userItemTitle are declared inside the loop, so each box's
                // click handler keeps its own milestone's values.
                var itemId = useItem[i].ItemId;
                var award = LimitActivitiesData.Instance.GetCurActivitAward(itemId.ToString());
                var userItemTitle = string.Format(I18N.T("time_limited_event_10"), i + 1);
                UIEventListener.Get(this.getElement<Transform>(trans, "box")).onClick = delegate ()
                {
                    SevenDayData.Instance.UserItemTitle = userItemTitle;
                    UIMgr.Instance.OpenWithList<ItemMgr.ItemStrByItemUse>(EUIPage.UI_Use_Item_Response, award);
                };
                trans.gameObject.SetActive(true);
            }
        }
        scoreBar.value = CreateBarValue(useItem, curScore);

        barGrid.Reposition();
        view.ResetPosition();
    }

    void UpActivitScoreState(CoreEvent<int> e)
    {
        switch (e.Data)
        {
            case 1:
                //incscore
                if (curActivites != 0)
                {
                    var activitDataInfo = LimitActivitiesData.Instance.LimitActivitiesDatas
                    .Find(x => x.activities_id == curActivites);
                    var useItem = LimitActivitiesData.Instance.GetCurActivitScore(curActivites.ToString(),
                    activitDataInfo.stage_level);
                    scoreBar.value = CreateBarValue(useItem, activitDataInfo.activities_score);
                    currentScore.text = string.Format(I18N.T("time_limited_event_8"),
                    activitDataInfo.activities_score.ToString("N0"));
                }
                break;
            case 4:
                //closeActivit
                CloseDetails();
                break;
        }
    }

    void RefreshActivitState(CoreEvent<LimitActivitiesInfo> e)
    {
        LimitActivitiesInfo info = e.Data;
        // Events for other activities are ignored. For this one, state 0 closes the page and any
        // other state redraws everything, restarting the countdown with the new end time.
        if (info.activities_id != activities_id) { return; }
        activiteState = (eActivitesState)info.activities_tate;
        //关闭活动
        if (info.activities_tate == 0)
        {
            CloseDetails();
            return;
        }
        else
        {
            DisposeActivitesDetails(info);
        }
    }

    /// <summary>
    /// Creates the bar value.
    /// </summary>
    /// <returns>The bar value.</returns>
    /// <param name="useItem">Use item.</param>
    float CreateBarValue(List<ItemMgr.ItemStrByItemUse> useItem, uint curScore)
    {
        // Each milestone owns an equal 1/n share of the bar. The first milestone whose count is at
        // least the score is found, and the score's position between the previous count and that
        // one fills its share. With counts 100, 300 and 600 and score 200, the second milestone
        // matches and (200 - 100) / (300 - 100) / 3 + 1/3 gives 0.5. A score above the last count
        // yields 1, and a score of 0 yields 0.
        var count = 0f;
        var addCount = 0f;
        var boo = false;
        for (int i = 0; i < useItem.Count; ++i)
        {
            if (curScore <= useItem[i].ItemCount && !boo)
            {
                count = (((float)curScore - addCount) * 1) / (useItem[i].ItemCount - addCount) / useItem.Count + (i * 1f / useItem.Count);
                boo = true;
            }
            addCount = useItem[i].ItemCount;
        }

        if (!boo)
        {
            count = 1;
        }
        return count;
    }

    #endregion




}
