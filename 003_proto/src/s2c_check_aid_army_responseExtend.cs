using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_check_aid_army_response: error_id, castle_id as a long, left_cap,
/// local and reserve.
/// </summary>
public static class s2c_check_aid_army_responseExtend
{
    public static string ToJson(this s2c_check_aid_army_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_id"] = obj.error_id;
            jd["castle_id"] = (long)obj.castle_id;
            jd["left_cap"] = obj.left_cap;
            // local holds the text returned by LocalInfoExtend, so it is embedded as a string
            // value.
            jd["local"] = LocalInfoExtend.ToJson(obj.local);
            jd["reserve"] = obj.reserve;
        }
        return jd.ToJson();
    }
}
