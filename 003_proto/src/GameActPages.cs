/*
 * Defines the activity pages that do not use the goal list: pages with empty setup, a daily offer
 * page and a month card page. The daily offer page builds its offer list from the keys of the
 * gold_tehui table other than key 1, which appears as a separate free chest. It tracks the ids
 * added on payment or reward in _resp.perfer_list and rebroadcasts that set as UI_SDK_PAY_RESP.
 * The month card page requests card info itself, caches the reply in _resp, patches it locally
 * after a payment or daily claim, and rebroadcasts the card list as UI_MONTH_CARD_INFO_RESP. Both
 * pages subscribe in DoInit and unsubscribe in Dispose.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using proto.new_message;

/// <summary>
/// Page whose DoInit sets up nothing.
/// </summary>
public class LimitGameActPage : BaseGameActPage
{
    protected override void DoInit()
    {
    }
}

public class GrowthFundGameActPage : BaseGameActPage
{
    protected override void DoInit()
    {
    }
}

// 每日特惠
public class FavourableGameActPage : BaseGameActPage
{
    private UIGrid _grid;
    private Transform _item;
    private GameActFavList _list;
    /// <summary>
    /// Cached offer state; while it is null, the next ProcessFavInfo also builds the offer list.
    /// Payment and reward events create it if it is missing.
    /// </summary>
    private proto.new_message.s2c_get_daily_perfer_info_response _resp;
    private string _tableName = "gold_tehui";

    private Transform _freeChest;
    private UIButton _btnFreeChest;

    /// <summary>
    /// Keeps the free chest hidden until offer state shows id 1 absent, hides the item template,
    /// registers four event handlers, and then blocks input while the offer info request is sent.
    /// </summary>
    protected override void DoInit()
    {
        _grid = GetElement<UIGrid>("bottom/List/Panel/Grid");

        _freeChest = GetChild("top/freechest");
        UILabel desc = GetElement<UILabel>(_freeChest, "Lbl");
        desc.text = I18N.T("dragon_gift_7");
        _btnFreeChest = GetElement<UIButton>("top/freechest/baoxiang/btn_Activity2");
        ShowFreeChest(false);
        SetButtonClickEvent(_btnFreeChest, ClickFreeChest);

        _item = GetChild("Item");
        UnityEngineExtends.SetActive(_item, false);
        _list = new GameActFavList(_grid.transform, _item);

        EventMgr.Instance.AddEventListener<int>((int)eEvent.SDKPAYSUC, AfterPaySuc);
        EventMgr.Instance.AddEventListener<int>((int)eEvent.UI_GET_HORIZION_REWARD_RESP, OnGetFavReward);
        EventMgr.Instance.AddEventListener<int>((int)eEvent.ITEM_FLICKER, OnFavIconClicked);
        EventMgr.Instance.AddEventListener<bool>((int)eEvent.UI_ATTCK_MONSTER_SUC, OnFavListChanged);
        UIMgr.Instance.OpenReqBlock();
        NetMgr.Instance.UIActivityManager.ReqFavInfo();
    }

    private void ClickFreeChest()
    {
        NetMgr.Instance.UIActivityManager.ReqFreeFavReward();
    }

    public override void Dispose()
    {
        base.Dispose();
        EventMgr.Instance.RemoveEventListener<int>((int)eEvent.SDKPAYSUC, AfterPaySuc);
        EventMgr.Instance.RemoveEventListener<int>((int)eEvent.UI_GET_HORIZION_REWARD_RESP, OnGetFavReward);
        EventMgr.Instance.RemoveEventListener<int>((int)eEvent.ITEM_FLICKER, OnFavIconClicked);
        EventMgr.Instance.RemoveEventListener<bool>((int)eEvent.UI_ATTCK_MONSTER_SUC, OnFavListChanged);
    }

    /// <summary>
    /// Wraps the current DataMgr.Instance.FavList in a new response so that a list change goes
    /// through the same path as a reply.
    /// </summary>
    private void OnFavListChanged(CoreEvent<bool> arg)
    {
        s2c_get_daily_perfer_info_response obj = new s2c_get_daily_perfer_info_response();

        obj.perfer_list.AddRange(DataMgr.Instance.FavList);
        ProcessFavInfo(obj);
    }

    private void OnFavIconClicked(CoreEvent<int> arg)
	{
        ShowPop(arg.Data);
    }

    /// <summary>
    /// Records the reward id once, hides the free chest when id 1 is in the set, and shows the
    /// rewards parsed from that row's item_list. For example, claiming id 1 adds 1 to the set, so
    /// ShowFreeChest(false) is called. Unlike AfterPaySuc, it does not rebroadcast the set.
    /// </summary>
    private void OnGetFavReward(CoreEvent<int> arg)
    {
        if (_resp == null)
        {
            _resp = new s2c_get_daily_perfer_info_response();
        }

        if (!_resp.perfer_list.Contains(arg.Data))
        {
            _resp.perfer_list.Add(arg.Data);
        }

        ShowFreeChest(!_resp.perfer_list.Contains(1));

        string items = ConfigMgr.Instance.getValue(arg.Data, "item_list", _tableName);
        List<RewardListItem> rewardList = items.ParseItemData();
        UIMgr.Instance.OpenWithList<RewardListItem>(EUIPage.UI_Get_LiveNessBox, rewardList);
    }

    /// <summary>
    /// Turns the pay id into a packet id through the SDK pay table, adds it to the set once, and
    /// broadcasts the whole set. int.Parse throws if packetID is not a number.
    /// </summary>
    private void AfterPaySuc(CoreEvent<int> arg)
    {
        string table = GalveniaSDK.GetPayTable();

        string g = ConfigMgr.Instance.getValue(arg.Data, "packetID", table);
        if (_resp == null)
        {
            _resp = new s2c_get_daily_perfer_info_response();
        }

        if (!_resp.perfer_list.Contains(int.Parse(g)))
        {
            _resp.perfer_list.Add(int.Parse(g));
        }

        EventMgr.Instance.DispatchEvent(new CoreEvent<List<int>>((int)eEvent.UI_SDK_PAY_RESP, _resp.perfer_list));
    }

    /// <summary>
    /// On the first call with _resp still null, it fills the list from every gold_tehui key except
    /// 1. Later calls only replace _resp and rebroadcast. For example, keys {1,2,3} give list
    /// entries {2,3}, and a perfer_list containing 1 hides the chest.
    /// </summary>
    private void ProcessFavInfo(s2c_get_daily_perfer_info_response resp)
    {
        if (_list != null)
        {
            if (_resp == null)
            {
                List<int> arr = ConfigMgr.Instance.get_All_key(_tableName);
                arr.Remove(1); // 免费宝箱

                _list.Init(arr);
            }

            _resp = resp;


            EventMgr.Instance.DispatchEvent(new CoreEvent<List<int>>((int)eEvent.UI_SDK_PAY_RESP, resp.perfer_list));
        }

        ShowFreeChest(!_resp.perfer_list.Contains(1));
    }

    /// <summary>
    /// Looks up the gold_tehui row for the clicked id and fills the POP child; a missing row or a
    /// missing popup is logged and nothing is shown.
    /// </summary>
    private void ShowPop(int id)
    {
        Log.I("fav", "begin ShowPop id {0}", id);

        Dictionary<string, string> dic = ConfigMgr.Instance.getLine(id, "gold_tehui");
        if (dic == null)
        {
            Log.ETag("act", "can not found the record {0} in gold_tehui", id);
        }
        else
        {
            Transform pop = GetChild("POP");
            if (pop == null)
            {
                Log.ETag("act", "Can not found the pop");
            }
            else
            {
                ShowPopItems(pop, dic);
            }
        }

        Log.I("fav", "end ShowPop id {0}", id);
    }

    /// <summary>
    /// Each missing node is logged and returns before the popup is made visible. After that, the
    /// grid is emptied, one template copy is created per reward in item_list, and the table is
    /// repositioned and the scroll view reset so the new children are laid out.
    /// </summary>
    private void ShowPopItems(Transform pop, Dictionary<string, string> dic)
    {
        Transform itemPrefab = GetChild(pop, "Item");
        if (itemPrefab == null)
        {
            Log.ETag("act", "Can not found the Item");
            return;
        }
        UnityEngineExtends.SetActive(itemPrefab, false);

        Transform grid = GetChild(pop, "DragPanel/Panel/Grid");
        if (grid == null)
        {
            Log.ETag("act", "Can not found the Item");
            return;
        }

        UILabel lblDesc = GetElement<UILabel>(pop, "Item_Gold/lbl_Des2");
        if (lblDesc == null)
        {
            Log.ETag("act", "Can not found the Item_Gold/lbl_Des2");
            return;
        }
        lblDesc.text = I18N.T("shop_14");

        Transform btnClose = GetChild(pop, "Btn_Close");
        if (btnClose == null)
        {
            Log.ETag("act", "Can not found the Btn_Close");
            return;
        }
        // Assigning with = replaces any earlier close handler, so opening the popup again does not
        // stack handlers.
        UIEventListener.Get(btnClose).onClick = () =>
        {
            pop.gameObject.SetActive(false);
        };

        UnityEngineExtends.SetActive(pop, true);

        // Clears the entries of a previously shown offer before adding this one's.
        UnityEngineExtends.RemoveAllChildImmediate(grid);
        List<SubChargeItem> itemList = new List<SubChargeItem>();
        List<RewardListItem> rewaryList = dic["item_list"].ParseItemData();

        for (int i = 0, count = rewaryList.Count; i < count; i++)
        {
            itemList.Add(new SubChargeItem
            {
                Id = rewaryList[i].ItemId,
                Count = rewaryList[i].ItemCount,
            });
        }

        for (int i = 0, count = itemList.Count; i < count; i++)
        {
            Transform item = UnityEngineExtends.InstantiateObj(itemPrefab);
            if (item == null)
            {
                Log.ETag("act", "itemPrefab ins fail");
                continue;
            }

            UIUsefulTool.SetGridChild(item, grid);

            SubChargeItem o = itemList[i];
            o.Init(item);
        }

        Transform gold = pop.FindChild("Item_Gold");
        UnityEngineExtends.SetActive(gold, false);

        grid.GetComponent<UITable>().Reposition();
        grid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// Places the tip 40 units right and 10 up from the icon's screen position; the pressed flag is
    /// passed through to ExplainTips.
    /// </summary>
    private void OnPressIcon(GameObject go, bool pressed)
    {
        Vector3 pos = UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
        pos.x += 40;
        pos.y += 10;

        UIMgr.Instance.ExplainTips(
            I18N.T("gift_description"),
            pressed,
            pos,
            TipDirection.Lt2Rb,
            true
        );
    }

    /// <summary>
    /// Changes the chest's active state only when it differs from the request, and does nothing
    /// when the chest node is missing.
    /// </summary>
    private void ShowFreeChest(bool show)
    {
        if (_freeChest && _freeChest.gameObject.activeSelf != show)
        {
            _freeChest.gameObject.SetActive(show);
        }
    }
}

// 月卡
public class MonthCardGameActPage : BaseGameActPage
{
    private UIGrid _grid;
    private Transform _item;
    private GameActMonthCardList _list;
    /// <summary>
    /// Cached card info from the last reply or from local patches; while it is null, the next
    /// ProcessMonthCardInfo also builds the card list.
    /// </summary>
    private proto.new_message.s2c_get_month_card_info_response _resp;
    private string _tableName = "gold_yueka";

    private UILabel _desc;

    /// <summary>
    /// Sets the fixed description, creates the list widget, subscribes to payment and claim events,
    /// and then requests card info.
    /// </summary>
    protected override void DoInit()
    {
        _grid = GetElement<UIGrid>("bottom/List/Panel/Grid");
        _desc = GetElement<UILabel>("top/LblDesc1");
        _desc.text = I18N.T("event_type_deadline_04");

        _item = GetChild("Item");
        _list = new GameActMonthCardList(_grid.transform, _item);

        EventMgr.Instance.AddEventListener<int>((int)eEvent.SDKPAYSUC, OnAfterPaySuc);
        EventMgr.Instance.AddEventListener<int>((int)eEvent.UI_GET_MONTH_CARD_REWARD, OnGetMonthCardReward);

        ReqMonthCardInfo();
    }

    public override void Dispose()
    {
        base.Dispose();
        EventMgr.Instance.RemoveEventListener<int>((int)eEvent.SDKPAYSUC, OnAfterPaySuc);
        EventMgr.Instance.RemoveEventListener<int>((int)eEvent.UI_GET_MONTH_CARD_REWARD, OnGetMonthCardReward);
    }

    /// <summary>
    /// Shows the row's gold_daily amount as item 6 and marks the claimed card with reward 1 in the
    /// cache if it is there. It then reprocesses the cache, which rebroadcasts the card list.
    /// </summary>
    private void OnGetMonthCardReward(CoreEvent<int> arg)
    {
        var dic = ConfigMgr.Instance.getLine((arg.Data).ToString(), "gold_yueka");
        UIMgr.Instance.OpenWithList<RewardListItem>(EUIPage.UI_Get_LiveNessBox, new List<RewardListItem>
        {
            new RewardListItem
            {
                ItemCount = int.Parse(dic["gold_daily"]),
                ItemId = 6,
                ItemType = ItemMgr.ItemType.backpack,
            }
        });

        if (_resp == null)
        {
            _resp = new s2c_get_month_card_info_response();
        }

        int index = _resp.card_list.FindIndex(item => item.card_id == arg.Data);

        if (index > -1)
        {
            _resp.card_list[index].reward = 1;
        }

        ProcessMonthCardInfo(_resp);
    }

    /// <summary>
    /// Maps the pay id to a card id through packetID and shows the row's gold amount as item 6. It
    /// then sets the card's remaining time and clears its reward flag, adding the card if it is not
    /// cached.
    /// </summary>
    private void OnAfterPaySuc(CoreEvent<int> arg)
    {
        string table = GalveniaSDK.GetPayTable();

        string id = ConfigMgr.Instance.getValue(arg.Data, "packetID", table);

        var dic = ConfigMgr.Instance.getLine(id, "gold_yueka");
        UIMgr.Instance.OpenWithList<RewardListItem>(EUIPage.UI_Get_LiveNessBox, new List<RewardListItem>
        {
            new RewardListItem
            {
                ItemCount = int.Parse(dic["gold"]),
                ItemId = 6,
                ItemType = ItemMgr.ItemType.backpack,
            }
        });

        Log.ETag("fund", "OnAfterPaySuc payid {0} table {1} fundid {2}", id, table, id);

        if (_resp == null)
        {
            _resp = new s2c_get_month_card_info_response();
        }

        DateTime now = DateTime.Now;
        // Remaining seconds are the card's days minus the local time already passed today. For
        // example, 30 days bought at 10:30:15 give 2592000 - 37815 = 2554185.
        int tSec = (int.Parse(ConfigMgr.Instance.getValue(id, "days", "gold_yueka"))) * 24 * 3600 - now.Hour * 3600 - now.Minute * 60 - now.Second;

        // An existing card has its time and reward flag reset; a new one is appended with reward
        // 0.
        int index = _resp.card_list.FindIndex(item => item.card_id == int.Parse(id));

        if (index > -1)
        {
            _resp.card_list[index].left_time = tSec;
            _resp.card_list[index].reward = 0;

        }
        else
        {
            _resp.card_list.Add(new MonthCardInfo
            {
                card_id = uint.Parse(id),
                left_time = tSec,
                reward = 0,
            });
        }

        ProcessMonthCardInfo(_resp);
    }

    /// <summary>
    /// Blocks input and sends the request; RespMonthCardInfo receives the reply.
    /// </summary>
    private void ReqMonthCardInfo()
    {
        Log.ETag("monthCard", "ReqMonthCardInfo");

        c2s_get_month_card_info_request msg = new c2s_get_month_card_info_request();
        UIMgr.Instance.OpenReqBlock();
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_month_card_info_request,
            Serialize.GetProtocolBuffer(msg), RespMonthCardInfo);
    }

    /// <summary>
    /// Lifts the request block, then deserializes the reply and processes it.
    /// </summary>
    private void RespMonthCardInfo(byte[] msg)
    {
        Log.ETag("monthCard", "RespMonthCardInfo");

        UIMgr.Instance.CloseReqBlock();
        s2c_get_month_card_info_response resp = Serialize.Gamelogic_Deserialize<s2c_get_month_card_info_response>(msg);
        ProcessMonthCardInfo(resp);
    }

    /// <summary>
    /// On the first call with _resp null, it builds the list from every gold_yueka key. Each call
    /// then stores resp and broadcasts its card list, which the list items consume.
    /// </summary>
    private void ProcessMonthCardInfo(s2c_get_month_card_info_response resp)
    {
        if (_list != null)
        {
            if (_resp == null)
            {
                _list.Init(ConfigMgr.Instance.get_All_key(_tableName));
            }

            _resp = resp;
           
            EventMgr.Instance.DispatchEvent(new CoreEvent<List<MonthCardInfo>>((int)eEvent.UI_MONTH_CARD_INFO_RESP, resp.card_list));
        }
    }
}
