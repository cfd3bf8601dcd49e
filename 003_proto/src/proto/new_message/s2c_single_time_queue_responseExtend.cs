/*
 * Serializes an s2c_single_time_queue_response to a JSON object string with city_id, operate_type,
 * progress_id and left_time, each cast to JsonData; a null response sets no keys.
 */
namespace proto.new_message{
}
public static class s2c_single_time_queue_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_single_time_queue_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["city_id"] = (LitJson.JsonData)obj.city_id;
            jd["operate_type"] = (LitJson.JsonData)obj.operate_type;
            jd["progress_id"] = (LitJson.JsonData)obj.progress_id;
            jd["left_time"] = (LitJson.JsonData)obj.left_time;
        }
        return jd.ToJson();
    }
}
