/// <summary>
/// Serializes an s2c_league_info_response_ex; it matches the non-ex form but renders league_base
/// with league_base_info_exExtend.
/// </summary>
public static class s2c_league_info_response_exExtend
{
    public static string ToJson(this proto.new_message.s2c_league_info_response_ex obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_id"] = obj.error_id;
            ld["league_base"] = league_base_info_exExtend.ToJson(obj.league_base);
        }
        return ld.ToJson();
    }
}
