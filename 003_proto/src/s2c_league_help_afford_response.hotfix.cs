/// <summary>
/// Serializes an s2c_league_help_afford_response into a flat object of error_code, the boom,
/// contribute and mochen values, and reserve, with every field assigned without a cast.
/// </summary>
public static class s2c_league_help_afford_responseExtend
{
    public static string ToJson(this proto.new_message.s2c_league_help_afford_response obj)
    {
        LitJson.JsonData ld = new LitJson.JsonData();
        if (obj != null)
        {
            ld["error_code"] = obj.error_code;
            ld["boom"] = obj.boom;
            ld["contribute"] = obj.contribute;
            ld["mochen"] = obj.mochen;
            ld["reserve"] = obj.reserve;
        }
        return ld.ToJson();
    }
}
