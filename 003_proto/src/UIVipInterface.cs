/*
 * Drives the VIP page: fillContent binds widgets and fixed labels, then UpVipInfo shows level,
 * points and the VIP-time countdown and fills the attribute list for the player's level. Two grids
 * serve as alternating pages, and each grid's transform name holds the VIP level it shows, which
 * is how UpVipInfo and SetPosition find them. A horizontal swipe moves the viewed level by one,
 * rebuilds the incoming grid with CreateItem and slides both grids a screen width, blocking
 * further swipes until the slide ends. Changes to VIP level, points or time rerun UpVipInfo.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class UIVipInterface : UIBase
{
    private UILabel _currentVipLv;
    private UILabel _countdown;
    private UILabel _lookVip;
    private UILabel _vipExp;
    private UISlider _vipBar;
    /// <summary>
    /// Id of the one-second countdown timer; starts at -1, and a positive id is removed before
    /// UpVipInfo adds a new timer.
    /// </summary>
    private int _timerId = -1;
    private UIScrollView _scrollView;
    private UIButton _vipActiveIcon;
    private UILabel _curVip;
    private UILabel _nextVip;
    private Transform _item;
    private Transform _selectItem;
    private UIGrid _itemGrid;
    /// <summary>
    /// VIP level currently shown in the view; starts at the player's level and is moved by swipes
    /// between 1 and the vip table's row count.
    /// </summary>
    private int _curLookVip;
    private Transform _dragLookVipItem;
    /// <summary>
    /// The vip config table, keyed by level as a string.
    /// </summary>
    private Dictionary<string, Dictionary<string, string>> _vipTab;
    private UIGrid _itemGridCopy;
    /// <summary>
    /// The two page grids; their names carry the levels they display, so every lookup goes by name.
    /// </summary>
    private List<UIGrid> _grids;
    /// <summary>
    /// Cleared while a page slide runs so a swipe cannot start a second slide.
    /// </summary>
    private bool _canDrag;
    private Transform _arrow;
    private Transform _icon;
    /// <summary>
    /// Absolute vertical clip offset saved when the scroll view stops; DragView compares the live
    /// offset against it.
    /// </summary>
    private float _currOffset;
    private TweenRotation _vipTween;
    /// <summary>
    /// Pointer positions at drag start and end; the x difference between them decides the swipe.
    /// </summary>
    private Vector3 _pushPos;
    private Vector3 _releasePos;

    private UISprite _sprBox;

    public UIVipInterface(){}

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "VipUI");
    }

    protected override void fillContent()
    {
        _grids = new List<UIGrid>();
        _curLookVip = DataMgr.Instance.UserData.VipLv;
        _canDrag = true;
        _currentVipLv = getElement<UILabel>("vipTop/vipLv");
        var head = getElement<UISprite>("vipTop/spr_Head");
        head.spriteName = FGetTableValue.Get_Player_Avatar_Info(DataMgr.Instance.UserData.HeadId, "icon");

        // 装饰框
        _sprBox = getElement<UISprite>(head.transform, "player_box");
        if (_sprBox)
        {
            _sprBox.spriteName = ConfigMgr.Instance.getValue(DataMgr.Instance.UserData.VipLv, "box", "vip");
        }
        
        _countdown = getElement<UILabel>("vipTop/time/time");
        _vipActiveIcon = getElement<UIButton>("vipTop/time/icon");
        SetButtonClickEvent(_vipActiveIcon, ClickBtnVipAct);
        _vipTween = _vipActiveIcon.GetComponent<TweenRotation>();
        _lookVip = getElement<UILabel>("vipView/bg/VIP");
        _vipExp = getElement<UILabel>("vipTop/slider/bar/value");
        _vipBar = getElement<UISlider>("vipTop/slider/bar");
        _curVip = getElement<UILabel>("vipTop/slider/curVip");
        _nextVip = getElement<UILabel>("vipTop/slider/nextVip");
        _item = getElement<Transform>("item");
        _selectItem = getElement<Transform>("vipView/select");
        _itemGrid = getElement<UIGrid>("vipView/bg/view/grid");
        _arrow = getElement<Transform>("vipTop/time/arrow");
        _icon = getChild("vipTop/time/icon");
        // Grid names start as the player's level and the next one, e.g. at level 5 the grids are
        // named 5 and 6.
        _itemGrid.name = _curLookVip.ToString();
        _grids.Add(_itemGrid);
        _itemGridCopy = getElement<UIGrid>("vipView/bg/view/gridCopy");
        _itemGridCopy.name = (_curLookVip+1).ToString();
        _grids.Add(_itemGridCopy);
        _scrollView = getElement<UIScrollView>("vipView/bg/view");
        _dragLookVipItem = getElement<Transform>("vipView/bg/viewDrag");
        // Swipes are read from the separate drag area's drag start and drag end events.
        DragViewdBind(_dragLookVipItem);
        _vipTab = ConfigMgr.Instance.getTable("vip");
        _scrollView.onStoppedMoving = () =>
        {
            _currOffset = Mathf.Abs(_scrollView.panel.clipOffset.y);
        };

        UIButton back = getElement<UIButton>("Title/btn_Back");
        back.onClick.Add(new EventDelegate(Close));
        UIButton btnTips = getElement<UIButton>("Title/Btn_Question");
        SetButtonClickEvent(btnTips, ClickBtnTips);
        UIButton addVip = getElement<UIButton>("vipTop/integral/usreItem");
        SetButtonClickEvent(addVip, ClickUseVipPoint);

        UILabel title = getElement<UILabel>("Title/lbl_Title");
        title.text = I18N.T("vip_title");
        UILabel cuInfo = getElement<UILabel>("vipTop/integral/cuInfo");
        cuInfo.text = string.Format("{0}:{1}",I18N.T("vip_continuous_login"),DataMgr.Instance.UserData.ContinueLoginTime);
        UILabel rewardInfo = getElement<UILabel>("vipTop/integral/rewardInfo");
        // ContinueLoginTime picks the row for tomorrow's reward and is clamped to the last row. A
        // value of 0 uses the first row.
        int index = DataMgr.Instance.UserData.ContinueLoginTime < DataMgr.Instance.VipJsonData.Count
            ? Math.Max(0, (int)DataMgr.Instance.UserData.ContinueLoginTime - 1)
            : DataMgr.Instance.VipJsonData.Count - 1;
        rewardInfo.text = string.Format("{0}:{1}",I18N.T("vip_next_day"),DataMgr.Instance.VipJsonData[index]["value"]);
        UILabel useTxt = getElement<UILabel>("vipTop/integral/usreItem/label");
        useTxt.text = I18N.T("vip_use_point");
        UILabel clickTxt = getElement<UILabel>("vipTop/time/arrow/nameAni/name");
        clickTxt.text = I18N.T("vip_click_to_activate");
        UIButton activeIcon = getElement<UIButton>("vipTop/time/arrow/active");
        SetButtonClickEvent(activeIcon, ClickVipArrow);

        UpVipInfo();
    }

    private void ClickVipArrow()
    {
        UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataOnlyUse("vip_time",string.Empty));
    }

    private void ClickBtnVipAct()
    {
        UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataOnlyUse("vip_time",string.Empty));
    }

    private void ClickUseVipPoint()
    {
        // Opens the speed-up page for VIP points with a bar of type Vip_Exp for the current
        // castle.
        UIMgr.Instance.OpenWithObj(EUIPage.UI_SpeedUp, new SpeedUIDataWithBarInfo(new CommonBar(TimeQueueType.Vip_Exp, DataMgr.CCastleGuid)));
    }

    private void ClickBtnTips()
    {
        UIMgr.Instance.PopupDialog(null, I18N.T("vip_help_title"), I18N.T("vip_help_confirm"), I18N.T("vip_help_comment"));
    }
    public override void ClickReturnBack()
    {
        Close();
    }

    private void UpVipInfo()
    {
        // Finds the grid named for the viewed level and renames the pair to the player's level and
        // the one after it, so a swiped view snaps back, e.g. viewing 7 at level 5, the grid named
        // 7 becomes 5 and the other becomes 6. If no grid carries the viewed level's name, nothing
        // is refreshed.
        UIGrid grid = _grids.Find(x => x.transform.name == _curLookVip.ToString());
        if (grid == null)
            return;
        UIGrid noUpGrid =  _grids.Find(x => x.transform.name != _curLookVip.ToString());
        _curLookVip = DataMgr.Instance.UserData.VipLv;
        grid.transform.name = _curLookVip.ToString();
        if (_sprBox)
        {
            _sprBox.spriteName = ConfigMgr.Instance.getValue(DataMgr.Instance.UserData.VipLv, "box", "vip");
        }
        noUpGrid.transform.name = (_curLookVip+1).ToString();
        _currentVipLv.text = string.Format(I18N.T("vip_name"), DataMgr.Instance.UserData.VipLv);
        _curVip.text = _currentVipLv.text;
        // The next-level label shows only below level 18.
        _nextVip.gameObject.SetActive(DataMgr.Instance.UserData.VipLv < 18);
        _nextVip.text = string.Format(I18N.T("vip_name"), DataMgr.Instance.UserData.VipLv+1);
        int lv = DataMgr.Instance.UserData.VipLv;
        _vipActiveIcon.isEnabled = DataMgr.Instance.UserData.VipTime > 0;
        _arrow.gameObject.SetActive(DataMgr.Instance.UserData.VipTime <= 0);
        _icon.gameObject.SetActive(DataMgr.Instance.UserData.VipTime > 0);
        _vipTween.enabled = DataMgr.Instance.UserData.VipTime > 0;
        // Points needed come from the vip_level value of the player's row, or of the previous row
        // when the level equals the table's row count, e.g. with 18 rows, level 18 reads row 17.
        int currVipPoint = int.Parse(ConfigMgr.Instance.getValue(lv == _vipTab.Count ? (lv-1) : lv, "vip_level","vip"));
        // Below level 18 the label reads points/needed, e.g. 300/500 with the bar at 0.6; from 18
        // on only the points appear.
        _vipExp.text = string.Format("{0}{1}",DataMgr.Instance.UserData.VipPoint, DataMgr.Instance.UserData.VipLv < 18 ? "/"+currVipPoint : string.Empty);
        _vipBar.value = DataMgr.Instance.UserData.VipPoint*1.0f/currVipPoint;
        if (_timerId > 0)
        {
            TimerMgr.Instance.RemoveTimer(_timerId);
        }
        _countdown.gameObject.SetActive(DataMgr.Instance.UserData.VipTime > 0);
        // Fires every second and redraws the countdown from VipTime; once the time is used up it
        // switches the page to the inactive look and returns false to end the timer.
        _timerId = TimerMgr.Instance.AddTimer(()=>
            {
                if (_countdown == null || DataMgr.Instance.UserData.VipTime <= 0)
                {
                    if (_vipActiveIcon)
                    {
                        _countdown.gameObject.SetActive(false);
                        _vipActiveIcon.isEnabled = false;
                        _arrow.gameObject.SetActive(true);
                        _icon.gameObject.SetActive(false);
                    }
                    return false;
                }

                // Days are whole 86400-second units and the remainder goes to the time formatter,
                // e.g. 90000 seconds shows one day plus 3600 seconds; under one day the day part
                // is blank.
                var day = (int) DataMgr.Instance.UserData.VipTime/86400;
                _countdown.text = string.Format("{0}   {1}",day <1 ? string.Empty : string.Format(I18N.T("vip_day"),day), UIUsefulTool.FormatTimeStr((int) DataMgr.Instance.UserData.VipTime - day*3600*24));
                return true;
            }, 0f, 1f, 0f
            );

        CreateItem(_curLookVip, grid);
    }

    private void DragView(GameObject go, Vector2 delta)
    {
        
        // Ignored during a slide or once the list sits 0.2 or more beyond its saved vertical
        // offset; after scaling by 0.1, a horizontal delta above 10 either way changes the page.
        if (!_canDrag || Mathf.Abs(_scrollView.panel.clipOffset.y) >= 0.2f + _currOffset)
            return;

        float num = delta.x * 0.1f;
        if (num > 1)
        {
            RightDrag();
        }
        else if (num < -1)
        {
            LeftDrag();
        }
    }

    private void StrDragViewPanel()
    {
        _pushPos = Input.mousePosition;
    }

    private void EndDragViewPanel()
    {
        if (!_canDrag)
            return;
        _releasePos = Input.mousePosition;
        // A release at least 100 pixels left of the press shows the next level, and 100 or more to
        // the right shows the previous one.
        if (_releasePos.x - _pushPos.x <= -100)
        {
            LeftDrag();
        }
        else if (_releasePos.x - _pushPos.x >= 100)
        {
            RightDrag();
        }
    }

    private void DragViewdBind(Transform card)
    {
        UIEventListener.Get(card).onDragStart = StrDragViewPanel;
        UIEventListener.Get(card).onDragEnd = EndDragViewPanel;
    }

    private void RightDrag()
    {
        // Level 1 is the lowest viewable level.
        if(_curLookVip <= 1)
            return;
        _curLookVip--;
        SetPosition(1);
    }

    private void LeftDrag()
    {
        // The highest viewable level equals the vip table's row count.
        if(_curLookVip >= _vipTab.Count)
            return;
        _curLookVip++;
        SetPosition(-1);
    }

    private void CreateItem(int curLook, UIGrid gridItem)
    {
        int lv = DataMgr.Instance.UserData.VipLv;
        _lookVip.text = string.Format(I18N.T("vip_name"), curLook);
        // Clears the grid, then reads the viewed level's attribute line, where effect names split
        // on ';' and values on '|' are paired by index.
        gridItem.transform.RemoveAllChildImmediate();
        var attribute = ConfigMgr.Instance.getLine(_vipTab[curLook.ToString()]["function_id"], "attribute_id");
        var effectName = attribute["efffect_name"].Split(';');
        var effectValue = attribute["value"].Split('|');
        var currentAtt = GetCurrentVipAttribute(lv);
        SetSelectItemScol();
        // Child curLook-1 of the select strip marks this level and is enlarged to 1.5 after all
        // markers are reset.
        _selectItem.GetChild(curLook-1).localScale = new Vector3(1.5f,1.5f,1f);
        for (int i = 0, imax = effectName.Length; i < imax; ++i)
        {
            if(string.IsNullOrEmpty(effectName[i]))
                continue;
            Transform t = _item.InstantiateObj();
            if(!t)
                continue;
            t.transform.SetParent(gridItem.transform, false);
            var type = ConfigMgr.Instance.getValue(effectName[i], "type","attribute");
            var icon = getElement<UISprite>(t.transform, "icon");
            var name = getElement<UILabel>(t.transform, "name");
            icon.spriteName = ConfigMgr.Instance.getValue(effectName[i], "name", "appkeyicon");
            name.text = I18N.T("b_" + effectName[i]);
            var value = getElement<UILabel>(t.transform, "value");
            // Type 2 attributes get a percent sign and Free_speed_Up gets a minutes suffix, e.g.
            // value 10 of type 2 shows +10%.
            value.text = string.Format("+{0}{1}{2}",effectValue[i], type.Equals("2") ? "%" : string.Empty,
                effectName[i].Equals("Free_speed_Up") ? I18N.T("vip_free_min") : string.Empty);
            UISprite show = getElement<UISprite>(t.transform,"show");
            show.gameObject.SetActive(false);
            // For levels above the player's, an effect the player lacks gets the new badge and a
            // value larger than the player's gets the arrow badge; equal or smaller values show no
            // badge.
            if (curLook > lv)
            {
                if (!currentAtt.ContainsKey(effectName[i]))
                {
                    show.gameObject.SetActive(true);
                    show.spriteName = "Spr_Common_NEW";
                }
                else if (int.Parse(currentAtt[effectName[i]]) < int.Parse(effectValue[i]))
                {
                    show.gameObject.SetActive(true);
                    show.spriteName = "LianMeng_Jiantou_Lv";
                }
                show.MakePixelPerfect();
            }
        }
        gridItem.Reposition();
    }

    private Dictionary<string, string> GetCurrentVipAttribute(int vipLv)
    {
        var attribute = ConfigMgr.Instance.getLine(_vipTab[vipLv.ToString()]["function_id"], "attribute_id");
        var effectName = attribute["efffect_name"].Split(';');
        var effectValue = attribute["value"].Split('|');
        Dictionary<string, string> ret = new Dictionary<string, string>();
        for (int i = 0, imax = effectName.Length; i < imax; ++i)
        {
            if(string.IsNullOrEmpty(effectName[i]))
                continue;
            // A repeated effect name keeps its last value.
            ret[effectName[i]] = effectValue[i];
        }
        return ret;
    }

    private void SetSelectItemScol()
    {
        for (int i = 0, imax = _selectItem.childCount; i < imax; ++i)
        {
            _selectItem.GetChild(i).localScale = Vector3.one;
        }
    }

    /// <summary>
    /// dir is -1 for the next level and 1 for the previous; the page that comes in is the grid
    /// already named for the new level when there is one.
    /// </summary>
    private void SetPosition(int dir)
    {
        _canDrag = false;
        UIGrid grid = _grids.Find(x => x.transform.name == _curLookVip.ToString());
        if (grid == null)
        {
            // Otherwise the off-screen grid is reused, still named two levels back, e.g. moving
            // from 6 to 7 it is the grid named 5.
            grid = _grids.Find(x => x.transform.name == (_curLookVip + 2 * dir).ToString());
        }
        // Jumps the incoming grid a screen width to the side it enters from, fills it, then slides
        // it to 0 over 0.1 seconds while the grid named for the level just left slides off the
        // other way.
        grid.transform.DOLocalMoveX(-Constants.Screen_Weight * dir, 0);

        CreateItem(_curLookVip, grid);
        UIGrid curGrid = _grids.Find(x => x.transform.name == (_curLookVip + dir).ToString());
        grid.transform.DOLocalMoveX(0, 0.1f).SetEase(Ease.Linear).OnComplete(() =>
        {
            if(grid)
                grid.transform.name = _curLookVip.ToString();
        });
        curGrid.transform.DOLocalMoveX(Constants.Screen_Weight * dir, 0.1f).SetEase(Ease.Linear).OnComplete(() =>
        {
            if (curGrid)
                curGrid.transform.name = (_curLookVip + dir).ToString();
            // Only the outgoing slide's completion re-enables dragging and resets the scroll
            // position.
            _canDrag = true;
            _scrollView.SetDragAmount(0,0,false);
        });
    }

    protected override void UserGameDataChanged(UserGameContext context)
    {
        base.UserGameDataChanged(context);

        // Only VIP level, point and time changes refresh the page.
        switch (context.Att)
        {
            case UserGameDataAtt.VipLv:
            case UserGameDataAtt.VipPoint:
            case UserGameDataAtt.VipTime:
                {
                    UpVipInfo();
                }
                break;
        }
    }
}
