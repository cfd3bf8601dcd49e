/*
 * Serializes an s2c_search_player_or_league_responseEx to a JSON object string: search_type,
 * search_name, page and total as scalars, then player_list and league_list as arrays.
 */
namespace proto.new_message{
}
public static class s2c_search_player_or_league_responseExExtend
{
    public static string ToJson(this proto.new_message.s2c_search_player_or_league_responseEx obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["search_type"] = (LitJson.JsonData)obj.search_type;
            jd["search_name"] = (LitJson.JsonData)obj.search_name;
            jd["page"] = (LitJson.JsonData)obj.page;
            jd["total"] = (LitJson.JsonData)obj.total;
            LitJson.JsonData player_listJsonArray8 = new LitJson.JsonData();
            foreach (proto.new_message.SearchPlayerInfo i in obj.player_list)
            {
                // Each player is written to text by SearchPlayerInfoExtend and parsed back with
                // JsonMapper.ToObject, so it nests as an object.
                player_listJsonArray8.Add(LitJson.JsonMapper.ToObject(SearchPlayerInfoExtend.ToJson(i)));
            }
            jd["player_list"] = player_listJsonArray8;
            LitJson.JsonData league_listJsonArray8 = new LitJson.JsonData();
            // Both lists must be non-null, since foreach over null throws; an empty list adds
            // nothing to its holder.
            foreach (proto.new_message.SearchLeagueInfo i in obj.league_list)
            {
                league_listJsonArray8.Add(LitJson.JsonMapper.ToObject(SearchLeagueInfoExtend.ToJson(i)));
            }
            jd["league_list"] = league_listJsonArray8;
        }
        return jd.ToJson();
    }
}
