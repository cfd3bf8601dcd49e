/*
 * Handles castle relics on the client side. It sends relic info, worship, change and reward
 * requests to the game server, applies each reply to the castle's RelicData found by city id, and
 * then raises events or opens pages. At first access it loads the set of item ids whose item_bag
 * effect is "6", which OpenHolyPop uses to decide whether an item's data opens the treasure map
 * page. _isMyCityData links GetCityRelicsData to GetCityRelicsDataResponse, choosing between
 * updating a castle and showing another city's relics. The remaining helpers sum attributes and
 * map config codes to sprite and text keys.
 */
using System;
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

public class RelicsDataMgr {
    private static RelicsDataMgr _inst;

    /// <summary>
    /// Treasure map item ids, filled once in the constructor and never refreshed, so the item_bag
    /// config must be loaded before Instance is first read.
    /// </summary>
    private List<int> _treasureMap;
    /// <summary>
    /// Timer ids that both worship requests remove and then clear before sending.
    /// </summary>
    public List<int> RelicsInts;

    private RelicsDataMgr() {
        SetTreasureMapData();
        RelicsInts = new List<int>();
    }

    public static RelicsDataMgr Instance {
        get {
            if (_inst == null)
                _inst = new RelicsDataMgr();
            return _inst;
        }
    }

    /// <summary>
    /// True means the next relic info reply updates the player's own castle. False means the reply
    /// is shown in the see-relics popup, after which the flag is reset to true.
    /// </summary>
    private bool _isMyCityData = true;

    private void SetTreasureMapData() {
        _treasureMap = new List<int>();
        var ids = ConfigMgr.Instance.get_All_key("item_bag");
        for (int i = 0, max = ids.Count; i < max; i++) {
            string effect = ConfigMgr.Instance.getValue(ids[i], "effect", "item_bag");
            if (effect.Equals("6")) //藏宝图类型为6
                _treasureMap.Add(ids[i]);
        }
    }

    /// <summary>
    /// Returns the seconds left on the relic with this instance id in the current castle, or 0 if
    /// it is absent. For example, end_time 1000 and server time 940 give 60, and a relic already
    /// past its end gives a negative value.
    /// </summary>
    public int GetRelicsTimer(int ins) {
        var castle = DataMgr.CurCastleInfo;
        var relics = castle.RelicData.RelicInfos.Find(x => x.this_id == ins);
        if (relics == null) {
            return 0;
        }
        return relics.end_time - (int)DateTimeUtil.ServerTime;
    }

    /// <summary>
    /// Does nothing for empty data or for items outside the treasure map set. Otherwise data must
    /// be JSON with posX, posY, posK and template_id parsed as integers, plus end_time, which
    /// GetTime formats.
    /// </summary>
    public void OpenHolyPop(int item, string data) {
        if (string.IsNullOrEmpty(data))
            return;
        if (_treasureMap.Contains(item)) {
            var jd = LitJson.JsonMapper.ToObject(data);
            TreasureMapData tm = new TreasureMapData();
            tm.Target = new Vctor2(int.Parse(jd["posX"].ToString()), int.Parse(jd["posY"].ToString()));
            tm.TargetK = int.Parse(jd["posK"].ToString());
            tm.ItemId = int.Parse(jd["template_id"].ToString());
            tm.Deadline = GetTime(jd["end_time"].ToString());
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Use_Treasure_Map, tm);
        }
    }

    /// <summary>
    /// Treats the string as Unix seconds: appending seven zeros multiplies by 10,000,000 to get
    /// ticks, so "60" becomes 600,000,000 ticks, one minute past the epoch in local time. Empty or
    /// "0" returns an empty string, and non-numeric input throws.
    /// </summary>
    public string GetTime(string timeStamp) {
        if (string.IsNullOrEmpty(timeStamp) || int.Parse(timeStamp) == 0)
            return string.Empty;
        System.DateTime dtStart = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        long lTime = long.Parse(timeStamp + "0000000");
        System.TimeSpan toNow = new System.TimeSpan(lTime);
        return dtStart.Add(toNow).ToString("yyyy-M-d  HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
    }

    /// <summary>
    /// No callback is passed here, so the reply reaches GetCityRelicsDataResponse only through
    /// whatever handles that message id. Passing requestType false marks the reply for the popup.
    /// </summary>
    public void GetCityRelicsData(int cityId, bool requestType = true) {
        _isMyCityData = requestType;
        c2s_get_city_relic_info_request request = new c2s_get_city_relic_info_request();
        request.city_id = (uint)cityId;
        var msg = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_city_relic_info_request, msg, null);
    }

    public void GetCityRelicsDataResponse(byte[] msg) {
        s2c_get_city_relic_info_response response =
            Serialize.Gamelogic_Deserialize<s2c_get_city_relic_info_response>(msg);
        // Unknown city ids are ignored; a known castle gets its relic list replaced and then
        // re-sorted.
        if (_isMyCityData) {
            UserCastleInfo castle = DataMgr.Instance.GetCastleInfoByGuid((int)response.city_id);
            if (castle != null) {
                castle.RelicData.UpdateRelicInfos(response.relic_list);
                castle.RelicData.SortRelicInfos();
            }
        }
        else {
            _isMyCityData = true;
            UIMgr.Instance.OpenWithList(EUIPage.UI_See_holyPOP, response.relic_list);
        }
    }

    public void GetCityRelicWorshipRequest(int cityId) {
        // Timers listed in RelicsInts are removed and the list is emptied before the request, so
        // none carry over into the new city's data.
        for (int i = 0, max = RelicsInts.Count; i < max; i++) {
            TimerMgr.Instance.RemoveTimer(RelicsInts[i]);
        }
        RelicsInts.Clear();
        c2s_get_city_relic_worship_request request = new c2s_get_city_relic_worship_request();
        request.city_id = (uint)cityId;
        var msg = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_city_relic_worship_request, msg, GetCityRelicWorshipResponse);
    }

    public void GetCityRelicWorshipRequestEx(int cityId) {
        for (int i = 0, max = RelicsInts.Count; i < max; i++) {
            TimerMgr.Instance.RemoveTimer(RelicsInts[i]);
        }
        RelicsInts.Clear();
        c2s_get_city_relic_info_ex_request request = new c2s_get_city_relic_info_ex_request();
        request.city_id = (uint)cityId;
        var msg = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_city_relic_info_ex_request, msg, GetCityRelicWorshipResponseEx);
    }

    private void GetCityRelicWorshipResponseEx(byte[] msg) {
        // The request block is closed before the castle lookup, so it closes even when the city id
        // is unknown.
        UIMgr.Instance.CloseReqBlock();
        s2c_get_city_relic_info_ex_response response =
            Serialize.Gamelogic_Deserialize<s2c_get_city_relic_info_ex_response>(msg);
        UserCastleInfo castle = DataMgr.Instance.GetCastleInfoByGuid((int)response.city_id);
        if (castle == null) {
            return;
        }
        // Unlike the worship reply, this one refreshes the relic list as well as the offered
        // positions, but it fires no event and opens no page.
        castle.RelicData.UpdateRelicInfos(response.relic_list);
        castle.RelicData.UpdateOblationRelics(response.pos_list);
    }

    private void GetCityRelicWorshipResponse(byte[] msg) {
        UIMgr.Instance.CloseReqBlock();
        s2c_get_city_relic_worship_response response =
            Serialize.Gamelogic_Deserialize<s2c_get_city_relic_worship_response>(msg);
        UserCastleInfo castle = DataMgr.Instance.GetCastleInfoByGuid((int)response.city_id);
        if (castle == null) {
            return;
        }
        // Offered positions are updated before disappeared relics are applied. GameEvent_Change_Ob
        // then carries the city id to listeners before the worship page opens.
        castle.RelicData.UpdateOblationRelics(response.pos_list);
        castle.RelicData.UpdateDisappearRelics(response.disapper_list);
        EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EGameEvent.GameEvent_Change_Ob, (int)response.city_id));
        UIMgr.Instance.Open(EUIPage.UI_Relics_Worship);
    }

    /// <summary>
    /// Each position is converted with ToNative into the request. The server reply, not this list,
    /// updates the castle in RespChangeRelic.
    /// </summary>
    public void ReqChangeRelic(int cityId, List<UserRelicPosInfo> relicPos) {
        c2s_change_relic_request request = new c2s_change_relic_request();
        request.city_id = (uint)cityId;
        for (int i = 0, max = relicPos.Count; i < max; i++) {
            request.pos_list.Add(relicPos[i].ToNative());
        }
        var msg = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_change_relic_request, msg, RespChangeRelic);
    }

    private void RespChangeRelic(byte[] msg) {
        s2c_change_relic_response response = Serialize.Gamelogic_Deserialize<s2c_change_relic_response>(msg);
        // On success the castle's offered positions take the server's list and
        // GameEvent_Change_Relic fires; any error code opens the server error dialog instead.
        if (response.error_code == 0) {
            var castle = DataMgr.Instance.GetCastleInfoByGuid((int)response.city_id);
            if (castle == null) {
                return;
            }
            castle.RelicData.UpdateOblationRelics(response.pos_list);
            EventMgr.Instance.DispatchEvent(new CoreEvent<int>(EGameEvent.GameEvent_Change_Relic, (int)response.city_id));
        } else {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }

    /// <summary>
    /// Sums the values of repeated keys: [("atk",5),("atk",3),("def",2)] gives atk 8 and def 2.
    /// Input order does not change the totals.
    /// </summary>
    public Dictionary<string, float> GetAllAttri(List<KeyValuePair<string, float>> attribute) {
        Dictionary<string, float> attrs = new Dictionary<string, float>();
        for (int i = 0, max = attribute.Count; i < max; i++) {
            var kvp = attribute[i];
            if (attrs.ContainsKey(kvp.Key)) {
                attrs[kvp.Key] += kvp.Value;
            }
            else {
                attrs[kvp.Key] = kvp.Value;
            }
        }
        return attrs;
    }

    //请求传奇圣物界面
    public void GetRelicLegendInfo() {
        c2s_relic_legend_info_request request = new c2s_relic_legend_info_request();
        var msg = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_relic_legend_info_request, msg, GetRelicLegendInfoResponse);
    }

    //收到传奇圣物界面消息,吧信息给传奇界面
    private void GetRelicLegendInfoResponse(byte[] msg) {
        s2c_relic_legend_info_response response = Serialize.Gamelogic_Deserialize<s2c_relic_legend_info_response>(msg);
        Log.I("relic","relic list count {0}",response.leaged_list.Count);
        UIMgr.Instance.OpenWithList(EUIPage.UI_Relics_Rumor, response.leaged_list);
    }

    //拉取三个奖励
    public void GetRelicAward(int cityId, int awardType) {
        c2s_get_relic_worship_reward_request request = new c2s_get_relic_worship_reward_request();
        request.city_id = (uint)cityId;
        request.reward_type = awardType;
        var msg = Serialize.GetProtocolBuffer(request);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_get_relic_worship_reward_request, msg, GetRelicAwardResponse);
    }

    private void GetRelicAwardResponse(byte[] msg) {
        s2c_get_relic_worship_reward_response response =
            Serialize.Gamelogic_Deserialize<s2c_get_relic_worship_reward_response>(msg);
        if (response.error_code == 0) {
            var addItmes = new List<ItemMgr.ItemStrByItemUse>();
            // The reply's reward_type is used directly as the backpack item id, with reward_count
            // as its amount.
            addItmes.Add(new ItemMgr.ItemStrByItemUse() {
                ItemType = ItemMgr.ItemType.backpack,
                ItemId = response.reward_type,
                ItemCount = response.reward_count
            });
            UIMgr.Instance.ShowAward(addItmes);
        } else {
            UIMgr.Instance.PopupServerErrorDialog(null, response.error_code);
        }
    }

    /// <summary>
    /// Maps quality codes "1" to "6" to circle sprite names; any other string, including null,
    /// gives an empty string.
    /// </summary>
    public string GetQuality(string quality) {
        string res = string.Empty;
        switch (quality) {
            case "1":
                res = "shengwu_circle1";
                break;
            case "2":
                res = "shengwu_circle2";
                break;
            case "3":
                res = "shengwu_circle3";
                break;
            case "4":
                res = "shengwu_circle4";
                break;
            case "5":
                res = "shengwu_circle5";
                break;
            case "6":
                res = "shengwu_circle6";
                break;
        }
        return res;
    }

    /// <summary>
    /// Maps relic type codes "1" to "3" to text keys; any other code gives an empty string.
    /// </summary>
    public string GetType(string currType) {
        string type = string.Empty;
        switch (currType) {
            case "1":
                type = "relic_type_war";
                break;

            case "2":
                type = "relic_type_boom";
                break;
            case "3":
                type = "relic_type_blessing";
                break;
        }
        return type;
    }

}
