/// <summary>
/// Serializes an s2c_kick_out_League_response into three JSON keys.
/// </summary>
public static class s2c_kick_out_League_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_kick_out_League_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_code"] = obj.error_code;
            // Because role_id is cast to double, it becomes a Double-typed node rather than a Long
            // one.
            ld["role_id"] = (double)obj.role_id;
            ld["reverce"] = obj.reverce;
        }
        return ld.ToJson();
    }
}
