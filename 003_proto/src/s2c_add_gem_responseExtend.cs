/*
 * Builds JSON text for an s2c_add_gem_response with error_code, gem_id and the equipment info; a
 * null message sets no keys.
 */
using proto.new_message;

public static class s2c_add_gem_responseExtend
{
    public static string ToJson(this s2c_add_gem_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = (long)obj.error_code;
            jd["gem_id"] = (long)obj.gem_id;
            // The helper returns JSON text, so equip_info is stored as a string value, not as a
            // nested object.
            jd["equip_info"] = EquipmentInfoExtend.ToJson(obj.equip_info);
        }
        return jd.ToJson();
    }
}
