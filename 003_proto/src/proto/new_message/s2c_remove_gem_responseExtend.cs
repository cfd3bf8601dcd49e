/*
 * Serializes an s2c_remove_gem_response into a JSON object string with error_code, equip_id, and
 * equip_info cast from that field's own ToJson result.
 */
namespace proto.new_message{
}
public static class s2c_remove_gem_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_remove_gem_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = (LitJson.JsonData)obj.error_code;
            jd["equip_id"] = (LitJson.JsonData)obj.equip_id;
            jd["equip_info"] = (LitJson.JsonData)obj.equip_info.ToJson();
        }
        return jd.ToJson();
    }
}
