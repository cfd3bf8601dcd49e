/*
 * Drives one row of an activity list, filling the title, a progress label, up to five reward slots
 * and an action button from the public fields, which the caller sets before Init. Init also
 * subscribes to the reward response event, and Dispose removes that listener. Every row receives
 * each response, so OnGetActReward filters by Id. The button's label, enabled state and click
 * handler follow Status and Type. ClickGetReward sends the claim, and the matching response sets
 * Status to 1, redraws the button and broadcasts GAME_ACT_UPDATE with this row.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class GameActListItem:UiComponent 
{
    GameActListPage _page;
    public GameActListItem(GameActListPage page):base(null)
    {
        _page = page;
    }
    public List<RewardListItem> Items;
    public string Title;
    public GameActSubType Type;
    public int Cur;
    public int Total;
    public int Status;
    public int Id;

    private UIButton _btn;
    private UILabel _btnLabel;

    public override void Dispose()
    {
        EventMgr.Instance.RemoveEventListener<proto.new_message.s2c_get_wondful_reward_response>(GameEvent.S2C_GET_WONDFUL_REWARD_RESPONSE, OnGetActReward);
    }

    /// <summary>
    /// Cur and Total are both passed to DateTimeUtil.GetTime as times. The row counts as logged in
    /// only when both fall on the same year and day of year, and a Cur of 0 always means not logged
    /// in.
    /// </summary>
    private bool HasLogin()
    {
        bool hasLogin = false;
        if (Cur == 0)
        {

        }
        else
        {
            DateTime d1 = DateTimeUtil.GetTime(Cur.ToString());
            DateTime d2 = DateTimeUtil.GetTime(Total.ToString());
            if (d1.Year == d2.Year && d1.DayOfYear == d2.DayOfYear)
            {
                hasLogin = true;
            }
        }
        return hasLogin;
    }

    public void Init(Transform child)
    {
        Trans = child;
        EventMgr.Instance.AddEventListener<proto.new_message.s2c_get_wondful_reward_response>(GameEvent.S2C_GET_WONDFUL_REWARD_RESPONSE, OnGetActReward);
        UILabel lblTitle = GetElement<UILabel>(child,"Title");
        if (lblTitle)
        {
            // Title is a format string. Non-daily activities insert Total as is, while EveryLogin
            // inserts Total converted to a month and day.
            if (Type != GameActSubType.EveryLogin)
            {
                lblTitle.text = string.Format(Title, Total);
            }
            else
            {
                string date = DateTimeUtil.GetTime(Total.ToString()).ToString("MM月dd日");
                lblTitle.text = string.Format(Title, date);
            }
        }
        int total = Total;
        int c = Cur;
        UILabel o = GetElement<UILabel>(child, "jindu");
        if(o)
        {
            o.color = Color.white;
            switch (Type)
            {
                case GameActSubType.AccumulativeLogin:
                case GameActSubType.EveryLogin:
                    // Login progress drops to 0 unless Cur falls on the same day as Total;
                    // EveryLogin then compares against a target of 1 instead of Total.
                    if (!HasLogin()) c=0;

                    if (Type == GameActSubType.EveryLogin) total = 1;

                    break;
                case GameActSubType.Level:
                    // For Level activities, a Cur of 0 falls back to the player's current level;
                    // for example, Cur 0, level 12 and Total 15 show 12/15 in the not-yet-reached
                    // color.
                    if (c == 0)
                        c = DataMgr.Instance.UserData.Level;
                    break;
            }
            // NGUI color tags: the count takes one color once c reaches total and another while
            // below it, while the prefix and the /total part use a fixed color.
            o.text = string.Format("[{0}]{1}[-][{2}]{3}[-][{0}]/{4}[-]", "D4AC8C",
                I18N.T("huodong_denglu_02"),
                c >= total ? "008F01" : "FF2200" ,c, total);
        }
        _btnLabel = GetElement<UILabel>(child,"Btn_buy/Lbl");
        _btn = GetElement<UIButton>(child, "Btn_buy");
        UpdateBtnStatus();

        InitItems( child );
    }

    private void InitItems(Transform child)
    {
        
        int rewardCount = 0;
        // Slots are looked up as item1, item2 and so on; a missing slot, or an item id absent from
        // the item_bag table, is skipped and not counted.
        for (int i = 0, imax = Items.Count; i < imax; i++)
        {
            Transform item = child.FindChild("item" + (i + 1));
            if (item)
            {
                Dictionary<string, string> info = ConfigMgr.Instance.getLine(Items[i].ItemId, "item_bag");
                if (info != null)
                {
                    item.GetComponent<UISprite>().spriteName = info["icon"];
                    UISprite sprbg = GetElement<UISprite>(item, "side");
                    sprbg.spriteName = Utils.GetQ(info["rare"]);
					Utils.CreateItemCount(sprbg, info , info["rare"] , Items[i].ItemCount);
                    string tip = string.Format("{0}\n{1}", string.Format(I18N.T(info["key_name"]), info["lv"]), I18N.T(info["key_description"]));
                    //设置点击事件
                    UIEventListener.Get(item).onPress = (go, state) =>
                    {
                        Vector2 rightPos = (Vector2)UIUsefulTool.GetScreenPos(UICamera.currentCamera, go.transform.position);
                        // The tooltip anchors beside the pressed slot. Left of center (x below 0)
                        // it moves right by 105, otherwise left by 110, and it always moves up by
                        // 35; for example, x = 300 becomes 190.
                        rightPos.x = rightPos.x < 0 ? rightPos.x + 105 : rightPos.x - 110;
                        rightPos.y = rightPos.y + 35;
                        UIMgr.Instance.ExplainTips(tip, state, rightPos, TipDirection.Bottom2Top);
                    };
                    ++rewardCount;
                }
            }
        }
        //隐藏没有奖励的
        for (int i = rewardCount; i < 5; i++)
        {
            Transform item = child.FindChild("item" + (i + 1));
            if (item ) { item.gameObject.SetActive(false); }
        }
    }

    private void UpdateBtnStatus()
    {
        // Widgets are resolved from Trans when Init has not cached them, so this can run again
        // after a response.
        if (_btn == null)
        {
            _btn = GetElement<UIButton>("Btn_buy");
        }
        if (_btnLabel == null)
        {
            _btnLabel = GetElement<UILabel>("Btn_buy/Lbl");
        }
        switch (Status)
        {
            case 0:
                // For Status 0, login activities show a disabled button, while other types show an
                // enabled one that opens the activity's page through ClickGoto.
                if (Type == GameActSubType.AccumulativeLogin || Type == GameActSubType.EveryLogin)
                {
                    if (_btn)_btn.isEnabled = false;
                    if (_btnLabel)_btnLabel.text = I18N.T("event_status_05");
                }
                else
                {
                    if (_btn)
                    {
                        _btn.isEnabled = true;
                        SetButtonClickEvent(_btn, ClickGoto);
                    }
                    if (_btnLabel) _btnLabel.text = I18N.T("event_status_01");
                }
                break;
            case 1:
                if (_btn) _btn.isEnabled = false;
                if (_btnLabel) _btnLabel.text = I18N.T("event_status_03");
                break;
            case 3:
                if (_btn) _btn.isEnabled = false;
                if (_btnLabel)
                {
                    if (Type == GameActSubType.EveryLogin)
                    {
                        _btnLabel.text = I18N.T("event_status_04");
                    }
                    else
                    {
                        _btnLabel.text = I18N.T("event_status_03");
                    }
                }
                break;
            // Any Status other than 0, 1 or 3 is treated as claimable: the button is enabled and
            // wired to ClickGetReward.
            default:
                if (_btn)
                {
                    _btn.isEnabled = true;
                    SetButtonClickEvent(_btn, ClickGetReward);
                }
                if (_btnLabel) _btnLabel.text = I18N.T("event_status_02");
                break;
        }
    }

    void OnGetActReward(CoreEvent<proto.new_message.s2c_get_wondful_reward_response> arg)
    {
        if (arg.Data.wondful_id == Id)
        {
            UIMgr.Instance.OpenWithList<RewardListItem>(EUIPage.UI_Get_LiveNessBox, Items);
            Status = 1;
            UpdateBtnStatus();
            EventMgr.Instance.DispatchEvent<GameActListItem>(new CoreEvent<GameActListItem>(GameEvent.GAME_ACT_UPDATE, this));
        }
    }

    void ClickGetReward()
    {
        NetMgr.Instance.UIActivityManager.ReqActReward(Id);
    }

    void ClickGoto()
    {
        // Closes the activity window before navigating; with no owning page, the click does
        // nothing.
        if (_page != null)
        {
            UIMgr.Instance.Close(EUIPage.Ui_Game_Act);
            _page.Navigate();
        }
    }
}
