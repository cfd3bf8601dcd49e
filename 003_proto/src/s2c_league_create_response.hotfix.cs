/// <summary>
/// Serializes an s2c_league_create_response: error_code and league_info, which goes through
/// league_base_infoExtend, not the _ex variant.
/// </summary>
public static class s2c_league_create_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_create_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_code"] = obj.error_code;
            // The nested string is kept as quoted JSON text.
            ld["league_info"] = league_base_infoExtend.ToJson(obj.league_info);
        }
        return ld.ToJson();
    }
}
