/*
 * Serializes an s2c_self_buff_info_response to a JSON object string with error_code, castle_id,
 * buff_type and a buff_info_list array of nested buff objects.
 */
namespace proto.new_message{
}
public static class s2c_self_buff_info_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_self_buff_info_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = (LitJson.JsonData)obj.error_code;
            jd["castle_id"] = (LitJson.JsonData)obj.castle_id;
            jd["buff_type"] = (LitJson.JsonData)obj.buff_type;
            LitJson.JsonData buff_info_listJsonArray8 = new LitJson.JsonData();
            // buff_infoExtend output is reparsed into JsonData for each entry; a null
            // buff_info_list makes foreach throw.
            foreach (proto.new_message.buff_info i in obj.buff_info_list)
            {
                buff_info_listJsonArray8.Add(LitJson.JsonMapper.ToObject(buff_infoExtend.ToJson(i)));
            }
            jd["buff_info_list"] = buff_info_listJsonArray8;
        }
        return jd.ToJson();
    }
}
