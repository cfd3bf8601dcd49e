/// <summary>
/// Renders the help list reply.
/// </summary>
public static class s2c_league_help_list_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_help_list_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_code"] = obj.error_code;
            LitJson.JsonData item_0 = new LitJson.JsonData();
            item_0.SetJsonType(LitJson.JsonType.Array);

            // Each help entry is reparsed from text into an object. An empty list leaves item_0
            // an empty array.
            foreach (proto.new_message.league_help_info iterator_0 in obj.help_list)
            {
                item_0.Add(LitJson.JsonMapper.ToObject(iterator_0.ToJson()));
            }

            ld["help_list"] = item_0;
            ld["type"] = obj.type;
        }
        return ld.ToJson();
    }
}
