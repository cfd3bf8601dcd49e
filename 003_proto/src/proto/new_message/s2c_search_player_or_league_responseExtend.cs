/*
 * Serializes an s2c_search_player_or_league_response to a JSON object string with search_type plus
 * player_list and league_list arrays; unlike the responseEx variant, it carries no name, page or
 * total.
 */
namespace proto.new_message{
}
public static class s2c_search_player_or_league_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_search_player_or_league_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["search_type"] = (LitJson.JsonData)obj.search_type;
            LitJson.JsonData player_listJsonArray8 = new LitJson.JsonData();
            // Every element goes through its Extend.ToJson and back through JsonMapper.ToObject,
            // so the arrays hold objects rather than strings.
            foreach (proto.new_message.SearchPlayerInfo i in obj.player_list)
            {
                player_listJsonArray8.Add(LitJson.JsonMapper.ToObject(SearchPlayerInfoExtend.ToJson(i)));
            }
            jd["player_list"] = player_listJsonArray8;
            LitJson.JsonData league_listJsonArray8 = new LitJson.JsonData();
            foreach (proto.new_message.SearchLeagueInfo i in obj.league_list)
            {
                league_listJsonArray8.Add(LitJson.JsonMapper.ToObject(SearchLeagueInfoExtend.ToJson(i)));
            }
            jd["league_list"] = league_listJsonArray8;
        }
        return jd.ToJson();
    }
}
