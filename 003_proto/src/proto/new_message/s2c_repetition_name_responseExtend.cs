/*
 * Serializes an s2c_repetition_name_response to a JSON object string with name_type, taken from
 * its ToJson result, and the is_repetition value.
 */
namespace proto.new_message{
}
public static class s2c_repetition_name_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_repetition_name_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["name_type"] = (LitJson.JsonData)obj.name_type.ToJson();
            jd["is_repetition"] = (LitJson.JsonData)obj.is_repetition;
        }
        return jd.ToJson();
    }
}
