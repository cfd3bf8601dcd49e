/// <summary>
/// Serializes an s2c_league_invite_list_response whose only key, league_list, is an array of
/// LeagueInvitInfo objects reparsed from each entry's own ToJson text.
/// </summary>
public static class s2c_league_invite_list_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_invite_list_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            LitJson.JsonData item_0 = new LitJson.JsonData();
            // With the array type set first, an empty league_list still yields an empty array.
            item_0.SetJsonType(LitJson.JsonType.Array);

            foreach (proto.new_message.LeagueInvitInfo iterator_0 in obj.league_list)
            {
                item_0.Add(LitJson.JsonMapper.ToObject(iterator_0.ToJson()));
            }

            ld["league_list"] = item_0;
        }
        return ld.ToJson();
    }
}
