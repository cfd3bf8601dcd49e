/*
 * Drives a casino wheel window. Open loads the layout, and fillContent binds labels and buttons
 * and then asks the server for casino info. ServerRespNtf sends the four response types to their
 * handlers: info and refresh responses fill the wheel through the compass and rebuild the history
 * list, and lottery responses start the spin. _rewards doubles as the busy flag. While it is
 * non-null, draw and refresh clicks are ignored. Rotate chains one or ten spins through the
 * compass OnRotateComplete callback, and ShowRewards clears the flag. The coin label follows
 * ITEM_INFO_UPDATE events for the backpack.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using proto.new_message;
using ProtoBuf;
public class UiCasino : UIBase
{
    /// <summary>
    /// Item id of the coin. It is used for the top label count, for matching item update events and
    /// for the buy popup.
    /// </summary>
    private const int CoinId = 17001;
    /// <summary>
    /// Wrappers for the rows now in the history grid. They are cleared on every history rebuild and
    /// in Dispose.
    /// </summary>
    private readonly List<HistoryItem> _historyItems = new List<HistoryItem>();
    private CasinoCompass _compass;
    private CompassLight _light;
    private Transform _historyItem;
    private Transform _grid;
    /// <summary>
    /// Free refreshes reported by the server. Zero means a refresh costs gold (opType 2), and any
    /// other value means a free refresh (opType 1).
    /// </summary>
    private int _freeCount;
    private UILabel _lblRefreshNum;
    private int _casinoLevel;
    private UILabel _lblCoins;
    private UIButton _btnOnce;
    private UIButton _btnTen;
    private UIButton _addJetton;
    private UIButton _btnRefresh;
    private UISprite _coinIcon;
    /// <summary>
    /// Rewards from the latest lottery response. A non-null value means a spin is pending. During a
    /// ten-draw spin, rewards are taken from the front as each spin ends.
    /// </summary>
    private List<Reward_Item_Data> _rewards;
    /// <summary>
    /// Rewards already spun or skipped in the current ten-draw. Rotate clears it, and ShowRewards
    /// does not.
    /// </summary>
    private readonly List<Reward_Item_Data> _list = new List<Reward_Item_Data>();
    /// <summary>
    /// One history row, bound to the "info" label found under the given row transform.
    /// </summary>
    public class HistoryItem
    {
        private readonly UILabel _lblInfo;
        public HistoryItem (Transform trans)
        {
            GameObjectFinder gof = new GameObjectFinder(trans);
            _lblInfo = gof.GetElement<UILabel>("info");
        }
        /// <summary>
        /// Builds a three-segment coloured line: the player name, the localized text, then the item
        /// name with its count. Returns false only when the label is missing, and the caller then
        /// destroys the row.
        /// </summary>
        public bool Init (LottoryHistoryData data)
        {
            bool ret = false;
            if (_lblInfo == null)
            {
                Log.ETag("casino", "lblinfo is null");
            }
            else
            {
                UiLabelText label = new UiLabelText();
                label.AddSegment(data.player_name, 255, 212, 109);
                // Both format arguments are empty strings, so any placeholders in the localized
                // text render as nothing.
                label.AddSegment(string.Format(I18N.T("duchang_02"),String.Empty,String.Empty), 251, 255, 201);
                var itemName = ItemMgr.Instance.GetItemName(data.item.item_id,ItemMgr.Instance.GetItemTypeByType(data.item.item_type));
                // For example, an item named "Gem" with item_num 5 renders as "Gemx5".
                label.AddSegment(string.Format("{0}x{1}",itemName,data.item.item_num),251,255,201);
                
                _lblInfo.SetText(label);

                ret = true;
            }

            return ret;
        }

        public void Dispose ()
        {
        }
    }

    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "CasinoUI");
    }

    /// <summary>
    /// Cost labels read GambleCasinoData once here, so cost changes made later are not shown until
    /// the window is filled again.
    /// </summary>
    protected override void fillContent()
    {
        UIButton btn_Close = getElement<UIButton>("Title/btn_Close");
        SetButtonClickEvent(btn_Close, CloseWindow);

        UILabel lb_title = getElement<UILabel>("Title/lbl_Title");
        lb_title.text = I18N.T("gamble_02");

       
        _lblCoins = getElement<UILabel>("Top/bg_kuang/Lbl_num");
        SetCoin(ItemMgr.Instance.GetHaveCountByItemID_Bag(CoinId));

        _historyItem = getChild("Bottom/historyItem");
        _grid = getChild("Bottom/view/Grid");

        _btnOnce = getElement<UIButton>("Btn_all/Btn_one");
        UILabel lb_txtOnce = getElement<UILabel>("Btn_all/Btn_one/Lbl_one");
        lb_txtOnce.text = I18N.T("gamble_03");
        UILabel lb_costOnce = getElement<UILabel>("Btn_all/Btn_one/Lbl_num");
        lb_costOnce.text = DataMgr.Instance.GambleCasinoData.LottoryOne.ToPermil();

        _btnRefresh = getElement<UIButton>("Btn_all/Btn_shuaxin");
        UILabel lb_txtRefresh = getElement<UILabel>("Btn_all/Btn_shuaxin/Lbl_Refresh");
        lb_txtRefresh.text = I18N.T("gamble_05");

        _lblRefreshNum = getElement<UILabel>("Btn_all/Btn_shuaxin/Lbl_num");

        // Starts the refresh label at the gold cost. SetFreeCount replaces it once the server
        // reports the free count.
        SetFreeLabelNum(DataMgr.Instance.GambleCasinoData.RefresgGold.ToPermil());

        _btnTen = getElement<UIButton>("Btn_all/Btn_ten");
        _addJetton = getElement<UIButton>("Top/Icon_Add");
        _coinIcon = getElement<UISprite>("Top/Icon");
        // The add button opens the buy popup for the coin, positioned at the coin icon's screen
        // position under the current UI camera.
        UIEventListener.Get(_addJetton.gameObject).onClick = delegate ()
        {
            ItemPos pos = new ItemPos();
            pos.ItemId = CoinId;
            pos.Pos = UIUsefulTool.GetScreenPos(UICamera.currentCamera, _coinIcon.transform.position);
            pos.ItemType = ItemMgr.ItemType.backpack;
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Buy_Item_Pop, pos);
        };
        

        UILabel lb_txtTen = getElement<UILabel>("Btn_all/Btn_ten/Lbl_ten");
        lb_txtTen.text = I18N.T("gamble_04");
        UILabel lb_costTen = getElement<UILabel>("Btn_all/Btn_ten/Lbl_num");
        lb_costTen.text = DataMgr.Instance.GambleCasinoData.LottorTen.ToPermil();

        SetButtonClickEvent(_btnOnce, ClickLottory1);
        SetButtonClickEvent(_btnRefresh, ClickRefresh);
        SetButtonClickEvent(_btnTen, ClickLottory10);

        Transform compassTrans = getChild ("Mid_info/zhuanpan");
        _compass = new CasinoCompass (compassTrans);

        Transform lightTrans = getChild ("Mid_info/lights");
        _light = new CompassLight (lightTrans);

        // Sent last because the response handlers need _compass, _grid and _historyItem, which are
        // assigned above.
        ReqCasinoItems();
    }

    protected override void addEventListener()
    {
        EventMgr.Instance.AddEventListener<ItemInfoContext> (EventId.ITEM_INFO_UPDATE, OnItemInfoUpdate);
    }

    protected override void removeEventListener()
    {
        EventMgr.Instance.RemoveEventListener<ItemInfoContext> (EventId.ITEM_INFO_UPDATE, OnItemInfoUpdate);
    }

    /// <summary>
    /// The Unity object test is false for a null or destroyed label, and in that case the text is
    /// only logged.
    /// </summary>
    private void SetFreeLabelNum (string txt)
    {
        if (_lblRefreshNum)
        {
            _lblRefreshNum.text = txt;
        }
        else
        {
            Log.ETag("casino", "_lblRefreshNum is null");
        }
    }

    /// <summary>
    /// Only backpack updates count. Just the first non-empty list among add, delete and change is
    /// searched. If AddList has entries but no coin, a coin change in ChangeList is not seen. A
    /// deleted coin sets the label to 0.
    /// </summary>
    private void OnItemInfoUpdate (CoreEvent<ItemInfoContext> arg)
    {
        if (arg.Data.Type != ItemMgr.ItemType.backpack)
        {
            return;
        }

        if (arg.Data.AddList != null && arg.Data.AddList.Count > 0)
        {
            ItemInfo itemInfo = arg.Data.AddList.Find (item => item.Item_Id == CoinId);
            if (itemInfo != null)
            {
                SetCoin ((int)itemInfo.Item_count);
            }
        }
        else if (arg.Data.DeleteList != null && arg.Data.DeleteList.Count > 0)
            {
                ItemInfo itemInfo = arg.Data.DeleteList.Find (item => item.Item_Id == CoinId);
                if (itemInfo != null)
                {
                    SetCoin (0);
                }
            }
            else if (arg.Data.ChangeList != null && arg.Data.ChangeList.Count > 0)
                {
                    ItemInfo itemInfo = arg.Data.ChangeList.Find (item => item.Item_Id == CoinId);
                    if (itemInfo != null)
                    {
                        SetCoin ((int)itemInfo.Item_count);
                    }
                }
    }

    /// <summary>
    /// Only drops the wrappers. The row GameObjects are removed separately by ProcessCasinoHistory
    /// through the grid.
    /// </summary>
    private void ClearHistoryItems ()
    {
        if (_historyItems.Count > 0)
        {
            for (int i = 0; i < _historyItems.Count; i++)
            {
                _historyItems[i].Dispose();
            }

            _historyItems.Clear();
        }
    }

    private void CloseWindow ()
    {    
        Close ();
    }

    private void SetCoin (int coin)
    {
        if (_lblCoins)
        {
            _lblCoins.text = coin.ToPermil ();
        }
        else
        {
            Log.ETag("casino", "_lblCoin is null");
        }
    }

    /// <summary>
    /// Disposes the compass and lights, then the history wrappers, before the base teardown.
    /// </summary>
    public override void Dispose ()
    {
        if (_compass != null)
        {
            _compass.Dispose();
        }

        if (_light != null)
        {
            _light.Dispose();
        }

        ClearHistoryItems();
        
        base.Dispose ();
    }

    public override void ClickReturnBack ()
    {
        CloseWindow ();
    }

    /// <summary>
    /// Allowed only when no spin is pending. The three buttons stay disabled until the lottery
    /// response arrives.
    /// </summary>
    private void ClickLottory1 ()
    {
        if (_rewards == null)
        {
            DisableBtn();
            ReqLottory (1);
        }
        else
        {
            Log.ETag("casino", "正在转圈");
        }

    }

    private void DisableBtn ()
    {
        _btnOnce.isEnabled = false;
        _btnTen.isEnabled = false;
        _btnRefresh.isEnabled = false;
    }

    private void EnableBtn ()
    {
        _btnOnce.isEnabled = true;
        _btnTen.isEnabled = true;
        _btnRefresh.isEnabled = true;
    }

    /// <summary>
    /// Refresh does not disable the buttons. With no free refreshes, gold is checked against
    /// RefresgGold first. For example, gold 50 with a cost of 100 shows the error_300 notice and
    /// sends nothing.
    /// </summary>
    private void ClickRefresh ()
    {
        if (_rewards == null)
        {
         
            if (_freeCount == 0)
            {
                if (DataMgr.Instance.UserData.Gold < DataMgr.Instance.GambleCasinoData.RefresgGold)
                {
                    UIMgr.Instance.AddMainUINotify(I18N.T("error_300"));
                    return;
                    
                }
                ReqFreshItems(2);
            }
            else
            {
                ReqFreshItems(1);
            }    
        }
        else
        {
            Log.ETag("casino", "正在转圈");
        }
    }

    /// <summary>
    /// Players with Privilege below 4 get a notice. This check runs before the busy check, so it
    /// applies even during a spin.
    /// </summary>
    private void ClickLottory10 ()
    {
        if (DataMgr.Instance.UserData.Privilege < 4)
        {
            UIMgr.Instance.AddMainUINotify(I18N.T("gamble_error_01"));
            return;
        }

      
        if (_rewards == null)
        {
            DisableBtn();
            ReqLottory (10);
        }
        else
        {
            Log.ETag("casino", "正在转圈");
        }
    }

    private void ReqFreshItems (int opType)
    {
        C2S.c2s_refresh_casino_pass_request (opType);
    }

    private void ReqLottory (int count)
    {
        C2S.c2s_casino_lottory_request(count);
    }

    private void ReqCasinoItems ()
    {
        C2S.c2s_get_casino_info_request();
    }

    /// <summary>
    /// Casino info and history are processed independently, so a failure in one only logs and does
    /// not block the other.
    /// </summary>
    void Processs2c_get_casino_info_response (s2c_get_casino_info_response resp)
    {
        if (!ProcessCainoInfo (resp.casino_info))
        {
            Log.ETag("casino", "ProcessCainoInfo error");
        }
           
        if (!ProcessCasinoHistory (resp.history))
        {
            Log.ETag("casino", "ProcessCasinoHistory error"); 
        }
    }

    /// <summary>
    /// Clears the wrappers and the grid children first, so the list is left empty even when a later
    /// check fails. Returns true once rows have been attempted, even if some rows failed or the
    /// table is missing.
    /// </summary>
    bool ProcessCasinoHistory (ManyLottoryHistoryData history)
    {
        ClearHistoryItems();

        bool ret = false;
        if (_grid == null)
        {
            Log.ETag("casino", "grid is null");
        }
        else
        {
            _grid.RemoveAllChildImmediate();

            if (history == null)
            {
                Log.ETag("casino", "history is null");
            }
            else
            {
                if (_historyItem == null)
                {
                    Log.ETag("casino", "_historyItem is null");
                }
                else
                {
                    for (int i = 0; i < history.player_list.Count; i++)
                    {
                        LottoryHistoryData historyData = history.player_list[i];
                        // Clones the row template and parents it under the grid. A clone whose
                        // label cannot be bound is destroyed at once, so no empty rows remain.
                        Transform item = _historyItem.InstantiateObj();
                        if (item == null)
                        {   
                            Log.ETag("casino", "_historyItem ins fail");
                            continue;
                        }

                        item.SetGridChild(_grid);

                        HistoryItem historyItem = new HistoryItem(item);
                        if (historyItem.Init(historyData))
                        {
                            _historyItems.Add(historyItem);
                        }
                        else
                        {
                            Log.ETag("casino", "item init fail");
                            item.DestroyImmediateObj();
                        }

                    }

                    ret = true;

                    // Re-lays out the new rows and returns the scroll view to its start. This
                    // needs a UITable on the grid and a UIScrollView on the grid's parent.
                    var table = _grid.GetComponent<UITable>();
                    if (table == null)
                    {
                        Log.ETag("casino", "_grid does not have Grid Component");
                    }
                    else
                    {
                        table.Reposition();

                        var scrollView = _grid.parent.GetComponent<UIScrollView>();
                        if (scrollView == null)
                        {
                            Log.ETag("casino", "_grid parent does not have UIScrollView Component");
                        }
                        else
                        {
                            scrollView.ResetPosition();
                        }
                    }
                }

            }
        }

        return ret;
    }

    /// <summary>
    /// Updates the free count and level before the wheel is filled. Returns false when the info or
    /// compass is null, or when the reward list converts to zero items, and the wheel is then left
    /// unchanged.
    /// </summary>
    bool ProcessCainoInfo (player_casino_info casinoInfo)
    {
        bool ret = false;
        if (casinoInfo == null)
        {
            Log.ETag("casino", "casinoInfo is null");
        }
        else
        {
            if (_compass == null)
            {
                Log.ETag("casino", "compass is null");
            }
            else
            {
                List<Reward_Item_Data> rewardItems = casinoInfo.item_list;

                SetFreeCount (casinoInfo.free_count);
                _casinoLevel = casinoInfo.casino_level;
                List<RewardListItem> items = GetItems (rewardItems);
                if (items.Count == 0)
                {
                    Log.ETag("casino", "the reward count is 0");
                }
                else
                {
                    _compass.FillSprite (items);
                    ret = true;
                }

            }
        }

        return ret;
    }

    /// <summary>
    /// A zero count shows the gold cost. Any other count shows the localized text for key "27".
    /// </summary>
    private void SetFreeCount (int freeCount)
    {
        _freeCount = freeCount;
        if (_freeCount == 0)
        {
            SetFreeLabelNum(DataMgr.Instance.GambleCasinoData.RefresgGold.ToPermil());
        }
        else 
        {
            SetFreeLabelNum(I18N.T("27"));
        }
    }

    /// <summary>
    /// On error a server dialog is shown and the wheel is kept. On success the info is handled
    /// exactly like the initial info response.
    /// </summary>
    void Processs2c_refresh_casino_pass_response (s2c_refresh_casino_pass_response resp)
    {
        if (resp.error_code != 0)
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
            return;
        }

        ProcessCainoInfo (resp.casino_info);
    }

    void Processs2c_casino_lottory_response (s2c_casino_lottory_response resp)
    {
        // Buttons are re-enabled before the error check, so they come back on failure too. During
        // the spin, the _rewards check is what blocks further clicks.
        EnableBtn();
        if (resp.error_code != 0)
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
            return;
        }

        if(!ProcessRewardList (resp.item_list))
        {
            Log.ETag("casino", "ProcessRewardList error");
        }
    }


    private void RotateOnceComplete ()
    {
        ShowRewards(_rewards);
    }

    /// <summary>
    /// The finished spin was for _rewards[0], because RotateTen always rotates to the front reward,
    /// so that reward moves to _list. The next spin starts after 0.2 seconds. For ten rewards the
    /// count goes 10, 9 … 0, then all of _list is shown together.
    /// </summary>
    private void RotateTenComplete ()
    {
        _list.Add (_rewards[0]);
        _rewards.RemoveAt(0);

        if (_rewards.Count > 0)
        {
            TimerMgr.Instance.AddTimer(RotateTen, 0.2f);
        }
        else
        {
            ShowRewards(_list);
        }
    }

    /// <summary>
    /// Shows the won rewards and ends the spin: the busy state is cleared and the lights stop.
    /// </summary>
    private void ShowRewards (List<Reward_Item_Data> list)
    {
        // Converts the rewards to display items and opens the shared reward popup, titled with the
        // gamble_06 text.
        List<RewardListItem> rewards = ConfigHelper.Convert_Reward_Item_Data2RewardListItem(list);

        CommonRewardUiDataEx data = new CommonRewardUiDataEx(rewards, I18N.T("gamble_06"));
        UIMgr.Instance.OpenWithObj (EUIPage.UI_Get_LiveNessBox2, data);
        _rewards = null;
        _light.Stop();
    }

    /// <summary>
    /// Clears _list from the previous ten-draw. One reward gives one spin, and ten rewards give
    /// chained spins. A single reward not found on the wheel is shown at once without spinning. Any
    /// other count only logs and returns.
    /// </summary>
    private void Rotate ()
    {
        _list.Clear();
        if (_rewards == null)
        {
            Log.ETag("casino", "rewards is null");
            return;
        }

        if (_rewards.Count == 1)
        {
            int index = _compass.FindIndex(_rewards[0].item_id);
            LogUtil.Debug("抽到 index {1} {0}",ItemMgr.Instance.GetItemName(_rewards[0].item_id,_rewards[0].item_type),index);
            if (index == -1)
            {
                Log.ETag("casino", "cant found the reward id {0} type {1} count {2}", _rewards[0].item_id,
                    _rewards[0].item_type, _rewards[0].item_num);
                ShowRewards (_rewards);
            }
            else
            {
                // The callback is set before the spin starts, so completion routes to the
                // single-reward handler.
                _compass.OnRotateComplete = RotateOnceComplete;
                RotateOnce (index);
                _light.Start();
            }
        }
        else if (_rewards.Count == 10)
            {
            // Set once for the whole ten-draw. Each completion then schedules the next spin
            // through RotateTenComplete.
            _compass.OnRotateComplete = this.RotateTenComplete;
            _light.Start();
            RotateTen();
        }
        else
        {
            Log.ETag("casino", "rewards count error {0}",_rewards.Count);
            return;
        }
    }

    /// <summary>
    /// A single draw passes 2 to the compass, and each ten-draw spin passes 0.75.
    /// </summary>
    private void RotateOnce (int target)
    {
        _compass.Rotate (target, 2);
    }

    /// <summary>
    /// Skips rewards missing from the wheel by moving them straight into _list, then starts one
    /// rotation for the first reward that is found. If all remaining rewards are missing, nothing
    /// rotates, so the collected results are shown at once and the busy state is cleared. Always
    /// returns false.
    /// </summary>
    private bool RotateTen ()
    {
        while (_rewards.Count > 0)
        {
            int index = _compass.FindIndex(_rewards[0].item_id);
            if (index == -1)
            {
                Log.ETag("casino", "cant found the reward id {0} type {1} count {2}", _rewards[0].item_id,
                    _rewards[0].item_type, _rewards[0].item_num);
                _list.Add(_rewards[0]);
                _rewards.RemoveAt(0);
            }
            else
            {
                _compass.Rotate(index, 0.75f);
                break;
            }
        }

        // Reached with an empty list only when every remaining reward was skipped. In that case no
        // completion callback will fire, so results are shown here.
        if (_rewards.Count == 0)
        {
            ShowRewards(_list);
        }

        return false;
    }

    /// <summary>
    /// The list is stored before validation, so _rewards takes the response value even when that
    /// value is null or empty. Returns true once Rotate has been called.
    /// </summary>
    bool ProcessRewardList (List<Reward_Item_Data> rewards)
    {
        _rewards = rewards;
        LogUtil.Debug("ProcessRewardList");
        bool ret = false;
        if (rewards == null || rewards.Count == 0)
        {
            Log.ETag("casino", "rewards count is 0");
        }
        else
        {
           
            if (_compass == null)
            {
                Log.ETag("casino", "_compass is null");
            }
            else
            {
                Rotate();

                ret = true;
            }
        }

        return ret;
    }

    void Processs2c_get_lottory_history_response (s2c_get_lottory_history_response resp)
    {
        if (resp.error_code != 0)
        {
            UIMgr.Instance.PopupServerErrorDialog(null, resp.error_code);
            return;
        }

        ProcessCasinoHistory (resp.player_list);
    }

    /// <summary>
    /// Handles the four casino response types, matched by type. Any other message is ignored.
    /// </summary>
    protected override void ServerRespNtf (IExtensible arg)
    {
        if (arg is s2c_get_casino_info_response)
        {
            s2c_get_casino_info_response resp = arg as s2c_get_casino_info_response;
            Processs2c_get_casino_info_response (resp);
        }
        else
            if (arg is s2c_refresh_casino_pass_response)
            {
                s2c_refresh_casino_pass_response resp = arg as s2c_refresh_casino_pass_response;
                Processs2c_refresh_casino_pass_response (resp);
            }
            else
                if (arg is s2c_casino_lottory_response)
                {
                    s2c_casino_lottory_response resp = arg as s2c_casino_lottory_response;
                    Processs2c_casino_lottory_response (resp);
                }
                else
                    if (arg is s2c_get_lottory_history_response)
                    {
                        s2c_get_lottory_history_response resp = arg as s2c_get_lottory_history_response;
                        Processs2c_get_lottory_history_response (resp);
                    }
    }

    /// <summary>
    /// Keeps the server order and maps each reward's item_type to an item type and a reward type
    /// through ItemMgr.
    /// </summary>
    private List<RewardListItem> GetItems (List<Reward_Item_Data> rewards)
    {
        List<RewardListItem> retList = new List<RewardListItem>();
        for (int i = 0; i < rewards.Count; i++)
        {
            var reward = rewards[i];
            retList.Add(new RewardListItem()
            {
                ItemCount = reward.item_num,
                ItemId = reward.item_id,
                ItemType = ItemMgr.Instance.GetItemTypeByType(reward.item_type),
                RewardType = ItemMgr.Instance.GetRewardType(reward.item_type)
            });
        }

        return retList;
    }
}
