/*
 * Serializes an s2c_seven_days_goal_get_response to a JSON object string with error_code, day and
 * goal; when the response is null, no key is set.
 */
namespace proto.new_message{
}
public static class s2c_seven_days_goal_get_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_seven_days_goal_get_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = (LitJson.JsonData)obj.error_code;
            jd["day"] = (LitJson.JsonData)obj.day;
            jd["goal"] = (LitJson.JsonData)obj.goal;
        }
        return jd.ToJson();
    }
}
