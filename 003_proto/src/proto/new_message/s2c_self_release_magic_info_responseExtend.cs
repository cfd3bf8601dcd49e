/*
 * Serializes an s2c_self_release_magic_info_response to a JSON object string with four scalar
 * fields, castle_id, buff_id, left_time and op_type, each cast to JsonData; null input sets none.
 */
namespace proto.new_message{
}
public static class s2c_self_release_magic_info_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_self_release_magic_info_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["castle_id"] = (LitJson.JsonData)obj.castle_id;
            jd["buff_id"] = (LitJson.JsonData)obj.buff_id;
            jd["left_time"] = (LitJson.JsonData)obj.left_time;
            jd["op_type"] = (LitJson.JsonData)obj.op_type;
        }
        return jd.ToJson();
    }
}
