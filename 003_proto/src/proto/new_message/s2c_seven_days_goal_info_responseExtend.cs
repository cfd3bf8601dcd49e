/*
 * Serializes an s2c_seven_days_goal_info_response to a JSON object string with loginDays and a
 * goal_list array of SevenDayInfo objects.
 */
namespace proto.new_message{
}
public static class s2c_seven_days_goal_info_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_seven_days_goal_info_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["loginDays"] = (LitJson.JsonData)obj.loginDays;
            LitJson.JsonData goal_listJsonArray8 = new LitJson.JsonData();
            foreach (proto.new_message.SevenDayInfo i in obj.goal_list)
            {
                // SevenDayInfoExtend text is parsed back with JsonMapper.ToObject, so each day
                // nests as an object.
                goal_listJsonArray8.Add(LitJson.JsonMapper.ToObject(SevenDayInfoExtend.ToJson(i)));
            }
            jd["goal_list"] = goal_listJsonArray8;
        }
        return jd.ToJson();
    }
}
