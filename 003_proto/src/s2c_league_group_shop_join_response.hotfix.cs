/// <summary>
/// Serializes an s2c_league_group_shop_join_response into item_id, cast to long, and errcode, which
/// this message uses in place of error_code.
/// </summary>
public static class s2c_league_group_shop_join_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_group_shop_join_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["item_id"] = (long)obj.item_id;
            ld["errcode"] = obj.errcode;
        }
        return ld.ToJson();
    }
}
