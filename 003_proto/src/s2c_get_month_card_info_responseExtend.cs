using proto.new_message;
using LitJson;

/// <summary>
/// Serializes a month card info reply as a single card_list array of MonthCardInfo objects.
/// </summary>
public static class s2c_get_month_card_info_responseExtend
{
    public static string ToJson(this s2c_get_month_card_info_response obj)
    {
		JsonData json = new JsonData();
        if (obj != null)
        {
            // No SetJsonType, so with no cards this node stays untyped rather than [].
            JsonData card_list_array = new JsonData();
            foreach (MonthCardInfo card_list in obj.card_list)
            {
                // The string-to-object round trip nests each card as an object.
                card_list_array.Add(JsonMapper.ToObject(card_list.ToJson()));
            }
            json["card_list"] = card_list_array;
        }
        return json.ToJson();
    }
}
