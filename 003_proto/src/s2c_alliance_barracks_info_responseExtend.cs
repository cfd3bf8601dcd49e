using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_alliance_barracks_info_response: error_code, a barracks_info array
/// of nested objects, then city_id and the cur_hire and max_hire values.
/// </summary>
public static class s2c_alliance_barracks_info_responseExtend
{
    public static string ToJson(this s2c_alliance_barracks_info_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = obj.error_code;
            {
                jd["barracks_info"] = new LitJson.JsonData();
                foreach(var i in obj.barracks_info)
                {
                    // The round trip from text through JsonMapper.ToObject makes each barracks
                    // entry a nested object; the first Add turns the key into an array.
                    jd["barracks_info"].Add(LitJson.JsonMapper.ToObject(AllianceBarracksInfoExtend.ToJson(i)));
                }
            }
            // The cast to long stores city_id in the JsonData long form.
            jd["city_id"] = (long)obj.city_id;
            jd["cur_hire"] = obj.cur_hire;
            jd["max_hire"] = obj.max_hire;
        }
        return jd.ToJson();
    }
}
