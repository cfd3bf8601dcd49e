/// <summary>
/// Serializes an s2c_league_member_info_response: error_code and league_id, then member_list as an
/// array of league_member_info objects, each reparsed from its own ToJson text.
/// </summary>
public static class s2c_league_member_info_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_member_info_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_code"] = obj.error_code;
            ld["league_id"] = (long)obj.league_id;
            LitJson.JsonData item_0 = new LitJson.JsonData();
            // Setting the array type first keeps an empty member_list as an empty array instead of
            // an untyped node.
            item_0.SetJsonType(LitJson.JsonType.Array);

            foreach (proto.new_message.league_member_info iterator_0 in obj.member_list)
            {
                item_0.Add(LitJson.JsonMapper.ToObject(iterator_0.ToJson()));
            }

            ld["member_list"] = item_0;
        }
        return ld.ToJson();
    }
}
