using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_change_name_response: error_code, user_id as a double, castle_id as
/// a long, op_type, op_name and reserve.
/// </summary>
public static class s2c_change_name_responseExtend
{
    public static string ToJson(this s2c_change_name_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["error_code"] = obj.error_code;
            jd["user_id"] = (double)obj.user_id;
            jd["castle_id"] = (long)obj.castle_id;
            // op_type goes through Change_Name_TypeExtend, and the text it returns is stored under
            // the key as a string value.
            jd["op_type"] = Change_Name_TypeExtend.ToJson(obj.op_type);
            jd["op_name"] = obj.op_name;
            jd["reserve"] = obj.reserve;
        }
        return jd.ToJson();
    }
}
