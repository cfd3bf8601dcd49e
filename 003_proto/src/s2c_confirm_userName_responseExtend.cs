using proto.new_message;

/// <summary>
/// Builds JSON text for an s2c_confirm_userName_response with confirm_id cast to long, user_name,
/// and recieve_id.
/// </summary>
public static class s2c_confirm_userName_responseExtend
{
    public static string ToJson(this s2c_confirm_userName_response obj)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        if (obj != null)
        {
            jd["confirm_id"] = (long)obj.confirm_id;
            jd["user_name"] = obj.user_name;
            // recieve_id is cast to double, so it is written in JSON floating-point form.
            jd["recieve_id"] = (double)obj.recieve_id;
        }
        return jd.ToJson();
    }
}
