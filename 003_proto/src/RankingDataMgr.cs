/*
 * Requests a ranking list from the game server and turns the reply into a RankingDatas bundle for
 * the UI. Get_Ranking_Data sends the request with Ranking_Data_Response as its callback. The
 * response handler picks one of three list fields by order type and converts each entry through a
 * CreateRankingData overload. It then either opens the ranking details page or, for two order
 * types, dispatches an update event instead. The shared singleton holds only the last requested
 * order type.
 */
using System.Collections.Generic;
using proto.new_message;
using UnityEngine;

//排行榜消息体
public class RankingDataMgr {
    private static RankingDataMgr inst;
    /// <summary>
    /// Set when a request is sent, not when its reply arrives, so a second request overwrites it
    /// before the first reply is handled.
    /// </summary>
    public OrederType SelectOrederType;

    /// <summary>
    /// Created on first access with no locking; the private constructor keeps every caller on this
    /// one instance.
    /// </summary>
    public static RankingDataMgr Instance {
        get {
            if (inst == null)
                inst = new RankingDataMgr();
            return inst;
        }
    }

    private RankingDataMgr() {
    }

    //请求排行榜数据
    public void Get_Ranking_Data(OrederType orederType) {
        c2s_order_list_request request = new c2s_order_list_request();
        request.order_type = orederType;
        var msg = Serialize.GetProtocolBuffer(request);
        SelectOrederType = orederType;
        Log.E("c2s_order_list_request--{0}", request.order_type);
        NetMgr.Instance.SendMessageToGameSvr((int)message_id.MSG_ID_order_list_request, msg,
            Ranking_Data_Response);
    }

    private void Ranking_Data_Response(byte[] msg) {
        s2c_order_list_response response = Serialize.Gamelogic_Deserialize<s2c_order_list_response>(msg);
        Log.E("s2c_order_list_response--{0}", response.order_type);
        // Non-zero error codes are only logged; no page opens and no event fires.
        if (response.error_code == 0) {
            RankingDatas rankingDatas = new RankingDatas();
            rankingDatas.myRanking = response.my_order;
            rankingDatas.myScore = response.my_score;
            int i;
            List<RankingData> datas = new List<RankingData>();
            RankingData rankingData;
            // Order types not listed here leave the list empty and still open the details page,
            // with only myRanking and myScore filled.
            switch (response.order_type) {
                case OrederType.oreder_type_player_power:
                case OrederType.oreder_type_kill_enemy:
                case OrederType.oreder_type_kill_monster:
                case OrederType.oreder_type_destroy_tribe:
                case OrederType.oreder_type_destroy_castle:
                case OrederType.oreder_type_fight_win:
                    for (i = 0; i < response.player_order_list.Count; i++) {
                        rankingData = CreateRankingData(response.player_order_list[i]);
                        datas.Add(rankingData);
                    }

                    break;
                case OrederType.oreder_type_castle_level:
                    for (i = 0; i < response.city_hero_order_list.Count; i++) {
                        rankingData = CreateRankingData(response.city_hero_order_list[i]);
                        // The city-or-hero builder copies its one name field into both cityName
                        // and heroName, so each branch blanks the one its ranking does not show.
                        rankingData.heroName = string.Empty;
                        datas.Add(rankingData);
                    }

                    break;
                case OrederType.oreder_type_hero_level:
                    for (i = 0; i < response.city_hero_order_list.Count; i++) {
                        rankingData = CreateRankingData(response.city_hero_order_list[i]);
                        rankingData.cityName = string.Empty;
                        datas.Add(rankingData);
                    }

                    break;
                case OrederType.oreder_type_league_power:
                case OrederType.oreder_type_league_level:
                case OrederType.oreder_type_league_kill_enemy:
                case OrederType.oreder_type_global_league_end:
                    for (i = 0; i < response.league_orede_list.Count; i++) {
                        rankingData = CreateRankingData(response.league_orede_list[i]);
                        datas.Add(rankingData);
                    }

                    break;
                // This case and the league money case reuse the player and league builders but
                // dispatch GameEvent_Update_Ranking_List and return, so listeners get the data and
                // the details page is not opened.
                case OrederType.oreder_type_fight_value_add:
                    for (i = 0; i < response.player_order_list.Count; i++) {
                        rankingData = CreateRankingData(response.player_order_list[i]);
                        datas.Add(rankingData);
                    }

                    rankingDatas.rankingDatas = datas;
                    EventMgr.Instance.DispatchEvent(new CoreEvent<RankingDatas>(EGameEvent.GameEvent_Update_Ranking_List,
                        rankingDatas));
                    return;
                case OrederType.oreder_type_league_money:
                    for (i = 0; i < response.league_orede_list.Count; i++) {
                        rankingData = CreateRankingData(response.league_orede_list[i]);
                        datas.Add(rankingData);
                    }

                    rankingDatas.rankingDatas = datas;
                    EventMgr.Instance.DispatchEvent(new CoreEvent<RankingDatas>(EGameEvent.GameEvent_Update_Ranking_List,
                        rankingDatas));
                    return;
            }

            rankingDatas.rankingDatas = datas;
            // Reached by every handled order type except the two event-dispatching ones.
            UIMgr.Instance.OpenWithObj(EUIPage.UI_Ranking_Details, rankingDatas);
        }
        else {
            Debug.LogError(string.Format("Get Ranking Data error id is {0}", response.error_code));
        }
    }

    //创建放行款对象玩家
    private RankingData CreateRankingData(OrderPlayerData orderPlayerData) {
        JsonTool j = new JsonTool(orderPlayerData.player_name);
        RankingData rankingData;
        if (j.GetIsNew()) {
            rankingData = new RankingData {
                playerName = j.GetJsonValue("name").ToString(),
                playerIcon = orderPlayerData.player_icon,
                leagueName = orderPlayerData.league_name,
                viplv = int.Parse(j.GetJsonValue("vip_level").ToString()),
                legueTag = orderPlayerData.league_tag,
                scores = orderPlayerData.scores,
                playerID = orderPlayerData.roleid
            };

            return rankingData;
        }

        rankingData = new RankingData {
            playerName = orderPlayerData.player_name,
            playerIcon = orderPlayerData.player_icon,
            leagueName = orderPlayerData.league_name,
            legueTag = orderPlayerData.league_tag,
            scores = orderPlayerData.scores,
            playerID = orderPlayerData.roleid
        };

        return rankingData;
    }

    //创建城市或者靖卫英雄
    private RankingData CreateRankingData(OrderCityOrHeroData orderCityOrHeroData) {
        RankingData rankingData = new RankingData {
            playerName = orderCityOrHeroData.player_name,
            playerIcon = orderCityOrHeroData.player_icon,
            cityName = orderCityOrHeroData.name,
            heroName = orderCityOrHeroData.name,
            legueTag = orderCityOrHeroData.league_tag,
            scores = orderCityOrHeroData.scores
        };
        return rankingData;
    }

    /// <summary>
    /// League rows put the leader's name in playerName and carry the league id and flag info
    /// instead of a player id.
    /// </summary>
    private RankingData CreateRankingData(OrderLeagueData orderLeagueData) {
        RankingData rankingData = new RankingData {
            playerName = orderLeagueData.leader_name,
            leagueName = orderLeagueData.league_name,
            leagueFlagInfo = orderLeagueData.flag_info,
            scores = orderLeagueData.scores,
            legueID = orderLeagueData.league_id
        };
        return rankingData;
    }
}

//需要排行的数据
public class RankingDatas {
    public List<RankingData> rankingDatas;
    public int myRanking;
    public int myScore;    
    public RankType rankingType;
}
