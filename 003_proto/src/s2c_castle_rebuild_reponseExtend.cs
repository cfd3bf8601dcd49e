using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_castle_rebuild_reponse with cover_time and error_code, plus
/// castle_info.
/// </summary>
public static class s2c_castle_rebuild_reponseExtend
{
    public static string ToJson(this s2c_castle_rebuild_reponse obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["cover_time"] = obj.cover_time;
            jd["error_code"] = obj.error_code;
            // castle_info holds the text from castle_infoExtend, so it is embedded as a string
            // value.
            jd["castle_info"] = castle_infoExtend.ToJson(obj.castle_info);
        }
        return jd.ToJson();
    }
}
