/// <summary>
/// Renders the build shop list reply.
/// </summary>
public static class s2c_league_build_shop_list_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_build_shop_list_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_code"] = obj.error_code;
            // left_time is assigned as is, so its type must be one JsonData accepts implicitly.
            ld["left_time"] = obj.left_time;
            LitJson.JsonData item_0 = new LitJson.JsonData();
            item_0.SetJsonType(LitJson.JsonType.Array);

            // Items are reparsed from their own JSON text so the output nests objects. Zero items
            // leaves item_0 as an empty array.
            foreach (proto.new_message.shop_item iterator_0 in obj.item_list)
            {
                item_0.Add(LitJson.JsonMapper.ToObject(iterator_0.ToJson()));
            }

            ld["item_list"] = item_0;
        }
        return ld.ToJson();
    }
}
