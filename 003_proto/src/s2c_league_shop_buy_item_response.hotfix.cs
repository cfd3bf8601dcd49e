/// <summary>
/// Renders the shop purchase reply.
/// </summary>
public static class s2c_league_shop_buy_item_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_shop_buy_item_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_code"] = obj.error_code;
            LitJson.JsonData item_0 = new LitJson.JsonData();
            item_0.SetJsonType(LitJson.JsonType.Array);

            // Items are reparsed from their own JSON. item_0 is an array even when the list is
            // empty.
            foreach (proto.new_message.shop_item iterator_0 in obj.item_list)
            {
                item_0.Add(LitJson.JsonMapper.ToObject(iterator_0.ToJson()));
            }

            ld["item_list"] = item_0;
        }
        return ld.ToJson();
    }
}
