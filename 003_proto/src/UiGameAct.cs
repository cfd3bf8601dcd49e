/*
 * Builds the activity window for one activity category and switches between that category's
 * activity pages. fillContent reads the requested activity sub-type and derives its category by
 * integer division by 100. It titles the window for that category and adds one toggle tab for each
 * listed activity that has configuration. Tab clicks go through UiTabControls to ActTabItemClick,
 * which calls ShowPage; _page and _actSubType hold the page on screen and its sub-type.
 * afterFillContent decides whether the list can be wider than the screen, and from then on
 * LateUpdate sets the left and right arrows from the horizontal scroll bar.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UiGameAct : UIBase
{
    #region Private Properties

    GameActType _gameActType;

    UIToggle _actItemPrefab;

    UIGrid _gridActList;
    UIScrollView _scrollView;

    BaseGameActPage _page;
    Transform _left;
    Transform _right;
    bool _canShowScroll;
    GameActSubType _actSubType;
    #endregion

    #region UIBase

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Wonderful_eventUI");
    }

    public override void ClickReturnBack()
    {
        CloseWindow();
    }
    #endregion

    #region protected

    protected override void fillContent()
    {
        var backButton = getElement<UIButton>("Title/btn_Back");
        SetButtonClickEvent(backButton, CloseWindow);
        _gridActList = getElement<UIGrid>("List/Panel/Grid");
        _scrollView = getElement<UIScrollView>("List/Panel");
        _actItemPrefab = getElement<UIToggle>("Item");
        _left = getChild("jiantou/left");
        _right = getChild("jiantou/right");
        // Both arrows start hidden; LateUpdate sets their visibility on every frame after this.
        _left.SetActive(false);
        _right.SetActive(false);

        var actType = GetArgData<GameActSubType>();
        // The hundreds digit of a sub-type value selects its category; for example, a value of 205
        // gives 205 / 100 = 2, which is cast to GameActType, and the remainder is dropped.
        _gameActType = (GameActType)((int)actType / 100);

        var titleLab = getElement<UILabel>("Title/lbl_Title");
        // A category that has no case here leaves the title label as it was loaded.
        switch (_gameActType)
        {
            case GameActType.NewServer:
                titleLab.text = I18N.T("huodong_03");
                break;
            case GameActType.WonderFul:
                titleLab.text = I18N.T("huodong_04");
                break;
            case GameActType.Limit:
                titleLab.text = I18N.T("huodong_05");
                break;
            case GameActType.GrowthFund:
                titleLab.text = I18N.T("huodong_06");
                break;
            case GameActType.LiveNess:
                titleLab.text = I18N.T("huodong_07");
                break;
            case GameActType.GiftShop:
                titleLab.text = I18N.T("huodong_08");
                break;
        }

        var actstatusList = DataMgr.Instance.Acts[_gameActType];
        UiTabControls controls = new UiTabControls();
        controls.OnTabPanelClicked += ActTabItemClick;
        bool selected = false;
        for (int i = 0, icnt = actstatusList.Count; i < icnt; i++)
        {
            var act = actstatusList[i];

            int eventId = NetMgr.Instance.UIActivityManager.MappingGameActSubTypeToInt(act.Type);
            string eventType =ConfigMgr.Instance.getValue(eventId, "level", "event_type");
            // An activity whose mapped id has no event_type in the level config gets no tab.
            if (string.IsNullOrEmpty(eventType))
            {
                continue;
            }

            // The seven-day activity is also skipped while its own data reports it as not open.
            if (act.Type == GameActSubType.SevenDay && !SevenDayData.Instance.IsOpenActivity)
            {
                continue;
            }

            var item = AddAct(_gridActList, act);
            InitToggle(item, act);
            // The tab for the requested sub-type starts selected, and selected records whether any
            // tab so far has matched.
            item.value = (act.Type == actType);
            if (!selected)
            {
                selected = item.value;
            }

            // If no tab has matched by the last entry, that last item is forced on; this only
            // happens when the last entry passed the filters above, because a skipped entry never
            // reaches this check.
            if (i == icnt - 1 && !selected)
            {
                Log.ETag("act", "act status error");
                item.value = true;
            }

            // The activity status is stored as the tab's tag, so ActTabItemClick can read it back.
            var panel =controls.AddTab(item);
            panel.SetTag(act);
        }

        Repos();
    }

    protected override void afterFillContent()
    {
        // This is the number of cells that fit: screen width over cell width, rounded up, minus
        // one. For example, a width of 1280 and cellWidth 200 give ceil(6.4) - 1 = 6. The count
        // compared is the whole category list, including entries that got no tab.
        int maxPanelCnt = Mathf.CeilToInt(Constants.Screen_Weight / _gridActList.cellWidth)-1;
        var actStatusList = DataMgr.Instance.Acts[_gameActType];
        if (maxPanelCnt < actStatusList.Count)
        {
            _canShowScroll = true;
        }
    }

    protected override void LateUpdate()
    {
        base.LateUpdate();

        if (_canShowScroll)
        {
            // Without a scroll view or a horizontal scroll bar, the arrows stay as they are.
            if (_scrollView && _scrollView.horizontalScrollBar)
            {
                float horValue = _scrollView.horizontalScrollBar.value;
                // The 0.01 and 0.99 margins count values near either end as that end: at the start
                // only the right arrow shows, at the end only the left arrow, and in between both.
                if (horValue <= 0.01f)
                {
                    _left.SetActive(false);
                    _right.SetActive(true);
                }
                else if (horValue >= 0.99f)
                {
                    _left.SetActive(true);
                    _right.SetActive(false);
                }
                else
                {
                    _left.SetActive(true);
                    _right.SetActive(true);
                }
            }
        }
        else
        {
            _left.SetActive(false);
            _right.SetActive(false);
        }
    }

    public override void Dispose()
    {
        base.Dispose();
        if (_page != null)
        {
            _page.Dispose();
            _page = null;
        }
    }
    #endregion

    #region private

    void InitToggle(UIToggle toggle, GameActStatus actStatus)
    {
        actStatus.Init(toggle);
    }

    /// <summary>
    /// A toggle raises this both when it turns on and when it turns off; a page is shown only when
    /// it turns on.
    /// </summary>
    void ActTabItemClick(object sender, TabPanelClickEventArgs args)
    {
        var status = args.Panel.GetTag<GameActStatus>();
        var toggle = args.Toggle;
        if (toggle.value)
        {
            ShowPage(status.Type);
        }
    }


    /// <summary>
    /// Clones the item template under the grid and returns null if the clone is not a UIToggle.
    /// </summary>
    UIToggle AddAct(UIGrid grid, GameActStatus status)
    {
        UIToggle item=null;
        var toggle = Instantiate(_actItemPrefab) as UIToggle;
        if (toggle == null)
        {
            return item;
        }

        UIUsefulTool.SetGridChild(toggle.transform, grid.transform, true);

        item = toggle;

        return item;
    }

    void Repos()
    {
        // The null entry is queued ahead of the reposition action, so that action is not the next
        // item in the queue.
        GameMgr.Instance.Enqueue(null);
        GameMgr.Instance.Enqueue(() =>
            {
                // Because UIGrid is a Unity object, this comparison is also false once the grid
                // has been destroyed before the queued action runs.
                if (_gridActList != null)
                {
                    _gridActList.Reposition();
                    _scrollView.ResetPosition();
                }
            });
    }


    /// <summary>
    /// Choosing a different sub-type disposes and hides the old page and creates a new one under
    /// "panels". Choosing the same sub-type again reuses the current page and creates one only if
    /// none exists. InitialPage may return null, so Show is guarded in both branches.
    /// </summary>
    void ShowPage(GameActSubType type)
    {
        if (_actSubType != type)
        {
            if (_page != null)
            {
                _page.Dispose();
                _page.Hide();            
            }
            _page = InitialPage(type);
            if (_page != null)
            {
                _page.Show();
            }
            _actSubType = type;
        }
        else
        {
            if (_page == null)
            {
                _page = InitialPage(type);
            }
            if (_page != null)
            {
                _page.Show();
            }
        }
    }

    BaseGameActPage InitialPage(GameActSubType type)
    {
        var page = BaseGameActPage.Create(type, getChild("panels"));
        return page;
    }

    void CloseWindow()
    {
        Close();
    }

    #endregion
}
