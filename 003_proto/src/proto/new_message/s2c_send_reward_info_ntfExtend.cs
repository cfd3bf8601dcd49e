/*
 * Serializes an s2c_send_reward_info_ntf to a JSON object string: city_id, an item_list array of
 * Reward_Item_Data objects, then reserve.
 */
namespace proto.new_message{
}
public static class s2c_send_reward_info_ntfExtend
{
    public static string ToJson(this proto.new_message.s2c_send_reward_info_ntf obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["city_id"] = (LitJson.JsonData)obj.city_id;
            LitJson.JsonData item_listJsonArray8 = new LitJson.JsonData();
            foreach (proto.new_message.Reward_Item_Data i in obj.item_list)
            {
                // Each item is reparsed from its Reward_Item_DataExtend text, so it nests as an
                // object; item_list must not be null.
                item_listJsonArray8.Add(LitJson.JsonMapper.ToObject(Reward_Item_DataExtend.ToJson(i)));
            }
            jd["item_list"] = item_listJsonArray8;
            jd["reserve"] = (LitJson.JsonData)obj.reserve;
        }
        return jd.ToJson();
    }
}
