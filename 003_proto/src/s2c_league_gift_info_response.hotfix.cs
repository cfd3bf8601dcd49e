/// <summary>
/// Serializes an s2c_league_gift_info_response: gift_list becomes an array of AllianceGift objects
/// reparsed from their own JSON, followed by reverce.
/// </summary>
public static class s2c_league_gift_info_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_gift_info_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            LitJson.JsonData item_0 = new LitJson.JsonData();
            // Typing item_0 as an array up front makes an empty gift_list serialize as an empty
            // array.
            item_0.SetJsonType(LitJson.JsonType.Array);

            foreach (proto.new_message.AllianceGift iterator_0 in obj.gift_list)
            {
                item_0.Add(LitJson.JsonMapper.ToObject(iterator_0.ToJson()));
            }

            ld["gift_list"] = item_0;
            ld["reverce"] = obj.reverce;
        }
        return ld.ToJson();
    }
}
