/// <summary>
/// Serializes an s2c_league_apply_add_response, including league_info rendered by
/// league_base_info_exExtend.
/// </summary>
public static class s2c_league_apply_add_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_apply_add_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_code"] = obj.error_code;
            ld["apply_type"] = obj.apply_type;
            // ToJson returns a string, so league_info is stored as quoted JSON text, not as a
            // nested object.
            ld["league_info"] = league_base_info_exExtend.ToJson(obj.league_info);
        }
        return ld.ToJson();
    }
}
