/*
 * Shows an activity leaderboard with two tabs: a ranking list and a list of reward tiers. Init
 * maps the activity subtype to a ranking request type, subscribes to two events and asks
 * RankingDataMgr for data. The ranking event fills up to 15 rows through FillPlayerRank,
 * FillRankingData and CreateMsg. The detail-info event converts the server's tier list with
 * Switch2GameActListItem, starts a countdown label and builds the reward panel. Dispose must run
 * to detach both listeners and stop the countdown timer; ActListItem holds one reward tier.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIActivityRank : UiComponent
{
    /// <summary>
    /// Reused buffer that Switch2GameActListItem clears and refills on each call, so the list it
    /// returns is always this same instance.
    /// </summary>
    readonly List<ActListItem> _actItems = new List<ActListItem>();
    Transform _itemReward;
    Transform _titleReward;
    Transform _itemRank;
    Transform rankPanel;
    Transform rewardPanel;
    UIGrid _itemGrid;
    UIGrid _itemGridReward;
    UIToggle togrRank;
    UIToggle togReward;

    /// <summary>
    /// Set by Init; it selects the request type there and the row layout in CreateMsg.
    /// </summary>
    GameActSubType _gameActSubType;
    proto.new_message.OrederType requestType;
    /// <summary>
    /// Numeric id of the subtype; a detail-info response is accepted only when its type_id equals
    /// this value.
    /// </summary>
    private int _typeId;

    UILabel _titleTips;
    UILabel _source;
    UILabel _rank;
    Transform _btnGrid;
    /// <summary>
    /// Latest ranking payload, kept so FillRankingData can compare each row's position with
    /// myRanking.
    /// </summary>
    RankingDatas lists;

    /// <summary>
    /// Id of the countdown timer, 0 when none is running; it is removed before being replaced and
    /// again in Dispose.
    /// </summary>
    int _timer;
    /// <summary>
    /// Set by the first matching detail-info response; later responses return at once, so the
    /// reward panel is built at most once per instance.
    /// </summary>
    bool _getPre;

    public UIActivityRank(Transform trans) : base(trans)
    {
        rankPanel = GetElement<Transform>("Integral_ranking");
        rewardPanel = GetElement<Transform>("Rankings_Award");
        _itemRank = GetElement<Transform>("Integral_ranking/Item");
        _titleReward = GetElement<Transform>("Rankings_Award/Title");
        _itemGrid = GetElement<UIGrid>("Integral_ranking/Panel/Grid");
        _itemReward = GetElement<Transform>("Rankings_Award/Item_2");
        _itemGridReward = GetElement<UIGrid>("Rankings_Award/Panel/Grid");
        // The tab control starts with no toggles; each AddTab registers one, and the tag it gets
        // (1 = ranking, 2 = reward) is what ActTabItemClick switches on.
        UiTabControls act = new UiTabControls(new UIToggle[0]);
        act.OnTabPanelClicked += ActTabItemClick;
        togrRank = GetChild("Bottom/Btn_activeService").GetComponent<UIToggle>();
        togReward = GetChild("Bottom/Btn_member").GetComponent<UIToggle>();
        UiTabPanelBasic rank = act.AddTab(togrRank);
        rank.SetTag(1);
        UiTabPanelBasic rwd = act.AddTab(togReward);
        rwd.SetTag(2);
        ShowKey();
    }
    public void ShowKey()
    {
        GetElement<UILabel>("Top_my/Lbl_des").text = (I18N.T("activity_rank_1"));
        GetElement<UILabel>("Top_my/Lbl_ranking").text = (I18N.T("union_121"));
        GetElement<UILabel>("Bottom/Btn_activeService/Label").text = (I18N.T("activity_rank_2"));
        GetElement<UILabel>("Bottom/Btn_activeService/Btn_All_enable/Label").text = (I18N.T("activity_rank_2"));
        GetElement<UILabel>("Bottom/Btn_member/Label").text = (I18N.T("activity_rank_3"));
        GetElement<UILabel>("Bottom/Btn_member/Btn_All_enable/Label").text = (I18N.T("activity_rank_3"));

        GetElement<UILabel>("Integral_ranking/Title/Lbl_name").text = (I18N.T("hero_attribute_6"));
        GetElement<UILabel>("Integral_ranking/Title/Lbl_integral").text = (I18N.T("activity_rank_4"));
        // These two labels show the player's own score and position, filled in FillPlayerRank.
        _source = GetElement<UILabel>("Top_my/Lbl_num");
        _rank = GetElement<UILabel>("Top_my/Lbl_rankingnum");
        GetChild("Integral_ranking/Lbl_time").SetActive(false);
    }
    public void Init(GameActSubType type)
    {
        _gameActSubType = type;
        _typeId = NetMgr.Instance.UIActivityManager.MappingGameActSubTypeToInt(type);
        // Only these two subtypes have a request type; any other subtype logs an error and leaves
        // requestType at its current value (the enum default on first use), which is still sent
        // below.
        switch (_gameActSubType)
        {
            case GameActSubType.Activity_Ranking:
                requestType = proto.new_message.OrederType.oreder_type_fight_value_add;
                break;
            case GameActSubType.Alliance_Rank:
                requestType = proto.new_message.OrederType.oreder_type_league_money;
                break;
            default:
                Log.E(" not find {0} this GameActSubType",new object[0]);
                break;
        }
        // Listeners are added on each call and removed in Dispose; subscribing before the request
        // means a reply raised during the request still has a handler.
        EventMgr.Instance.AddEventListener<RankingDatas>(ECoreEventType.EID_GetActivityPlayerRank, FillPlayerRank);
        EventMgr.Instance.AddEventListener<proto.new_message.s2c_get_wondful_response>(ECoreEventType.EID_OnGetActDetailInfo, OnGetActDetailInfo);
        RankingDataMgr.Instance.Get_Ranking_Data(requestType);
        // Both grids are emptied of rows from earlier content; new rows are only added by the
        // event handlers.
        UnityEngineExtends.RemoveAllChildImmediate(_itemGrid.transform);
        UnityEngineExtends.RemoveAllChildImmediate(_itemGridReward.transform);
    }

    void ActTabItemClick(object sender, TabPanelClickEventArgs args)
    {
        var tag = args.Panel.GetTag<int>();
        var tr = args.Toggle.value;
        // The event also fires for the tab being switched off; returning on false means only the
        // newly selected tab decides which panel is active.
        if (tr == false) return;
        switch (tag)
        {
            case 1:
                rankPanel.gameObject.SetActive(true);
                rewardPanel.gameObject.SetActive(false);
                break;
            case 2:
                rankPanel.gameObject.SetActive(false);
                rewardPanel.gameObject.SetActive(true);
                break;
            default:
                Log.ETag("UIActivityRank", "unkwown tag {0}", tag);
                break;
        }
    }
    
    void FillPlayerRank(CoreEvent<RankingDatas> e)
    {
        lists = e.Data as RankingDatas;
        // With a null list neither the labels nor the rows are updated, but the grid is still
        // repositioned.
        if (lists.rankingDatas != null)
        {
            _rank.text = lists.myRanking.ToString();

            _source.text = lists.myScore.ToString();
            // At most 15 rows are shown: 40 entries give 15 rows, 9 entries give 9.
            var cou = lists.rankingDatas.Count <= 15 ? lists.rankingDatas.Count : 15;
            for (int i = 0; i < cou; i++)
            {
                Transform itemModle = _itemRank.InstantiateObj();
                // A failed clone is skipped; the loop still advances, so later rows keep their
                // true 1-based positions.
                if (!itemModle) continue;
                itemModle.name = (i + 1).ToString();
                itemModle.SetParent(_itemGrid.transform, false);
                FillRankingData(itemModle, lists.rankingDatas[i], i + 1);
            }
        }
        _itemGrid.Reposition();
    }

    void FillRankingData(Transform itemModle, RankingData data, int rangking)
    {
        var ranking = GetElement<UILabel>(itemModle.transform, "ranking");
        var rankingIcon = GetElement<UISprite>(itemModle.transform, "rankingIcon");
        // Positions 1 to 3 show a medal sprite named Ranking1 to Ranking3; from 4 on the plain
        // number label is shown instead, e.g. position 7 shows the text 7.
        ranking.gameObject.SetActive(rangking > 3);
        rankingIcon.gameObject.SetActive(rangking <= 3);
        ranking.text = rangking.ToString();
        var bgKuang = GetElement<UISprite>(itemModle.transform, "BG_kuang");

        // The frame highlights the row whose position equals the player's own ranking from the
        // cached payload.
        bgKuang.gameObject.SetActive(rangking == lists.myRanking);
        rankingIcon.spriteName = string.Format("Ranking{0}", rangking);

        UILabel source = GetElement<UILabel>(itemModle.transform, "Lbl_num");
        // N0 gives a whole number with group separators, e.g. 1234567 becomes 1,234,567 under an
        // English culture.
        source.text = string.Format("{0:N0}", data.scores);
        CreateMsg(itemModle, data);
    }

    void CreateMsg(Transform itemModle, RankingData data)
    {
        var name = GetElement<UILabel>(itemModle.transform, "Lbl_name");
        var des = GetElement<UILabel>(itemModle.transform, "Lbl_Alliance");
        var icon = GetElement<UISprite>(itemModle.transform, "Icon_pecture");
        var icon_city = GetElement<UISprite>(itemModle.transform, "Icon_city");
        var rankSelf = GetElement<UIButton>(itemModle.transform, "Icon_pecture");
        var iconBack = GetElement<Transform>(itemModle.transform, "Icon_pecture");
        icon.gameObject.SetActive(true);
        var flag = GetElement<Transform>(itemModle.transform, "flag");
        var levelBack = GetElement<Transform>(flag, "FlagItem");
        var levelIcons = GetElement<Transform>(levelBack, "Effect");
        
        // Only the two known subtypes change the row; for any other subtype the avatar stays
        // visible with its prefab content.
        switch (_gameActSubType)
        {
            case GameActSubType.Activity_Ranking:
                icon_city.gameObject.SetActive(false);
                des.gameObject.SetActive(false);
                flag.gameObject.SetActive(false);
                icon.spriteName = FGetTableValue.Get_Player_Avatar_Info(data.playerIcon, "icon");
                FGetTableValue.SetPlayerHeadIconGroup(icon.transform, "icon", data.playerIcon, data.viplv);
                // When leagueName is non-empty the legueTag value is wrapped in parentheses before
                // the player name, e.g. tag ABC and name Bob give (ABC)Bob; otherwise only the
                // name is shown.
                name.text = string.Format("{0}{1}", !string.IsNullOrEmpty(data.leagueName) ? string.Format("({0})", data.legueTag) : string.Empty, data.playerName);
                break;
            case GameActSubType.Alliance_Rank:
                icon_city.gameObject.SetActive(false);
                flag.gameObject.SetActive(true);
                icon.gameObject.SetActive(false);
                var fi = levelBack.GetComponent<LeagueFlag_Item>();
                // Without flag info the flag widget keeps whatever it showed before.
                if (data.leagueFlagInfo != null)
                {
                    LeagueFlagInfo inf = new LeagueFlagInfo(data.leagueFlagInfo);
                    fi.InitFields(inf, 3300);
                }
                name.text = data.leagueName;
                // Alliance rows show the alliance name as the title and the player name formatted
                // into the rank_12 text below it.
                des.text = string.Format(I18N.T("rank_12"), data.playerName);
                break;
        }
    }

    public override void Dispose()
    {
        // Both listeners are removed here because Init registers them on the global EventMgr; the
        // timer is stopped and reset to 0, so a second call does nothing more with it.
        base.Dispose();
        EventMgr.Instance.RemoveEventListener<RankingDatas>(ECoreEventType.EID_GetActivityPlayerRank, FillPlayerRank);
        EventMgr.Instance.RemoveEventListener<proto.new_message.s2c_get_wondful_response>(ECoreEventType.EID_OnGetActDetailInfo, OnGetActDetailInfo);
        if (_timer > 0)
        {
            TimerMgr.Instance.RemoveTimer(_timer);
            _timer = 0;
        }
    }

    void OnGetActDetailInfo(CoreEvent<proto.new_message.s2c_get_wondful_response> arg)
    {
        if (_getPre) return;
        if (arg.Data.twinfo.type_id == _typeId)
        {
            _getPre = true;
            var actItems = Switch2GameActListItem(arg.Data);
            UILabel lblDesc = GetElement<UILabel>("Rankings_Award/Lbl_time");
            if (lblDesc)
            {
                // idx equals _typeId; it selects the config row whose deadline column names the
                // localisation key for the time text.
                int idx = NetMgr.Instance.UIActivityManager.MappingGameActSubTypeToInt(_gameActSubType);
                var key = ConfigMgr.Instance.getValue(idx, "deadline", "event_type");
                // left_time is added to the current server time to get the end moment shown as a
                // date, while left_time itself is shown as the remaining duration.
                ulong fulfill = DateTimeUtil.ServerTime + arg.Data.twinfo.left_time;
                DateTime actOpenTime = DateTimeUtil.GetTime(fulfill.ToString());
                
                lblDesc.text = string.Format(I18N.T(key), actOpenTime.ToString(I18N.T("huodong_data_01")), UIUsefulTool.FormatTimeStrEx(arg.Data.twinfo.left_time));
                
                // Any earlier countdown is removed first so only one timer writes to the label.
                if (_timer > 0)
                {
                    TimerMgr.Instance.RemoveTimer(_timer);
                }
                // Each tick rewrites the label from the response's left_time and then lowers it by
                // one, so the countdown state lives in the response object; the callback returns
                // false once the label is gone or left_time is 0, and true otherwise.
                _timer = TimerMgr.Instance.AddTimer(() =>
                {
                    var keyStr = key;
                    if (lblDesc == null || arg.Data.twinfo.left_time == 0) return false;

                    var str = string.Format(I18N.T(keyStr), actOpenTime.ToString(I18N.T("huodong_data_01")), UIUsefulTool.FormatTimeStrEx(arg.Data.twinfo.left_time));

                    lblDesc.text = str;
                    arg.Data.twinfo.left_time -= 1;
                    return true;
                }, 0, 1);
            }
            // The reward panel is filled even when the time label is missing.
            FillRawardPanel(actItems);
        }
        else
        {
            // A response for another activity type is only logged and leaves _getPre unset, so a
            // later matching response can still build the panel.
            Log.E("s2c_get_wondful_response - type-{0}",arg.Data.twinfo.type_id);
        }
    }

    void FillRawardPanel(List<ActListItem> actItems)
    {
        try
        {
            for (int i = 0; i < actItems.Count; i++)
            {
                ActListItem item = actItems[i];
                Transform titleModle = _titleReward.InstantiateObj();
                // Tier titles: Start equal to End is a single rank, e.g. 1 and 1; Start below End
                // is a range, e.g. 4 to 10; End 0 with a larger Start is an open-ended tier from
                // Start. Any other combination leaves the prefab's title text unchanged.
                if (actItems[i].Start == actItems[i].End)
                {
                    titleModle.FindChild("Lbl_name").GetComponent<UILabel>().text = string.Format(I18N.T("activity_rank_5"), actItems[i].Start);
                }
                else if (actItems[i].Start < actItems[i].End)
                {
                    titleModle.FindChild("Lbl_name").GetComponent<UILabel>().text = string.Format(I18N.T("activity_rank_6"), actItems[i].Start, actItems[i].End);
                }
                else if (actItems[i].End == 0)
                {
                    titleModle.FindChild("Lbl_name").GetComponent<UILabel>().text = string.Format(I18N.T("activity_rank_7"), actItems[i].Start);
                }
                
                titleModle.SetParent(_itemGridReward.transform, false);

                for (int k = 0; k < item.Items.Count; k++)
                {
                    var itemModle = _itemReward.InstantiateObj();
                    var data = item.Items[k];
                    var dict = ItemMgr.Instance.GetItemLine(data.ItemId, data.ItemType);
                    // An item without a config record is logged and its clone destroyed, so no
                    // empty cell enters the grid.
                    if (dict == null)
                    {
                        Log.ETag("cfg", "cant found the record id {0} itemtype {1}", data.ItemId, data.ItemType);
                        itemModle.DestroyImmediateObj();
                        continue;
                    }

                    var icon = itemModle.FindChild("Icon_pecture").GetComponent<UISprite>();
                    icon.spriteName =ItemMgr.Instance.GetItemIcon(data.ItemId, data.ItemType);

                    var name = ItemMgr.Instance.GetItemName(data.ItemId, data.ItemType);
                    var side = GetElement<UISprite>(itemModle.transform, "Icon_pecture/side");
                    side.spriteName = ItemMgr.Instance.GetItemQuality(data.ItemId, data.ItemType);
                    var itemName = GetElement<UILabel>(itemModle.transform, "Lbl_name");
                    itemName.text = name;
                    var count = GetElement<UILabel>(itemModle.transform, "Lbl_num");
                    count.text = string.Format("x{0}",item.Items[k].ItemCount);

                    var des=ItemMgr.Instance.GetItemDescription(data.ItemId, data.ItemType);
                    var tip = string.Format("{0}\n{1}", name, des);
                    // The tooltip text is built once per item and captured, so pressing the icon
                    // shows name and description without further lookups.
                    UIEventListener.Get(icon.gameObject).onPress = (go, state) =>
                        UIMgr.Instance.ExplainTips(tip, state, (Vector2) go.transform.position, TipDirection.Bottom2Top, false, new Vector2(200, 0), false);
                    itemModle.SetParent(_itemGridReward.transform, false);
                }
            }
        }
        catch (Exception ex)
        {
            // An exception stops building the remaining tiers, but everything already parented
            // stays and is laid out by the Reposition below.
            Log.E("error--{0}",ex.Message);
        }
        
        _itemGridReward.Reposition();
    }

    List<ActListItem> Switch2GameActListItem(proto.new_message.s2c_get_wondful_response resp)
    {
        // The shared buffer is cleared so tiers from an earlier response are not kept.
        ResetActItems();
        var list = resp.twinfo.winfo;
        for (int i = 0, cnt = list.Count; i < cnt; i++)
        {
            // need_data packs both bounds as Start * 1000 + End: 4010 gives Start 4 and End 10,
            // 1001 gives 1 and 1, and 51000 gives 51 and 0.
            var act = new ActListItem()
            {
                Type = _gameActSubType,
                Start = list[i].need_data / 1000,
                End = list[i].need_data % 1000,
                Status = list[i].get_reward,
                Id = list[i].wondul_id,
            };
            var rewards = list[i].reward2;
            act.Items = new List<RewardListItem>();
            for (int j = 0, jcnt = rewards.Count; j < jcnt; j++)
            {
                var reward = rewards[j];
                var item = ConvertReward_Item_Data2RewardListItem(reward);
                act.Items.Add(item);
            }
            _actItems.Add(act);
        }
        return _actItems;
    }

    protected RewardListItem ConvertReward_Item_Data2RewardListItem(proto.new_message.Reward_Item_Data data)
    {
        var item = new RewardListItem();
        item.ItemId = data.item_id;
        item.ItemCount = data.item_num;
        // The same server item_type feeds both the item type used for config lookups and the
        // reward type.
        item.ItemType =ItemMgr.Instance.GetItemTypeByType(data.item_type);
        item.RewardType =ItemMgr.Instance.GetRewardType(data.item_type);
        return item;
    }

    private void ResetActItems()
    {
        _actItems.Clear();
    }
}

/// <summary>
/// One reward tier: Start and End are the rank bounds decoded from need_data, Items holds the
/// rewards, and Status and Id copy get_reward and wondul_id.
/// </summary>
public class ActListItem
{
    public List<RewardListItem> Items;
    public string Title;
    public GameActSubType Type;
    public int Cur;
    public int Total;
    public int Status;
    public int Id;
    public int Start, End;
}
