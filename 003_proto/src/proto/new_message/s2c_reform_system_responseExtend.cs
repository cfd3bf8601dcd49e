/*
 * Serializes an s2c_reform_system_response to a JSON object string: error_id, type and left_time
 * as scalar keys, then system_list as an array built from CountrySystemExtend output.
 */
namespace proto.new_message{
}
public static class s2c_reform_system_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_reform_system_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_id"] = (LitJson.JsonData)obj.error_id;
            // The ToJson result for type is cast directly, unlike the list entries below.
            jd["type"] = (LitJson.JsonData)obj.type.ToJson();
            jd["left_time"] = (LitJson.JsonData)obj.left_time;
            LitJson.JsonData system_listJsonArray8 = new LitJson.JsonData();
            foreach (proto.new_message.CountrySystem i in obj.system_list)
            {
                system_listJsonArray8.Add(LitJson.JsonMapper.ToObject(CountrySystemExtend.ToJson(i)));
            }
            jd["system_list"] = system_listJsonArray8;
        }
        return jd.ToJson();
    }
}
