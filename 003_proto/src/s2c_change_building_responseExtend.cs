using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_change_building_response with error_code, city_id cast to long, and
/// the from and to build info.
/// </summary>
public static class s2c_change_building_responseExtend
{
    public static string ToJson(this s2c_change_building_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = obj.error_code;
            jd["city_id"] = (long)obj.city_id;
            // Both build infos are stored as the JSON text city_build_infoExtend returns, so they
            // appear as string values.
            jd["build_info_from"] = city_build_infoExtend.ToJson(obj.build_info_from);
            jd["build_info_to"] = city_build_infoExtend.ToJson(obj.build_info_to);
        }
        return jd.ToJson();
    }
}
