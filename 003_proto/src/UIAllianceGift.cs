/*
 * Drives the alliance gift window: it asks the server for the gift list, shows it in a recycled
 * scroll list, and turns server replies into events that refresh the window and each row.
 * UIAllianceGiftMsg sends each request and, when the reply comes back, raises an EventSysteam
 * event. UIAllianceGift handles those events to rebuild or edit its shared _gifts list, and each
 * AllianceGiftItem shows one entry. An item runs a one-second countdown that writes the gift back
 * into the window's _gifts, and an opened gift raises an animation event that the window plays.
 * The order of calls is: fillContent resets the view, then sends the info request, and the sorted
 * reply then fills the list through UpdateList.
 */
using proto;
using proto.new_message;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIAllianceGift : UIBase
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; rows read it to reach the shared _gifts list and the
    /// Box position.
    /// </summary>
    public static UIAllianceGift Instance;
    /// <summary>
    /// Sorted gift list from the last info reply; rows are bound to it by index, and edits from
    /// delete, update and Tick are made in place.
    /// </summary>
    internal List<AllianceGift> _gifts;

    #region 资源节点
    private Transform prefab;

    private UILabel lblTitle, lblTitle2;

    private UISlider slider;
    private UILabel sliderVal;

    private UIGrid grid;
    private UIScrollView scroll;

    private UIButton btnClear;
    private UILabel lblClear;

    /// <summary>
    /// Reused scratch reference in InitGameObject, so it points to whichever row was bound last.
    /// </summary>
    AllianceGiftItem tempItem;
    #endregion

    private Transform Box;

    private UISprite sprBox;

    /// <summary>
    /// Template cloned by ShowItem for the reward fly-in animation.
    /// </summary>
    private Transform itemCopy;
    /// <summary>
    /// Template cloned by ShowKey for the key fly-out animation.
    /// </summary>
    private Transform itemKey;

    private UILabel lblNumTip;

    private Transform btn_close;
    void Awake()
    {
        Instance = this;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
    }
    public override void Open(UIData uidata, object data = null)
    {
        base.Open(uidata, data);
        // The UI is built once the bundle loads, in the onLoadRes callback, which is not shown
        // here.
        AssetsMgr.Instance.GetAsset(onLoadRes, "ui.ab", "Alliance_GiftUI");
    }

    /// <summary>
    /// Reads the current gift level's two config values and combines them as target·10^9 + need;
    /// for example target 2 and need 500 give 2,000,000,500. The slider fraction and the "exp/need"
    /// text use this value as the denominator.
    /// </summary>
    private long GetNeedValue()
    {
        var lv = DataMgr.Instance.LeagueData.UserLeagueInfo.GiftLevel;
        var need = ConfigMgr.Instance.getValue(lv.ToString(), "need_gift_point", "union_gift_level");
        var target = ConfigMgr.Instance.getValue(lv.ToString(), "gift_point_target", "union_gift_level");

        return long.Parse(target) * 1000 * 1000 * 1000 + long.Parse(need);
    }

    /// <summary>
    /// reward_gift_ID of the current gift level, which is used to look up the box icon.
    /// </summary>
    private string id;
    /// <summary>
    /// Runs the close button's handler, so a back action closes the window and returns to the
    /// alliance main page in the same way; btn_close must already be bound by fillContent.
    /// </summary>
    public override void ClickReturnBack()
    {
        UIEventListener.Get(btn_close).onClick();
    }
    protected override void fillContent()
    {
        base.fillContent();
        btn_close = getChild("Title/btn_Close");
        UIEventListener.Get(btn_close).onClick = () =>
        {
            Close();
            DataMgr.Instance.CloseSpacePage();
            UIMgr.Instance.Show(EUIPage.UI_AllianceMain);
        };
        Box = getChild("Top/Icon");
        sprBox = Box.GetComponent<UISprite>();
        itemCopy = getChild("Panel/iconCopy");
        itemKey = getChild("Panel/key");
        lblNumTip = getElement<UILabel>("Panel/lblCount");

        lblTitle = getElement<UILabel>("Title/lbl_Title");
        lblTitle.text = I18N.T("union_gift_UI_1");
        lblTitle2 = getElement<UILabel>("Top/lbl_Exp");

        slider = getElement<UISlider>("Top/TotalBar");
        sliderVal = getElement<UILabel>("Top/TotalBar/lbl_Num");

        prefab = getChild("Item_1");
        grid = getElement<UIGrid>("DragPanel/Panel/Grid");
        scroll = grid.transform.parent.GetComponent<UIScrollView>();

        btnClear = getElement<UIButton>("Bottom/Btn_HelpAll");
        lblClear = getElement<UILabel>("Bottom/Btn_HelpAll/Label");
        lblClear.text = I18N.T("union_gift_UI_8");

        // Clears any old rows and shows the empty-state page before the request goes out, so the
        // list is empty until RespAllianceGift raises the list event.
        Reset();


        UIAllianceGiftMsg.Instance.SendGetAllianceGiftRequest();

        SetButtonClickEvent(btnClear, BtnClear);

        UIEventListener.Get(Box).onClick = ClickBox;

        // Fills the level, box icon and progress bar from the locally held league data right away,
        // without waiting for any reply.
        OnUpdateAllianceGiftUI();
    }

    /// <summary>
    /// Puts the view into its empty state: no rows, the "no gifts" page shown, and clear-all
    /// disabled. UpdateList enables these again when gifts exist.
    /// </summary>
    public void Reset()
    {
        DestroyAllChild();
        DataMgr.Instance.whetherOpenSpacePage(0, "union_gift_UI_9", false, -170);
        SetButtonDisable(btnClear);
    }

    void ClickBox()
    {
        UIMgr.Instance.AddMainUINotify(I18N.T("union_gift_UI_11"));
    }

    /// <summary>
    /// 清理所有
    /// </summary>
    void BtnClear()
    {
        UIAllianceGiftMsg.Instance.ClearAllAllianceGiftRequest();
    }

    private void DestroyAllChild()
    {
        // Goes from the last child back to the first because each immediate destroy removes a
        // child and shifts the indices that follow it.
        for (int i = grid.transform.childCount - 1; i >= 0; --i)
        {
            UnityEngineExtends.DestroyImmediateObj(grid.transform.GetChild(i));
        }
    }

    /// <summary>
    /// Handles the list event. It creates at most 8 row objects and then rebuilds a UIWrapContent
    /// with maxIndex set to the full count, so those 8 rows are reused through onInitializeItem as
    /// the player scrolls. For example, 20 gifts use 8 GameObjects for indices 0–19. An empty list
    /// leaves the view as Reset left it and does not replace _gifts.
    /// </summary>
    private void UpdateList(List<AllianceGift> gifts, long now)
    {
        Reset();
        if (gifts.Count > 0)
        {
            DataMgr.Instance.CloseSpacePage();
            SetButtonEnable(btnClear);
            _gifts = gifts;
            Transform tiem;
            int MaxCount = 8;
            for (int i = 0, len = gifts.Count; i < len && i < MaxCount; i++)
            {
                tiem = UnityEngineExtends.InstantiateObj(prefab);
                if (!tiem)
                {
                    continue;
                }
                tiem.SetGridChild(grid.transform);
                InitGameObject(tiem, i, now);
            }

            // Any old wrap component is removed and a new one is added, so its callback and
            // maxIndex never hold values from an earlier list.
            var wrap = grid.GetComponent<UIWrapContent>();
            if (wrap)
            {
                UnityEngineExtends.DestroyComponent(wrap);
            }
            wrap = grid.gameObject.AddComponent<UIWrapContent>();

            // The grid is laid out and the scroll position reset before the wrap is configured, so
            // ReStart works from the new row positions.
            grid.Reposition();
            scroll.ResetPosition();


            // The closure keeps the server time of this reply; rows rebound while scrolling still
            // count down from that same "now".
            wrap.onInitializeItem = (GameObject item, int index, int last) =>
            {
                InitGameObject(item.transform, index, now);
            };
            wrap.itemSize = 11;
            wrap.cellHeight = Mathf.RoundToInt(grid.cellHeight);
            wrap.maxIndex = gifts.Count;
            wrap.ReStart();
        }
    }

    protected override void addEventListener()
    {
        base.addEventListener();
        EventSysteam.OnUpdateAllianceGiftList += UpdateList;
        EventSysteam.OnUpdateAllianceGift += OnUpdateAllianceGift;
        EventSysteam.OnUpdateAllianceGiftUI += OnUpdateAllianceGiftUI;
        EventSysteam.OnAllianceGiftAnimation += OnAllianceGiftAnimation;
        EventSysteam.OnDeleteAllianceGift += OnDeleteAllianceGift;
    }

    protected override void removeEventListener()
    {
        base.removeEventListener();
        EventSysteam.OnUpdateAllianceGiftList -= UpdateList;
        EventSysteam.OnUpdateAllianceGift -= OnUpdateAllianceGift;
        EventSysteam.OnUpdateAllianceGiftUI -= OnUpdateAllianceGiftUI;
        EventSysteam.OnAllianceGiftAnimation -= OnAllianceGiftAnimation;
        EventSysteam.OnDeleteAllianceGift -= OnDeleteAllianceGift;
    }

    /// <summary>
    /// Handles a single clear reply. It removes the gift by this_id from _gifts and from the wrap
    /// at the same index. When the last gift is removed, the view goes back to the empty state in
    /// the same way Reset does.
    /// </summary>
    private void OnDeleteAllianceGift(long id)
    {
        var wrap = grid.GetComponent<UIWrapContent>();
        int index = _gifts.FindIndex(item => { return item.this_id == id; });
        if (index > -1)
        {
            _gifts.RemoveAt(index);
            wrap.DestoryItem(index);
            if (_gifts.Count == 0)
            {
                DestroyAllChild();
                DataMgr.Instance.whetherOpenSpacePage(0, "union_gift_UI_9", false, -170);
                SetButtonDisable(btnClear);
            }
        }
    }

    /// <summary>
    /// Handles an open reply for one gift. With fewer than two items the reply replaces the stored
    /// entry, and the row updates itself through its own subscription. With two or more items a
    /// reward popup opens and a clear request is sent for that gift at once.
    /// </summary>
    private void OnUpdateAllianceGift(proto.new_message.AllianceGift gift)
    {
        int index = _gifts.FindIndex(item => { return item.this_id == gift.this_id; });
        if (index == -1)
        {
            Log.ETag("gift", "cant found the gift {0}", gift.this_id);
            return;
        }


        if (gift.item_list.Count < 2)
        {
            _gifts[index] = gift;
        }
        else
        {
            //打开
            List<RewardListItem> list = ConfigHelper.Convert_Reward_Item_Data2RewardListItem(gift.item_list);
            UIMgr.Instance.OpenWithList<RewardListItem>(EUIPage.UI_Get_LiveNessBox, list);
            UIAllianceGiftMsg.Instance.ClearAllianceGiftRequest(gift.this_id);
        }
    }

    /// <summary>
    /// Fills the header from league data: level text, the box sprite looked up through
    /// reward_gift_ID, and the progress fraction GiftExp / GetNeedValue().
    /// </summary>
    private void OnUpdateAllianceGiftUI()
    {
        lblTitle2.text = I18N.T("union_gift_UI_2") + " Lv." + DataMgr.Instance.LeagueData.UserLeagueInfo.GiftLevel;
        id = ConfigMgr.Instance.getValue(DataMgr.Instance.LeagueData.UserLeagueInfo.GiftLevel, "reward_gift_ID", "union_gift_level");
        sprBox.spriteName = ConfigMgr.Instance.getValue(id, "icon", "union_gift");
        slider.value = (float)DataMgr.Instance.LeagueData.UserLeagueInfo.GiftExp / GetNeedValue();

        // At the maximum level only the raw exp is shown, with no denominator.
        if (DataMgr.Instance.LeagueData.UserLeagueInfo.IsGiftLevelMax)
        {
            sliderVal.text = string.Format("{0}" + string.Empty, DataMgr.Instance.LeagueData.UserLeagueInfo.GiftExp);
        }
        else
        {
            sliderVal.text = string.Format("{0}/{1}", DataMgr.Instance.LeagueData.UserLeagueInfo.GiftExp, GetNeedValue());
        }

    }

    /// <summary>
    /// Raised by a row after it has been opened; both animations start at the same time.
    /// </summary>
    private void OnAllianceGiftAnimation(Vector3 itemPos, Vector3 keyPos)
    {
        ShowItem(itemPos);
        ShowKey(keyPos);
    }

    /// <summary>
    /// Clones the reward template at the row's position under the template's parent and plays its
    /// position and scale tweens for 0.5 seconds.
    /// </summary>
    private void ShowItem(Vector3 target)
    {
        var copy = UnityEngineExtends.InstantiateObj(itemCopy);
        copy.transform.parent = itemCopy.parent;
        copy.transform.localPosition = target;
        copy.transform.localScale = Vector3.one;
        copy.gameObject.SetActive(true);
        copy.gameObject.AddComponent<ReWardShowItem>().Init(false);

        var tp = copy.GetComponent<TweenPosition>();
        var ts = copy.GetComponent<TweenScale>();
        tp.duration = ts.duration = 0.5f;
        ts.enabled = true;
        tp.enabled = true;
    }

    /// <summary>
    /// Clones the key at the template's own position. The ReWardShowItem component gets the row
    /// target and the box's world position, and the position tween runs in world space toward the
    /// main menu's BtnOnLine2 button.
    /// </summary>
    private void ShowKey(Vector3 target) 
    {
        var copy = UnityEngineExtends.InstantiateObj(itemKey);
        copy.transform.parent = itemKey.parent;
        copy.transform.localPosition = itemKey.localPosition;
        copy.transform.localScale = Vector3.one;
        copy.gameObject.SetActive(true);
        copy.gameObject.AddComponent<ReWardShowItem>().Init(target, UIAllianceGift.Instance.Box.position, false, false);

        var tp = copy.GetComponent<TweenPosition>();
        var ts = copy.GetComponent<TweenScale>();
        tp.worldSpace = true;
        tp.from = tp.transform.position;
        tp.to = UIMainMenu.Instance.BtnOnLine2.transform.position;
        ts.enabled = true;
        tp.enabled = true;
    }

    /// <summary>
    /// Binds a row object to _gifts[index], adding AllianceGiftItem on first use. Indices past the
    /// end are ignored, which can happen when the wrap asks for a slot beyond a shortened list. The
    /// object is renamed to this_id.
    /// </summary>
    private void InitGameObject(Transform go, int index, long now)
    {
        if (index >= _gifts.Count)
        {
            return;
        }
        tempItem = go.GetComponent<AllianceGiftItem>();
        go.name = _gifts[index].this_id.ToString();
        if (!tempItem)
        {
            tempItem = go.gameObject.AddComponent<AllianceGiftItem>();
        }
        tempItem.Init(_gifts[index], now);
    }


}
/// <summary>
/// One gift row. It shows either a countdown with an open button (state 0) or the received item
/// with a clear button, and it keeps its countdown and its copy of the gift in step with the
/// window's list.
/// </summary>
public class AllianceGiftItem : MonoBehaviour
{
    private UISprite sprIcon;
    private UILabel lblName, lblState, lblItem;
    private UISprite sprPoint;
    private UILabel lblPoint;

    private UIButton btnOper;
    private UILabel lblOper;
    private UISprite sprOper;

    Transform iconCopy;
    Transform itemKey;

    /// <summary>
    /// The row's own gift reference; Tick lowers its receive_time and stores it back into the
    /// window's _gifts.
    /// </summary>
    private proto.new_message.AllianceGift _gift;
    /// <summary>
    /// Server time handed in by Init and kept fixed; a value above zero means a Tick may be
    /// scheduled.
    /// </summary>
    private long _now;
    /// <summary>
    /// This gift's row from the union_gift config table, which supplies exist_time, type, icon and
    /// gift_point.
    /// </summary>
    private Dictionary<string, string> record;

    void Awake()
    {
        sprIcon = transform.FindChild("mbroder/spr_icon").GetComponent<UISprite>();
        lblName = transform.FindChild("lbl_PName").GetComponent<UILabel>();
        lblState = transform.FindChild("lbl_State").GetComponent<UILabel>();
        lblItem = transform.FindChild("lbl_Info").GetComponent<UILabel>();
        sprPoint = transform.FindChild("Icon").GetComponent<UISprite>();
        lblPoint = transform.FindChild("lbl_Nbm").GetComponent<UILabel>();

        var btn = transform.FindChild("Btn_Help");
        lblOper = btn.FindChild("Label").GetComponent<UILabel>();
        btnOper = btn.GetComponent<UIButton>();
        sprOper = btn.GetComponent<UISprite>();


        UIEventListener.Get(btnOper).onClick += BtnOper;
        // Each row listens for open replies itself and filters by this_id in OnUpdateAllianceGift.
        EventSysteam.OnUpdateAllianceGift += OnUpdateAllianceGift;

        iconCopy = transform.FindChild("iconCopy");
        itemKey = transform.FindChild("key");
    }

    /// <summary>
    /// Unsubscribes and stops the repeating Tick so a destroyed row no longer updates the shared
    /// list.
    /// </summary>
    void OnDestroy()
    {
        EventSysteam.OnUpdateAllianceGift -= OnUpdateAllianceGift;

        if (_now > 0)
        {
            CancelInvoke("Tick");
            _now = 0;
        }
    }

    private void OnUpdateAllianceGift(proto.new_message.AllianceGift gift)
    {
        if (gift == null || gift.this_id != _gift.this_id)
        {
            return;
        }
        UpdateGift(gift);
    }

    /// <summary>
    /// Shows a freshly opened single-item gift. It stops the countdown, shows the item name, count
    /// and point bonus, switches the button to clear, and raises the animation event using this
    /// row's icon and key positions. A reply with more than one item is left to the window's popup.
    /// </summary>
    void UpdateGift(proto.new_message.AllianceGift gift)
    {
        CancelInvoke("Tick");
        _now = 0;

        if (gift.item_list.Count > 1)
        {
            return;
        }
        var t = gift.item_list[0];
        int id = t.item_id;
        long num = t.item_num;
        var conf = ConfigMgr.Instance.getLine(id, "item_bag");
        var table = ConfigMgr.Instance.getLine((int)gift.gift_id, "union_gift");
        sprIcon.spriteName = conf["icon"];
        lblState.gameObject.SetActive(false);
        lblItem.text = I18N.T(conf["key_name"]);
        lblItem.text = string.Format("{0} x{1}", I18N.T(conf["key_name"]), num);
        lblItem.gameObject.SetActive(true);
        sprPoint.gameObject.SetActive(true);
        lblPoint.text = "+" + table["gift_point"];
        lblPoint.gameObject.SetActive(true);
        SetBtnClear();

        EventSysteam.RaiseAllianceGiftAnimation(iconCopy.position, itemKey.position);
    }

    /// <summary>
    /// The button's GameObject name records its current role, which Init, Tick or SetBtnClear set.
    /// "get" and "open" both send the open request, and "clear" sends the single clear request.
    /// </summary>
    private void BtnOper()
    {
        switch (btnOper.name)
        {
            case "get":
            case "open":
                UIAllianceGiftMsg.Instance.OpenAllianceGiftRequest(_gift.this_id);
                break;
            case "clear":
                UIAllianceGiftMsg.Instance.ClearAllianceGiftRequest(_gift.this_id);
                break;
        }
    }

    void SetBtnClear()
    {
        lblOper.text = I18N.T("union_gift_UI_6");
        btnOper.normalSprite = "Btn_red_1";
        btnOper.name = "clear";
    }

    /// <summary>
    /// Binds the row to a gift. Any running countdown is cancelled first, because a reused wrap row
    /// may still be ticking for its previous gift. State 0 starts Tick at once and then every
    /// second. Another state shows the first received item, with {0} in its name filled by the
    /// item's lv.
    /// </summary>
    public void Init(proto.new_message.AllianceGift gift, long now)
    {
        if (_now > 0)
        {
            CancelInvoke("Tick");
        }
        _now = now;
        if (gift.gift_state == 0)
        {
            InvokeRepeating("Tick", 0, 1);
        }
        _gift = gift;
        int id = (int)gift.gift_id;
        record = ConfigMgr.Instance.getLine(id, "union_gift");
        sprIcon.spriteName = record["icon"];
        lblName.text = I18N.T(record["key"]);
        if (gift.gift_state == 0)
        {
            // Expiry is receive_time plus the config exist_time. For example, receive 1000 with
            // exist 3600 gives rt 4600; when now is 4600 or later the gift shows as expired and
            // can only be cleared.
            long rt = gift.receive_time + int.Parse(record["exist_time"]);
            if (rt <= now)
            {
                lblState.text = I18N.T("union_gift_UI_7");
                SetBtnClear();
            }
            else
            {
                lblState.text = DateTimeUtil.GetTimeSpan(now, rt);
                // Config type "2" gives a green "get" button, and any other type gives a purple
                // "open" button; both send the same open request.
                lblOper.text = record["type"] == "2" ? I18N.T("union_gift_UI_5") : I18N.T("union_gift_UI_4");
                btnOper.normalSprite = record["type"] == "2" ? "Btn_Green_1" : "Btn_Purple_1";
                btnOper.name = record["type"] == "2" ? "get" : "open";
            }
            lblState.gameObject.SetActive(true);
            lblItem.gameObject.SetActive(false);
            sprPoint.gameObject.SetActive(false);
            lblPoint.gameObject.SetActive(false);
        }
        else
        {
            var t = gift.item_list[0];
            int iid = t.item_id;
            long num = t.item_num;

            var conf = ConfigMgr.Instance.getLine(iid, "item_bag");
            lblState.gameObject.SetActive(false);
            string f = I18N.T(conf["key_name"]);
            if (f.Contains("{0}"))
            {
                f = string.Format(f, conf["lv"]);
            }
            lblItem.text = string.Format("{0} x{1}", f, num);
            lblItem.gameObject.SetActive(true);
            lblPoint.text = "+" + record["gift_point"];
            lblPoint.gameObject.SetActive(true);
            sprPoint.gameObject.SetActive(true);
            SetBtnClear();
            sprIcon.spriteName = conf["icon"];
        }
    }

    /// <summary>
    /// Runs every second. It lowers receive_time by one instead of raising _now, so rt − _now
    /// shrinks by one each second; for example, a gap of 3 becomes 2, 1 and then 0, which shows
    /// expired. The changed gift is written back into the window's list so a rebind keeps the
    /// progress.
    /// </summary>
    void Tick()
    {
        _gift.receive_time--;
        if (UIAllianceGift.Instance && UIAllianceGift.Instance._gifts != null)
        {
            int index = UIAllianceGift.Instance._gifts.FindIndex(item => { return item.this_id == _gift.this_id; });
            UIAllianceGift.Instance._gifts[index] = _gift;
        }

        if (_gift.gift_state == 0)
        {
            long rt = _gift.receive_time + int.Parse(record["exist_time"]);
            if (rt <= _now)
            {
                lblState.text = I18N.T("union_gift_UI_7");
                SetBtnClear();
            }
            else
            {
                lblState.text = DateTimeUtil.GetTimeSpan(_now, rt);
                lblOper.text = record["type"] == "2" ? I18N.T("union_gift_UI_5") : I18N.T("union_gift_UI_4");
                btnOper.normalSprite = record["type"] == "2" ? "Btn_Green_1" : "Btn_Purple_1";
                btnOper.name = record["type"] == "2" ? "get" : "open";
            }
            lblState.gameObject.SetActive(true);
            lblItem.gameObject.SetActive(false);
            sprPoint.gameObject.SetActive(false);
            lblPoint.gameObject.SetActive(false);
        }
    }
}


/// <summary>
/// Singleton that sends the gift requests and turns each reply into an EventSysteam event or a
/// server error dialog.
/// </summary>
public class UIAllianceGiftMsg
{
    private static readonly UIAllianceGiftMsg _ins = new UIAllianceGiftMsg();
    public static UIAllianceGiftMsg Instance { get { return _ins; } }

    /// <summary>
    /// Server time taken when the list reply arrives; ListSort compares expiry against it, and it
    /// is passed on to the rows.
    /// </summary>
    private long now;

    /// <summary>
    /// 请求盟礼物信息
    /// </summary>
    public void SendGetAllianceGiftRequest()
    {
        var msg = Serialize.GetProtocolBuffer(new c2s_league_gift_info_request());
        NetMgr.Instance.SendMessageToGameSvr((ushort)MsgCode.MSG_CODE_LEAGUE_GIFT_INFO_REQUEST, msg, RespAllianceGift);
    }

    /// <summary>
    /// Sorts by gift_state ascending first. Within one state, gifts not yet expired come before
    /// expired ones, and within each of those groups the larger receive_time comes first. For
    /// example, in state 0 an unexpired gift received at 900 comes before an unexpired one received
    /// at 500, and both come before any expired gift.
    /// </summary>
    private int ListSort(AllianceGift gift1, AllianceGift gift2)
    {
        if (gift1.gift_state < gift2.gift_state)
        {
            return -1;
        }
        if (gift1.gift_state > gift2.gift_state)
        {
            return 1;
        }

        //持续时间
        if (_table == null)
        {
            _table = ConfigMgr.Instance.getTable("union_gift");
        }

        var gift1_end = gift1.receive_time + long.Parse(_table[gift1.gift_id.ToString()]["exist_time"]);
        var gift2_end = gift2.receive_time + long.Parse(_table[gift2.gift_id.ToString()]["exist_time"]);

        var _1time = now - gift1_end;
        var _2time = now - gift2_end;

        if (_1time >= 0)
        {
            if (_2time < 0)
            {
                return 1;
            }

            return gift2.receive_time.CompareTo(gift1.receive_time);
        }
        else
        {
            if (_2time >= 0)
            {
                return -1;
            }

            return gift2.receive_time.CompareTo(gift1.receive_time);
        }
    }

    /// <summary>
    /// union_gift config table keyed by gift_id as a string; it is filled the first time ListSort
    /// runs.
    /// </summary>
    private Dictionary<string, Dictionary<string, string>> _table;
    private void RespAllianceGift(byte[] msg)
    {
        s2c_league_gift_info_response response = Serialize.Gamelogic_Deserialize<s2c_league_gift_info_response>(msg);
        // now is set before sorting because ListSort reads it.
        now = (long)DateTimeUtil.ServerTime;
        response.gift_list.Sort(ListSort);
        EventSysteam.RaiseUpdateAllianceGiftList(response.gift_list, now);
    }

    internal void OpenAllianceGiftRequest(long id)
    {
        byte[] msg;
        proto.new_message.c2s_open_league_gift_request openalliancegiftrequest = new proto.new_message.c2s_open_league_gift_request();
        openalliancegiftrequest.this_id = id;
        msg = Serialize.GetProtocolBuffer(openalliancegiftrequest);
        // A request block is opened here and closed in the matching response handler, before the
        // reply is deserialized.
        UIMgr.Instance.OpenReqBlock();
        NetMgr.Instance.SendMessageToGameSvr((ushort)MsgCode.MSG_CODE_OPEN_LEAGUE_GIFT_REQUEST, msg, RespOpenAllianceGift);
    }

    private void RespOpenAllianceGift(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        proto.new_message.s2c_open_league_gift_response openalliancegiftresponse = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_open_league_gift_response>(msg);
        if (openalliancegiftresponse.error_code == 0)
        {
            // Both the window and every row receive this; rows filter by this_id.
            EventSysteam.RaiseUpdateAllianceGift(openalliancegiftresponse.gift_info);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, openalliancegiftresponse.error_code);
        }
    }

    internal void ClearAllianceGiftRequest(long id)
    {
        byte[] msg;
        proto.new_message.c2s_clear_league_gift_request clearalliancegiftrequest = new proto.new_message.c2s_clear_league_gift_request();
        clearalliancegiftrequest.this_id = id;
        msg = Serialize.GetProtocolBuffer(clearalliancegiftrequest);
        UIMgr.Instance.OpenReqBlock();
        NetMgr.Instance.SendMessageToGameSvr((ushort)MsgCode.MSG_CODE_CLEAR_LEAGUE_GIFT_REQUEST, msg, RespClearAllianceGift);
    }

    private void RespClearAllianceGift(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        proto.new_message.s2c_clear_league_gift_response clearalliancegiftresponse = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_clear_league_gift_response>(msg);
        if (clearalliancegiftresponse.error_code == 0)
        {
            // The reply's this_id, not the requested id, decides which row is removed.
            EventSysteam.RaiseDeleteAllianceGift(clearalliancegiftresponse.this_id);
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, clearalliancegiftresponse.error_code);
        }
    }

    internal void ClearAllAllianceGiftRequest()
    {
        byte[] msg;
        proto.new_message.c2s_clear_all_league_gift_request clearallanceaftrequest = new proto.new_message.c2s_clear_all_league_gift_request();
        msg = Serialize.GetProtocolBuffer(clearallanceaftrequest);
        UIMgr.Instance.OpenReqBlock();
        NetMgr.Instance.SendMessageToGameSvr((ushort)MsgCode.MSG_CODE_CLEAR_ALL_LEAGUE_GIFT_REQUEST, msg, RespClearAllAllianceGift);
    }

    private void RespClearAllAllianceGift(byte[] msg)
    {
        UIMgr.Instance.CloseReqBlock();
        proto.new_message.s2c_clear_all_league_gift_response clearallanceaftrquest = Serialize.Gamelogic_Deserialize<proto.new_message.s2c_clear_all_league_gift_response>(msg);
        if (clearallanceaftrquest.error_code == 0)
        {
            // After clear-all succeeds the whole list is fetched again instead of being edited
            // locally, and it is re-sorted against fresh server time.
            SendGetAllianceGiftRequest();
        }
        else
        {
            UIMgr.Instance.PopupServerErrorDialog(null, clearallanceaftrquest.error_code);
        }
    }
}
/// <summary>
/// Plain holder for one help entry's ids, row object and progress bar; nothing in this code reads
/// or writes it.
/// </summary>
public class HelpItemInfo
{
    public ulong ItemHelpId;
    public int MemberId;
    public Transform ItemObj;
    public mProgressBar ItemBar;
    public int ConfigId;
}
