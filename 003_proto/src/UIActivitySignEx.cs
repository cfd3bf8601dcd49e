/*
 * Daily sign-in panel. The constructor binds widgets, subscribes to the sign-info event and sends
 * an info request behind a request block. Each reply reaches Update_Sign_Item, which stores it in
 * _info and picks what to redraw from sign_opt. An initial reply (-1) builds the countdown, the
 * day grid and the cumulative reward panel. A daily-sign reply marks today's cell and refreshes
 * the counter, and any other reply redraws the reward panel. Day cells and the gift button send
 * claim requests.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UiActivitySignEx : UiComponent
{
    private UI_sign_info _info;
    private int _totalSignCount;

    private UILabel _mLblSignTitle;
    private UILabel _mLblTime;

    private Transform _mSignItem;
    private UIGrid _mSignGrid;
    /// <summary>
    /// Maps a day id to its grid cell, so a daily-sign reply can mark that cell without rebuilding
    /// the list; a rebuild overwrites entries but does not clear them.
    /// </summary>
    private readonly Dictionary<int, Transform> _mSignItemDic = new Dictionary<int, Transform>();

    private UILabel _mLblSignCount;
    private UIButton _mBtnReward;
    private int _mNeedCount;
    private List<Materialitem> _signListItem;


    /// <summary>
    /// Id of the running countdown timer, -1 until one is started.
    /// </summary>
    private int _timerId = -1;

    public UiActivitySignEx(Transform trans) : base(trans)
    {
        EventMgr.Instance.AddEventListener<UI_sign_info>(EVENT_TYPE.ACTION_SIGN_INFO, Update_Sign_Item);

        _mLblSignTitle = GetElement<UILabel>("Upper/lbl_Upper");
        _mLblTime = GetElement<UILabel>("bottom/Time_bg/lbl_Time");

        _mSignItem = GetChild("Mid/Item");
        _mSignGrid = GetElement<UIGrid>("Mid/DragPanel_Grid/Panel/Grid");
        // The row height is scaled by the screen factor, and ShowSignItemList also uses it to
        // compute the scroll offset.
        _mSignGrid.cellHeight = 177.7f * Constants.Screen_Scale;

        _mLblSignCount = GetElement<UILabel>("bottom/bg_black/bg_Flag/lbl_number");
        _mBtnReward = GetElement<UIButton>("bottom/Btn_Gift");
        SetButtonClickEvent(_mBtnReward, GetReward);
        GetElement<UILabel>("bottom/Btn_Gift/lbl_name").text = I18N.T("tile_info_6");
        GetElement<UILabel>("bottom/bg_black/bg_Flag/lbl_Sign").text = I18N.T("signin_info_4");
        GetElement<UILabel>("bottom/bg_black/bg_Flag/lbl_Reward").text = I18N.T("building_info_jiangli");

        Transform btnHelp = GetChild("Title/Btn_Help");
        UIEventListener.Get(btnHelp).onPress =
            (go, state) =>
                UIMgr.Instance.ExplainTips(I18N.T("signin_info_7"), state,
                    btnHelp.transform.position, TipDirection.Bottom2Top, false,
                    new Vector2(-200, -100));
        // The block stays up until Update_Sign_Item closes it when the reply arrives.
        UIMgr.Instance.OpenReqBlock();
        NetMgr.Instance.UIMsgActivity.Activity_Sign_Info_request();
    }
    public override void Dispose()
    {
        EventMgr.Instance.RemoveEventListener<UI_sign_info>(EVENT_TYPE.ACTION_SIGN_INFO, Update_Sign_Item);
    }
    //time start
    private void Update_Sign_State()
    {
        if (!_mLblTime)
        {
            return;
        }

        // sign_today 0 means today is not yet signed, so no countdown to the next sign is shown.
        if (_info.sign_today == 0)
        {
            _mLblTime.gameObject.SetActive(false);
            _mLblSignTitle.text = I18N.T("signin_info_2");
        }
        else
        {
            _mLblSignTitle.text = I18N.T("signin_info_3");
            _mLblTime.gameObject.SetActive(true);

            // Only one countdown may tick: a new reply replaces the old timer instead of adding a
            // second one.
            if (_timerId != -1)
            {
                TimerMgr.Instance.RemoveTimer(_timerId);
            }

            int fulfill = _info.next_sign_time;

            // The callback shows the remaining value and then decrements it; returning false ends
            // the timer. With next_sign_time 3 the label shows 3, 2, 1, and the timer stops on the
            // next tick without showing 0. It also stops once the label is destroyed.
            _timerId = TimerMgr.Instance.AddTimer(() =>
            {
                if (!_mLblTime || fulfill <= 0)
                {
                    return false;
                }
                _mLblTime.text = UIUsefulTool.FormatTimeStr(fulfill);
                fulfill--;
                return true;
            });
        }
    }

    //time end
    private void ShowSignItemList()
    {
        var signTable = ConfigMgr.Instance.getTable("signin_day");
        // The is_loop value of the current day's row selects which group of days is shown: only
        // rows with the same is_loop value get a cell.
        string isLoop = signTable[_info.sign_index.ToString()]["is_loop"];
        _totalSignCount = signTable.Count;

        Transform trans_Column = null;
        Transform trans_item = null;
        int id = 0;
        int row = 0;
        //clean up item
        if (_mSignGrid == null)
        {
            _mSignGrid = GetElement<UIGrid>("Mid/DragPanel_Grid/Panel/Grid");
        }
        if (_mSignGrid)
        {
            _mSignGrid.transform.RemoveAllChildImmediate();
        }

        //fill the item
        for (int dayId = 1; dayId <= _totalSignCount; dayId++)
        {
            if (signTable[dayId.ToString()]["is_loop"] != isLoop)
            {
                continue;
            }
            // Each column prefab holds four slots, item0 to item3, and a new column starts every
            // fourth shown day. Shown days 0-3 fill the first column and the fifth opens the
            // second.
            if (id % 4 == 0)
            {
                trans_Column = Add_Column();
                row++;
            }
            // A missing column or slot ends the whole build, which also skips the padding and
            // scroll setup below.
            if (trans_Column == null)
            {
                return;
            }
            //get the item
            trans_item = trans_Column.transform.FindChild("item" + (id % 4));
            if (trans_item == null)
            {
                return;
            }
            _mSignItemDic[dayId] = trans_item;

            Init_Sign_Row(dayId, trans_item, signTable[dayId.ToString()]["sign_reward"]);
            id++;
        }
        // if column less than 5
        if (row < 5)
        {
            for (int i = 0; i < 5 - row; i++)
            {
                Add_Column();
            }
        }
        _mSignGrid.repositionNow = true;
        // Converts the current day to a one-based row that wraps every 7 rows. Example: sign_index
        // 14 gives (13 / 4) % 7 = 3, then 4. Since 4 > 2 the view moves up by two cell heights,
        // capped at 510. Rows 1 and 2 (days 1-8) just reset the view.
        int curColumn = ((_info.sign_index - 1) / 4) % 7;
        // reset the pos
        curColumn++;
        if (curColumn > 2)
        {
            UIScrollView svView = _mSignGrid.transform.parent.GetComponent<UIScrollView>();
            if (curColumn > 5)
            {
                curColumn = 5;
            }
            float height = _mSignGrid.cellHeight * (curColumn - 2);
            if (height > 510.0f)
            {
                height = 510.0f;
            }
            svView.MoveRelative(new Vector3(0, height, 0));
        }
        else
        {
            _mSignGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        }
    }

    private void Init_Sign_Row(int _id, Transform _item, string _itemjson)
    {
        Vector2 tipsPostion;
        // Only the first parsed reward sets the icon, quality frame and tip. A day with no reward
        // keeps its template state and gets no handlers.
        List<Materialitem> _listItem = _itemjson.ParseMaterialitemList();
        if (_listItem.Count <= 0)
        {
            return;
        }
        Dictionary<string, string> _itemData = ConfigMgr.Instance.getLine(_listItem[0].Matial_id, _listItem[0].table_name);
        _item.GetComponent<UIButton>().normalSprite = _itemData["icon"];
        UISprite sprite_Q = GetElement<UISprite>(_item.transform, "Side");

        if (_itemData.ContainsKey("rare"))
        {
            Utils.CreateItem_NeeSowCount(sprite_Q, _itemData, _listItem[0].count);
            sprite_Q.spriteName = Utils.GetQ(_itemData["rare"]);
        }
        else
        {
            sprite_Q.spriteName = string.Empty;
        }

        // Days before sign_index are already signed. Day sign_index is highlighted if today is not
        // yet signed, otherwise it is marked signed. Later days get no click handler. Signed days
        // still get one, so clicking them shows the already-signed notice.
        if (_id < _info.sign_index)
        {
            Set_Item_Signed(_item);
            SetButtonClickEvent(_item.GetComponent<UIButton>(), Click_Sign_Item, _id, _listItem);
        }
        else if (_id == _info.sign_index)
        {
            if (_info.sign_today == 0)
            {
                _item.transform.FindChild("Icon_xuanzhong").gameObject.SetActive(true);
                SetButtonClickEvent(_item.GetComponent<UIButton>(), Click_Sign_Item, _id, _listItem);
            }
            else
            {
                Set_Item_Signed(_item);
                SetButtonClickEvent(_item.GetComponent<UIButton>(), Click_Sign_Item, _id, _listItem);
            }
        }
        string _name = ItemMgr.Instance.GetItemName(_listItem[0].Matial_id, _listItem[0].table_name);

        UIEventListener.Get(_item).onPress = (go, state) =>
        {
            tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
            // The tip is anchored at x 0, 55 units above the pressed cell's screen position.
            tipsPostion.x = 0;
            tipsPostion.y += 55;

            
            // The description always comes from the item_bag table by the first reward's id, while
            // the name above uses that reward's table_name.
            Dictionary<string, string> _itemObaData = ConfigMgr.Instance.getTable("item_bag")[_listItem[0].Matial_id.ToString()];
            string message = string.Format("{0}\n{1}", _name, I18N.T(_itemObaData["key_description"]));
            UIMgr.Instance.ExplainTips(message, state, tipsPostion, TipDirection.Bottom2Top, true);
        };

        _item.gameObject.SetActive(true);
    }

    private void Set_Item_Signed(Transform item)
    {
        if (item != null)
        {
            item.FindChild("Icon_xuanzhong").SetActive(false);
            item.FindChild("Finished").SetActive(true);
            item.FindChild("Mask").SetActive(true);
        }
        else
        {
            Log.ETag("build","_item is null");
        }
    }

    private Transform Add_Column()
    {
        // Clones the column template and parents it to the grid, which lays it out when
        // repositioned.
        Transform trans_Column = UnityEngineExtends.InstantiateObj(_mSignItem);
        UIUsefulTool.SetGridChild(trans_Column, _mSignGrid.transform);
        return trans_Column;
    }

    //click 
    protected void Click_Sign_Item(int _id, List<Materialitem> _item)
    {

        // Only today's cell, while unsigned, sends a daily claim request. Signed cells show the
        // already-signed notice, and later days do nothing.
        if (_id < _info.sign_index)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("signin_info_5"));
        }
        else if (_id == _info.sign_index)
        {
            if (_info.sign_today == 0)
            {
                NetMgr.Instance.UIMsgActivity.Get_Sign_Info_Reward_request(_id, (int) SIGN_OPT_TYPE.DAY_REWARD, _item);
            }
            else
            {
                UIMgr.Instance.AddMainUINotify(I18N.T("signin_info_5"));
            }
        }
    }

    //item
    private void Update_Sign_Item(CoreEvent<UI_sign_info> e)
    {
        UIMgr.Instance.CloseReqBlock();
        _info = e.Data;

        // daily sign
        if (e.Data.sign_opt == (int) SIGN_OPT_TYPE.DAY)
        {
            // The cell can be missing when today's day belongs to another is_loop group or the
            // list was never built.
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
            // init the sign
            if (Trans)
            {
                Update_Sign_State();
                ShowSignItemList();
                Show_Reward_Panel();
            }
        }
        else
        {
            // reward sign.
            Show_Reward_Panel();
        }
    }

    private void Show_Reward_Panel()
    {
        var fundTable = ConfigMgr.Instance.getTable("signin_fund");

        // need_times is stored before Update_Reward_State runs, so the counter and button compare
        // against the current fund row's target.
        _mNeedCount = int.Parse(fundTable[_info.csign_index.ToString()]["need_times"]);
        Update_Reward_State();

        string _itemStr = fundTable[_info.csign_index.ToString()]["fundsign_reward"];
        _signListItem = _itemStr.ParseMaterialitemList();

        if (_signListItem.Count <= 0)
        {
            return;
        }

       
        Transform _panel = GetChild("bottom/Grid");
        Transform _itemPanel = null;
        for (int i = 0; i < _signListItem.Count; i++)
        {
            _itemPanel = _panel.FindChild("item" + i);
            // The icon lookup and the name lookup below both use each item's own table_name.
            Dictionary<string, string> _itemData = ConfigMgr.Instance.getLine(_signListItem[i].Matial_id, _signListItem[i].table_name);

            _itemPanel.GetComponent<UIButton>().normalSprite = _itemData["icon"];
            UISprite sprite_Q = GetElement<UISprite>(_itemPanel.transform, "Side");

            if (_itemData.ContainsKey("rare"))
            {
                Utils.CreateItem_NeeSowCount(sprite_Q, _itemData, _signListItem[i].count);
                sprite_Q.spriteName = Utils.GetQ(_itemData["rare"]);
            }
            else
            {
                sprite_Q.spriteName = string.Empty;
            }

            _itemPanel.SetActive(true);
            string _name = ItemMgr.Instance.GetItemName(_signListItem[i].Matial_id, _signListItem[i].table_name);

            UIEventListener.Get(_itemPanel).onPress = (go, state) =>
            {
                var tipsPostion = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
                tipsPostion.x = 0;
                tipsPostion.y += 55;

                string message = string.Format("{0}\n{1}", _name, I18N.T(_itemData["key_description"]));
                UIMgr.Instance.ExplainTips(message, state, tipsPostion, TipDirection.Bottom2Top, true);
            };
        }

        // The panel has four slots. Slots past the reward count are switched on without being
        // refilled.
        if (_signListItem.Count < 4)
        {
            for (int i = _signListItem.Count; i < 4; i++)
            {
                _itemPanel = _panel.FindChild("item" + i);
                _itemPanel.SetActive(true);
            }
        }
    }

    private void Update_Reward_State()
    {
        _mLblSignCount.text = string.Format("{0}/{1}", _info.csign_count, _mNeedCount);
        if (_mBtnReward)
        {
            // The gift button is enabled once the cumulative count reaches the target: 5/7 is
            // disabled and 7/7 is enabled.
            if (_info.csign_count >= _mNeedCount)
            {
                _mBtnReward.isEnabled = true;
            } else
            {
                _mBtnReward.isEnabled = false;
            }
        }
        else
        {
            Log.ETag("build","_mBtnReward is null");
        }
    }

    private void GetReward()
    {
        // Claims the cumulative reward of the current fund row, sending the list parsed by the
        // last Show_Reward_Panel.
        NetMgr.Instance.UIMsgActivity.Get_Sign_Info_Reward_request(_info.csign_index, (int) SIGN_OPT_TYPE.SUM, _signListItem);
    }
}
