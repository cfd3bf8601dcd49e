/*
 * Runs a daily sign-in window with a grid of day rewards and a cumulative reward. Open loads the
 * ActivitySignUI asset; fillContent wires the widgets, blocks input and requests sign-in info.
 * Every reply arrives as an EID_Update_Sign_Item event handled by Update_Sign_Item, which closes
 * the block, stores the UI_sign_info and, depending on sign_opt, rebuilds the whole view, marks a
 * freshly signed day, or refreshes only the cumulative panel. Clicks on day cells and on the gift
 * button send reward requests whose results come back through the same event.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIActivitySign : UIBase
{
    /// <summary>
    /// Latest server state, set only in Update_Sign_Item, so the other methods depend on at least
    /// one reply having arrived.
    /// </summary>
    UI_sign_info _info;
    /// <summary>
    /// Maps each shown day id to its cell so a later sign reply can mark that cell without
    /// rebuilding the grid.
    /// </summary>
    readonly Dictionary<int, Transform> _mSignItemDic = new Dictionary<int, Transform>();
    int _totalSignCount;
    UILabel _mLblSignTitle;
    UILabel _mLblTime;
    Transform _mSignItem;
    UIGrid _mSignGrid;
    UILabel _mLblSignCount;
    UIButton _mBtnReward;
    /// <summary>
    /// need_times of the current cumulative tier, compared with csign_count in Update_Reward_State.
    /// </summary>
    int _mNeedCount;
    /// <summary>
    /// -1 means no countdown timer has been started.
    /// </summary>
    private int _timerId = -1;
    /// <summary>
    /// Rewards of the current cumulative tier, sent back with the gift request.
    /// </summary>
    private List<Materialitem> _signListItem = null;

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", new[] { "ActivitySignUI" });
    }
    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<UI_sign_info>(ECoreEventType.EID_Update_Sign_Item, Update_Sign_Item);
    }

    protected override void fillContent()
    {
        getChild("Title/lbl_Title").GetComponent<UILabel>().text = (I18N.T("signin_info_1"));
        SetButtonClickEvent(getChild("Title/Btn_Back").GetComponent<UIButton>(), OnClosePanel);
        _mLblSignTitle = getElement<UILabel>("Upper/lbl_Upper");
        _mLblTime = getElement<UILabel>("bottom/Time_bg/lbl_Time");
        _mSignItem = getChild("Mid/Item");
        _mSignGrid = getElement<UIGrid>("Mid/DragPanel_Grid/Panel/Grid");
        // Row height scales with the screen factor and is also the unit for the scroll offset in
        // ShowSignItemList.
        _mSignGrid.cellHeight = 177.7f * Constants.Screen_Scale;
        _mLblSignCount = getElement<UILabel>("bottom/bg_black/bg_Flag/lbl_number");
        _mBtnReward = getElement<UIButton>("bottom/Btn_Gift");
        SetButtonClickEvent(_mBtnReward, GetReward);

        getElement<UILabel>("bottom/Btn_Gift/lbl_name").text = I18N.T("tile_info_6");
        getElement<UILabel>("bottom/bg_black/bg_Flag/lbl_Sign").text = I18N.T("signin_info_4");
        getElement<UILabel>("bottom/bg_black/bg_Flag/lbl_Reward").text = I18N.T("building_info_jiangli");

        Transform btnHelp = getChild("Title/Btn_Help");
        UIEventListener.Get(btnHelp).onPress = (go,state) =>
        {
            UIMgr.Instance.ExplainTips(I18N.T("signin_info_7"), state, btnHelp.transform.position,
                TipDirection.Bottom2Top, false, new Vector2(-200, -100), false);
        };
        // Input stays blocked until Update_Sign_Item closes the block when the reply arrives.
        UIMgr.Instance.OpenReqBlock();
        NetMgr.Instance.UIMsgActivity.Activity_Sign_Info_request();
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<UI_sign_info>(ECoreEventType.EID_Update_Sign_Item, Update_Sign_Item);
    }

    public override void ClickReturnBack()
    {
        OnClosePanel();
    }

    void Update_Sign_State()
    {
        // sign_today 0 means today's sign-in is still open, so the countdown is hidden; otherwise
        // the label counts down next_sign_time.
        if (_info.sign_today == 0)
        {
            _mLblTime.gameObject.SetActive(false);
            _mLblSignTitle.text = I18N.T("signin_info_2");
        }
        else {
            _mLblSignTitle.text = I18N.T("signin_info_3");
            _mLblTime.gameObject.SetActive(true);
            // A previous countdown is removed so only one timer writes to the label.
            if (_timerId != -1)
            {
                TimerMgr.Instance.RemoveTimer(_timerId);
            }
            var fulfill = _info.next_sign_time;
            // fulfill is a captured copy lowered by one per tick; the callback returns false once
            // it reaches 0 or the label is gone.
            _timerId = TimerMgr.Instance.AddTimer(() =>
            {
                if (_mLblTime == null || fulfill <= 0)
                    return false;
                _mLblTime.text = UIUsefulTool.FormatTimeStr(fulfill);
                fulfill--;
                return true;
            }, 0, 1);
        }
    }

    void ShowSignItemList()
    {
        var data = ConfigMgr.Instance.getTable("signin_day");
        // The is_loop value of the current day's row selects which group of days is shown; rows
        // with another value are skipped.
        string loopVal = data[_info.sign_index.ToString()]["is_loop"];
        // Day ids are read as 1 to Count, so the table is treated as keyed by consecutive numbers
        // from 1.
        _totalSignCount = data.Count;
        Transform column = null;
        int needIdx = 0;
        int addCulCount = 0;
        _mSignGrid.transform.RemoveAllChildImmediate();
        _mSignItemDic.Clear();
        for (int i = 1; i <= _totalSignCount; i++)
        {
            if (data[i.ToString()]["is_loop"] != loopVal) continue;
            // Each column prefab holds four cells, item0 to item3; a new column starts at every
            // fourth shown day, e.g. the fifth shown day opens column two in slot item0.
            if (needIdx % 4 == 0)
            {
                column = Add_Column();
                addCulCount++;
            }
            // A missing column or slot stops the build, and the padding, layout and scroll steps
            // below are then skipped as well.
            if (column == null) return;
            Transform itemSign = column.FindChild("item" + (needIdx % 4));
            if (itemSign == null) return;
            // Dictionary.Add throws if a day id is already present. _mSignItemDic is
            // cleared at the start of each full rebuild.
            _mSignItemDic.Add(i, itemSign);
            Init_Sign_Row(i, itemSign, data[i.ToString()]["sign_reward"]);
            needIdx++;
        }
        // Empty columns are added until there are at least five, e.g. two filled columns get three
        // padding columns.
        if (addCulCount < 5)
        {
            for (int i = 0; i < (5 - addCulCount); i++)
            {
                Add_Column();
            }
        }
        _mSignGrid.repositionNow = true;

        // Scroll target is the current day's column, wrapped every 7 columns and made 1-based. For
        // sign_index 17, (16/4)%7 = 4, plus 1 gives 5, so the view moves by cellHeight * 3, capped
        // at 510; for sign_index 5 the result is 2 and the view is reset.
        int isItemCount = (_info.sign_index - 1) / 4 % 7;
        isItemCount++;
        if (isItemCount > 2)
        {
            var drag = _mSignGrid.transform.parent.GetComponent<UIScrollView>();
            if (isItemCount > 5)
                isItemCount = 5;
            float num = _mSignGrid.cellHeight * (isItemCount - 2);
            if (num > 510)
                num = 510;
            drag.MoveRelative(new Vector3(0f, num, 0f));
        }
        else {
            _mSignGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        }
    }

    void Init_Sign_Row(int id, Transform item, string itemjson)
    {
        List<Materialitem> listItem = StringExtend.ParseMaterialitemList(itemjson);
        // A day without rewards stays inactive, since the final SetActive is never reached.
        if (listItem.Count <= 0) return;
        // Only the first reward sets the icon, quality frame and tooltip.
        var line = ConfigMgr.Instance.getLine(listItem[0].Matial_id, listItem[0].table_name);
        item.GetComponent<UIButton>().normalSprite = line["icon"];
        UISprite side = getElement<UISprite>(item, "Side");
        if (line.ContainsKey("rare"))
        {
            Utils.CreateItem_NeeSowCount(side, line, listItem[0].count);
            side.spriteName = Utils.GetQ(line["rare"]);
        }
        else {
            side.spriteName = string.Empty;
        }

        // Days before the current index are shown as signed; the current day is highlighted while
        // open and marked signed otherwise. Later days get no click handler.
        if (id < _info.sign_index)
        {
            Set_Item_Signed(item);
            this.SetButtonClickEvent(item.GetComponent<UIButton>(), Click_Sign_Item, id, listItem);
        }
        else if (id == _info.sign_index) {
            if (_info.sign_today == 0)
            {
                item.FindChild("Icon_xuanzhong").gameObject.SetActive(true);
                this.SetButtonClickEvent(item.GetComponent<UIButton>(), Click_Sign_Item, id, listItem);
            }
            else {
                Set_Item_Signed(item);
                this.SetButtonClickEvent(item.GetComponent<UIButton>(), Click_Sign_Item, id, listItem);
            }
        }
        var _name = ItemMgr.Instance.GetItemName(listItem[0].Matial_id, listItem[0].table_name);
        UIEventListener.Get(item.gameObject).onPress = (go, state) =>
        {
            // The tip is pinned to x 0 and 55 units above the cell on screen.
            var tipsPostion = (Vector2)UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
            tipsPostion.x = 0;
            tipsPostion.y += 55;
            var itembags = ConfigMgr.Instance.getTable("item_bag");
            // The description comes from the item_bag table, keyed by the first reward's material
            // id.
            var iteminfo = itembags[listItem[0].Matial_id.ToString()];
            var tooltips = string.Format("{0}\n{1}", _name, I18N.T(iteminfo["key_description"]));
            UIMgr.Instance.ExplainTips(tooltips, state, tipsPostion, TipDirection.Bottom2Top, true, Vector2.zero);
        };
        item.gameObject.SetActive(true);
    }

    void Set_Item_Signed(Transform item)
    {
        item.FindChild("Icon_xuanzhong").gameObject.SetActive(false);
        item.FindChild("Finished").gameObject.SetActive(true);
        item.FindChild("Mask").gameObject.SetActive(true);
    }

    Transform Add_Column()
    {
        Transform column = _mSignItem.InstantiateObj();
        column.SetGridChild(_mSignGrid.transform, true);
        return column;
    }

    protected void Click_Sign_Item(int id, List<Materialitem> item)
    {
        // Earlier days and an already signed current day only show a notice; the claim request
        // (mode 1) is sent only for the current day while it is open.
        if (id < _info.sign_index)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("signin_info_5"));
        }
        else if (id == _info.sign_index)
        {
            if (_info.sign_today == 0)
            {
                NetMgr.Instance.UIMsgActivity.Get_Sign_Info_Reward_request(id, 1, item);
            }
            else {
                UIMgr.Instance.AddMainUINotify(I18N.T("signin_info_5"));
            }
        }
    }

    void Update_Sign_Item(CoreEvent<UI_sign_info> e)
    {
        UIMgr.Instance.CloseReqBlock();
        _info = e.Data as UI_sign_info;
        // sign_opt 1 means today was just signed, so only the current cell, countdown and counter
        // change; -1 rebuilds state, day grid and cumulative panel; any other value refreshes only
        // the cumulative panel.
        if (e.Data.sign_opt == 1)
        {
            if (_mSignItemDic.ContainsKey(_info.sign_index))
            {
                Set_Item_Signed(_mSignItemDic[_info.sign_index]);
            }
            Update_Sign_State();
            Update_Reward_State();
            UIMgr.Instance.AddMainUINotify(I18N.T("signin_info_6"));
        }
        else if (e.Data.sign_opt == -1)
        {
            Update_Sign_State();
            ShowSignItemList();
            Show_Reward_Panel();
        }
        else
        {
            Show_Reward_Panel();
        }
    }

    void Show_Reward_Panel()
    {
        var dataitem = ConfigMgr.Instance.getTable("signin_fund");
        // need_times is parsed with int.Parse, which throws if the config value is not an integer.
        _mNeedCount = int.Parse(dataitem[_info.csign_index.ToString()]["need_times"]);
        // The counter is updated before the reward list is checked, so it is current even when the
        // tier has no rewards.
        Update_Reward_State();
        string reward_item = dataitem[_info.csign_index.ToString()]["fundsign_reward"];
        _signListItem = StringExtend.ParseMaterialitemList(reward_item);
        if (_signListItem.Count <= 0) return;

        Transform grid = getChild("bottom/Grid");
        Transform item;
        for (int i = 0; i < _signListItem.Count; i++)
        {
            // Slot i shows the i-th reward; the grid is looked up by the names item0 to item3.
            item = grid.FindChild("item" + i);
            var line = ConfigMgr.Instance.getLine(_signListItem[i].Matial_id, _signListItem[i].table_name);
            item.GetComponent<UIButton>().normalSprite = line["icon"];
            UISprite side = getElement<UISprite>(item.transform, "Side");
            if (line.ContainsKey("rare"))
            {
                Utils.CreateItem_NeeSowCount(side, line, _signListItem[i].count);
                side.spriteName = Utils.GetQ(line["rare"]);
            }
            else {
                side.spriteName = string.Empty;
            }
            item.SetActive(true);

            var _name = ItemMgr.Instance.GetItemName(_signListItem[i].Matial_id, _signListItem[i].table_name);
            UIEventListener.Get(item).onPress = (go, state) =>
            {
                var tipsPostion = (Vector2)UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
                tipsPostion.x = 0;
                tipsPostion.y += 55;
                var tooltips = string.Format("{0}\n{1}", _name, I18N.T(line["key_description"]));
                UIMgr.Instance.ExplainTips(tooltips, state, tipsPostion, TipDirection.Bottom2Top, true, Vector2.zero);
            };
        }

        // Slots after the last reward up to item3 are shown too, keeping their prefab content, so
        // four slots are always visible.
        if (_signListItem.Count < 4)
        {
            for (int i = _signListItem.Count; i < 4; i++)
            {
                item = grid.FindChild("item" + i);
                item.SetActive(true);
            }
        }
    }

    void Update_Reward_State()
    {
        _mLblSignCount.text = string.Format("{0}/{1}", _info.csign_count, _mNeedCount);
        // The gift button is enabled once the count reaches the tier's requirement, e.g. 7/7
        // enables it and 5/7 leaves it disabled.
        if (_info.csign_count >= _mNeedCount)
        {
            _mBtnReward.isEnabled = true;
        }
        else {
            _mBtnReward.isEnabled = false;
        }
    }

    void GetReward()
    {
        // Mode 2 claims the cumulative tier identified by csign_index.
        NetMgr.Instance.UIMsgActivity.Get_Sign_Info_Reward_request(_info.csign_index, 2, _signListItem);
    }

    void OnClosePanel()
    {
        Close();
    }
}

/// <summary>
/// Sign-in state from the server: sign_index is the current day id, sign_today is non-zero once
/// today is signed, csign_index and csign_count are the cumulative tier and its count, sign_opt is
/// the kind of reply, and next_sign_time is the countdown start value.
/// </summary>
public class UI_sign_info
{
    public int sign_index;
    public int sign_today;
    public int csign_index;
    public int csign_count;
    public int sign_opt;
    public int next_sign_time;
}
