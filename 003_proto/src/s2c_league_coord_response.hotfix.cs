/// <summary>
/// Renders the league coordinate list reply.
/// </summary>
public static class s2c_league_coord_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_coord_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_code"] = obj.error_code;
            LitJson.JsonData item_0 = new LitJson.JsonData();
            item_0.SetJsonType(LitJson.JsonType.Array);

            // Each coordinate entry goes through ToJson and back to an object tree. An empty list
            // leaves item_0 an empty array.
            foreach (proto.new_message.league_coord_info iterator_0 in obj.coord_list)
            {
                item_0.Add(LitJson.JsonMapper.ToObject(iterator_0.ToJson()));
            }

            ld["coord_list"] = item_0;
        }
        return ld.ToJson();
    }
}
