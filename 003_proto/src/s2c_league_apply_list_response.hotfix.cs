/// <summary>
/// Renders the apply list reply, one object per applicant.
/// </summary>
public static class s2c_league_apply_list_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_apply_list_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_code"] = obj.error_code;
            LitJson.JsonData item_0 = new LitJson.JsonData();
            item_0.SetJsonType(LitJson.JsonType.Array);

            // Every element is serialized to text and reparsed, which costs one parse per entry.
            // An empty list still yields an empty array.
            foreach (proto.new_message.league_apply_info iterator_0 in obj.apply_list)
            {
                item_0.Add(LitJson.JsonMapper.ToObject(iterator_0.ToJson()));
            }

            ld["apply_list"] = item_0;
        }
        return ld.ToJson();
    }
}
