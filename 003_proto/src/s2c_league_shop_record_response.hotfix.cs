/// <summary>
/// Serializes an s2c_league_shop_record_response: shop_type, then shopRecords as an array of
/// ShopRecord objects, each parsed back from its own ToJson text.
/// </summary>
public static class s2c_league_shop_record_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_shop_record_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["shop_type"] = obj.shop_type;
            LitJson.JsonData item_0 = new LitJson.JsonData();
            // The array type is set first, so an empty record list still serializes as an empty
            // array.
            item_0.SetJsonType(LitJson.JsonType.Array);

            foreach (proto.new_message.ShopRecord iterator_0 in obj.shopRecords)
            {
                item_0.Add(LitJson.JsonMapper.ToObject(iterator_0.ToJson()));
            }

            ld["shopRecords"] = item_0;
        }
        return ld.ToJson();
    }
}
