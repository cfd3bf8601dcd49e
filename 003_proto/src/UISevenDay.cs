/*
 * Shows the seven-day goal panel: a row of day buttons named by day number and a scrolling list of
 * that day's tasks built from SevenDayData.SevenDayGoalList. fillContent caches nodes and writes
 * fixed texts. afterFillContent then binds the buttons, raises one SEVENGOALRECEIVE event per day
 * so UpdateDayStatus sets each red dot, and opens the login day. The UiSevenDayTask wrappers in
 * _tasks are disposed before each rebuild and again in Dispose.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
using System;
public class UISevenDay : UIBase
{
    readonly string UIAssetName = "SevenDayUI";
    Transform _item;
    UIGrid _itemGrid;
    UILabel _titleTips;
    Transform _btnGrid;
    List<UiSevenDayTask> _tasks;
    /// <summary>
    /// Day currently shown. It starts at -1 so the first ShowDayTask call always builds, and later
    /// clicks on the same day do nothing.
    /// </summary>
    int _curDay = -1;
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);

        //load res
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new string[] { this.UIAssetName });
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<int>(EventId.SEVENGOALRECEIVE, UpdateDayStatus);
    }
    protected override void fillContent()
    {
        _item = this.getElement<Transform>("mid/item");
        _itemGrid = this.getElement<UIGrid>("mid/sevenView/bg/view/grid");
        _titleTips = this.getElement<UILabel>("mid/top_Bg/title");
        _btnGrid = this.getElement<Transform>("mid/grid");
        ShowKey();
    }

    protected override void afterFillContent()
    {
        BindEvent();
        ShowCurDayTask();
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<int>(EventId.SEVENGOALRECEIVE, UpdateDayStatus);
    }
    public override void ClickReturnBack()
    {
        if (!IsMax())
        {
            return;
        }

        this.Close();
    }

    void ShowKey()
    {
        this.getElement<UILabel>("Top/Titile_Thesoldiers").text = I18N.T("sevenday_target_3");
        this.getElement<UILabel>("mid/Panel/BG_b/tips/title").text = I18N.T("sevenday_target_7");
        this.getElement<UILabel>("mid/Panel/BG_b/tips/info").text = I18N.T("sevenday_target_8");
        this.getElement<UILabel>(_item, "award/Lbl_donation").text = I18N.T("union_gift_UI_5");
        for (int i = 0; i < _btnGrid.childCount; ++i)
        {
            var lb = this.getElement<UILabel>(_btnGrid.GetChild(i), "Lbl_donation");
            var str = string.Format(I18N.T("sevenday_target_4"), i + 1);
            // The first six buttons show just the day text, and from the seventh on the
            // sevenday_target_5 text is appended in parentheses.
            if (i < 6)
            {
                lb.text = str;
            }
            else
            {
                lb.text = string.Format("{0}({1})", str, I18N.T("sevenday_target_5"));
            }
        }
    }

    public override void Dispose()
    {
        base.Dispose();
        DestroyAllTasks();
    }

    void BindEvent()
    {
        this.getElement<UIButton>("Top/Btn_return").onClick.Add(new EventDelegate(Close));
        for (int i = 0; i < _btnGrid.childCount; ++i)
        {
            var btn = _btnGrid.GetChild(i).GetComponent<UIButton>();
            // Button names must be day numbers, since int.Parse throws otherwise. selectDay is
            // declared inside the loop so each handler keeps its own day.
            var selectDay = int.Parse(btn.name);
            btn.onClick.Add(new EventDelegate(() =>
            {
                ShowDayTask(selectDay);
            }));
            // Stops at the first index without goal data, so buttons after it get no click handler
            // and no red-dot update.
            if (i >= SevenDayData.Instance.SevenDayGoalList.Count)
            {
                Log.ETag("sevenday", "SevenDayData.Instance.SevenDayGoalList out of index {0}/{1}",
                SevenDayData.Instance.SevenDayGoalList.Count, i);
                break;
            }
            // Sends the zero-based day index to UpdateDayStatus through the listener added in
            // addEventListener.
            EventMgr.Instance.DispatchEvent<int>(new CoreEvent<int>(EventId.SEVENGOALRECEIVE, i));
        }

        //total reward
        var total = this.getElement<Transform>(_btnGrid, "7/tips");
        UIEventListener.Get(total).onClick = () =>
         {
             SevenDayData.Instance.UserItemTitle = I18N.T("sevenday_target_11");
             UIMgr.Instance.OpenWithList<ItemMgr.ItemStrByItemUse>(
            EUIPage.UI_Use_Item_Response, 
            SevenDayData.Instance.GetDayAward(7));
         };
    }

    void ShowCurDayTask()
    {
        // Login days beyond 7 show day 7, so a player on day 10 lands on the last tab.
        var curDay = Mathf.Min(7, DataMgr.Instance.UserData.LoginDay);
        ShowDayTask(curDay);
    }

    void DestroyAllTasks()
    {
        if (_tasks != null)
        {
            for (int i = 0, _max = _tasks.Count; i < _max; ++i)
            {
                _tasks[i].Dispose();
            }
            // The list is cleared but kept for reuse by the next ShowDayTask.
            _tasks.Clear();
        }
    }

    void ShowDayTask(int curDay)
    {
        if (_curDay == curDay) { return; }
        // All buttons are reset to Btn_7day_2 before the chosen one is set to Btn_7day_1.
        UpBtnState();
        var btn = _btnGrid.Find(curDay.ToString()).GetComponent<UIButton>();
        btn.normalSprite = "Btn_7day_1";

        _itemGrid.transform.RemoveAllChild();
        if (_tasks == null)
        {
            _tasks = new List<UiSevenDayTask>();
        }
        else
        {
            DestroyAllTasks();
        }
        _titleTips.text = string.Format(I18N.T("sevenday_target_6"), curDay);
        // SevenDayGoalList is zero-based, so day 3 reads entry 2, and a day with no entry leaves
        // the list empty.
        if (SevenDayData.Instance.SevenDayGoalList.Count > curDay - 1)
        {
            var sevenTasks = SevenDayData.Instance.SevenDayGoalList[curDay - 1];
            foreach (var index in sevenTasks.Keys)
            {
                var i = index;
                var trans = _item.InstantiateObj();
                if (trans)
                {
                    trans.SetParent(_itemGrid.transform, false);
                    var task = new UiSevenDayTask(trans);
                    // Each task gets its goal record and the zero-based day index.
                    task.Init(sevenTasks[i], curDay - 1);
                    _tasks.Add(task);
                }
                else
                {
                    Log.ETag("sevenday", "item ins fail");
                }
            }
        }
        _itemGrid.Reposition();

        var scrollView = this.getElement<UIScrollView>("mid/sevenView/bg/view");
        scrollView.ResetPosition();
        _curDay = curDay;
    }

    void UpBtnState()
    {
        for (int i = 0; i < _btnGrid.childCount; ++i)
        {
            var btn = _btnGrid.GetChild(i).GetComponent<UIButton>();
            btn.normalSprite = "Btn_7day_2";
        }
    }

    void UpdateDayStatus(CoreEvent<int> e)
    {
        Log.DTag("sevenday", "curDayIndex:{0} and the index start from zero", e.Data);

        var index = e.Data;
        // The index is zero-based while button names start at 1, hence index + 1. The dot shows
        // when the first task of that day with State 1 has a positive TaskId.
        Transform tips = this.getElement<Transform>(string.Format("mid/grid/{0}/redTips", index + 1));
        tips.gameObject.SetActive(SevenDayData.Instance.SevenDayGoalList[index].Values.
        FirstOrDefault(x => x.State == 1).TaskId > 0);
    }
}
