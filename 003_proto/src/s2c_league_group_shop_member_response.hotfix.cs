/// <summary>
/// Renders the group shop member list.
/// </summary>
public static class s2c_league_group_shop_member_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_group_shop_member_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["item_id"] = (long)obj.item_id;
            LitJson.JsonData item_0 = new LitJson.JsonData();
            item_0.SetJsonType(LitJson.JsonType.Array);

            // Members go through a text round trip to become nested objects. No members means
            // item_0 stays an empty array.
            foreach (proto.new_message.LeaugeShopMemberInfo iterator_0 in obj.member_list)
            {
                item_0.Add(LitJson.JsonMapper.ToObject(iterator_0.ToJson()));
            }

            ld["member_list"] = item_0;
        }
        return ld.ToJson();
    }
}
