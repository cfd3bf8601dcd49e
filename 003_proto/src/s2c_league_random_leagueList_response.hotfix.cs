/// <summary>
/// Renders the random league list reply.
/// </summary>
public static class s2c_league_random_leagueList_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_random_leagueList_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_code"] = obj.error_code;
            LitJson.JsonData item_0 = new LitJson.JsonData();
            item_0.SetJsonType(LitJson.JsonType.Array);

            // Each league entry goes through ToJson and back to an object tree. Zero entries leave
            // item_0 an empty array.
            foreach (proto.new_message.league_simple_info iterator_0 in obj.league_data_list)
            {
                item_0.Add(LitJson.JsonMapper.ToObject(iterator_0.ToJson()));
            }

            ld["league_data_list"] = item_0;
        }
        return ld.ToJson();
    }
}
