/// <summary>
/// Serializes an s2c_league_attr_response_ntf: league_id as a long, plus an attr array whose
/// attr_info entries are each rendered to text and reparsed into objects.
/// </summary>
public static class s2c_league_attr_response_ntfExtend
{
    public static string ToJson(this proto.new_message.s2c_league_attr_response_ntf obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["league_id"] = (long)obj.league_id;
            LitJson.JsonData item_0 = new LitJson.JsonData();
            // Setting the type first makes an empty attr list serialize as an empty array.
            item_0.SetJsonType(LitJson.JsonType.Array);

            foreach (proto.new_message.attr_info iterator_0 in obj.attr)
            {
                item_0.Add(LitJson.JsonMapper.ToObject(iterator_0.ToJson()));
            }

            ld["attr"] = item_0;
        }
        return ld.ToJson();
    }
}
